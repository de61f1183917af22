/*
 * Applies a timed movement speed boost from a skill and attaches its effect to the owner.
 * `Initialize` works out the skill level: from save data for the local PC, from the character info
 * for a simulated PC, or 1 otherwise. The duration comes from the skill level table. The coroutine
 * applies the boost only in offline mode, waits out the duration, and then resets the boost,
 * clears the particles and destroys itself. If the owner dies first, `LateUpdate` does the same
 * cleanup early.
 */
using System.Collections;
using obritia.Common;
using UnityEngine;

public class SpeedBoostSkillUpdater : ProjectileBase {
	#region MEMBERS
	
	TorchCharacterController _ownerController;
	public float _speedBoostRatio 	= 1.18f;
	/// <summary>
	/// Defaults to 8 seconds, but `Initialize` overwrites it from the table before the coroutine
	/// starts.
	/// </summary>
	float _baseLifeTime = 8f;
	
	#endregion
	
	#region UTILITY_METHODS
	
	public override void Initialize (int damage, Transform owner, Transform target, uint skillIndex, uint comboIndex, TorchCharacterController.HitStatusAttr attr, Transform socket,
		bool critical, bool isChargeAttack, float chargePct, float speedModifier)
	{
		base.Initialize (damage, owner, target, skillIndex, comboIndex, attr, socket, critical, isChargeAttack, chargePct, speedModifier);
		
		_ownerController = owner.GetComponent<TorchCharacterController>();
		if (null == _ownerController)
		{
			Destroy( transform.gameObject, 0f );
			return;
		}
		
		uint level = 1;
		
		if ( _Owner == ObjectManager.Instance.GetLocalPC() )
		{
			obritia.Game.JDSaveData_v1.PerSkillInfo skillInfo = PridaRix.ZensaDexData.GetSelCharSkill( skillIndex );
			level = skillInfo.skillLevel;
		}
		else
		{
			TorchPCSimulatedController simCtrl = _ownerController as TorchPCSimulatedController;
			if (null != simCtrl)
			{
				for (int i=0 ; i<simCtrl._info.skills.Count ; ++i )
				{
					if ( simCtrl._info.skills[i].skillIndex == skillIndex )
					{
						level = simCtrl._info.skills[i].skillLevel;
						break;
					}
				}
			}
		}
		
		
		SkillLevelData sk = TorchSkillLevelTable.GetSkillLevelData(_ownerController.GetObjectType(),
			skillIndex, level );
			
		if (null == sk) {
			Destroy( transform.gameObject, 0f );
			return;
		}
		
		// The cast makes this a float division, so a value of 850 gives 8.5 seconds.
		_baseLifeTime = (float)sk.DamageRate100/100;
		
		// Stopping first makes a repeated `Initialize` restart the timer rather than run two
		// timers.
		StopCoroutine("Process_SpeedBoost");
		StartCoroutine("Process_SpeedBoost");
		
		// link to owner during skill
		transform.parent = _Owner;
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
	}
	
	IEnumerator Process_SpeedBoost()
	{
		if (Network.Instance._offlineMode)
		{
			_ownerController.SetSpeedBoostBySkill(_speedBoostRatio);
		}
		
		// A duration of zero or less skips the wait, so the reset and destroy happen at once.
		if (_baseLifeTime > 0)
		{
			yield return new WaitForSeconds(_baseLifeTime);
		}
		
		_ownerController.ResetSpeedBoostBySkill();
		ClearEffect();
		
		Destroy(transform.gameObject, 0f);
	}
	
	void ClearEffect()
	{
		ParticleSystem[] partSystems = transform.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem p in partSystems)
		{
			p.Clear(true);
			p.Stop();
		}
	}
	
	void LateUpdate()
	{
		if (null!=_ownerController && _ownerController.IsDeadReserved())
		{
			_ownerController.ResetSpeedBoostBySkill();
			ClearEffect();
			
			Destroy(transform.gameObject, 0f);
		}
	}
	
	#endregion
}
