/*
 * Places a slowing area at the caster's feet that lasts for a time scaled by skill level and hits
 * each enemy inside it once. Initialize fills the ProjectileBase fields itself instead of calling
 * the base version, so no target or socket is kept and the base LateUpdate leaves the object in
 * place. Only the instance owned by the local PC runs Process_DetectEnemies, and every instance
 * destroys itself when _affectDuration ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GroundStickyProjectileUpdater : ProjectileBase {
	public float _affectRadii = 1.6f;
	private float _affectDuration = 0;
	private List<Transform> _targetList = new List<Transform>();
	private TorchPCLocalController _localPCController = null;
	public override void Initialize(int damage, Transform owner, Transform target, uint skillIndex, uint comboIndex,
	                                TorchCharacterController.HitStatusAttr attr, Transform socket, bool critical, bool isChargeAttack, 
	                                float chargePct, float speedModifier )
	{
		_damage = damage;
		_Owner = owner;
		_target = null;	// nohing at first
		_Socket = null;
		_skillIndex = skillIndex;
		_comboIndex = comboIndex;
		_speedModifier = speedModifier;
		setHitStatusAttr(owner, skillIndex, attr);
		_skillStartPos = owner.position;
		_skillStartRotY = owner.rotation.eulerAngles.y;
		// directly place here
		transform.position = _skillStartPos;

		// The level factor is MaxCombo / 100 from the owner's skill entry, so 150 gives 1.5, and
		// with a slowDuration of 2 the area lasts 3 seconds. An owner with neither controller uses
		// a factor of 1.
		float skillLevelRate = 1;
		_localPCController = _Owner.GetComponent<TorchPCLocalController>();
		if( null != _localPCController )
		{
			skillLevelRate = (float)_localPCController._skillList[skillIndex]._levelData.MaxCombo / 100f;
		}
		else
		{
			TorchPCSimulatedController simController = _Owner.GetComponent<TorchPCSimulatedController>();
			if( null != simController )
			{
				skillLevelRate = (float)simController._skillList[skillIndex]._levelData.MaxCombo / 100f;
			}
		}
		_affectDuration = skillLevelRate * _applyAttr.slowDuration;
		if( _Owner == ObjectManager.Instance.GetLocalPC())
		{
			StartCoroutine(Process_DetectEnemies());
		}
		Destroy(transform.gameObject, _affectDuration);		
	}	

	IEnumerator Process_DetectEnemies()
	{
		float accumTime = 0;
		_targetList.Clear();
		// Polls the sphere about every 0.2 seconds; after each wait, the loop clock advances by
		// the frame time.
		while(accumTime < _affectDuration)
		{
			Collider[] cols = Physics.OverlapSphere(transform.position, _affectRadii, TorchCharacterController.charLayerMask);
			if(cols.Length > 0)
			{
				foreach(Collider hit in cols)
				{
					TorchCharacterController controller = hit.transform.GetComponent<TorchCharacterController>();
					if (controller != null && controller.GetCharState() != TorchCharacterController.eCharState.e_Dead) {
						uint targetObjectId = controller.GetObjectId();
						TorchCharacterController ownerController = _Owner.GetComponent<TorchCharacterController>();
						// team mate, pass
						if( null != ownerController && ownerController.GetTeamID() == controller.GetTeamID())
						{
							continue;
						}
						// do not apply damage twice to same target
						bool isDuplicatedHit = false;
						for(int i=0;i<_targetList.Count;i++)
						{
							if(hit.transform == _targetList[i])
							{
								isDuplicatedHit = true;
								break;
							}
						}
						if(isDuplicatedHit)
							continue;

						// Rounds to the nearest whole number: a multiplier of 1.0 and an attack of
						// 49.6 gives 50.1, which truncates to 50. Without an owner controller, the
						// raw _damage is used.
						int damage = (int)(_chargeDamageMultiplier * (null != ownerController ? ownerController.CalcAttack(_damage) : _damage) + 0.5f);
						bool isHit = controller.ProcessHit_Local(_Owner, _skillIndex, _comboIndex, 0, damage,
							                                        _applyAttr, true, _critical,SkillStartPos, SkillStartRotY );

						if (isHit)
						{
							TorchPCLocalController pcController = ownerController as TorchPCLocalController;
							if( null != pcController )
							{
								pcController.AddRageCount();
							}
						}
						_critical = false;
						// A target is recorded even when ProcessHit_Local reports no hit, so it is
						// not tried again.
						_targetList.Add(hit.transform);
					}
				}		

			}
			yield return new WaitForSeconds(0.2f);
			accumTime += Time.deltaTime;
		}
	}
}
