/*
 * Makes spiders explode: larger spiders when their death starts, and mini spiders when they run
 * the "die" attack. Process_Explosion tints the body with the poison colour over a delay scaled by
 * animation speed. It then spawns the explosion prefab with damage from CalcAttack and destroys
 * the spider's own object.
 */
using UnityEngine;
using System.Collections;

public class TorchAIStrategy_Spider : TorchAIStrategy
{
	public Transform _explosionEffectPrefab;
	public float _explosionDelay = 1f;
	public int _explosionDamage = 250;		// 몹 자신에 의한 최대 피해량
	
	public override void NotifyKillStart(Transform attacker, Vector3 attackPos)
	{
		if (_aiController.GetObjectType() == TorchRaceContext.eRaceID.e_SpiderMini)
            return;
		
		// 이펙트 Speed를 dead anim Speed와 동일하게
		StartCoroutine("Process_Explosion", _aiController._animContext.deadAnimPlayRate);
	}

	public override void StartAttack(Transform currTarget, TorchMobAIController.AttackContext ctx)
	{
		if (null == _aiController || _aiController.GetObjectType() != TorchRaceContext.eRaceID.e_SpiderMini)
			return;
		
		if (ctx.attackAnim.name == "die") // 작은 거미들의 자살형 폭발
		{
			StartCoroutine("Process_Explosion", ctx.attackAnimPlayRate);
		}
	}
	
	IEnumerator Process_Explosion(float animSpeed)
	{
		float accumTime = 0f;
		float ratio = 0f;
		// The delay is divided by speed so the tint follows the animation. For example, a 1s delay
		// at speed 0.5 takes 2s.
		float delay = _explosionDelay/animSpeed;
		
		// 색상 처리
		while (accumTime < delay)
		{
			yield return null;
			accumTime += Time.deltaTime;
			// Max keeps the ratio at 1 for the first half of the delay, after which it rises to
			// about 2 by the end.
			ratio = Mathf.Max(1f, 2f*(accumTime/delay));
			
			_aiController.SetCharColor(ratio*TorchCharacterController._elementalPoisonColor);
		}
		
		// spider explosion 생성
		Transform explosion = Instantiate(_explosionEffectPrefab, transform.position, transform.rotation) as Transform;
		if (null != explosion)
		{
			SelfExplosionHandler explosionHandler = explosion.GetComponent<SelfExplosionHandler>();
			if (null != explosionHandler) {
				explosionHandler.Initialize(transform, _aiController.CalcAttack(_explosionDamage));
			}
		}
		
		if (_aiController.GetObjectType() == TorchRaceContext.eRaceID.e_SpiderMini)
			_aiController.DecreaseMobFlockingCount();
			
		Destroy(gameObject, 0f);
	}		
}
