/*
 * Drives the local player character each frame. Update checks pause, menu and init state, ticks
 * cooldowns and handles death, then reads input, updates illusions, item abnormals and block
 * state, and finally moves unless attacking or hit. Input comes from either a touch joystick,
 * bound to one finger id and mapped onto the camera's ground plane, or tap-to-move, which raycasts
 * UI first and then the world to pick an enemy target or a destination. Both paths set
 * _targetDirection and _moveDestPos, start the run animation and send move requests to the server.
 * Collision callbacks flag a stuck move, and the next move turns it into a slide along the wall.
 * Rage logic builds, decays and toggles a combo gauge with speed, server and UI effects, and
 * queued illusion meshes fade against the current attack animation time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using obritia.Game;



public partial class TorchPCLocalController : TorchCharacterController 
{
	/// <summary>
	/// Binds the joystick to a new touch. The position is clamped so the image never leaves the
	/// left/bottom of the UI camera view, with x at least -half width plus image width; with an
	/// orthographic size of 800 and an image width of 100, the minimum x is -300. The flattened
	/// camera forward and the right vector derived from it are cached for the whole drag, so later
	/// camera turns do not rotate the mapping.
	/// </summary>
	private void SetupJoystickToPos( float inputPosX, float inputPosY )
	{
		_isJoystickInputEnabled = true;
		_uiJoystickController.SetActive( true );
		
		Vector2 joystickPos = GetUIScreenSpaceJoystickPos( inputPosX, inputPosY );
		
		_joystickFingerDownPos.x = Mathf.Max( -0.5f*_uiCamOrthographicSize.x + _joystickImageSize.x, joystickPos.x );
		_joystickFingerDownPos.y  = Mathf.Max( -0.5f*_uiCamOrthographicSize.y + _joystickImageSize.y, joystickPos.y );
		_uiJoystickController.transform.localPosition = new Vector3( _joystickFingerDownPos.x, _joystickFingerDownPos.y, 1.0f );
		
		_joystickForwardDir = Camera.mainCamera.transform.TransformDirection( Vector3.forward );				
		_joystickForwardDir.y = 0.0f;
		_joystickForwardDir = _joystickForwardDir.normalized;
		
		// Right is forward rotated a quarter turn clockwise about up, (fz, 0, -fx): forward
		// (0,0,1) gives right (1,0,0).
		_joystickRightDir.x = _joystickForwardDir.z;
		_joystickRightDir.z = -_joystickForwardDir.x;	
	}
	
	/// <summary>
	/// Attack states pass here so that the combo-cancel checks in the input handlers can decide
	/// whether a move may interrupt the attack.
	/// </summary>
	private bool IsMoveInputAcceptableState() {
		if( IsCancelableState() || IsAttackState() )
		{
			return true;
		}
	
		return false;
	}
	
	private void UpdateJoystickInput()
	{
		if( !IsMoveInputAcceptableState() )
		{
			// 공격 모션 동작 중에는 이동 막는다.
			ResetJoystickState();
			// 스킬 공격 Cancel 등도 막는다.
			return;
		}
		
		Vector3 inputPos = Vector3.zero;		
		bool inputProcessed = false;
		// Handles at most one relevant touch per frame. An unbound touch inside the joystick area
		// binds it, the bound finger updates the knob, and an Ended or Canceled phase on the bound
		// finger releases it. Ended and Canceled set inputProcessed false, so they always reach
		// the third branch.
		for( int i = 0; i < Input.touchCount; ++i )
		{
			Touch touch = Input.GetTouch( i );
			
			inputProcessed = ( touch.phase == TouchPhase.Began ) || ( touch.phase == TouchPhase.Moved ) || ( touch.phase == TouchPhase.Stationary );	
			 
			if( inputProcessed && !_isJoystickInputEnabled )
			{
				if( _uiJoystickController.IsInJoystickInputArea( touch.position.x, touch.position.y ) )
				{
					_joystickFingerId = touch.fingerId;
					inputPos.x = touch.position.x;
					inputPos.y = touch.position.y;
					
					SetupJoystickToPos( inputPos.x, inputPos.y );
					
					break;
				}
			}
			else if( inputProcessed && _isJoystickInputEnabled && _joystickFingerId == touch.fingerId )
			{
				inputPos.x = touch.position.x;
				inputPos.y = touch.position.y;
				
				UpdateJoystickDirPos( inputPos.x, inputPos.y );
				
				break;
			}
			else if( ( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled ) )
			{
				if( _joystickFingerId == touch.fingerId )
				{
					_isJoystickInputEnabled = false;
					_joystickFingerId = -1;
					
					break;
				}
			}
		}
		
		// On release the joystick is hidden and a running character goes idle. A move request
		// whose start and end are both the current position halts it on the server, and zeroing
		// _lastMoveSendTime lets the next drag's packet pass the throttle.
		if( !_isJoystickInputEnabled )
		{
			_uiJoystickController.SetActive( false );
			
			if( IsMovingState() )
			{
				StartCoroutine( "MoveToIdle" );
				Network.Instance.SendMoveReq( transform.position, transform.position, _animContext.runSpeed, GetObjectId() );
				_lastMoveSendTime = 0.0f;
			}
			
			return;
		}
		
		Vector2 joystickValue = Vector2.zero;		
		// Knob offset over image size, clamped to [-1,1]: an offset of (50,-200) with size 100
		// gives (0.5,-1).
		joystickValue.x = Mathf.Clamp( _uiJoystickController._joystickDir.localPosition.x / _joystickImageSize.x, -1.0f, 1.0f );
		joystickValue.y = Mathf.Clamp( _uiJoystickController._joystickDir.localPosition.y / _joystickImageSize.y, -1.0f, 1.0f );
		
		// Finger resting on the knob centre keeps the current state and starts no move.
		if( joystickValue.magnitude < float.Epsilon )
		{
			return;
		}
		
		// Example: (0.5,-1) with forward (0,0,1) and right (1,0,0) gives (0.5,0,-1) before
		// normalising.
		_targetDirection = joystickValue.y * _joystickForwardDir + joystickValue.x * _joystickRightDir;
		_targetDirection.y = 0.0f;
		_targetDirection.Normalize();		
		
		float moveBlendOutTime = 0.1f;
		
		// 혹시라도 스킬 공격 중간에 캔슬되어 탈출 두 되었을 경우를 대비해 Stop 시켜준다.
		
		if( _charState == eCharState.e_SkillAttack_Melee || _charState == eCharState.e_SkillAttack_Projectile )
		{
			// A skill attack yields to movement only while the combo window accepts move input and
			// no next combo is queued. Both skill coroutines are stopped by name, and the
			// blend-out coroutine later clears the window flag. Otherwise the return keeps the
			// attack running.
			if( _isAcceptableMoveInputInCombo && !_isNeedToContinueNextCombo )
			{
				StopCoroutine( "ProcessSkillAttack_Melee" );					
				StopCoroutine( "ProcessSkillAttack_Projectile" );				
				ResetSkillAttackState( true );
				
				StartCoroutine( Process_BlendOutRootMotion( moveBlendOutTime ) );	
			}
			else
			{
				return;
			}
		}		
		
		float moveSyncInterval = _moveSyncInterval;
		
		if( JDConfig.Instance._roomType == RoomType.PVP )
		{
			moveSyncInterval = _moveSyncIntervalPVP;
		}
		
		// Destination is where the character would be at the next sync; runSpeed 5 and interval
		// 0.2 put it 1 unit ahead.
		_moveDestPos = transform.position + _animContext.runSpeed * moveSyncInterval * _targetDirection;
		
		RaycastHit hit;
		// The probe starts 0.1 above the feet and reaches one second of running. On a hit, the
		// destination is pulled back from the hit point by the collider's z half-extent and set to
		// ground height.
		if( Physics.Raycast( transform.position + 0.1f * Vector3.up, _targetDirection, out hit, _animContext.runSpeed, ( bgObjLayerMask | bgVerticalCollisionLayerMask ) ) )		
		{
			Vector3 adjustedDir = _targetDirection;			
			adjustedDir.Normalize();
			
			Vector3 adjustedDestPos = hit.point - adjustedDir * transform.collider.bounds.extents.z;
			adjustedDestPos.y = 0.0f;
			
			_moveDestPos = adjustedDestPos;
		}		
					
		startMove( moveBlendOutTime );
		
		// Packets are throttled to one per sync interval, while movement itself still updates
		// every frame.
		bool needToSendPacket = ( ( Time.timeSinceLevelLoad - _lastMoveSendTime ) >= moveSyncInterval ) ? true : false;
		if( needToSendPacket )
		{
			Network.Instance.SendMoveReq( transform.position, _moveDestPos, _animContext.runSpeed, GetObjectId() );
			_lastMoveSendTime = Time.timeSinceLevelLoad;
		}
	}

	/// <summary>
	/// Returns false without calling the base when the attacker is null or has no character
	/// controller. The elemental value is rounded by adding 0.5 and truncating, so 2.6 becomes 3
	/// for non-negative values, and passed through the attacker's CalcAttack. Damage and attr are
	/// stored before the base call.
	/// </summary>
	protected override bool SetElementalAttr( Transform attacker, HitStatusAttr attr )
	{			
		if( null == attacker ) return false;
		
		TorchCharacterController attackerCtrl = attacker.GetComponent<TorchCharacterController>();
		if( null == attackerCtrl ) return false;
			
		
		_elementalAttackerContext.damage = attackerCtrl.CalcAttack( (int)( attr._elementalContext._elementalAffectVal + 0.5f ) );
		_elementalAttackerContext.attr = attr;
		
		return base.SetElementalAttr( attacker, attr );
	}

	void startMove( float blendOutTime )
	{
		_charState = eCharState.e_Move_Running;
		// Run animation speed is the base play rate scaled by both the affect and boost speed
		// modifiers.
		animation[ _animContext.runAnim.name ].speed = _animContext.runAnimPlayRate * _affect_SpeedModifier * _boostSkill_SpeedModifier;
		
		animation.CrossFade( _animContext.runAnim.name, blendOutTime, PlayMode.StopAll );
	}
	
	private void UpdateClickAndMoveInput()
	{
		if( !IsMoveInputAcceptableState() )
		{
			// 공격 모션 동작 중에는 이동 막는다.
			return;
			// 스킬 공격 Cancel 등도 막는다.
		}
		
		Vector2 inputPos = Vector2.zero;
		
		bool inputProcessed = false;
		bool shouldMove = false;
		Vector2 localPoint = Vector2.zero;
		
		
		// Tap-to-move only reads a single touch, and only while no skill input is active
		// (_skillInputIndex of -1).
		if( 1 == Input.touchCount && -1 == _skillInputIndex )
		{
			Touch touch = Input.GetTouch( 0 ); 
			
			// 일단 손가락을 떼었을 경우 누적 시간 초기화.
			if( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled )
			{
				_currAccumForContinuosMove = 0.0f;
				_isTouchStarted = false;
			}
			else if( touch.phase == TouchPhase.Began  || ( ( touch.phase == TouchPhase.Moved  ||  touch.phase == TouchPhase.Stationary ) && !_isTouchStarted ) )
			{
					shouldMove = true;
					inputPos = touch.position;
					
					_isTouchStarted = true;
					_currAccumForContinuosMove = 0.0f;
			}
			
			// Holding a finger issues a fresh move to its current position each time the
			// accumulated touch time passes the interval, so the character keeps following the
			// finger.
			if( _isTouchStarted )	
			{
				_currAccumForContinuosMove += touch.deltaTime;
				
				// 일정 시간 이상 지속되면 연속으로 움직이도록 한다.
				if( _currAccumForContinuosMove > _intervalForContinuousMoveCheck )
				{
					shouldMove = true;
					inputPos = touch.position;
					
					_currAccumForContinuosMove = 0.0f;
				}
			}					
		}
		else
		{
			// Multi-touch or an active skill input drops any hold in progress.
			_currAccumForContinuosMove = 0.0f;
			_isTouchStarted = false;
		}
		 
		
		if( !shouldMove )
		{		
			return;
		}			
		
		bool selected = false;		
		
		
		
		// UI Interact 오브젝트를 눌렀는가 ?
		_ray.origin = UIManager.instance.uiCameras[0].camera.ScreenToWorldPoint(inputPos);
		
		_ray.direction = UIManager.instance.uiCameras[0].camera.transform.TransformDirection(Vector3.forward);
	
	
		RaycastHit hitInfo;
		if( Physics.Raycast(_ray, out hitInfo, Mathf.Infinity, uiInteractiveLayerMask) )
		{
			return;
		}
		
		_ray = Camera.main.ScreenPointToRay( inputPos );
		
		int layerMask = bgObjLayerMask | bgLayerMask | charLayerMask;
		
		if( Physics.Raycast( _ray, out hitInfo, Mathf.Infinity, layerMask ) )
		{
			int layer = hitInfo.collider.gameObject.layer;
			
			if( layer == charMobLayer || layer == charPCLayer )
			{
				TorchCharacterController charCtrl = hitInfo.collider.gameObject.transform.GetComponent<TorchCharacterController>();
				// Enemies are targeted only when the player's race is not Assassin, the team
				// differs and the character is targetable. In all other cases the tap falls
				// through to a move to the hit point.
				if( null != charCtrl && _objectType != TorchRaceContext.eRaceID.e_Assassin && charCtrl.GetTeamID()!=_teamID
					&& charCtrl.IsTargetable() )
				{
					
					MarkAsTarget( hitInfo.collider.gameObject.transform );
					// PC, Mob 타게팅
					return;
				}
					
				// ally 일 때는 타게팅 무시하고 그대로 이동으로 간다.
			}
			
			// Dest 세팅.
			_moveDestPos = hitInfo.point; 
			
			// Direction is flattened to the ground so that facing and joystick-style logic ignore
			// height differences.
			_targetDirection = _moveDestPos - transform.position;
			_targetDirection.y = 0.0f;
			_targetDirection.Normalize();
			
			float moveBlendOutTime = 0.1f;
			
			// 혹시라도 스킬 공격 중간에 캔슬되어 탈출 두 되었을 경우를 대비해 Stop 시켜준다.
			if( _charState == eCharState.e_SkillAttack_Melee || _charState == eCharState.e_SkillAttack_Projectile )
			{
				// Same combo-cancel rule as the joystick path: cancel the skill and blend out, or
				// ignore the tap.
				if( _isAcceptableMoveInputInCombo && !_isNeedToContinueNextCombo )
				{
					StopCoroutine( "ProcessSkillAttack_Melee" );					
					StopCoroutine( "ProcessSkillAttack_Projectile" );
					
					ResetSkillAttackState( true );
					
					StartCoroutine( Process_BlendOutRootMotion( moveBlendOutTime ) );	
				}
				else
				{
					return;
				}
			}
			
			startMove( moveBlendOutTime );	
		
			ShowDestPosIndicator( true );			
				
			// Unlike the joystick path, every accepted tap sends its real destination with no
			// throttle.
			Network.Instance.SendMoveReq(  transform.position, _moveDestPos, _animContext.runSpeed, GetObjectId() );
		}		
	}
	
	/// <summary>
	/// After the blend time, the combo move window is closed unless a new attack has already
	/// started.
	/// </summary>
	IEnumerator Process_BlendOutRootMotion( float blendOutTime )
	{
		yield return new WaitForSeconds( blendOutTime );
		
		if( !IsAttackState() )
		{
			_isAcceptableMoveInputInCombo = false;		
		}
	}

	/// <summary>
	/// Stops attack and hit coroutines by name before resetting their state, then clears elemental
	/// effects, movement flags, indicators, joystick, skill buttons, targets and effects, leaving
	/// the PC neutral.
	/// </summary>
	public void ResetPCState()
	{
		// 공격, history 초기화
		
		if( IsAttackState() )
		{
			StopCoroutine( "ProcessSkillAttack_Melee" );					
			StopCoroutine( "ProcessSkillAttack_Projectile");
			
			ResetSkillAttackState( true );	
		}
		
		// 피격 history 초기화
		if( IsHitState() )
		{
			StopCoroutine( "Process_PCHit" );
			ResetPCHitState();	
		}
		
		StopAllElementalAffects();		
		
		
		_moveSpeed = 0.0f;
		_isMoveToIdleTransit = false;
		
		_isChampionHitHurtFlicker = false;
		_isUpdatingElementalHitColor =false;
		
		ShowDestPosIndicator( false );
		ResetJoystickState();		
		ResetSkillBtnState();	
		
		MarkAsTarget( null );
		SetDirArrowTarget( null );
		
		turnOffAllInGameEffects();	
		removeItemAbnormal();
		
		_targetPicked = null;
		currAttacker = null;
	}
	
	public void ResetJoystickState()
	{
		// Acts only in joystick mode; the UI controller may be null.
		if( _isJoystickMoveMode )
		{
			_joystickFingerId = -1;
			_isJoystickInputEnabled = false;
		
			if( null != _uiJoystickController )
			{
				_uiJoystickController.SetActive( false );	
			}	
		}
	}
	
	void OnClickBackButton( Transform topMostCtrl )
	{
		Transform pauseMenu = UnityUtil.FindChild( _uiController.transform, "UI_PauseMenu" );
		
		// The pause menu toggles only when no other control is topmost.
		if( null == topMostCtrl )
		{
			PopupPauseMenu();
		}
	}
	
	/// <summary>
	/// Toggles pause: an inactive menu calls OnPause, an active one calls OnContinue.
	/// </summary>
	public void PopupPauseMenu()
	{
		Transform pauseMenu = UnityUtil.FindChild( _uiController.transform, "UI_PauseMenu" );
			
		if( null != pauseMenu && pauseMenu != null )
		{	
			PauseMenuController pauseMenuController = pauseMenu.GetComponent<PauseMenuController>();		
			if( null != pauseMenuController )
			{
				if( !pauseMenu.gameObject.active )
				{
					pauseMenuController.OnPause();			
				}
				else
				{
					pauseMenuController.OnContinue();	
				}			
			}
		}		
	}

	void UpdateInput()
	{
		if( JDConfig.Instance._menuPhase )
		{		
			return;
		}			
		
		// A knockdown also drops the joystick binding, so the finger must touch again after
		// getting up.
		if( IsHitState() )
		{
			if( IsKnockdowned() )
			{
				ResetJoystickState();
			}
			
			// 피격 중에는 스킬이나 이동 입력을 받지 않는다.
			return;
		}		
		
		if( null != _camController && _camController.IsInCinematicMode() )
		{
			return;
		}		
		
		// Skill input is read before move input; when it reports handled input, the destination
		// marker is hidden.
		if( UpdateSkillInput() )
		{			
			ShowDestPosIndicator( false );
		}
		
		UpdateMoveInput();
	}
	
	/// <summary>
	/// Re-marking the same target returns early. For Assassins _mainTarget is set but no indicator
	/// is shown. The ring size is the larger of the target's x and z bounds plus 0.5, so bounds of
	/// 1.2 by 0.8 give 1.7. A null target clears both the indicator and the target.
	/// </summary>
	public void MarkAsTarget( Transform target )
	{
		if( null != target )
		{
			if( _mainTarget == target )
			{
				return;
			}					
			
			_mainTarget = target;
			
			if( _objectType != TorchRaceContext.eRaceID.e_Assassin )
			{				
				_mainTargetIndicator.gameObject.active = true;
				
				ParticleEmitter emitter = _mainTargetIndicator.GetComponent<ParticleEmitter>();
				if( null != emitter )
				{					
					emitter.enabled  = true;					
					emitter.ClearParticles();					
					emitter.minSize = Mathf.Max( target.collider.bounds.size.x, target.collider.bounds.size.z ) + 0.5f;
					emitter.maxSize = emitter.minSize;
					emitter.Emit();
				}
			}
		}
		else
		{			
			ParticleEmitter emitter = _mainTargetIndicator.GetComponent<ParticleEmitter>();
			if( null != emitter )
			{
				emitter.ClearParticles();
				emitter.enabled = false;
			}
			
			_mainTargetIndicator.gameObject.active = false;
			_mainTarget = null;
		}
	}
	
	IEnumerator MoveToIdle()
	{		
		// The state becomes idle at once, so new move input is accepted during the transition
		// animation.
		_charState = eCharState.e_Idle;
		ShowDestPosIndicator( false );
		
		if( null != _animContext.runToIdleAnim )
		{						
			_isMoveToIdleTransit = true;		
			
			animation.CrossFade( _animContext.runToIdleAnim.name, 0.1f );			
			// The wait ends 0.2 s before the transition clip finishes, overlapping the 0.2 s idle
			// crossfade.
			yield return new WaitForSeconds( _animContext.runToIdleAnim.length - 0.2f );	 
						
			_isMoveToIdleTransit = false;
		} 
		
		// Idle plays only if nothing changed the state during the wait, such as a new move.
		if( eCharState.e_Idle == _charState )
		{
			animation[ _animContext.idleAnim.name ].time = 0.0f;
		
			animation.CrossFade( _animContext.idleAnim.name, 0.2f );	
		}
		
		yield break;
	}
	
			
	/// <summary>
	/// Reacts only while running, and only to dynamic obstacles or vertical collision. During a
	/// slide adjustment, a hit that barely moved (under 0.01) snaps back to _prevPos. Any other hit
	/// is recorded for moveWithCollisionCheck, because this callback fires inside
	/// CharacterController.Move.
	/// </summary>
	void OnControllerColliderHit( ControllerColliderHit hit ) {
		
		if( _charState != eCharState.e_Move_Running )
		{
			return;
		}
		
		if( hit.gameObject.layer == bgDynamicObstacleLayer ||
			hit.gameObject.layer == bgVericalCollisionLayer )
		{			
			// moveWithCollisionCheck() 중에 처리된 경우 PC 위치 초기 세팅으로 강제 조정.
			if( _isMoveAdjusting && hit.moveLength < 0.01f )
			{
				transform.position = _prevPos;
				
				return;
			}
			
			_moveStucked = true;
			_colliderHit = hit;
		}
	}
	
	void moveWithCollisionCheck( Vector3 movement, bool checkCollision )
	{
		_prevPos = transform.position; 
		// Any hit recorded by OnControllerColliderHit during this Move is handled below in the
		// same call.
		CollisionFlags prev_charControllerCollisionFlags = _charController.Move( movement );		
		
		if( checkCollision )
		{			
			RaycastHit hitInfo;
			// With checkCollision, a ray from the old position along the step that hits any listed
			// layer undoes the step entirely.
			if( Physics.Raycast( _prevPos, movement.normalized, out hitInfo, movement.magnitude, bgObjLayerMask | bgVerticalCollisionLayerMask | bgDynamicObstacleLayerMask | pcCheckVerticalCollisionLayerMask  ) )
			{
				transform.position = _prevPos;
			}			
		}
		else
		{
			if( _charState == eCharState.e_Move_Running )
			{
				if( _moveStucked )
				{
					// The cross product of the wall normal with up gives a horizontal tangent,
					// flipped toward _targetDirection. Example: normal (1,0,0) gives (0,0,1); a
					// target direction of (-0.7,0,-0.7) has a negative dot with it, so the slide
					// uses (0,0,-1).
					Vector3 perpWithNormal = Vector3.Cross( _colliderHit.normal, Vector3.up );					
					perpWithNormal.y = 0.0f;
					
					
					if( Vector3.Dot( _targetDirection, perpWithNormal ) < 0.0f )
					{
						perpWithNormal = -perpWithNormal;
					}
					
					
					// The blocked step is undone and replaced by a slide at 65% speed.
					// _isMoveAdjusting marks collisions raised by the slide so the callback snaps
					// back instead of re-flagging.
					_isMoveAdjusting = true;
					transform.position = _prevPos;
					_charController.Move( 0.65f * _moveSpeed * Time.deltaTime * perpWithNormal.normalized );
					_moveStucked = false;
				}
			}
		}
		
		_isMoveAdjusting = false;
	}
	
	/// <summary>
	/// Joystick mode steps along _targetDirection with no end point. Click mode steps toward
	/// _moveDestPos and goes idle when the remaining distance is under the threshold or the step
	/// would overshoot, which shows as the remaining vector pointing against moveDir. Example: 0.3
	/// away with a 0.5 step leaves -0.2 along the direction, the dot is negative, and the character
	/// idles.
	/// </summary>
	void MoveTo()
	{
		if( _charState != eCharState.e_Move_Running )
		{
			return;
		}
		
		float movement = _moveSpeed * Time.deltaTime;
		
		// CharacterController의 velocity는 프레임 간 이동 거리의 delta를 m/sec 단위로 하여 발생시키는 값이다.
		
		
		// Joystick
		if( _isJoystickMoveMode )
		{		
			moveWithCollisionCheck( movement * _targetDirection , false );
		}
		else
		{					
			Vector3 moveDir = _moveDestPos - transform.position;
			moveDir.y = 0.0f;
			
			Vector3 movement_current = movement * moveDir.normalized; 
			Vector3 movement_remain = _moveDestPos - (transform.position + movement_current);
			
			bool isReachedFinalDest = moveDir.sqrMagnitude < sqr_MaxSyncDistThreshold ||	// 멈출 위치까지 거리가 한 프레임 이내라면 끝난 걸로 처리
								 	 Vector3.Dot( moveDir, movement_remain  ) < 0.0f ;	// 목적지 위치의 다음 위치를 지나쳤다면 목적지에 도착한 걸로 처리
					
					
			if( isReachedFinalDest )
			{
				StartCoroutine( "MoveToIdle" );
			}
			else
			{								
				moveWithCollisionCheck( movement_current, false );
			}
		}
	}
	
	/// <summary>
	/// Also sets _prevPos and _moveDestPos to the new position, so neither a slide snap-back nor
	/// click movement pulls the character back.
	/// </summary>
	public void SetPositionForcely( Vector3 pos )
	{
		_charState = eCharState.e_Idle; 
	
		_prevPos = pos;
		transform.position = pos;		
		
		_moveDestPos = pos;			
		
	}	
	
	void UpdateBlockState()
	{
		// While blocking, each frame re-enables the selected skill's buttons and holds its current
		// cooldown at the full value.
		if( _isBlocking )
		{
			TorchPCSkillTable.Skill skillDesc = _skillList[ _selectedSkillIndex ];
		
			int attackGroupId = skillDesc._levelData.SkillGroup;
			
			EnableSkillButtons( skillDesc, true );
			skillDesc._currCoolTime = skillDesc._coolTime;				
		}
	}
		
	void Update()
	{			
		// A near-zero time scale, which counts as paused, skips the whole update.
		if( Time.timeScale < 0.01f )
		{		
			return;
		}		
		if( JDConfig.Instance._menuPhase )
		{		
			return;
		}

		// Before initialisation, only movement runs.
		if( !_inited )
		{			
			UpdateMovement();
			return;			
		}
		
		if( !_gameResult.isGameEnd )
		{
			_gameResult.playTime += Time.deltaTime;
		}		
		
		// Cooldowns tick even while dead.
		UpdateSkillCoolTimes();	
		UpdatePotionCoolTimes();
		
		if( _charState == eCharState.e_Dead )
		{
			
			return;
		}
		
		// While the death animation flag stays set online, the death coroutine is stopped and
		// restarted by name every frame, and input is skipped.
		if( _isDeadAnimPlayed )
		{
			if( !Network.Instance._offlineMode )
			{
				_isWaitForRingOut = _isDeadAnimPlayedRingOut;
				StopCoroutine( "Process_PCDeath" );
				StartCoroutine( "Process_PCDeath" );
				return;
			}
		}
		
		UpdateInput();		
		
		UpdateIllusions();
		
		UpdateItemAbnormal();
		
		UpdateBlockState();
		
		// Attacking or being hit zeroes speed and faces forward, skipping movement.
		if( IsAttackState() || IsHitState() )
		{
			_moveSpeed = 0.0f;
			_moveDirection = transform.forward;
			
			return;
		}
		
		UpdateMovement();		
	}
	
	
	
	/// <summary>
	/// Enables or disables the rage speed modifier and effect, and records the flag.
	/// </summary>
	public void SetActivate_RageMode( bool isActivate )
	{		
		if( isActivate )
		{
			SetSpeedModifier( _RAGE_MODE_SPEEDMODIFIER );
			
			ShowRageEffect( true );
		}
		else
		{	
			ResetSpeedModifier();
			
			
			ShowRageEffect( false );
		}
		
		_isRageMode = isActivate;
	}
	
	/// <summary>
	/// The timestamp feeds the idle decay in UpdateRageStatus.
	/// </summary>
	public void AddRageCount()
	{
		_rageModeCurrComboCnt++; 
		_lastRageAttackTime = Time.time;
	}

	void UpdateRageStatus()
	{		
		// Rage is not processed in PVP.
		if( JDConfig.Instance.IsPVP() )
		{
			return;
		}
		
		float rageSleepTime = Time.time - _lastRageAttackTime;
		
		bool prevRageMode = _isRageMode;
		// An attack within the last 0.1 s forces a UI refresh this frame.
		bool needToUpdateState = ( rageSleepTime < 0.1f ) ? true : false;
		
		float rageNormalized = 0.0f;
		
		if( _isRageMode )
		{
			// 분노 게이지가 다 차서 분노모드가 유지 중일 때는 ( 1 / 2 * 게이지 ) 만큼 삭감하면서, 기술 사용이나 시간 경과는 무관하게 피격 당하면 삭감화. 
			if( IsKnockdowned() )
			{
				// 명중되었을 시 (분노 최대 게이지수 / 2)의 값으로 분노 게이지가 초기화 됨
				_rageModeCurrComboCnt = (int)( 0.5f * Mathf.Min( _rageModeCurrComboCnt, _rageModeEnterReqComboCnt ) + 0.5f );
				
				needToUpdateState = true;
			}
			else if( _rageModeCurrAccumTime > _rageModeDuration )
			{
				// 예를 들어 100% 차면 10초 동안 유지되는 등 ...
				_rageModeCurrComboCnt = 0;
				needToUpdateState = true;
			}
			
			_prevRageSleepMultiplier = 0;
		}
		else
		{
			// A hit counts only in the frame where _lastHitTime equals the current time. Halving
			// example: a count of 13 with a requirement of 10 becomes (int)(5+0.5) = 5, and a
			// count of 7 becomes (int)(3.5+0.5) = 4.
			if( IsHitState() && ( Time.time - _lastHitTime ) < float.Epsilon )
			{
				// 명중되었을 시 (분노 최대 게이지수 / 2)의 값으로 분노 게이지가 초기화 됨
				_rageModeCurrComboCnt = (int)( 0.5f * Mathf.Min( _rageModeCurrComboCnt, _rageModeEnterReqComboCnt ) + 0.5f );
				needToUpdateState = true;
			}
			else if( _lastRageAttackTime > 0.01f && ( rageSleepTime > _rageSleepCheckTime ) )
			{
				// After _rageSleepCheckTime without attacks, the elapsed idle intervals are
				// rounded, and each new interval removes _rageSleepMinusCnt, never going below 0.
				// Example: check time 3, interval 1 and 4.6 s idle give (int)(1.6+0.5) = 2.
				int rageSleepMultiplier = (int)( ( rageSleepTime - _rageSleepCheckTime ) / _rageSleepInterval + 0.5f );
				if( rageSleepMultiplier>_prevRageSleepMultiplier )
				{
					_rageModeCurrComboCnt = Mathf.Max( _rageModeCurrComboCnt-_rageSleepMinusCnt, 0 );
					_prevRageSleepMultiplier =rageSleepMultiplier;
				}				
				
				needToUpdateState = true;
			}
			else
			{
				_prevRageSleepMultiplier = 0;
			}
		}
		
		rageNormalized = Mathf.Min( (float)_rageModeCurrComboCnt / (float)_rageModeEnterReqComboCnt, 1.0f );
		

		// Rage mode is derived purely from the combo count each frame.
		_isRageMode = ( rageNormalized >= 1.0f );
	   
		if( _isRageMode )
		{
			_rageModeCurrAccumTime += Time.deltaTime;
		}
		else
		{
			_rageModeCurrAccumTime = 0.0f;
		}
		
		// Entering rage applies the speed modifier and notifies the server. Leaving reports the
		// best combo to the item quest helper, zeroes it, restores speed and notifies the server.
		if( !prevRageMode && _isRageMode )
		{		
			SetSpeedModifier( _RAGE_MODE_SPEEDMODIFIER );
			Network.Instance.SendRageReq( true );
			
			needToUpdateState = true;				
		}	
		else if( prevRageMode && !_isRageMode )
		{
			TorchItemQuestHelper.UpdateItemQuest(TorchItemQuestHelper._rageComboExecuter);
			TorchItemQuestHelper._rageComboExecuter._comboCount = 0;
			ResetSpeedModifier();	
			Network.Instance.SendRageReq( false );
			
			needToUpdateState = true;
		}

		
		if( needToUpdateState )
		{
			ShowRageEffect( _isRageMode );

			if( null != _uiRageGauge && null != _uiRageGaugeFullAni )
			{
				if( _isRageMode )
				{
					if( !_uiRageGaugeFullAni.gameObject.active )
					{
						_uiRageGaugeFullAni.gameObject.SetActiveRecursively( true );
						_uiRageGaugeFullAni.StartAnim( 0.2f, true );
					}
					
					_uiRageGauge.gameObject.SetActiveRecursively( false );
				}
				else
				{
					if( _uiRageGaugeFullAni.gameObject.active )
					{
						_uiRageGaugeFullAni.StopAnim();
						_uiRageGaugeFullAni.gameObject.SetActiveRecursively( false );
					}
						
					// The bar texture margins are excluded: offsets of 0.1 and 0.1 at half rage
					// truncate at 0.1 + 0.8 × 0.5 = 0.5.
					float gaugeRatio = 1.0f - ( _rageBarMat_LeftOffset + _rageBarMat_RightOffset ); 
					_uiRageGauge.TruncateRight( gaugeRatio * rageNormalized + _rageBarMat_LeftOffset );
					_uiRageGauge.gameObject.SetActiveRecursively( true );
				}
			}

			UpdateRageComboCount();
		}
		else if( _isRageMode ) // 여전히 사용 중인 상황.
		{
			// Past 70% of the rage duration, the full-gauge animation gets a speed value of 0.6
			// instead of 0.2.
			if( _rageModeCurrAccumTime > 0.7f * _rageModeDuration )
			{
				_uiRageGaugeFullAni.UpdateAnimSpeed( 0.6f );
			}
			else
			{
				_uiRageGaugeFullAni.UpdateAnimSpeed( 0.2f );
			}
		}
	}
	
	void UpdateRageComboCount()
	{
		// Only combos beyond the entry requirement are shown, as up to three digit sprites.
		// Example: 123 shows 1, 2, 3, giving the hundreds 123/100, the tens (123%100)/10 and the
		// units (123-100)%10.
		if( _rageModeCurrComboCnt > _rageModeEnterReqComboCnt )
		{
			_uiRageBgSprite.gameObject.SetActiveRecursively( true );
			
			_uiRageCombo_1.transform.localPosition = _uiRageCombo_1_LocalPos;
			_uiRageCombo_10.transform.localPosition = _uiRageCombo_10_LocalPos;
			_uiRageCombo_100.transform.localPosition = _uiRageCombo_100_LocalPos;
			
			
			int comboCount = _rageModeCurrComboCnt - _rageModeEnterReqComboCnt;
			if( comboCount < 10 )
			{		
				AnimateComboCount( _uiRageCombo_1.gameObject );
				
				_uiRageCombo_10.gameObject.active = false;
				_uiRageCombo_100.gameObject.active = false;
				
				_uiRageCombo_1.renderer.material.SetTexture( "_MainTex", _uiComboCntTextures[ comboCount ] );
			}
			else if( comboCount < 100 )
			{ 
				AnimateComboCount( _uiRageCombo_1.gameObject );
				AnimateComboCount( _uiRageCombo_10.gameObject );
				_uiRageCombo_100.gameObject.active = false;					
					
				_uiRageCombo_1.renderer.material.SetTexture( "_MainTex", _uiComboCntTextures[ comboCount % 10 ] );
				_uiRageCombo_10.renderer.material.SetTexture( "_MainTex", _uiComboCntTextures[ comboCount/10 ] );
			}
			else 
			{ 		
				AnimateComboCount( _uiRageCombo_1.gameObject );
				AnimateComboCount( _uiRageCombo_10.gameObject );
				AnimateComboCount( _uiRageCombo_100.gameObject );
				
				
				_uiRageCombo_1.renderer.material.SetTexture( "_MainTex", _uiComboCntTextures[ ( comboCount-100 ) % 10 ] );
				_uiRageCombo_10.renderer.material.SetTexture( "_MainTex", _uiComboCntTextures[ ( comboCount % 100 )/10 ] );
				_uiRageCombo_100.renderer.material.SetTexture( "_MainTex", _uiComboCntTextures[ comboCount / 100 ] );
			}
			
			// Keeps the highest combo reached, for quest reporting when rage ends.
			TorchItemQuestHelper._rageComboExecuter._comboCount = Mathf.Max( comboCount, TorchItemQuestHelper._rageComboExecuter._comboCount );
		}
		else
		{
			_uiRageBgSprite.gameObject.SetActiveRecursively( false );						
				
			_uiRageCombo_1.gameObject.active = false;
			_uiRageCombo_10.gameObject.active = false;
			_uiRageCombo_100.gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Any running animation on the digit is stopped, then it scales from 2 to 1 over 0.6 s and is
	/// punched 40 units right.
	/// </summary>
	void AnimateComboCount( GameObject target )
	{
		target.active = true;
	
		EZAnimator.instance.Stop( target );
			
		AnimateScale.Do( target, EZAnimation.ANIM_MODE.FromTo, 2.0f * Vector3.one, Vector3.one, EZAnimation.cubicOut, 0.6f, 0.0f, null, Notify_RageComboAnimScaleEnd );
		PunchPosition.Do( target, 40.0f * Vector3.right, 0.6f, 0, null, null );
	}
	
	/// <summary>
	/// Restores the digit's resting local position, matched by object name, after the scale
	/// animation ends.
	/// </summary>
	void Notify_RageComboAnimScaleEnd( EZAnimation anim )
	{
		AnimateScale animateScale = anim as AnimateScale;
		
		if( null != animateScale )
		{
			GameObject target = (GameObject)animateScale.GetSubject();
			
			if( null != target )
			{
				if( "RageCombo_1" == target.name )
				{
					target.transform.localPosition = _uiRageCombo_1_LocalPos;	
				}
				else if( "RageCombo_10" == target.name )
				{
					target.transform.localPosition = _uiRageCombo_10_LocalPos;	
				}
				else if( "RageCombo_100" == target.name )
				{
					target.transform.localPosition = _uiRageCombo_100_LocalPos;	
				}
			}
		}
	}
	
	void UpdateIllusions()
	{	
		
		// Illusions are skipped at the Low quality setting.
		if( ( TorchQualitySetting.Instance.GetCurrSetting() == TorchQualitySetting.Quality.Low ) )
		{
			return;
		}
		
		
		// Each queued illusion is timed against the current time of _illusionAnimName. A mesh
		// captures the player position when it first turns on, and with root motion it is pinned
		// there. Expired entries are counted and dequeued from the front after the loop, because
		// the queue cannot change while it is being enumerated.
		System.Collections.IEnumerator itr = _queueIllusions.GetEnumerator();			
		
		int removeCnt = 0;		
		while( itr.MoveNext() )
		{			
			TorchPCSkillTable.Skill_Illusion illusion = (TorchPCSkillTable.Skill_Illusion)itr.Current;				
			
			float currAttackTime = animation[ _illusionAnimName ].time;			
			
			if( currAttackTime >= illusion._fadeInStartTime  && currAttackTime <= illusion._showTime )			
			{							
				if( !_illusionMeshes[ illusion._illusionMeshIndex ].gameObject.active )
				{
					illusion._illusionPos = transform.position;
				}
				
				_illusionMeshes[ illusion._illusionMeshIndex ].gameObject.active = true;
				// Fade-in alpha is 0.7 times progress from _fadeInStartTime to _showTime.
				_illusionMeshes[ illusion._illusionMeshIndex ].renderer.material.SetFloat( "_Alpha",  0.7f * Math.Min( ( currAttackTime - illusion._fadeInStartTime )  / ( illusion._showTime - illusion._fadeInStartTime  ), 1.0f ) );
				
				if( _applyRootMotion )
				{	
					_illusionMeshes[ illusion._illusionMeshIndex ].position = illusion._illusionPos;
				}
			} 
			else if( currAttackTime > illusion._showTime && currAttackTime <= illusion._fadeOutEndTime )
			{
				if( !_illusionMeshes[ illusion._illusionMeshIndex ].gameObject.active )
				{
					illusion._illusionPos = transform.position;
				}
				
				
				_illusionMeshes[ illusion._illusionMeshIndex ].gameObject.active = true;				
				// Example: show 0.5, end 1.0 and time 0.75 give alpha 0.7 - 0.5 = 0.2.
				_illusionMeshes[ illusion._illusionMeshIndex ].renderer.material.SetFloat( "_Alpha", 0.7f - Math.Min( ( currAttackTime - illusion._showTime )  / ( illusion._fadeOutEndTime - illusion._showTime  ), 0.7f ) );				
			
				if( _applyRootMotion )
				{				
					_illusionMeshes[ illusion._illusionMeshIndex ].position = illusion._illusionPos;
				}
			}			
			else if( currAttackTime > illusion._fadeOutEndTime || !IsAttackState() )
			{		
				removeCnt++;
				
				_illusionMeshes[ illusion._illusionMeshIndex ].gameObject.active = false;							
			}
		}	
		
		while( removeCnt-- > 0 )
		{
			_queueIllusions.Dequeue();
		}
	}
	
	void UpdateTargetIndicator()
	{
		if( null != _mainTarget )
		{
			// The indicator follows the target 0.15 above its position with no rotation; with no
			// target, it stays hidden.
			_mainTargetIndicator.position = _mainTarget.position + 0.15f * Vector3.up;
			_mainTargetIndicator.rotation = Quaternion.identity;
		}
		else
		{
			_mainTargetIndicator.gameObject.active = false;
		}
	}
}
