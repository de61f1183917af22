/*
 * Runs the local player's melee skill attacks and the animation-event callbacks that go with them,
 * plus per-frame run/idle movement. ProcessSkillAttack_Melee is a coroutine that charges cooldown
 * and mana, then steps through the skill's combo entries: it picks a target and facing, plays each
 * combo clip on layer 1, and at each hit window calls ProcessHitDetect_MeleeCombo, which refills
 * _currHitDetects through one of the physics query helpers. The coroutine then filters those hits
 * against _currMeleeVictims and passes each new victim to ProcessHit_Local. The sound and blur
 * handlers read _selectedSkillIndex and _currMeleeComboIndex, which the coroutine sets, and return
 * early while either is -1.
 */
using System;
using UnityEngine;
using System.Collections;
using PridaRix;
using obritia.Game;

public partial class TorchPCLocalController : TorchCharacterController
{
	/// <summary>
	/// Acts only in the running and idle states. While running, the facing turns toward
	/// _targetDirection at rotateSpeed degrees per second; for example, 360 at a 0.02 s frame
	/// allows 7.2 degrees per frame.
	/// </summary>
	void UpdateMovement()
	{		
		if (_charState == eCharState.e_Move_Running) {
			_moveDirection = Vector3.RotateTowards(_moveDirection, _targetDirection, _animContext.rotateSpeed * Mathf.Deg2Rad * Time.deltaTime, 1000);
			// The interpolation factor is speedSmoothing times deltaTime, so a smoothing of 10 at
			// 0.02 s closes 20% of the gap to the modified run speed each frame.
			_moveSpeed = Mathf.Lerp(_moveSpeed, _moveSpeedFactor * _affect_SpeedModifier * _boostSkill_SpeedModifier * _animContext.runSpeed, _animContext.speedSmoothing * Time.deltaTime);
			transform.rotation = Quaternion.LookRotation(_moveDirection);
			
			MoveTo();
		}
		else if (_charState == eCharState.e_Idle) {
			_moveSpeed = 0f;
			// The idle crossfade restarts only once the idle clip has almost no weight and no
			// move-to-idle transition is running, so it is not retriggered every frame.
			if (animation[_animContext.idleAnim.name].weight < 0.1f && !_isMoveToIdleTransit) {
				animation.CrossFade(_animContext.idleAnim.name, 0.1f, PlayMode.StopSameLayer);
			}
		}		
	}
	
	/// <summary>
	/// Animation-event callback; the event's int argument is cast to WeaponUseCase and switches the
	/// matching trail on.
	/// </summary>
	void OnStartWeaponTrail(int weaponUseCase)
	{
		SetMeleeWeaponTrail((TorchPCSkillTable.WeaponUseCase)weaponUseCase, true);
	}
	
	void OnEndWeaponTrail(int weaponUseCase)
	{
		SetMeleeWeaponTrail((TorchPCSkillTable.WeaponUseCase)weaponUseCase, false);
	}
	
	/// <summary>
	/// Chooses the clip for soundIndex from the current melee combo, the current projectile combo
	/// or the projectile context, depending on the skill category. soundIndex must be within the
	/// chosen _sounds array.
	/// </summary>
	void OnPlaySkillSound(int soundIndex)
	{
		if (IsHitState())
			return;
		
		if (_selectedSkillIndex == -1)
			return;
		
		TorchPCSkillTable.Skill selSkill = _skillList[_selectedSkillIndex];
		if (selSkill == null)
			return;
		
		AudioClip playSound = null;
		float volumeMultiplier = 0f;
		float offsetTime = 0f;
		
		if (selSkill._skillCategory == TorchPCSkillTable.SkillCategory.e_Melee) {
			if (_currMeleeComboIndex == -1)
				return;
			
			TorchPCSkillTable.ComboData currCombo = selSkill._meleeContext._combos[_currMeleeComboIndex];
			playSound = currCombo._sounds[soundIndex].clipToPlay;
			volumeMultiplier = currCombo._sounds[soundIndex].volumeMultiplier;
			offsetTime = currCombo._sounds[soundIndex].offsetTime;
		}
		else if (selSkill._skillCategory == TorchPCSkillTable.SkillCategory.e_Projectile) {
			if (selSkill._projContext._isProjectileCombo) {
				TorchPCSkillTable.ProjectileComboData currProjCombo = selSkill._projContext._projCombos[_currProjectileComboIndex];
				playSound = currProjCombo._sounds[soundIndex].clipToPlay;
				volumeMultiplier = currProjCombo._sounds[soundIndex].volumeMultiplier;
				offsetTime = currProjCombo._sounds[soundIndex].offsetTime;
			}
			else {
				playSound = selSkill._projContext._sounds[soundIndex].clipToPlay;
				volumeMultiplier = selSkill._projContext._sounds[soundIndex].volumeMultiplier;
				offsetTime = selSkill._projContext._sounds[soundIndex].offsetTime;
			}
		}
		
		if (null != playSound) {
			// A positive multiplier is jittered by ±20%, so 0.5 becomes 0.4 to 0.6; zero or a
			// negative value is replaced by a plain 0.8 to 1.2.
			if (volumeMultiplier > 0f) {
				volumeMultiplier *= UnityEngine.Random.Range(0.8f, 1.2f);
			}
			else {
				volumeMultiplier = UnityEngine.Random.Range(0.8f, 1.2f);
			}
			
			// Pitch also gets a small random spread of 0.98 to 1.02, so repeated swings don't
			// sound identical.
			AudioManager.Instance.Play3DSound(playSound, transform.position, 
				volumeMultiplier,
				UnityEngine.Random.Range(0.98f, 1.02f),
				offsetTime
			);
		}
	} // OnPlaySkillSound()
	
	/// <summary>
	/// Radial blur runs only on high quality; the event index selects an entry from the current
	/// combo's or the projectile context's blur list.
	/// </summary>
	void OnStartBlurEvent(int blurEventIndex)
	{
		if (!TorchQualitySetting.Instance.IsHighQuality())
			return;
		
		if (_selectedSkillIndex == -1)
			return;
		
		TorchPCSkillTable.Skill selSkill = _skillList[_selectedSkillIndex];
		if (selSkill == null)
			return;
		
		TorchCharacterController.RadialBlurEvent blurEvent = null;
		
		if (selSkill._skillCategory == TorchPCSkillTable.SkillCategory.e_Melee) {
			if (_currMeleeComboIndex == -1)
				return;
			blurEvent = selSkill._meleeContext._combos[_currMeleeComboIndex]._radialBlurEvents[blurEventIndex];
		}
		else if (selSkill._skillCategory == TorchPCSkillTable.SkillCategory.e_Projectile) {
			blurEvent = selSkill._projContext._radialBlurEvents[blurEventIndex];
		}
				
		if (blurEvent == null)
			return;
		
		// The blur component is enabled here each time before it starts, so it can sit disabled on
		// the main camera until then.
		MobileRadialBlur mrb = Camera.mainCamera.GetComponent<MobileRadialBlur>();
		if (null != mrb) {
			mrb.enabled = true;
			mrb.StartRadialBlur(blurEvent.duration, transform, blurEvent.centerOffset, blurEvent.sampleDist, blurEvent.sampleStrength);
		}
	} // OnStartBlurEvent()
	
	/// <summary>
	/// Sets Emit on the left trail, the right trail or both; a null trail is skipped, and any other
	/// enum value changes nothing.
	/// </summary>
	void SetMeleeWeaponTrail(TorchPCSkillTable.WeaponUseCase trailType, bool bActive)
	{
		if (trailType == TorchPCSkillTable.WeaponUseCase.e_Left) {
			if (null != _leftWeaponTrail) {
				_leftWeaponTrail.Emit = bActive;
			}
		}
		else if (trailType == TorchPCSkillTable.WeaponUseCase.e_Right) {
			if (null != _rightWeaponTrail) {
				_rightWeaponTrail.Emit = bActive;
			}
		}
		else if (trailType == TorchPCSkillTable.WeaponUseCase.e_Both) {
			if (null != _leftWeaponTrail) {
				_leftWeaponTrail.Emit = bActive;
			}
			
			if (null != _rightWeaponTrail) {
				_rightWeaponTrail.Emit = bActive;
			}
		}
	}
	
	// Skill
	
	void sendComboSkillPacket(uint targetObjectId, int comboIndex)
	{
		// Nothing is sent in offline mode. The heading is the yaw of _comboStartDir, for 0 to 360
		// degrees, and the target position falls back to the character's own position when there
		// is no main target; charge is always sent as 1.
		if (!Network.Instance._offlineMode) {
			Quaternion packetRotation = Quaternion.LookRotation(_comboStartDir);
			float packetDegree = packetRotation.eulerAngles.y;
			
			Vector3 packetTargetPos = base.transform.position;
			
			if (null != _mainTarget) {
				packetTargetPos = _mainTarget.position;
			}
			
			Network.Instance.SendSkillReq(
				base.transform.position,
				packetDegree,
				_selectedSkillIndex,
				comboIndex,
				targetObjectId,
				packetTargetPos,
				1f // charging pct
			);
		}
	}
	
	/// <summary>
	/// Counts the hits that ProcessHit_Local accepted during the latest hit-detect pass; it is
	/// reset to 0 at the start of each pass.
	/// </summary>
	public int GetCurrentMultiHitIndex()
	{
		return _currentMultiHitIndex;
	}
	
	/// <summary>
	/// The skill comes from GetSkillIndex(_skillInputIndex+1). In PVP any hit state aborts;
	/// otherwise knockdown aborts, and while standing-hit only a skill other than index 0 may cut
	/// the hit reaction short.
	/// </summary>
	IEnumerator ProcessSkillAttack_Melee()
	{		
		int selSkillIndex = GetSkillIndex(_skillInputIndex+1);
		if (JDConfig.Instance.IsPVP()) {
			if (IsHitState())
				yield break;
		}
		else {
			if (IsKnockdowned())
				yield break;
								
			if (_charState == eCharState.e_Hit_Standing) {
				if (selSkillIndex == 0)
					yield break;
			
				// The hit-reaction coroutine is stopped by name and its state reset, so the attack
				// fully replaces it.
				StopCoroutine("Process_PCHit");
				ResetPCHitState();
			}
		}
		
		if (IsDeadReserved())
			yield break;
		
		_selectedSkillIndex = selSkillIndex;
		TorchPCSkillTable.Skill selectedSkill = _skillList[_selectedSkillIndex];
		// Cooldown restarts when the skill begins. Mana is clamped at zero: with 30 mana and a
		// cost of 50, mana becomes 0 rather than -20.
		selectedSkill._currCoolTime = selectedSkill._coolTime;
		
		_currMana = Mathf.Max(0, _currMana-selectedSkill._requiredMana);
		UpdateUI_Mana();
		
		ResetSkillAttackState(true);
		ZeroOutMoveAnimWeights();
		
		_charState = eCharState.e_SkillAttack_Melee;
		// Both indices start at 0. The chain continues only if player input has advanced
		// _currMeleeComboInputIndex to the next combo or _isNeedToContinueNextCombo is set.
		_currMeleeComboInputIndex = 0;
		_currMeleeComboIndex = 0;
		
		TorchPCSkillTable.Skill_Melee currMeleeData = selectedSkill._meleeContext;
		_applyRootMotion = currMeleeData._isRootMotion;
		
		bool isCancelingCombo = false;
		bool isLowQuality = TorchQualitySetting.Instance.GetCurrSetting() == TorchQualitySetting.Quality.Low;
		_isPushResistTarget = false;
		
		// This starting blend-out is replaced in every combo iteration and only survives if the
		// loop never assigns it.
		float blendOutTime = _isBlocking?0.25f:0.15f;
		bool isManuallyCutoutAnim = false;
		string animName;
		// One iteration per combo entry; it exits by break on the final blow, on blocking or on a
		// cancelled chain.
		do {
						
			bool isOccuredLaggedAnimEnd = false;
			TorchCharacterController.ResistPriority targetResistPriority = TorchCharacterController.ResistPriority.zero;
			bool isTargetAttackState = false;
			
			TorchPCSkillTable.ComboData currCombo = currMeleeData._combos[_currMeleeComboIndex];
			
			uint targetObjectId = 0;			
			
			if (currMeleeData._isReqTarget) {
				// Auto-targeting runs only on the first combo; later combos keep whatever
				// _mainTarget was chosen then.
				if (_currMeleeComboIndex == 0) {
					_InternalAutoTarget(true, currMeleeData._autoTargetAngle);
				}
			}
			else {
				_mainTarget = null;
			}
			
			if (null != _mainTarget) {
				// The direction is flattened to the horizontal plane, so a target's height does
				// not tilt the facing sent in packets.
				_comboStartDir = _mainTarget.position - transform.position;
				_comboStartDir.y = 0f;
				
				TorchCharacterController targetController = _mainTarget.GetComponent<TorchCharacterController>();
				if (null != targetController) {
					targetObjectId = targetController.GetObjectId();
					targetResistPriority = targetController.GetResistPriority();
					isTargetAttackState = targetController.IsAttackState();
				}
			}
			// 조이스틱 입력이 있었으면 
			else if (_isJoystickInputEnabled) {
				_comboStartDir = _targetDirection;
			}
			else {
				_comboStartDir = transform.forward;
			}
			
			// In PVP the push-resist flag mirrors whether the target is attacking. Elsewhere it
			// latches true once any combo's push-resist priority is below the target's, and stays
			// set until it is cleared after the cut-out.
			if (JDConfig.Instance._roomType == RoomType.PVP) {
				_isPushResistTarget = isTargetAttackState;
			}
			else {
				if (!_isPushResistTarget && currCombo._resistPriority._pushResistPriority < targetResistPriority._pushResistPriority) {
					_isPushResistTarget = true;
				}
			}
			
			// Play Animation
			float animSpeed = currCombo._animPlaySpeed * _affect_SpeedModifier * _boostSkill_SpeedModifier;
			// Every wait below converts animation time to real seconds by dividing by the modified
			// animSpeed. A positive manual cut-out time takes over from the blend-out and later
			// forces a fast cut-out.
			if (currCombo._manualCutOutTime > 0f) {
				blendOutTime = currCombo._manualCutOutTime;
				isManuallyCutoutAnim = true;
			}
			else {
				// A blend-out of zero or less falls back to 0.15. Blend-in instead accepts zero as
				// an instant switch and uses 0.1 only for negative values.
				blendOutTime = currCombo._blendOutTime > 0f ? currCombo._blendOutTime : 0.15f;
				isManuallyCutoutAnim = false;
			}
			
			ClearWeaponTrail();
			
			animName = currCombo._anim.name;
			_currAttackAnimName = animName;
			// The clip is put on layer 1 so it overrides the layer-0 move and idle clips; it
			// returns to layer 0 at the cut-out.
			animation[animName].layer = 1;
			
			// Rewinding to 0 makes the hit frame times below measure from the start of this
			// combo's clip.
			animation[animName].time = 0f;
			animation[animName].speed = animSpeed;
			
			float blendInTime = currCombo._blendInTime >= 0f ? currCombo._blendInTime : 0.1f;
			animation.CrossFade(animName, blendInTime);
			
			// ShakeCam
			if (currCombo._camShakeAnimIndex >= 0) {
				_camController.ShakeCamera_MaxCamera(currCombo._camShakeAnimIndex, animSpeed);
			}
			
			// Illusion
			if (currCombo._illusionContexts.Length > 0) {
				_illusionAnimName = animName;
				// Illusion contexts are only queued here, together with the clip name they belong
				// to.
				foreach (TorchPCSkillTable.Skill_Illusion ctx in currCombo._illusionContexts) {
					_queueIllusions.Enqueue(ctx);
				}
			}
			
			// Attack Effect
			if (null != currCombo._attackStartEffect) {
				Transform effect
					= Instantiate(currCombo._attackStartEffect, transform.position, transform.rotation) as Transform;
				
				// The spawned effect is parented and given the prefab's local pose, so it follows
				// the character.
				effect.parent = transform;
				effect.localPosition = currCombo._attackStartEffect.localPosition;
				effect.localRotation = currCombo._attackStartEffect.localRotation;
				
				AnimSpeedSyncEffectHandler handler = effect.GetComponentInChildren<AnimSpeedSyncEffectHandler>();
				if (null != handler) {
					handler.Initialize(this, animSpeed);
				}
			}
			
			// Only the first combo is announced here; each later combo is announced just before
			// the index advances.
			if (_currMeleeComboIndex == 0) {
				sendComboSkillPacket(targetObjectId, _currMeleeComboIndex);
			}
			
			// Move input cannot cancel a combo until that combo's wait has finished.
			_isAcceptableMoveInputInCombo = false;
			
			for (int i = 0; i < currCombo._hitDetects.Length; ++i) {
				// Once the clip has faded out, the remaining hit windows of this combo are
				// skipped.
				if (isOccuredLaggedAnimEnd)
					continue;
				
				TorchPCSkillTable.HitDetectContext hitDetect = currCombo._hitDetects[i];
				
				// Wait For Hit-Detect Time
				float remainedTimeToHitDetect
					= hitDetect._hitFrameStart - animation[animName].time;
				// Example: a hit start of 0.5, clip time 0.2 and speed 1.5 give a wait of 0.3 /
				// 1.5 = 0.2 seconds.
				if (remainedTimeToHitDetect > 0f) {
					yield return new WaitForSeconds(remainedTimeToHitDetect / animSpeed);
				}				
				
				if (null != hitDetect._hitEffect) {
					Instantiate(
						hitDetect._hitEffect,
						base.transform.position + base.transform.rotation * hitDetect._hitEffectSpawnOffset,
						base.transform.rotation * hitDetect._hitEffect.localRotation
					);
				}
				
				// Camera shake runs only for durations above 0.01.
				if (hitDetect._hitShakeCamDuration > 0.01f) {
					_camController.ShakeCamera_iTweenPath(
						hitDetect._hitShakeCamPathName,
						hitDetect._hitShakeCamDuration,
						0f
					);
				}
				
				int targetCount = 0;
				
				float hitDetectRadii = hitDetect._hitDetectRadii;
				
				Vector3 frontVec = base.transform.TransformDirection(Vector3.forward);
				
				int frameFreezedTargetCnt = 0;
				
				// Repeats every frame, re-querying physics, until the clip time passes
				// _hitFrameEnd.
				do {
					// On low quality the frame starts as already frozen, so hit-stop never happens
					// there.
					bool thisFrameFreezed = isLowQuality;
					
					ProcessHitDetect_MeleeCombo(hitDetect);
					
					_currentMultiHitIndex = 0;
					
					for (int j = 0; j < _currHitDetects.Count; ++j) {
						// Null entries and the attacker's own transform are skipped.
						if (null == _currHitDetects[j] || transform == _currHitDetects[j])
							continue;
						
						// filter duplicated targets
						bool isProcessedHit = false;
						// _currMeleeVictims holds targets already hit in this window, so each
						// target is hit once per window even though the query runs every frame.
						for (int u = 0; u < MAX_TARGET_COUNT; ++u) {
							if (null != _currMeleeVictims[u] && _currHitDetects[j] == _currMeleeVictims[u]) {
								isProcessedHit = true;
								break;
							}
						}
						
						if (isProcessedHit)
							continue;
						
						// Once MAX_TARGET_COUNT victims are recorded in a window, further targets
						// are ignored.
						if (targetCount < MAX_TARGET_COUNT) {
							TorchCharacterController victimController = _currHitDetects[j].GetComponent<TorchCharacterController>();
							if (null != victimController && victimController.IsValidLocalAttackTarget(this)) {
								_currMeleeVictims[targetCount++] = _currHitDetects[j];
								
								bool critical
									= UnityEngine.Random.Range(0.0f, 100.0f) <= ZensaDexData.CritPer ? true : false;
								
								int damage = CalcAttack(hitDetect._damage);
								Vector3 targetDir = _currHitDetects[j].position - transform.position;
								targetDir.y = 0;

								Quaternion attackRot = Quaternion.LookRotation(targetDir);
								if(victimController.IsAirHitState())  // 공중에 뜬 상태에서 때릴 경우 공격시 캐릭 각도는 임의로 주어준다
									attackRot = transform.rotation;

								HitStatusAttr applyAttr = hitDetect._applyAttr;
								// The elemental step runs only for skills flagged to use the
								// weapon element.
								if(selectedSkill != null && selectedSkill._applyWeaponElemental)
									applyAttr = ApplyElementalAttack(applyAttr);
								
								if (victimController.ProcessHit_Local(
									transform,
									(uint)_selectedSkillIndex,
									(uint)_currMeleeComboIndex,
									(uint)i,
									damage,
									applyAttr,
									false,
									critical,
									transform.position,
									attackRot.eulerAngles.y
									)) {
									// The rage count and the multi-hit index advance only when
									// ProcessHit_Local reports the hit as applied.
									if (hitDetect._applyRageComboCnt) {
										AddRageCount();
									}
									
									++_currentMultiHitIndex;
								}
								
								// Hit-stop sets the clip speed to 0 for _frameFreezingTime. It
								// runs outside rage mode only, at most _frameFreezingCount times
								// per window and once per frame pass.
								if (!_isRageMode &&
									frameFreezedTargetCnt < hitDetect._frameFreezingCount &&
									!thisFrameFreezed) {
									animation[animName].speed = 0f;
									if (hitDetect._frameFreezingTime > 0.01f) {
										yield return new WaitForSeconds(hitDetect._frameFreezingTime);
									}
									
									animation[animName].speed = animSpeed;
									
									++frameFreezedTargetCnt;
									thisFrameFreezed = true;
								}
							}
						}
					}
					
					yield return null;
					
					// If another clip has faded this one out, the combo ends at once with no
					// blend-out.
					if (animation[animName].weight < 0.01f) {
						isOccuredLaggedAnimEnd = true;
						blendOutTime = 0f;
						break;
					}
				} while (animation[animName].time < hitDetect._hitFrameEnd);
				
				// After each window its victims move to _prevMeleeVictims and the current list
				// empties, so the next window can hit them again.
				for (int k = 0; k < MAX_TARGET_COUNT; ++k) {
					_prevMeleeVictims[k] = _currMeleeVictims[k];
					_currMeleeVictims[k] = null;
				}
			}
			
			// The previous-victim list is cleared between combos, so method 3 does not carry
			// targets across combos.
			for (int k = 0; k < MAX_TARGET_COUNT; ++k) {
				_prevMeleeVictims[k] = null;
			}
			
			bool isFinalBlow = _currMeleeComboIndex == currMeleeData._combos.Length-1;
			
			if (isFinalBlow || _isBlocking) {
				_isAcceptableMoveInputInCombo = currCombo._isCancelable_ByMove;
				
				// Waits until blendOutTime before the clip ends. For example, length 1.2, time 0.7
				// and blend-out 0.15 leave 0.35 clip seconds, divided by the speed.
				float waitTimeForComboEnd = animation[animName].length - animation[animName].time - blendOutTime;
				if (waitTimeForComboEnd > 0.01f && !isOccuredLaggedAnimEnd) {
					yield return new WaitForSeconds(waitTimeForComboEnd / animSpeed);
				}
				
				Network.Instance.SendSkillEndReq(this, _selectedSkillIndex);
				
				if (_isBlocking) {
					_isBlocking = false;
					
					AnimateSkillBtn(false);
					DestroySkillEffect();
				}
				
				break;
			}
			else {
				float waitTimeForNextCombo = currCombo._nextFrameTime - animation[animName].time;
				if (waitTimeForNextCombo > 0.01f && !isOccuredLaggedAnimEnd) {
					yield return new WaitForSeconds(waitTimeForNextCombo / animSpeed);
				}
				
				_isAcceptableMoveInputInCombo = currCombo._isCancelable_ByMove;
				
				// With no continue flag and no queued input for the next combo, the chain is
				// cancelled and the clip plays out to its blend-out point.
				if (!_isNeedToContinueNextCombo && _currMeleeComboInputIndex != _currMeleeComboIndex+1) {
					isCancelingCombo = true;
					Network.Instance.SendSkillEndReq(this, _selectedSkillIndex);
					
					float waitTimeForComboEnd = animation[animName].length - animation[animName].time - blendOutTime;
					if (waitTimeForComboEnd > 0.01f && !isOccuredLaggedAnimEnd) {
						yield return new WaitForSeconds(waitTimeForComboEnd / animSpeed);
					}
					
					break;
				}
				
				sendComboSkillPacket(targetObjectId, _currMeleeComboIndex+1);
				
				++_currMeleeComboIndex;
			}
		} while (_currMeleeComboIndex < currMeleeData._combos.Length);
		
		
		// cut-out anim
		animation[_animContext.idleAnim.name].time = 0f; // to prevent weird anim effect
		// A manual cut-out runs the rest of the clip at speed 50, so a 0.5 blend-out takes 0.01 s;
		// otherwise a 0.15 blend-out at speed 1 takes 0.15 s.
		float cutoutSpeed = isManuallyCutoutAnim ? 50f : animation[animName].speed;
		animation[animName].speed = cutoutSpeed;
		
		float waitTime = blendOutTime / cutoutSpeed;
		// Root motion eases out during the blend and is switched off only after the wait.
		_isEasingOutRootMotion = _applyRootMotion;
		// Moving the clip back to layer 0 lets the idle crossfade, with StopSameLayer, stop it.
		animation[animName].layer = 0;
		animation.CrossFade(_animContext.idleAnim.name, waitTime, UnityEngine.PlayMode.StopSameLayer);
		
		if (waitTime > 0.01f)
			yield return new WaitForSeconds(waitTime);
		
		_applyRootMotion = false;
		_isEasingOutRootMotion = false;
		_isPushResistTarget = false;
		
		// A cancelled chain resets the attack state; otherwise, if still in an attack state, the
		// next skill is tried and the state is reset if it cannot start.
		if (isCancelingCombo) {
			ResetSkillAttackState();
		}
		else {
			if (IsAttackState()) {
				if (!StartSkillAttack())
					ResetSkillAttackState();
			}
		}
	}
	
	/// <summary>
	/// Returns the input unchanged unless in offline mode. Otherwise the first non-null of fire,
	/// poison and ice, in that order, is written into a new copy, and the passed object's own
	/// fields are not written.
	/// </summary>
	public static HitStatusAttr ApplyElementalAttack(HitStatusAttr applyAttr)
	{
		if(!Network.Instance._offlineMode) return applyAttr;

		ZensaDexData.ElementalAttack ealt_fire   = ZensaDexData.FireAttack;		
		ZensaDexData.ElementalAttack ealt_poison = ZensaDexData.PoisonAttack;				
		ZensaDexData.ElementalAttack ealt_ice    = ZensaDexData.IceAttack;
		
		if(ealt_fire != null) {
			HitStatusAttr applyAttrTorer = new HitStatusAttr();
			applyAttr.CopyTo(applyAttrTorer);
			applyAttrTorer._elementalType 							= ElementalType.Elemental_Fire;
			applyAttrTorer._elementalContext._elementalDuration 	= 5f;
			applyAttrTorer._elementalContext._elementalAffectInterval = 1f;
			// Fire and poison scale the rate by 100, so 0.1 becomes 10, while ice uses the rate as
			// it stands. All three last 5 s with a 1 s interval.
			applyAttrTorer._elementalContext._elementalAffectVal 	= ealt_fire._applyRate*100f; // PER
			applyAttrTorer._isStartElemental						= true;
			applyAttr = applyAttrTorer;
		}
		else if(ealt_poison != null) {
			HitStatusAttr applyAttrTorer = new HitStatusAttr();
			applyAttr.CopyTo(applyAttrTorer);			
			applyAttrTorer._elementalType							= ElementalType.Elemental_Poison;
			applyAttrTorer._elementalContext._elementalDuration		= 5f;			
			applyAttrTorer._elementalContext._elementalAffectInterval = 1f;
			applyAttrTorer._elementalContext._elementalAffectVal 	= ealt_poison._applyRate*100f; // PER
			applyAttrTorer._isStartElemental						= true;
			applyAttr = applyAttrTorer;
		}
		else if(ealt_ice != null) {
			HitStatusAttr applyAttrTorer = new HitStatusAttr();
			applyAttr.CopyTo(applyAttrTorer);			
			applyAttrTorer._elementalType							= ElementalType.Elemental_Ice;
			applyAttrTorer._elementalContext._elementalDuration		= 5f;			
			applyAttrTorer._elementalContext._elementalAffectInterval = 1f;
			applyAttrTorer._elementalContext._elementalAffectVal 	= ealt_ice._applyRate;
			applyAttrTorer._isStartElemental						= true;
			applyAttr = applyAttrTorer;
		}
		
		return applyAttr;
	}
	
	void HitDetectBy_WeaponTip(TorchPCSkillTable.HitDetectContext hitDetect)
	{
		MeleeWeaponTrail refWeapon;
		// Left uses the left trail, and every other case, including Both, uses the right trail.
		if (hitDetect._currUsedWeapon == TorchPCSkillTable.WeaponUseCase.e_Left) {
			refWeapon = _leftWeaponTrail;
		}
		else {
			refWeapon = _rightWeaponTrail;
		}
		
		// The character's position is raised to the weapon base height; the reach is measured to
		// the tip before the direction is flattened.
		Vector3 targetPos = transform.position
			+ (refWeapon._base.position.y - transform.position.y) * Vector3.up;
		
		Vector3 dirBaseToTip = refWeapon._tip.position - targetPos;
		float distFromBaseToTip = dirBaseToTip.magnitude;
		
		dirBaseToTip.y = 0f;
		dirBaseToTip.Normalize();
		
		// prevent self-hit with weapons by changing myself as temporary trigger
		Collider[] disabledChars = Physics.OverlapSphere(
			targetPos,
			distFromBaseToTip + 5f,
			charLayerMask
		);
		
		// Nearby character colliders within reach plus 5 have their isTrigger flipped here and
		// flipped back after the cast, so each one returns to its prior value.
		foreach (Collider odel in disabledChars) {
			odel.isTrigger = !odel.isTrigger;
		}
		
		// hit detection
		Vector3 boxCenter = targetPos - 1.50f * _charController.radius * dirBaseToTip;
		boxCenter.y = targetPos.y;
		
		RaycastHit[] boxCastResults = Physics.SphereCastAll(
			boxCenter,
			hitDetect._hitDetectRadii,
			dirBaseToTip, distFromBaseToTip + 1.50f * _charController.radius,
			charLayerMask
		);
		
		// revert objects to their original state
		foreach (Collider odel in disabledChars) {
			odel.isTrigger = !odel.isTrigger;
		}
				
		foreach (RaycastHit rh in boxCastResults) {
			// Results can include duplicates or the attacker itself; the melee coroutine filters
			// them.
			_currHitDetects.Add(rh.transform);
		}
	}
	
	void HitDetectBy_CustomHitDetector(TorchPCSkillTable.HitDetectContext hitDetect)
	{
		// With no custom detector nothing is added, so the window hits nobody.
		if (null == _customHitDetector)
			return;
		
		Collider[] hitResults
			= Physics.OverlapSphere(
				_customHitDetector.position + transform.rotation * hitDetect._hitDetectOffset,
				hitDetect._hitDetectRadii,
				charLayerMask
			);
		
		foreach (Collider col in hitResults) {
			_currHitDetects.Add(col.transform);
		}
	}
	
	void HitDetectBy_OverlapSphere(TorchPCSkillTable.HitDetectContext hitDetect)
	{
		// The rotated offset is raised by one unit, and the controller radius is added to the
		// detect radius.
		Vector3 hitDetectOffset = transform.rotation * hitDetect._hitDetectOffset + Vector3.up;
		Vector3 spherePos = transform.position + hitDetectOffset;

		Collider[] hitResults
			= Physics.OverlapSphere(spherePos, _charController.radius + hitDetect._hitDetectRadii, charLayerMask);
		
		foreach (Collider col in hitResults) {
			_currHitDetects.Add(col.transform);
		}
	}
	
	void ProcessHitDetect_MeleeCombo(TorchPCSkillTable.HitDetectContext hitDetect)
	{
		_currHitDetects.Clear();
		
		// Method 3 is an overlap sphere plus the previous window's victims, 2 is the custom
		// detector, 1 is the plain sphere and any other value uses the weapon tip.
		if (hitDetect._hitDetectMethodIdx == 3) {
			HitDetectBy_OverlapSphere(hitDetect);
			
			for (int i = 0; i < MAX_TARGET_COUNT; ++i) {
				// Keeps the previous window's victims as candidates even if they have left the
				// sphere.
				if (null != _prevMeleeVictims[i] && !_currHitDetects.Contains(_prevMeleeVictims[i])) {
					_currHitDetects.Add(_prevMeleeVictims[i]);
				}
			}
		}
		else if (hitDetect._hitDetectMethodIdx == 2) {
			HitDetectBy_CustomHitDetector(hitDetect);
		}
		else if (hitDetect._hitDetectMethodIdx == 1) {
			HitDetectBy_OverlapSphere(hitDetect);
		}
		else {
			HitDetectBy_WeaponTip(hitDetect);
			
		}
	}
	
	public void ShowChargeGaugeButton(float chargePct)
	{
		if (null == _chargeGauge)
		{
			return;
		}
		
		// Any charge below float.Epsilon hides the gauge and truncates it to 0.
		if (chargePct < float.Epsilon)
		{
			_chargeGauge.gameObject.active = false;
			_chargeGauge.TruncateTop(0f);
		}
		else
		{
			_chargeGauge.gameObject.active = true;
			// Maps charge into the visible bar span. With a top offset of 0.1 and a bottom offset
			// of 0.05 the span is 0.85, so a charge of 0.5 truncates at 0.475.
			float offsettedGaugeSize = 1 - (_charGaugeBarMat_TopOffset + _charGaugeBarMat_BottomOffset);
			
			_chargeGauge.TruncateTop(
				offsettedGaugeSize * chargePct + _charGaugeBarMat_BottomOffset
			);
		}
	}
	
	#region Projectile
	
	public void SetCurrProjectileComboContext(TorchPCSkillTable.Skill currSkill, TorchPCSkillTable.Skill_Projectile currProjCtx)
	{
		// An index of -1 or one past the end leaves the context unchanged.
		if (_currProjectileComboIndex == -1 ||
			_currProjectileComboIndex >= currSkill._projContext._projCombos.Length) {
			return;
		}
		
		TorchPCSkillTable.ProjectileComboData currProjCombo = currSkill._projContext._projCombos[_currProjectileComboIndex];
		currProjCtx._anim = currProjCombo._anim;
		currProjCtx._animPlaySpeed = currProjCombo._animSpeed;
		currProjCtx._prefab_Projectile = currProjCombo._prefab_Projectile;
		currProjCtx._spawnDelay = currProjCombo._spawnDelay;
		currProjCtx._spawnOffset = currProjCombo._spawnOffset;
		// Resist priority is cloned; every other field is assigned directly from the combo entry.
		currProjCtx._resistPriority = currProjCombo._resistPriority.Clone();
		currProjCtx._sounds = currProjCombo._sounds;
		currProjCtx._applyAttr = currProjCombo._applyAttr;
		currProjCtx._damage = currProjCombo._damage;
		currProjCtx._isRootMotion = currProjCombo._isRootMotion;
		currProjCtx._maxAllowHitCountPerTarget = currProjCombo._maxAllowHitCountPerTarget;
	}
		
	#endregion
	
}
