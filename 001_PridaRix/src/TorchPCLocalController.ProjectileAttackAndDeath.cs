/*
 * Drives the local player character's projectile skills, per-frame facing and root-motion
 * placement, HP, mana and hurt overlays, and death and resurrection. ProcessSkillAttack_Projectile
 * runs as a coroutine: it charges mana and cooldown, aims, plays the attack animation, spawns
 * effects and projectiles, and tells the server each stage through Network.Instance before it
 * blends back to idle. LateUpdate reads the state that coroutine writes (_charState,
 * _currChargeSkillType, _projSkillTargetPos, _isProjectileFired, _applyRootMotion) to turn the
 * character, apply root motion, snap it to the floor and regenerate mana. Kill starts
 * Process_PCDeath by name, which ends in a mode-specific resurrect timer or menu; StopResurrectUI
 * stops those timers by the same names, and Resurrect restores UI, cooldowns and control.
 */
using UnityEngine;

using System.Collections;

public partial class TorchPCLocalController : TorchCharacterController
{
#region Attack Code
	IEnumerator ProcessSkillAttack_Projectile()
	{
		_selectedSkillIndex = GetSkillIndex( _skillInputIndex + 1 );

		// The selected skill's projectile and charge contexts are read once here and reused for
		// every combo step of the loop below.
		TorchPCSkillTable.Skill		selectedSkill = _skillList[_selectedSkillIndex];
		TorchPCSkillTable.Skill_Projectile	currProjectileCtx = selectedSkill._projContext;
		TorchPCSkillTable.SkillChargeContext currChargeCtx = selectedSkill._chargeContext;
		
		if(JDConfig.Instance.IsPVP())
		{
			if(IsHitState())
				yield break;
		}
		else
		{
			if(IsHitState())
				yield break;
		}
		
		// A character already set to die does not start the skill; it returns before any state or
		// mana is changed.
		if(IsDeadReserved())
			yield break;

		if(currProjectileCtx._hideWeapon)
			ShowWeapons(false);
		
		Transform	skillWarmUp = null;
		Transform	skillFire	= null;

		_charState = eCharState.e_SkillAttack_Projectile;

		_currProjectileComboInputIndex	= 0;
		_currProjectileComboIndex 		= 0;

		float blendInTime = 0.15f;

		// A charge skill alternates on each call: from None or Charge_End it enters Charge_Ing
		// with the charging animation and prefabs; from Charge_Ing it moves to Charge_End with the
		// release animation, no casting prefabs and the charge context's own blend-in time.
		if(currChargeCtx._isChargeSkill)
		{
			if( TorchPCSkillTable.ChargeSkillType.e_None == _currChargeSkillType ||
				TorchPCSkillTable.ChargeSkillType.e_Charge_End == _currChargeSkillType)
			{
				_currChargeSkillType = TorchPCSkillTable.ChargeSkillType.e_Charge_Ing;

				currProjectileCtx._anim = currChargeCtx._animCharging;
				currProjectileCtx._spawnDelay = currChargeCtx._spawnDelay_Charging;
				currProjectileCtx._spawnOffset = currChargeCtx._spawnOffset_Charging;

				currProjectileCtx._prefab_Casting		= currChargeCtx._prefab_Projectile_Casting;
				currProjectileCtx._prefab_CastingSub	= currChargeCtx._prefab_Projectile_CastingSub;

				currProjectileCtx._prefab_Projectile	= currChargeCtx._prefab_Projectile_Charging;
			}
			else if(TorchPCSkillTable.ChargeSkillType.e_Charge_Ing == _currChargeSkillType)
			{
				_currChargeSkillType = TorchPCSkillTable.ChargeSkillType.e_Charge_End;
				
				currProjectileCtx._anim = currChargeCtx._animChargeEnd;
				currProjectileCtx._spawnDelay = currChargeCtx._spawnDelay_ChargeEnd;
				currProjectileCtx._spawnOffset = currChargeCtx._spawnOffset_ChargeEnd;

				currProjectileCtx._prefab_Casting		= null;
				currProjectileCtx._prefab_CastingSub	= null;
				
				currProjectileCtx._prefab_Projectile	= currChargeCtx._prefab_Projectile_ChargeEnd;

				blendInTime	= selectedSkill._chargeContext._blendInTimeToChargeEnd;
			}
		}
		else
		{
			_currChargeSkillType = TorchPCSkillTable.ChargeSkillType.e_None;
		}

		// Mana and cooldown are spent only on the stage that fires: a plain skill or a charge
		// release. During Charge_Ing the cooldown is held at 0. Example: 20 mana with a cost of 30
		// clamps to 0, not -10.
		var isFireStage = (TorchPCSkillTable.ChargeSkillType.e_None == _currChargeSkillType) ||
						(TorchPCSkillTable.ChargeSkillType.e_Charge_End == _currChargeSkillType);
		if(isFireStage)
		{
			selectedSkill._currCoolTime = selectedSkill._coolTime;
			_currMana = Mathf.Max(0, _currMana - selectedSkill._requiredMana);
		}
		else
		{
			selectedSkill._currCoolTime = 0;
		}

		// Refreshes the mana bar and re-enables or disables skill buttons against the new mana.
		UpdateUI_Mana();
		
		var isProjectileCombo = currProjectileCtx._isProjectileCombo;
		
		var animName = currProjectileCtx._anim.name;
		var blendOutTime = 0.15f;
		
		while(true)
		{
			if(currProjectileCtx._isReqTarget)
			{
				// Targeted skills search 90 degrees for a plain skill, 45 while charging, and 25
				// whenever joystick input is enabled, which overrides both.
				float targetSearchAngle = (_currChargeSkillType == TorchPCSkillTable.ChargeSkillType.e_None) ? 90.0f : 45.0f;
				if(_isJoystickInputEnabled)
				{
					targetSearchAngle = 25.0f;
				}

				_InternalAutoTarget(true, targetSearchAngle);

				if(null != _mainTarget)
				{
					_projSkillTargetPos = _mainTarget.position;
				}
				else
				{
					// With no target found, the aim point is 2 units ahead along the joystick
					// direction or the character's facing.
					Vector3 offsetVec = _isJoystickInputEnabled ? 2.0f * _targetDirection : 2.0f * transform.forward;
					_projSkillTargetPos = transform.position + offsetVec;
				}
			}
			else
			{
				MarkAsTarget(null);
				
				Vector3 offsetVec = _isJoystickInputEnabled ? 2.0f * _targetDirection : 2.0f * transform.forward;
				_projSkillTargetPos = transform.position + offsetVec;
			}
			
			if(isProjectileCombo)
			{
				SetCurrProjectileComboContext(selectedSkill, currProjectileCtx);
			}

			_applyRootMotion = currProjectileCtx._isRootMotion;
			_isAcceptableMoveInputInCombo = false;
			_isProjectileFired = false;

			animName = currProjectileCtx._anim.name;

			_currAttackAnimName = animName;  // for sfx.

			// Layer 1 puts the attack above base-layer animations; it is put back to layer 0 after
			// the loop so idle can take over.
			animation[animName].layer = 1;
			animation[animName].time = 0.0f;

			// skill speed modifier is applied by ticks. if not applied, estimated timing value occurs.
			float animSpeed = currProjectileCtx._animPlaySpeed * 
								_affect_SpeedModifier *
								_boostSkill_SpeedModifier;

			animation[animName].speed = animSpeed;
			animation.CrossFade(animName, blendInTime, PlayMode.StopAll);

			// 여기에서 처리해주어야 함. 왜냐하면 스페셜 스킬이 아닌 경우에도 스페셜 스킬을 사용하고 있기 때문에 카메라 오실레이션과 충돌이 남.
			float finalChargeRatio = 1.0f;
			if(TorchPCSkillTable.ChargeSkillType.e_Charge_Ing == _currChargeSkillType)
			{
				// The gauge and camera shake last the real play time of the charging clip.
				// Example: a 2 s clip at speed 0.8 gives 2.5 s.
				float adjustedTime	= animation[animName].length / animation[animName].speed;
				
				_camController.ShakeCamera_Oscillation( currChargeCtx._chargeOscillationMag,
														currChargeCtx._chargeOscillationNumber,
														adjustedTime,
														0.0f,
														currChargeCtx._chargeOscillationStep,
														false );

				_uiController.ShowChargeGauge(adjustedTime);
			}
			else if(TorchPCSkillTable.ChargeSkillType.e_Charge_End == _currChargeSkillType)
			{
				_camController.StopShakeCamera_Oscillation(currChargeCtx._chargeOscillationBlendOutNumber, currChargeCtx._chargeOscillationBlendOutTime);

				// 여기에 코드를 위치시키는 이유는, 캐스팅하는 동안 캐릭터가 맞아 캐스팅이 취소된 경우 함께 처리해주어야 하기 때문이다.
				finalChargeRatio = _uiController.GetCurrChargeGaugePct();
				currChargeCtx._finalChargeRatio = finalChargeRatio;
				
				_uiController.ResetChargeGauge();
				ShowChargeGaugeButton(0.0f);
			}

			Transform effectParent = null;
			// A weapon index of -1 attaches effects to the character itself, 0 to the left weapon
			// and any other value to the right weapon.
			if(-1 != currProjectileCtx._weaponIndex)
			{
				effectParent = (0 == currProjectileCtx._weaponIndex)? _leftWeapon : _rightWeapon;
			}
			else
			{
				effectParent = transform;
			}
			
			if(null != currProjectileCtx._prefab_WarmUp)
			{
				skillWarmUp = Instantiate( currProjectileCtx._prefab_WarmUp, Vector3.zero, Quaternion.identity ) as Transform;							

				skillWarmUp.parent = effectParent;
				skillWarmUp.localPosition = Vector3.zero;
				skillWarmUp.localRotation = Quaternion.identity;
			}
			
			// A target object id of 0 is sent when there is no homing target; one is set only
			// online, with a main target, for a non-charge skill, and then the sent yaw points at
			// the aim point.
			uint targetObjectId = 0;
			float targetRotationY = transform.rotation.eulerAngles.y;
			if(!Network.Instance._offlineMode)
			{
				if(null != _mainTarget && TorchPCSkillTable.ChargeSkillType.e_None == _currChargeSkillType)	// 스페셜 스킬이 아닌 경우에 대해서만 유도 타겟을 설정해준다.
				{					
					TorchCharacterController targetController = _mainTarget.GetComponent<TorchCharacterController>();
					if(null != targetController)
					{
						targetObjectId = targetController.GetObjectId();

						Vector3 dirVec						= _projSkillTargetPos - transform.position;
						Quaternion targetRotation			= Quaternion.LookRotation(dirVec);
						Vector3	rotateEulerAngle			= targetRotation.eulerAngles;
						targetRotationY						= rotateEulerAngle.y;
					}
				}

				// In a combo only the first step is requested here; later steps are requested
				// ahead of time near the end of the loop with the next index.
				if(!isProjectileCombo || _currProjectileComboIndex == 0)
				{
					Network.Instance.SendSkillReq(	transform.position, 
													targetRotationY,
													_selectedSkillIndex,
													_currProjectileComboIndex,
													targetObjectId,
													_projSkillTargetPos,
													finalChargeRatio);
				}
			}
			
			if(currProjectileCtx._spawnDelay > 0)
			{
				// The spawn delay is in animation time, so it is divided by play speed. Example:
				// 0.3 at speed 1.5 waits 0.2 s.
				yield return new WaitForSeconds(currProjectileCtx._spawnDelay / animation[animName].speed);
				
				// need to encapsulate charging_prefab and charging end_prefab.
				if(TorchPCSkillTable.ChargeSkillType.e_Charge_End == _currChargeSkillType)
				{
					// At release, the casting effects kept from the charging stage are detached
					// and destroyed 0.1 s later.
					if(null != currChargeCtx._inst_Projectile_Casting)
					{
						currChargeCtx._inst_Projectile_Casting.transform.parent = null;
						Destroy(currChargeCtx._inst_Projectile_Casting, 0.1f);
					}

					if(null != currChargeCtx._inst_Projectile_CastingSub)
					{
						currChargeCtx._inst_Projectile_CastingSub.transform.parent = null;
						Destroy(currChargeCtx._inst_Projectile_CastingSub, 0.1f);
					}
				}
				
				_isProjectileFired = true;
			}
			
			// The warm-up effect only lasts until the spawn point; it is detached, hidden and
			// destroyed here.
			if(null != skillWarmUp)
			{
				skillWarmUp.parent = null;
				skillWarmUp.gameObject.active = false;			
				Destroy(skillWarmUp.gameObject);
			}
			
			Vector3 skillFrontVec = _projSkillTargetPos - transform.position;
			skillFrontVec.y = 0.0f;
			
			if(null != currProjectileCtx._prefab_Casting)
			{
				Transform instance = null;
				instance = Instantiate(	selectedSkill._projContext._prefab_Casting, effectParent.position, transform.rotation ) as Transform;
				
				// Casting effects made while charging stay attached to their parent and are kept
				// on the charge context so the release stage can remove them.
				if(TorchPCSkillTable.ChargeSkillType.e_Charge_Ing == _currChargeSkillType)
				{
					instance.parent = effectParent;
					
					instance.localPosition = Vector3.zero;
					instance.localRotation = Quaternion.identity;
					
					currChargeCtx._inst_Projectile_Casting = instance.gameObject;
				}
			}
			
			if(null != currProjectileCtx._prefab_CastingSub)
			{
				// 스페셜 스킬이 아닌 경우에는 각각을 스킬 context의 weapon_index대로 적용한다.
				if(TorchPCSkillTable.ChargeSkillType.e_Charge_Ing == _currChargeSkillType)
				{
					// While charging, the sub-casting effect uses the charge context's own weapon
					// index instead of the projectile context's, with the same -1, 0, other
					// mapping.
					if(-1 == currChargeCtx._weaponIndex_For_CastingSub)
					{
						effectParent = transform;
					}
					else if(0 == currChargeCtx._weaponIndex_For_CastingSub)
					{
						effectParent = _leftWeapon;
					}
					else
					{
						effectParent = _rightWeapon;
					}
				}

				Transform instance = Instantiate( selectedSkill._projContext._prefab_CastingSub, effectParent.position, transform.rotation ) as Transform;

				if(TorchPCSkillTable.ChargeSkillType.e_Charge_Ing == _currChargeSkillType)
				{
					instance.parent = effectParent;

					instance.localPosition	= Vector3.zero;
					instance.localRotation	= Quaternion.identity;

					currChargeCtx._inst_Projectile_CastingSub = instance.gameObject;
				}
			}
			
			if(null != currProjectileCtx._prefab_Projectile)
			{
				// 스페셜 스킬인 경우에는 PC에 부착하는 방식이며, 그렇지 않으면 무기 위치를 이용한다.
				if(TorchPCSkillTable.ChargeSkillType.e_None != _currChargeSkillType)
				{
					effectParent = transform;
				}

				// The spawn point is the parent position plus the spawn offset turned by the
				// character's rotation. Example: offset (0,1,2) with the character facing +x
				// places it (2,1,0) away.
				Transform projectile = Instantiate( currProjectileCtx._prefab_Projectile, effectParent.position + (transform.rotation * selectedSkill._projContext._spawnOffset), transform.rotation ) as Transform;
				
				// Non-combo skills always report combo index 0 to their projectiles.
				uint comboIndex = (uint)((currProjectileCtx._isProjectileCombo) ? _currProjectileComboIndex : 0);

				// 탱뱅 콜리더, 차지 스프라이트, 차지 피니시, 차지 피니시-스프라이트 모두 ProjectileBase에서 상속하고 있다.
				ProjectileBase[] projectileScripts;
					
				projectileScripts = projectile.GetComponentsInChildren<ProjectileBase>();

				// Every ProjectileBase found under the spawned object is initialized, and each one
				// rolls its own critical: a value in 0..100 at or below the crit percentage.
				foreach(ProjectileBase script in projectileScripts)
				{
					uint skillIndex		= (uint)(_selectedSkillIndex);
					bool critical		= (Random.Range(0.0f, 100.0f) <= PridaRix.ZensaDexData.CritPer) ? true : false;

					script.Initialize(	currProjectileCtx._damage,
						                transform,
						                null,
						                skillIndex,
						                comboIndex,
						                currProjectileCtx._applyAttr,
					                    null,
						                critical,
						                (TorchPCSkillTable.ChargeSkillType.e_Charge_End == _currChargeSkillType),
					                    finalChargeRatio,
					                    animSpeed );
				}
			}

			// A manual blend-out of 0 or more overrides the defaults; a negative value gives 0.2
			// while charging and 0.15 otherwise.
			if(currProjectileCtx._manualBlendOutTime >= 0)
			{
				blendOutTime = currProjectileCtx._manualBlendOutTime;
			}
			else
			{
				blendOutTime = (_currChargeSkillType == TorchPCSkillTable.ChargeSkillType.e_Charge_Ing)? 0.2f : 0.15f;
			}
			
			if(isProjectileCombo)
			{
				bool isFinalCombo = (_currProjectileComboIndex == (currProjectileCtx._projCombos.Length - 1));

				if(isFinalCombo)
				{
					_isAcceptableMoveInputInCombo = currProjectileCtx._projCombos[_currProjectileComboIndex]._isCancelable_ByMove;
					// The wait runs to the point where blend-out must begin, in clip time divided
					// by speed. Example: length 1.2, time 0.3, blend 0.15 at speed 1.5 waits 0.5
					// s.
					float waitTime = animation[animName].length - animation[animName].time - blendOutTime;
					if(waitTime > 0.01f)
					{
						yield return new WaitForSeconds(waitTime / animSpeed);
					}
					
					Network.Instance.SendSkillEndReq(this, _selectedSkillIndex);
					break;
				}
				else
				{
					TorchPCSkillTable.ProjectileComboData currProjectileCombo = currProjectileCtx._projCombos[_currProjectileComboIndex];
					// A non-final combo step waits until its next-frame time, then continues only
					// if a continue flag is set or the input index has reached the next step;
					// otherwise it ends the skill and lets the clip play out.
					float waitTime = currProjectileCombo._nextFrameTime - animation[animName].time;
					
					if(waitTime > 0.01f)
					{
						yield return new WaitForSeconds(waitTime / animSpeed);
					}
					
					_isAcceptableMoveInputInCombo = currProjectileCtx._projCombos[_currProjectileComboIndex]._isCancelable_ByMove;
					
					if(!_isNeedToContinueNextCombo && _currProjectileComboInputIndex != (_currProjectileComboIndex + 1))
					{					
						Network.Instance.SendSkillEndReq(this, _selectedSkillIndex);

						float waitTimeForComboEnd = animation[animName].length - animation[animName].time - blendOutTime;
						if(waitTimeForComboEnd > 0.01f)
						{
							yield return new WaitForSeconds(waitTimeForComboEnd / animSpeed);
						}
						
						break;
					}
					else
					{
						Network.Instance.SendSkillReq( transform.position,
						                              targetRotationY,
						                              _selectedSkillIndex,
						                              _currProjectileComboIndex + 1,	// 다음 n타의 _currProjectileComboIndex를 전달
						                              targetObjectId,
						                              _projSkillTargetPos,
						                              1.0f);
					}
				}
			}
			else
			{
				float waitTime = animation[animName].length - animation[animName].time - blendOutTime;
				if(waitTime > 0.01f)
				{
					yield return new WaitForSeconds(waitTime / animation[animName].speed);
				}
				
				// In the charging stage, if the charge input is still held, StartSkillAttack is
				// called again to run the release stage; when it succeeds this coroutine exits
				// without blending to idle.
				if(_isNeedToContinueCharge)
				{
					if(TorchPCSkillTable.ChargeSkillType.e_Charge_Ing == _currChargeSkillType)
					{
						if( StartSkillAttack() )
							yield break;
					}
				}
				else
				{
					Network.Instance.SendSkillEndReq(this, _selectedSkillIndex);
				}
			}

			if(!isProjectileCombo)
			{
				break;
			}

			// Advances to the next combo step and leaves once every step in _projCombos has run.
			if(++_currProjectileComboIndex >= currProjectileCtx._projCombos.Length)
			{
				break;
			}
		}

		// The idle clip restarts from its first frame before the cross-fade back.
		animation[_animContext.idleAnim.name].time = 0.0f;

		_isEasingOutRootMotion = _applyRootMotion;
		
		animation[animName].layer = 0;
		
		// Blend-out is scaled by play speed like the other waits. Example: 0.15 at speed 1.5 gives
		// 0.1 s.
		var adjustedBlendOutTime = blendOutTime / (animation[animName].speed);
		
		animation.CrossFade(_animContext.idleAnim.name, adjustedBlendOutTime, PlayMode.StopAll);
		
		if(adjustedBlendOutTime > 0.01f)
		{
			yield return new WaitForSeconds(adjustedBlendOutTime);
		}
		
		if(currProjectileCtx._hideWeapon)
			ShowWeapons(true);
		
		_applyRootMotion = false;
		
		_isEasingOutRootMotion = false;
		_isPushResistTarget = false;
		
		// A charge skill always clears its charge type and resets attack state here, whereas a
		// plain skill resets only if no further skill could be started.
		if(TorchPCSkillTable.ChargeSkillType.e_None == _currChargeSkillType)
		{
			// 스킬이 예약되어 있으면 계속 스킬을 사용한다.
			if(IsAttackState() && !StartSkillAttack())
			{
				ResetSkillAttackState();
			}
		}
		else
		{
			_currChargeSkillType = TorchPCSkillTable.ChargeSkillType.e_None;
			ResetSkillAttackState();
		}
	}
#endregion

	/// <summary>
	/// Moves the character by this frame's root-motion delta, flattened to the ground plane.
	/// </summary>
	void ApplyRootMotion(bool checkTargetCollision, bool forceApply)
	{
		if(null == _rootMotionComputer)
			return;
		
		// 이동시키지 않고 있었으나 땅이 비정상적일 수 있으므로 실행해준다.
		_rootMotionComputer.ComputeRootMotion();
		
		var finalDeltaPosition	= transform.TransformDirection(_rootMotionComputer.deltaPosition);
		finalDeltaPosition.y	= 0.0f;
		
		// Unless forced, a main target blocks motion when the next position is inside a margin of
		// it or the target is behind. Example: extents 0.5 and 0.4 give a margin of 0.9, so a
		// distance of 0.8 does not move.
		if(null != _mainTarget && !forceApply)
		{
			TorchCharacterController mainController = _mainTarget.GetComponent<TorchCharacterController>();
			
			// 타겟과의 관계를 이용해 x, z 축을 계산한다.
			var raySrcPos = transform.position + finalDeltaPosition;				
			
			Vector3 distVec = _mainTarget.position - raySrcPos;
			distVec.y = 0;
			
			float distMargin = checkTargetCollision ? _mainTarget.collider.bounds.extents.z + collider.bounds.extents.z : 0.3f;
			if(distVec.sqrMagnitude >= distMargin * distMargin)
			{
				float angle = Vector3.Dot(transform.forward, distVec);
				
				if(angle > 0.0f)
				{
					moveWithCollisionCheck(finalDeltaPosition, true);	// moveWithCollisionCheck을 사용하면 적과의 충돌 문제를 체크하지 않는다.
				}
				else
				{
				}
			}
			else
			{
				// do nothing.
			}
		}
		else
		{		
			moveWithCollisionCheck(finalDeltaPosition, true);
		}
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		// ARE YOU READY which show up 위해 time scale을 변경하였을 때는 체크할 필요 없음.
		if(Time.timeScale < 0.01f)
		{
			return;
		}
		
		if(JDConfig.Instance._menuPhase)
			return;

		bool canRotationOnLateUpdate = false;

		// 전투 상태에서의 회전 처리(궁극기 가변 시간에 대응하기 위함.)
		if(IsAttackState() && !_isBlocking)
		{
			if(eCharState.e_SkillAttack_Melee == _charState)
			{				
				_targetDirVec = _comboStartDir;
				canRotationOnLateUpdate = true;
			}
			else if(eCharState.e_SkillAttack_Projectile == _charState)
			{
				if(TorchPCSkillTable.ChargeSkillType.e_None != _currChargeSkillType)
				{
					// 스페셜 스킬은 스킬이 발사되기 전까지만 바라본다.
					_targetDirVec			= _projSkillTargetPos - transform.position;
					_targetDirVec.y			= 0.0f;

					canRotationOnLateUpdate = true;
				}
				else
				{
					
					if(_isProjectileFired)
					{
						if(_isJoystickInputEnabled)
						{
							_targetDirVec = _targetDirection;
							canRotationOnLateUpdate = true;
						}
						else
						{
							// do nothing.
							canRotationOnLateUpdate = false;
						}
					}
					else
					{
						_targetDirVec			= _projSkillTargetPos - transform.position;
						canRotationOnLateUpdate = true;
					}

					_targetDirVec.y = 0.0f;
				}
			}		
		}

		if(canRotationOnLateUpdate && _targetDirVec != Vector3.zero)
		{
			_targetDirVec.Normalize();
			_toTargetDirRot.SetLookRotation(_targetDirVec);

			// Global Regacy 처리로 일관성이 사라지는 문제 해결.
			float rotateSpeed_sec = _animContext.rotateSpeed * Time.deltaTime;
			
			// 특수 스킬의 가변 시간에 대해 대응하기 위함.
			if(_boostSkill_SpeedModifier > 1.0f)
			{
				rotateSpeed_sec *= 2.0f;
			}
			
			if(rotateSpeed_sec >= 0.00001f)
			{
				transform.rotation = Quaternion.RotateTowards(transform.rotation, _toTargetDirRot, rotateSpeed_sec);
			}
		}
		
		// During ring-out the stored rotation replaces any turn made above.
		if(_isWaitForRingOut)
		{
			transform.rotation = _ringOutRot;
		}

		bool applyRootMotion = false;
		if(IsAttackState())
		{	
			// An index of -1 means no skill is selected, so no root motion is applied.
			if(_selectedSkillIndex != -1)
			{
				TorchPCSkillTable.Skill selectedSkill = _skillList[_selectedSkillIndex];
				if(TorchPCSkillTable.SkillCategory.e_Melee == selectedSkill._skillCategory)
				{
					if(selectedSkill._meleeContext._isRootMotion)
					{
						applyRootMotion = true;

						// Melee root motion takes its force flag from the current melee combo
						// entry, while projectile skills always force it.
						var comboData = selectedSkill._meleeContext._combos[_currMeleeComboIndex];

						ApplyRootMotion(_isPushResistTarget, comboData._forceApplyRootMotion);
					}
				}
				else if(TorchPCSkillTable.SkillCategory.e_Projectile == selectedSkill._skillCategory)
				{
					if(selectedSkill._projContext._isRootMotion)
					{
						applyRootMotion = true;

						// projectile skill에 대해서는 force apply를 무조건 적용하도록 한다.
						ApplyRootMotion(_isPushResistTarget, true);
					}
				}
			}
		}
		else if(IsHitState())
		{
			applyRootMotion = true;

			if(_applyRootMotion)
			{
				ApplyRootMotion(false, true);
			}
		}
		else if(IsDeadReserved())
		{
			if(_applyRootMotion)
			{
				ApplyRootMotion(false, true);
			}
		}

		// animation에서 움직임을 item해도 값을 update해주어 이상하게 밀리는 현상이 발생하는데
		// 이는 나중에 다시 bind pose값에 의한 이동 현상 때문에 발생하는 현상으로
		// 해결하기 위해 root motion값이 아닐 때는 강제로 매 프레임 update해준다.
		if(!_applyRootMotion)
		{
			// Pelvis x and z are zeroed only while easing out of root motion or while moving
			// during a combo that accepts move input.
			bool overrideX = (_isEasingOutRootMotion || (IsMovingState() && _isAcceptableMoveInputInCombo));

			// pelvis의 경우 계속적으로 값이 animation에 의해 갱신되므로 위치를 갱신해줌으로서 이를 막을 수 있다.
			if(null != _rootMotionComputer && overrideX)
			{
				Vector3 pelivsLocalPos = _rootMotionComputer.pelvis.localPosition;

				pelivsLocalPos.x = 0.0f;
				pelivsLocalPos.z = 0.0f;
				_rootMotionComputer.pelvis.localPosition = pelivsLocalPos;
			}
		}
		UpdateHitLinkedPos();

		if(IsMovingState() || applyRootMotion)
		{
			// Floor snapping is skipped during ring-out and while hit-linked; otherwise the height
			// follows the floor under the current x and z, and a failed floor query puts the
			// character back at the last snapped position.
			if(!_isWaitForRingOut && !_isHitLinkedToCustomHitDetector)
			{
				RaycastHit	hitInfo;
				
				if(GetFloor(out hitInfo))
				{
					_floorConfirmationPos.x = transform.position.x;
					_floorConfirmationPos.y = hitInfo.point.y;
					_floorConfirmationPos.z = transform.position.z;
					
					transform.position = _floorConfirmationPos;
					
					_prevPos = transform.position;	// 최대한 나중에 갱신해준다.
				}
				else	// 레이가 발사되지 않은 경우는 이동시키지 않는다. 이동하는 프레임에만 레이가 발사됨.
				{
					transform.position = _prevPos;
				}
			}
		}
		
		UpdateUI_Hurt();
		UpdateRageStatus();
		
		UpdateTargetIndicator();

		if(eCharState.e_Dead != _charState)
		{
			// Mana regenerates only while alive, capped at the maximum, and the bar is redrawn
			// once at least 0.1 has built up. Example: a total rate of 3 at 0.02 s per frame adds
			// 0.06, so it redraws every second frame.
			float newMana = Mathf.Min(_MaxMana, _currMana + ((manaRegenRate + PridaRix.ZensaDexData.AddMPRegenRate) * Time.deltaTime));
			float deltaMana = Mathf.Abs(newMana - _currMana);
			_currMana = newMana;

			_notUpdatedMana += deltaMana;
			if(_notUpdatedMana > 0.1f)
			{
				UpdateUI_Mana();
				_notUpdatedMana = 0.0f;
			}
		}
	}
	
	// MP UI는 update에 Mana Regen에 따라 갱신됨.
	void TickHurtUI(float interval, float maxAlpha)
	{
		var hurtColor = _pcHurtUI.renderer.material.color;

		if( _hurtFlickerAccum > interval)
		{
			_hurtFlickerAccum = 0.0f;
			hurtColor.a = maxAlpha;
		}
		else
		{
			hurtColor.a = Mathf.Lerp(maxAlpha, 0.5f, _hurtFlickerAccum / interval);
			_hurtFlickerAccum += Time.deltaTime;
		}

		_pcHurtUI.renderer.material.color = hurtColor;
	}

	/// <summary>
	/// Below or at the HP threshold the hurt overlay stays visible and flickers every frame at full
	/// alpha; above it, it is hidden.
	/// </summary>
	void UpdateUI_Hurt()
	{		
		if(null != _pcHurtUI)
		{
			if(_currHP > _hurtThresholdHP)
			{
				_pcHurtUI.gameObject.active = false;
			}
			else
			{
				_pcHurtUI.gameObject.active = true;
				TickHurtUI(_hurtFlickerInterval, 1.0f);
			}
		}
	}
	
	void UpdateUI_HP()
	{
		if(null != _pcHPBarUI)
		{
			AutoSpriteControlBase spriteControl = _pcHPBarUI.GetComponent<AutoSpriteControlBase>();

			if(null != spriteControl)
			{
				// The fill maps HP between the left and right offsets. Example: offsets 0.1 and
				// 0.1 give length 0.8, so half HP truncates at 0.5.
				float length = 1.0f - (_hpmpBarMat_LeftOffset + _hpmpBarMat_RightOffset);

				spriteControl.TruncateRight( ((length * _currHP) / _MaxHP) + _hpmpBarMat_LeftOffset );
			}
		}
	}
	
	void UpdateUI_Mana()
	{
		if(null != _pcManaBarUI)
		{
			AutoSpriteControlBase spriteControl = _pcManaBarUI.GetComponent<AutoSpriteControlBase>();
			
			if(null != spriteControl)
			{
				float length = 1.0f - (_hpmpBarMat_LeftOffset + _hpmpBarMat_RightOffset);
				spriteControl.TruncateRight( ((length * _currMana) / _MaxMana) + _hpmpBarMat_LeftOffset );
			}
		}
		
		// Buttons of equipped skills whose cooldown has finished are enabled or disabled by
		// whether current mana covers the cost; skills still cooling down are left alone.
		foreach(TorchPCSkillTable.Skill skillCtx in _skillList)
		{
			if(false == skillCtx._equiped)
				continue;
			
			if(skillCtx._currCoolTime < Mathf.Epsilon)
			{
				// 마나가 부족한 경우에는 버튼을 비활성화시킨다.
				if(skillCtx._requiredMana > _currMana)
				{
					EnableSkillButtons(skillCtx, false);
				}
				else
				{
					EnableSkillButtons(skillCtx, true);
				}
			}
		}
	}

	IEnumerator Process_PCDeath()
	{
		// 자동저장 대기 상태는 싱글모드 노멀, 싱글모드 TA 이외의 경우 무조건 저장한다.
		if(PridaRix.ZensaDexData.IsAccountBased() && AutoSaveManager.Instance.IsDirty())
		{
			if(JDConfig.Instance.IsSingleNormal() || JDConfig.Instance.IsSingleTimeAttack())
			{
				AutoSaveManager.Instance.Show(false, JDConfig.Instance._stageNo, obritia.Game.JDSaveData_v1.PerStageInfo.Rank.F);
			}
			else
			{
				AutoSaveManager.Instance.Show(false, 0, obritia.Game.JDSaveData_v1.PerStageInfo.Rank.F);
			}
		}

		_charController.enabled = false;
		
		_gameResult.deadCount ++;

		ResetPCState();
		
		if(null != _dieSounds && _dieSounds.Length > 0)
		{
			PlaySound(_dieSounds[ Random.Range(0, _dieSounds.Length) ]);
		}

		_charState = eCharState.e_Dead;

		// ring-out 시에는 copter에 매달리는 듯한 포스트-모템(사망후 모션)을 취하도록 한다.
		string deadAnim	= (_isWaitForRingOut)? _animContext.dead_FlyAnim.name : _animContext.dead_standingAnim.name;

		_applyRootMotion = _isWaitForRingOut;

		_isDeadAnimPlayed			= true;

		_isDeadAnimPlayedRingOut	= _isWaitForRingOut;
		_isWaitForRingOut			= false;

		// Layer 30 keeps the death clip above other layers, and ClampForever holds its last frame
		// after it ends.
		animation[deadAnim].layer = 30;
		animation[deadAnim].speed = _animContext.deadAnimPlayRate;
		animation[deadAnim].time = 0.0f;
		animation[deadAnim].wrapMode = WrapMode.ClampForever;

		animation.CrossFade(deadAnim, 0.1f, PlayMode.StopAll);
		
		// Waits the clip's real length plus one second. Example: length 2 at speed 0.5 waits 5 s.
		yield return new WaitForSeconds(animation[deadAnim].length / animation[deadAnim].speed + 1.0f);

		_charController.enabled = false;
		_applyRootMotion = false;

		// PvP counts down 5 s, boss raid shows its resurrect prompt, multi time-attack runs its
		// timer, and other modes show the resurrect menu unless the game has ended.
		if( JDConfig.Instance.IsPVP() )
		{
			StartCoroutine("Process_DeathMatch_ResurrectTimer", 5);
		}
		else if( JDConfig.Instance.IsBossRaid() )
		{
			BossRaidContext.Instance.ShowResurrect();
		}
		else if( JDConfig.Instance.IsMultiTimeAttack() )
		{
			StartCoroutine("Process_TimeAttack_ResurrectTimer");
		}
		else
		{
			if(_gameResult.isGameEnd)
				yield break;
			_uiController._resurrectMenu.gameObject.SetActiveRecursively(true);
		}
	}
	
	/// <summary>
	/// The timers are stopped by name, which matches how Process_PCDeath starts them with a string;
	/// Unity's StopCoroutine(string) only stops coroutines started that way.
	/// </summary>
	public void StopResurrectUI()
	{
		_uiController._btnPause.gameObject.SetActiveRecursively(true);
		
		if(JDConfig.Instance.IsPVP())
		{
			StopCoroutine("Process_DeathMatch_ResurrectTimer");
			_uiController._resurrectTime.gameObject.SetActiveRecursively(false);
		}
		else if( JDConfig.Instance.IsBossRaid() )
		{
		}
		else if( JDConfig.Instance.IsMultiTimeAttack() )
		{
			StopCoroutine("Process_TimeAttack_ResurrectTimer");
			_uiController._resurrectTime.gameObject.SetActiveRecursively(false);
		}
		else
		{
			_uiController._resurrectMenu.gameObject.SetActiveRecursively(false);
		}
	}
	
	IEnumerator Process_DeathMatch_ResurrectTimer(int resurrectTime)
	{
		_uiController._resurrectTime.gameObject.SetActiveRecursively(true);
		
		// The text is updated once per second. Example: 5 shows 5, 4, 3, 2, 1 and then requests
		// resurrection after about 5 s, unless the match ends first.
		while(resurrectTime > 0)
		{
			if(DeathMatchContext.Instance.IsGameEnded())
			{
				_uiController._resurrectTime.gameObject.SetActiveRecursively(false);
				yield break;
			}
			
			_uiController._resurrectTime.Text = TorchStringTable.Instance.GetString("resurrect_wait", true) + "\r\n" + resurrectTime.ToString();			
			yield return new WaitForSeconds(1.0f);
			resurrectTime --;
		}
		
		_uiController._resurrectTime.gameObject.SetActiveRecursively(false);
		
		Network.Instance.SendResurrectReq( ObjectManager.Instance.GetLocalPCObjectId() );
	}
	
	IEnumerator Process_TimeAttack_ResurrectTimer()
	{
		_uiController._resurrectTime.gameObject.SetActiveRecursively(true);
		
		// Each time-attack death adds to the death count before the countdown, and expiring time
		// abandons the countdown without resurrecting.
		TimeAttackContext.Instance.DeathCount ++;
		
		_uiController._resurrectMenu.gameObject.SetActiveRecursively(true);
		
		int resurrectTime = TimeAttackContext.Instance.ResurrectDelay;
		
		while(resurrectTime > 0)
		{
			if(TimeAttackContext.Instance.IsTimeExpired())
			{
				_uiController._resurrectTime.gameObject.SetActiveRecursively(false);
				yield break;
			}
			
			_uiController._resurrectTime.Text = TorchStringTable.Instance.GetString("resurrect_wait", true) + "\r\n" + resurrectTime.ToString();			
			yield return new WaitForSeconds(1.0f);
			resurrectTime --;
		}
		
		_uiController._resurrectTime.gameObject.SetActiveRecursively(false);
		_uiController._resurrectMenu.gameObject.SetActiveRecursively(false);
		
		// Offline play resurrects locally at full HP and mana; online play asks the server.
		if(Network.Instance._offlineMode)
		{
			Resurrect( (int)_MaxHP, (int)_MaxMana);
		}
		else
		{
			Network.Instance.SendResurrectReq( ObjectManager.Instance.GetLocalPCObjectId() );
		}
	}
	
	/// <summary>
	/// After the base resurrect, bars, cooldowns and the controller are restored and the death
	/// flags cleared so LateUpdate and the next death start clean; every mode except the unlimited
	/// tower then gets 3 s of invincibility.
	/// </summary>
	public override void Resurrect(int resultHp, int resultMp)
	{
		base.Resurrect(resultHp, resultMp);
		
		UpdateUI_HP();
		UpdateUI_Mana();
		
		ResetCoolTimes();
		
		_charController.enabled		= true;
		
		_isDeadAnimPlayed			= false;
		_isDeadAnimPlayedRingOut	= false;

		SmoothTransitToIdle(0.0f, true);

		// supported story, crusade modes : 2015.1.16
		// offline time attack does not have trial's roll.
		if (!JDConfig.Instance.IsUnlimitTower())
		{
			StartCoroutine( Process_ShowInvincible(true, 3.0f) );
		}
	}
	
	/// <summary>
	/// HP UI is refreshed before the death coroutine starts, and it is started by name like the
	/// resurrect timers.
	/// </summary>
	public override void Kill(Transform attacker, Vector3 attackPos)
	{
		base.Kill(attacker, attackPos);

		UpdateUI_HP();

		StartCoroutine("Process_PCDeath");
	}
	
	/// <summary>
	/// Champion hits shake the camera in any case; the short flicker only runs above the HP
	/// threshold, since below it UpdateUI_Hurt already flickers every frame.
	/// </summary>
	IEnumerator UpdateHitEffect_HitByEnemy(bool isChampion)
	{
		if(isChampion)
		{
			_camController.ShakeCamera_iTweenPath("Critical", 	0.45f,	0);
		}

		if(null == _pcHurtUI || _currHP <= _hurtThresholdHP)
		{
			yield break;
		}

		float	hitFlickerDuration	= 0.5f;
		
		_pcHurtUI.gameObject.active	= true;
		_hurtFlickerAccum			= 0.0f;

		// TickHurtUI advances the accumulator by frame time, so this runs about 0.5 s at a peak
		// alpha of 0.8.
		while(_hurtFlickerAccum < hitFlickerDuration)
		{
			TickHurtUI(hitFlickerDuration, 0.8f);
			yield return null;
		}
		
		_isChampionHitHurtFlicker	= false;
		
		// The overlay is hidden afterwards only if HP is still above the threshold, so a hit that
		// drops HP below it leaves the low-HP flicker showing.
		if(_currHP > _hurtThresholdHP)
		{
			_pcHurtUI.gameObject.active = false;
		}
	}
}
