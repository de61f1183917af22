/*
 * Runs the Zombie Shaman's chain-line effects. "attack1" puts a chain at every child mob spawner
 * of the summon spawners and forces the target onto the first one. After the delay it summons mobs
 * if few enough live. "attack2" puts one chain at the target. Both coroutines share
 * _listSummonEffects; they stretch each chain toward the staff every frame, then fade and destroy
 * it. Update cancels both whenever the mob leaves the attack state, and knockdown hits switch the
 * staff particles off until the hit state ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TorchAIStrategy_ZombieShaman : TorchAIStrategy
{
	public Transform _summonEffect;
	public Transform _summonEffectStartParent;
	public float _summonEffectDelay;
	public float _summonDelay;
	public float _grabAttackDelay;
	
	public override void StartAttack(Transform currTarget, TorchMobAIController.AttackContext ctx)
	{
		if (ctx.attackAnim.name == "attack1")
		{
			StopCoroutine("Process_Summon");
			StartCoroutine("Process_Summon", ctx);
		}
		else if (ctx.attackAnim.name == "attack2")
		{
			StopCoroutine("Process_GrabLineEffect");
			StartCoroutine("Process_GrabLineEffect", currTarget);
		}
	}
	
	private void ToggleStaffEffect(bool isOn)
	{
		if (null != _summonEffectStartParent)
		{
			ParticleSystem staffEffect = _summonEffectStartParent.GetComponentInChildren<ParticleSystem>();
			if (null != staffEffect) {
				if (isOn) {
					staffEffect.Play();
				} else {
					// Clear runs before Stop so that particles already alive vanish at once
					// instead of fading out.
					staffEffect.Clear();
					staffEffect.Stop();
				}
			}
		}
	}
	
	public override void NotifyKillStart(Transform attacker, Vector3 attackPos)
	{
		ToggleStaffEffect(false);
	}
	
	private bool _isSummoning = false;
	
	IEnumerator Process_GrabLineEffect(Transform currTarget)
	{
		_listSummonEffects.Clear();
		
		AnimationState attackAnimState = animation["attack2"];
		if (_grabAttackDelay > 0f)
			yield return new WaitForSeconds(_grabAttackDelay / attackAnimState.speed);
		
		// The target can be gone after the wait, in which case no chain is spawned.
		if (null == currTarget) yield break;
		
		// Placed 0.15 above the target. The effect stays at that spot while only its scale and
		// rotation follow the staff.
		Transform summonEffect = Instantiate(_summonEffect, currTarget.position + 0.15f * Vector3.up, currTarget.rotation) as Transform;
		SummonEffectContext effect_ctx = new SummonEffectContext();
		
		effect_ctx._spawner = null;
		effect_ctx._effect = summonEffect;
		_listSummonEffects.Add(effect_ctx);
		
		float accumTime = 0f;
		float blendOutTime = 0.6f / attackAnimState.speed;
		// For a 2s clip with a 0.5s delay at speed 1, the chain is updated for 1.5s, then fades
		// over 0.6s before it is destroyed.
		float summonRemainingTime = (attackAnimState.length - _grabAttackDelay) / attackAnimState.speed;
		
		while(accumTime < summonRemainingTime)
		{
			UpdateSummonEffect();
			yield return null;
			accumTime += Time.deltaTime;
		}
		
		for (int i = 0; i < _listSummonEffects.Count; i++)
		{
			XffectComponent chainEffectComponent = _listSummonEffects[i]._effect.GetComponent<XffectComponent>();
			chainEffectComponent.StopSmoothly(blendOutTime);
		}
		
		yield return new WaitForSeconds(blendOutTime);
		
		for (int i = 0; i < _listSummonEffects.Count; i++)
		{
			Destroy(_listSummonEffects[i]._effect.gameObject, 0f);
		}
		_listSummonEffects.Clear();
	}

	/// <summary>
	/// Counts every other object in the object table whose _mobSpawner is the TorchMobSpawner on a
	/// summon spawner, adding up across all spawner contexts.
	/// </summary>
	private bool IsUnderSummonThresMobCount()
	{
		int mobCount = 0;
		foreach (TorchMobAIController.SummonSpawnerContext ctx in _aiController.summonContext._summonSpawnerContexts) 
		{
			if(null == ctx._summonSpawner)
				continue;
			
			TorchMobSpawner mobSummonSpawner = ctx._summonSpawner.GetComponent<TorchMobSpawner>();
			if (null == mobSummonSpawner)
				continue;
			
			foreach (System.Collections.DictionaryEntry p in ObjectManager.Instance.GetObjectTable())
			{
				Transform trans = p.Value as Transform;
				if (null == trans || trans == transform) continue;
				
				TorchMobAIController aiController = trans.GetComponent<TorchMobAIController>();
				if (null != aiController && aiController._mobSpawner == mobSummonSpawner)
					mobCount++;
			}
		}
		
		// A threshold of 0 or less falls back to 4. With 3 such mobs alive it returns true; with 4
		// it returns false.
		int thresMobCnt = _aiController.summonContext._summonThresMobCnt > 0 ? _aiController.summonContext._summonThresMobCnt : 4;
		return (mobCount < thresMobCnt);
	}
	
	public class SummonEffectContext
	{
		/// <summary>
		/// _spawner is the mob spawner a chain points at, or null for the grab chain.
		/// </summary>
		public Transform _spawner;
		public Transform _effect;
	}
	
	private List<SummonEffectContext> _listSummonEffects = new List<SummonEffectContext>();
	
	IEnumerator Process_Summon(TorchMobAIController.AttackContext attackCtx)
	{
		float animSpeed = attackCtx.attackAnimPlayRate;
		// With an effect delay of 0.5, a summon delay of 1.5 and play rate 1, the chains appear at
		// 0.5s and the summon check runs about 1s later.
		float adjustedSummonEffectDelay = _summonEffectDelay/animSpeed;
		float adjustedSummonDelay = _summonDelay/animSpeed;
		
		if (adjustedSummonEffectDelay > 0f)
			yield return new WaitForSeconds(adjustedSummonEffectDelay);

		_listSummonEffects.Clear();

		if(_aiController.summonContext._summonSpawnerContexts == null)
			yield break;
		
		foreach (TorchMobAIController.SummonSpawnerContext ctx in _aiController.summonContext._summonSpawnerContexts) {
			if (null != ctx._summonSpawner)
			{
				TorchMobSpawner[] mobSpawners = ctx._summonSpawner.GetComponentsInChildren<TorchMobSpawner>();
				foreach (TorchMobSpawner mobSpawner in mobSpawners)
				{
					Transform summonEffect = Instantiate(_summonEffect, mobSpawner.transform.position, Quaternion.identity) as Transform;

					SummonEffectContext effect_ctx = new SummonEffectContext();
					effect_ctx._spawner = mobSpawner.transform;
					effect_ctx._effect = summonEffect;
					_listSummonEffects.Add(effect_ctx);
				}
			}
		}
		if (_listSummonEffects.Count > 0) {
			_aiController.SetTargetForcely(_listSummonEffects[0]._spawner);
		}
		
		float accumTime = 0f;
		float summonRemainingTime = adjustedSummonDelay - adjustedSummonEffectDelay;
		
		while (accumTime < summonRemainingTime)
		{
			UpdateSummonEffect();
			yield return null;
			accumTime += Time.deltaTime;
		}
		
		if (IsUnderSummonThresMobCount())
		{
			_aiController.SummonMobs();
		}
		
		AnimationState summonAnimState = animation["attack1"];
		float blendOutTime = 0.3f;
		// Uses the clip's current playback time. With length 3, time 1.5 and rate 1, this leaves
		// 1.2s of updates before a 0.3s fade. At 0, the chains skip the fade and are destroyed at
		// once.
		float remainingTime = Mathf.Max((summonAnimState.length - summonAnimState.time - blendOutTime) / animSpeed, 0f);

		if (remainingTime > 0)
		{
			accumTime = 0f;
			while (accumTime < remainingTime)
			{
				UpdateSummonEffect();
				yield return null;
				accumTime += Time.deltaTime;
			}

			for (int i = 0; i < _listSummonEffects.Count; i++)
			{
				XffectComponent chainEffectComponent = _listSummonEffects[i]._effect.GetComponent<XffectComponent>();
				chainEffectComponent.StopSmoothly(blendOutTime / animSpeed);
			}

			yield return new WaitForSeconds(blendOutTime / animSpeed);
		}
		
		for (int i = 0; i < _listSummonEffects.Count; i++)
		{
			Destroy(_listSummonEffects[i]._effect.gameObject, 0f);
		}
		_listSummonEffects.Clear();
	}
	
	void UpdateSummonEffect()
	{
		Vector2 chainScale = Vector2.one;
		Vector3 gap = Vector3.one;
		for (int i = 0; i < _listSummonEffects.Count; i++)
		{
			Transform effect = _listSummonEffects[i]._effect;
			
			// gap runs from the chain to the staff. Its length becomes the line's y scale and its
			// direction the chain's facing, so the line spans both points. This needs
			// _summonEffectStartParent to be set.
			gap = _summonEffectStartParent.position - effect.position;
			chainScale.y = gap.magnitude;
			
			XffectComponent chainEffectComponent = effect.GetComponent<XffectComponent>();
			chainEffectComponent.SetScale(chainScale, "line");
			effect.rotation = Quaternion.LookRotation(gap, Vector3.up);
		}
	}
	
	void Clear()
	{
		StopCoroutine("Process_Summon");
		StopCoroutine("Process_GrabLineEffect");
		
		// destroy all chain effect objects
		for (int i = 0; i < _listSummonEffects.Count; i++)
		{
			Destroy(_listSummonEffects[i]._effect.gameObject, 0f);
		}
		_listSummonEffects.Clear();
	}
	
	void Update()
	{
		// Runs every frame, so leaving the attack state stops both coroutines and removes the
		// chains.
		if (null != _aiController && _aiController.IsAttackState() == false) {
			Clear();
		}
	}
	
	public override bool ProcessHit_Local(Transform attacker, uint skillIndex, uint comboIndex, uint hitDetectIndex, int damage, 
		TorchCharacterController.HitStatusAttr applyAttr, bool isProjectile, bool isCritical, Vector3 skillStartPos, float skillStartRotY)
	{
		// Only knockdown hits hide the staff particles; EndHitState turns them back on for the
		// same kind of hit.
		if (applyAttr.isKnockdowned)
		{
			ToggleStaffEffect(false);
		}

		return true;
	}

	public override void EndHitState(TorchCharacterController.HitStatusAttr hitAttr)
	{
		if (hitAttr.isKnockdowned)
		{
			ToggleStaffEffect(true);
		}
	}
}
