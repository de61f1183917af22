/*
 * On the powerful-attack notice for "attack2", crossfades into "attack3" over 0.1s at 1.2 times
 * speed.
 */
using UnityEngine;

public class TorchAIStrategy_UndeadDog : TorchAIStrategy
{
	public override void StartNotiForPowerfulAttack(Transform currTarget, TorchMobAIController.AttackContext ctx)
	{
		if (ctx.attackAnim.name != "attack2")
			return;

		animation["attack3"].speed = 1.2f;
		animation.CrossFade("attack3", 0.1f);
	}
}
