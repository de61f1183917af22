/*
 * Sweeps the Warlock's "attack2" beam after the target. StartAttack stops older coroutines, picks
 * a turn-rate ratio from the target's race and turns up to 60 degrees toward the target.
 * RotateSpecialBeam then waits for the projectile spawn, holds for 0.6s and keeps turning toward
 * the target until the clip ends. Finally it syncs the pose if the mob is owned locally.
 */
using UnityEngine;
using System.Collections;

public class TorchAIStrategy_Warlock : TorchAIStrategy
{
	private Transform _currTarget;

	public float _specialBeamAngularSpeed = 30f;
	protected override void Start()
	{
		base.Start();
	}

	float _angularSpeedRatio = 1;
	
	public override void StartAttack(Transform target, TorchMobAIController.AttackContext ctx)
	{
		if (ctx.attackAnim.name != "attack2")
			return;
		
		StopAllCoroutines();
		_currTarget = target;
		
		TorchCharacterController charController = _currTarget.GetComponent<TorchCharacterController>();
		// A target without a TorchCharacterController keeps the ratio from the previous attack.
		if (null != charController) {
			if (charController._objectType != TorchRaceContext.eRaceID.e_Assassin) {
				_angularSpeedRatio = 0.67f; // slower to lure non-assassin character => angular speed of old version
			} else {
				_angularSpeedRatio = 1f;
			}
		}
		
		Vector3 targetDir = _currTarget.position - transform.position;
		targetDir.y = 0f;
		transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(targetDir), 60f);
		
		StartCoroutine("RotateSpecialBeam", ctx);
	}

	IEnumerator RotateSpecialBeam(TorchMobAIController.AttackContext ctx)
	{
		float attackTime = ctx.projDetectors[0].spawnTime / ctx.attackAnimPlayRate;
		yield return new WaitForSeconds(attackTime);

		float animDuration = animation[ctx.attackAnim.name].length / ctx.attackAnimPlayRate;

		float stayInTime = 0.6f;
		// Loop time is counted from the spawn, so the sweep ends when the clip does.
		float remainingTime = animDuration - attackTime;
		float accumTime = 0f;
		while (accumTime < remainingTime)
		{
			if (accumTime > stayInTime)
			{
				Vector3 currTargetDir = _currTarget.position - transform.position;
				currTargetDir.y = 0f;
				Quaternion targetRot = Quaternion.LookRotation(currTargetDir);
				// The step is degrees per second times frame time. For example, 30 * 0.67 gives
				// about 20 degrees per second for a non-assassin target.
				transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRot, _angularSpeedRatio * _specialBeamAngularSpeed * Time.deltaTime);
			}
			yield return null;
			accumTime += Time.deltaTime;
		}

		TorchMobAIController ai = transform.GetComponent<TorchMobAIController>();
		if (null != ai && ai.IsOwnedByLocalPC())
		{
			Network.Instance.SendSyncPosRotReq(ai.GetObjectId(), transform.position, transform.rotation, true);	
		}
	}
}
