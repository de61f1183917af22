/*
 * Handles how the local player character reacts to incoming hits, and how it picks up, uses and
 * counts items, potions and gold. Hits come in through ProcessHit_Local, ProcessHit_Local_ByObj
 * and ProcessHit_Simulated. These call the base class and then usually HitEffect. HitEffect
 * adjusts the hit-state and push-back flags through CalcResist, checks for death, then hands off
 * to StartHitState. StartHitState fills the shared _pcHitArg and restarts the Process_PCHit
 * animation coroutine. Many coroutines are started and stopped by name, so each restart replaces
 * the running instance instead of stacking. Offline mode, PVP and boss-raid flags decide which
 * steps run, and inventory changes go through ZensaDexData and then refresh the potion buttons
 * through Update_ItemUI.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using PridaRix;
using obritia.Game;

public partial class TorchPCLocalController : TorchCharacterController 
{	
	// ----------------------------
    // Item
	// Potion
#region Item::HP/MP Potion
	public void UsePotion_HP()
	{
		// Update_ItemUI sets this timer to _coolTimePotionUse after a potion is used. Any value at
		// or below float.Epsilon counts as ready, so tiny float leftovers do not block use.
		if( _currHPPotionCoolTime > float.Epsilon )
		{
			_uiController.ShowNotice( TorchStringTable.Instance.GetString("potion_not_ready", true), 2f, true );
			return;
		}
		// The HP button object carries the potion behaviour. UseItem then checks that the selected
		// character still owns that item type before the behaviour's Use runs.
		TorchItemBehaviour_Potion behaviour = _uiHPPotion.GetComponent<TorchItemBehaviour_Potion>() as TorchItemBehaviour_Potion;
		UseItem( behaviour );
	}
	
	public void UsePotion_MP()
	{
		// Same cooldown gate as the HP potion, but it reads the separate mana timer, so the two
		// potions cool down on their own.
		if( _currMPPotionCoolTime > float.Epsilon )
		{
			_uiController.ShowNotice( TorchStringTable.Instance.GetString("potion_not_ready", true), 2f, true );
			return;
		}
		TorchItemBehaviour_Potion behaviour = _uiMPPotion.GetComponent<TorchItemBehaviour_Potion>() as TorchItemBehaviour_Potion;
		UseItem( behaviour );
	}
#endregion
	
	// Skill
#region Item::Skill
	public UnityEngine.Transform GetCurrentAutoTarget()
    {
        // Returns null when nothing is targeted; while it is null, Process_SetAutoTarget tries to
        // pick a target once per second.
        return _mainTarget;
    }

	public TorchPCSkillTable.Skill GetSkill( int skillIndex )
	{
		// Returns null for any index outside the array, for example -1 when no skill is selected,
		// or an index equal to the length.
		if( skillIndex < 0 || skillIndex >= _skillList.Length )
		{
			return null;	
		}
		return _skillList[skillIndex];
	}
#endregion // Skill
	
	
	
	
	
    /// <summary>
    /// Starts from the character's own resist priorities and raises each field to the current
    /// skill's value with Mathf.Max. The result therefore never drops below the character's base
    /// resist.
    /// </summary>
    public override TorchCharacterController.ResistPriority GetResistPriority(int hitSkillIndex)
    {
        TorchCharacterController.ResistPriority resistResult 
                = new TorchCharacterController.ResistPriority(_resistPriority._hitStateResistPriority, 
                                                               _resistPriority._pushResistPriority);
        int checkSkillIndex = -1;
        
        // An explicit hitSkillIndex takes precedence. Otherwise the selected skill counts only
        // while an attack is in progress, and -1 means no skill applies, so the base values are
        // returned.
        if( -1 != hitSkillIndex )
            checkSkillIndex = hitSkillIndex;
        else if( IsAttackState() )
            checkSkillIndex = _selectedSkillIndex;

        if( -1 == checkSkillIndex )
            return resistResult;
        
        // checkSkillIndex is used directly as an index here; a null entry falls back to the base
        // resist.
        TorchPCSkillTable.Skill curSkill = _skillList[checkSkillIndex];
        if( null == curSkill )
            return resistResult;

        // Projectile skills take their resist from the projectile context and ignore the melee
        // combo index entirely.
        if( curSkill._skillCategory == TorchPCSkillTable.SkillCategory.e_Projectile )
        {
            resistResult._hitStateResistPriority = Mathf.Max( resistResult._hitStateResistPriority, curSkill._projContext._resistPriority._hitStateResistPriority );
            resistResult._pushResistPriority = Mathf.Max( resistResult._pushResistPriority, curSkill._projContext._resistPriority._pushResistPriority );
            return resistResult;
        }
        
        // For melee skills, per-combo resist applies only while a combo step is active; -1 means
        // no step is active. An out-of-range step is logged and the base resist is returned.
        if( _currMeleeComboIndex != -1 )
        {
            if( _currMeleeComboIndex >= curSkill._meleeContext._combos.Length )
            {
				TorchLogger.LogError( String.Format("melee combo index out of range!! {0} >= {1}", _currMeleeComboIndex, curSkill._meleeContext._combos.Length ) );
                return resistResult;
            }
            
            TorchPCSkillTable.ComboData combo = curSkill._meleeContext._combos[_currMeleeComboIndex];
            if( null == combo )
                return resistResult;

            // Example: base hit-state 1 with combo 3 gives 3; base push 2 with combo 0 keeps 2.
            resistResult._hitStateResistPriority = Mathf.Max( resistResult._hitStateResistPriority, combo._resistPriority._hitStateResistPriority  );
            resistResult._pushResistPriority = Mathf.Max( resistResult._pushResistPriority, combo._resistPriority._pushResistPriority );
        }

        return resistResult;
    }

    /// <summary>
    /// Decides whether a hit is ignored, interrupts the current skill with a full hit animation, or
    /// only plays a hit reaction. When the hit is ignored, the ref flags are cleared so that
    /// HitEffect's push-back check afterwards sees no push.
    /// </summary>
    private void StartHitState(Transform attacker, TorchCharacterController.HitStatusAttr attr, ref bool isGoToHitState, ref bool isPushBack, float pushRotation )
    {
        if( IsAttackState() && -1 != _selectedSkillIndex && null != attacker )
        {
            TorchCharacterController attackerStat = attacker.GetComponent<TorchCharacterController>();
            if( null != attackerStat )
            {
                // The hit is cancelled in two cases. The first is when the running skill is
                // invincible. The second is when the skill resists hit and push and the attacker
                // is not in an invincible attack that passes the SkillGroup check. Air hits and
                // hits linked to a custom hit detector are never cancelled this way.
                bool cancelHit = _skillList[_selectedSkillIndex]._isInvincible ||
                                 ( !attackerStat.IsInvincibleAttackState( true ) && _skillList[_selectedSkillIndex]._isHitPushResist );
                if( cancelHit && !attr.isGotoAirHitState && !attr.isLinkToCustomHitDetector )
                {
                    // skip this hit.
                    isGoToHitState = false;
                    isPushBack = false;
                    return;
                }
            }
        }
        
        bool autoHitReaction = isGoToHitState;
        // Knocked-down characters do not restart the hit animation. A running melee or projectile
        // skill is stopped and reset first, so the hit animation takes over cleanly.
        if( autoHitReaction && !IsKnockdowned() )
        {
            if( IsAttackState() )
            {
                StopCoroutine( "ProcessSkillAttack_Melee" );
                StopCoroutine( "ProcessSkillAttack_Projectile" );
                ResetSkillAttackState( true );
            }
            
            // prevState must be read before ResetPCHitState, which forces _charState back to
            // e_Idle.
            _pcHitArg.prevState = _charState;
            
            // Stopping by name before restarting makes a new hit replace a hit animation that is
            // still playing.
            StopCoroutine( "Process_PCHit" );
            ResetPCHitState();

            // Process_PCHit is started by name without arguments, so it reads attacker, attribute
            // and rotation from _pcHitArg when it begins.
            _pcHitArg.attacker = attacker;
            _pcHitArg.attr = attr;
            _pcHitArg.pushRotation = pushRotation;
            StartCoroutine( "Process_PCHit" );
        }
        else if( !autoHitReaction && null != attacker )
        {
            // When no hit state applies, only the reaction coroutine runs, told whether the
            // character is blocking.
            StartCoroutine( Process_HitReaction( _isBlocking ) );
        }
    }

    /// <summary>
    /// Applies the base resist rules first; the charge-skill overrides below run only in offline
    /// mode.
    /// </summary>
    public override void CalcResist(Transform attacker, int hitSkillIndex, TorchCharacterController.HitStatusAttr attr, ref bool isGotoHitState, ref bool isPushBack)
    {
        base.CalcResist(attacker, hitSkillIndex, attr, ref isGotoHitState, ref isPushBack);
		
		if( !Network.Instance._offlineMode )
			return;
		
        // 차지스킬도 저항력을 가지고있다.
        if( IsAttackState() && _selectedSkillIndex > 0 )
        {
            // While charging, the attack's own flags are restored: hit state as the attribute
            // says, and push-back whenever its duration is positive. At charge end outside PVP,
            // both flags are cleared, so the charge cannot be interrupted.
            if( _currChargeSkillType == TorchPCSkillTable.ChargeSkillType.e_Charge_Ing )
            {
		        isGotoHitState = attr.isGotoHitState;
				isPushBack = ( 0f < attr.pushBackDuration );
            }
            else if( _currChargeSkillType == TorchPCSkillTable.ChargeSkillType.e_Charge_End &&
                     !JDConfig.Instance.IsPVP() )
            {
		        isGotoHitState = false;
				isPushBack = false;
            }
        }
    }
    
    /// <summary>
    /// True only during an attack with a selected skill flagged _isInvincible. When
    /// checkUltimateSkill is set, that skill's SkillGroup must also equal 4.
    /// </summary>
    public override bool IsInvincibleAttackState( bool checkUltimateSkill = false )
    {
        if( IsAttackState() && -1 != _selectedSkillIndex )
        {
			bool checkGroup = ( checkUltimateSkill )
							  ? _skillList[_selectedSkillIndex]._levelData.SkillGroup == 4
							  : true;
			
            return ( _skillList[_selectedSkillIndex]._isInvincible && checkGroup );
        }
        return false;
    }
    
    /// <summary>
    /// Applies the visible and state results of a hit: colour flash, hit effects and sound, death,
    /// hit state, push-back, hurt overlay and elemental status. Local callers pass the push
    /// rotation as the attack's yaw.
    /// </summary>
    public override void HitEffect( Transform attacker, int hitSkillIndex, TorchCharacterController.HitStatusAttr attr, float pushRotation, bool applyLocalHitResponse, bool applyNetSyncResponse )
    {
        // Falls back to the character's own position when there is no attacker; the value is only
        // passed on to Kill.
        Vector3 attackerPos = ( null == attacker ) ? transform.position : attacker.position;

        bool  isGoToHitState = attr.isGotoHitState;
        // A push-back needs more than 0.01 seconds of duration; CalcResist may later override this
        // flag.
        bool  isPushBack     = attr.pushBackDuration > 0.01f;
        bool  isInvincibleState = IsInvincibleAttackState();
		
		bool isPVP = JDConfig.Instance.IsPVP();

        // A character already reserved for death takes no further hit processing at all.
        if( IsDeadReserved() )
        {
            return;
        }
		
		// In PVP, CalcResist is skipped, so the attack's raw hit and push flags stand.
		if( !isPVP )
		{
	        // 상대가 누구인가에 따라 저항력이 달라질수있다.
	        CalcResist( attacker, hitSkillIndex, attr, ref isGoToHitState, ref isPushBack );
		}

        bool collScreenEffect = false; // for collisionable screen effect.
        // Flash, hit effect and sound play only when the character is neither invincible nor
        // blocking. Attacks with a slow duration skip all of them, including WaitForHitEffectEnd.
        if( !isInvincibleState && !_isBlocking )
        {
            if( attr.slowDuration > 0.01f )
                collScreenEffect = true;
            else
            {
                StopCoroutine( "UpdateCharHitColor" );
                StartCoroutine( "UpdateCharHitColor", attr );
                
                if( null != attacker )
                {
                    TorchMobAIController mobController = attacker.GetComponent<TorchMobAIController>();
                    // Only a hit from a champion mob asks the hit-effect coroutine for a splash
                    // motion.
                    bool spawnSplashMotion = ( null != mobController && mobController._isChampion );

                    StopCoroutine("UpdateHitEffect_HitByEnemy");
                    StartCoroutine( "UpdateHitEffect_HitByEnemy", spawnSplashMotion );

                    // play default attack hit sound
                    if( null != mobController && null != mobController._currAttackContext.hitSounds &&
                        mobController._currAttackContext.hitSounds.Length > 0 )
                    {
						// Random.Range with int arguments excludes its maximum, so the clip index
						// runs from 0 to Length-1; the pitch varies between 0.98 and 1.02.
						AudioManager.Instance.Play3DSound( mobController._currAttackContext.hitSounds[UnityEngine.Random.Range(0,mobController._currAttackContext.hitSounds.Length)].clipToPlay,
                            							   transform.position, 1f, UnityEngine.Random.Range(0.98f, 1.02f), 0f );
                    }
                }
				StartCoroutine( "WaitForHitEffectEnd" );
            }
        }
            
        // check death
        if( (int)_currHP <= 0 && !_isWaitForRingOut )
        {
            Kill( attacker, attackerPos );
            return;
        }

        // ------------------------------------------------------------
        // 죽지 않았으면 밀리는지 확인
        if( null != attr )
        {
            StartHitState( attacker, attr, ref isGoToHitState, ref isPushBack, pushRotation );

			// A normal push needs the push flag, no knockdown, and no push already running from an
			// earlier hit.
			bool goToPushBackState = ( !IsKnockdowned() ) && isPushBack && !_isPushedByHit;
			
			// go to original source in reverse direction
			if( attr.pushBackDist < -0.01f )
			{
				goToPushBackState = isPushBack;
			}
			
            if( goToPushBackState && null != attacker )
            {
                TorchCharacterController attackerCtrl = attacker.GetComponent<TorchCharacterController>();
                if( null != attackerCtrl )
                {
                    StopCoroutine( "Process_PushByHit" );

                    // The list is cleared so only this attacker's push, keyed by its object id,
                    // drives Process_PushByHit.
                    _pushBackList.Clear();
                    uint who = attackerCtrl.GetObjectId();

                    TorchCharacterController.PushBackContext pbCtxt = new TorchCharacterController.PushBackContext( who,
                                                                                                  pushRotation,
                                                                                                  attr.pushBackDist,
                                                                                                  attr.pushBackDuration,
                                                                                                  this.transform );
                    if( !_pushBackList.ContainsKey( who ) )
                        _pushBackList.Add( who, pbCtxt );

                    StartCoroutine( "Process_PushByHit", attacker );
                }
            }
        }
			
		// -----------------------------------
		// hurt flicker
		if( _currHP <= _hurtThresholdHP && !_pcHurtUI.gameObject.active )
		{
			_pcHurtUI.gameObject.active = true;
			_hurtFlickerAccum = 0f;
		}
        
		// -----------------------
		// elemental.
		if( attr._elementalType != TorchCharacterController.ElementalType.Elemental_None
			&& !isInvincibleState
			&& !_isBlocking
			&& attr._isStartElemental )
        {
            SetElementalAttr( attacker, attr );
        }
    }

    /// <summary>
    /// Always clears the root motion, hit lock and custom-detector link. The animation reset is
    /// skipped when the character is already idle or reserved for death.
    /// </summary>
    void ResetPCHitState()
    {
        _applyRootMotion = false;
        _hitStateLockDuration = 0.0f;
        _isHitLinkedToCustomHitDetector = false;
        if( _charState == TorchCharacterController.eCharState.e_Idle ||
            IsDeadReserved() )
            return;

        // Hit clips go back to layer 0 with zero weight so they stop overriding idle; the
        // zero-time CrossFade then snaps straight to idle.
        animation[_animContext.hit_knockdownAnim.name].layer = 0;
        animation[_animContext.hit_standingAnim.name].layer = 0;
        animation[_animContext.hit_knockdownAnim.name].weight = 0f;
        animation[_animContext.hit_standingAnim.name].weight = 0f;
        
        _charState = TorchCharacterController.eCharState.e_Idle;
        animation.CrossFade( _animContext.idleAnim.name, 0f, PlayMode.StopAll );
    }

    /// <summary>
    /// Plays one hit animation chosen from the hit attributes, holds it for the hit lock, blends
    /// back to idle, and sends a final position sync.
    /// </summary>
    IEnumerator Process_PCHit()
    {
        Transform attacker = _pcHitArg.attacker;
        TorchCharacterController.HitStatusAttr attr = _pcHitArg.attr;
        
        
        bool isKnockdowned  = attr.isKnockdowned;
        bool isGotoAirHit   = attr.isGotoAirHitState;

        // Exits before touching any state if the needed knockdown or standing clip is not
        // assigned.
        if( ( attr.isKnockdowned && null == _animContext.hit_knockdownAnim ) ||
            (!attr.isKnockdowned && null == _animContext.hit_standingAnim ) )
        {
            yield break;
        }

        // Being hit ends blocking and records when the hit happened.
        _isBlocking = false;
        _lastHitTime = Time.time;
        
        if( isKnockdowned )
        {
            // rotate face to attacker
            transform.rotation = Quaternion.Euler( 0f, 180f + _pcHitArg.pushRotation, 0f );
        }
        
        // determin hit animation
        float hitAnimSpeed = 1f;
        string hitAnimName;
        // Flying hits turn root motion off, so the clip does not move the character.
        if( isGotoAirHit && null != _animContext.hit_flyingAnim )
        {
            _charState = TorchCharacterController.eCharState.e_Hit_Flying;
            hitAnimName = _animContext.hit_flyingAnim.name;
            hitAnimSpeed = _animContext.hitFlyAnimPlayRate;
            _applyRootMotion = false;
        }
        else
        {
            // ProcessHit_Simulated sets this flag from server data before the hit is processed.
            // Root motion runs only for knockdowns.
            bool isAirCombo = _pcHitArg.isNetRecvAirState;
            
            // net sync이라면 air hit였는지 확인해보고 동작.
            _applyRootMotion = isKnockdowned;
            
            if( isAirCombo )
            {
                _charState = ( isKnockdowned ) ? TorchCharacterController.eCharState.e_Hit_AirKnockDown
                                               : TorchCharacterController.eCharState.e_Hit_Air;
                hitAnimName = ( isKnockdowned ) 
                              ? _animContext.hit_airknockbackAnim.name
                              : _animContext.hit_airAnim.name;
                hitAnimSpeed = ( isKnockdowned )
                               ? _animContext.hitAirKnockbackAnimPlayRate
                               : _animContext.hitAirAnimPlayRate;
            }
            else
            {
                _charState = isKnockdowned ? TorchCharacterController.eCharState.e_Hit_KnockedDown
                                           : TorchCharacterController.eCharState.e_Hit_Standing;
                hitAnimName = isKnockdowned ? _animContext.hit_knockdownAnim.name : _animContext.hit_standingAnim.name;
                hitAnimSpeed = isKnockdowned ? _animContext.hit_knockdownAnimPlayRate : _animContext.hit_standingAnimPlayRate;
            }
        }
			
        // play
        AnimationState hitAnimState = animation[hitAnimName];
        hitAnimState.layer = 1;
        hitAnimState.time = 0f;
        // A zero play rate is replaced with 1, which also keeps the divisions by speed below
        // valid.
        hitAnimState.speed = hitAnimSpeed == 0f ? 1f : hitAnimSpeed;
        float animBlendOutTime = 0.2f;
        // The last 0.2 seconds of the clip are left for the blend to idle; a 1.2-second clip gives
        // playTime 1.0.
        float playTime = hitAnimState.length - animBlendOutTime;
        float saveHitAnimSpeed = hitAnimState.speed;
        animation.CrossFade( hitAnimState.name, 0.1f, PlayMode.StopAll );

        // hit motion duration
        _hitStateLockDuration = attr.hitLockDuration;
        _isHitLinkedToCustomHitDetector = attr.isLinkToCustomHitDetector;
        _hitLinkLockEndTime = attr.linkEndAttackAnimTime;
        
        // Online, positions are synced for the longer of the lock and the clip, converted to real
        // seconds by dividing by the speed.
        if( !Network.Instance._offlineMode )
            StartCoroutine( "Process_SendSyncPosRotReq_During_HitState", Mathf.Max(_hitStateLockDuration, playTime)/hitAnimState.speed );
         
         // When the lock outlasts the clip, the clip is slowed to fill it. Example: playTime 1.0,
         // speed 1, lock 2.0 gives ratio 2 and speed 0.5, so the wait is 1.0/0.5 = 2 seconds; the
         // speed is then restored.
         if( _hitStateLockDuration > playTime )
         {
             float ratio = _hitStateLockDuration / playTime;
             hitAnimState.speed = hitAnimState.speed / ratio;
             yield return new WaitForSeconds( playTime/hitAnimState.speed );
             hitAnimState.speed = saveHitAnimSpeed;
         }
         else
         {
            yield return new WaitForSeconds( playTime/hitAnimState.speed );
         }


        // reset.
        _applyRootMotion = false;
        // After a knockdown, root motion eases out during the blend to idle instead of stopping
        // abruptly.
        _isEasingOutRootMotion = isKnockdowned;
        _hitStateLockDuration = 0.0f;
        _isHitLinkedToCustomHitDetector = false;
        animation[_animContext.idleAnim.name].time = 0f;
        animation[hitAnimState.name].layer = 0;
        
        // The blend time follows the clip speed: at speed 2, the 0.2-second blend becomes 0.1
        // seconds.
        float adjustedBlendOutTime = animBlendOutTime/saveHitAnimSpeed;
        animation.CrossFade( _animContext.idleAnim.name, adjustedBlendOutTime, PlayMode.StopAll );

        yield return new WaitForSeconds( adjustedBlendOutTime );

        _isEasingOutRootMotion = false;
		_charState = TorchCharacterController.eCharState.e_Idle;
        // Sent whether or not the game is offline, so the final resting position is always
        // reported.
        Network.Instance.SendSyncPosRotReq( GetObjectId(), transform.position, transform.rotation, false );
    }
    
    /// <summary>
    /// Sends position syncs at the move interval while a hit plays, but only after the character
    /// has moved more than 0.5 units horizontally from where the coroutine started. Example: 1.0
    /// seconds at a 0.3 interval checks three times and then stops with 0.1 seconds left.
    /// </summary>
    IEnumerator Process_SendSyncPosRotReq_During_HitState( float playTime )
    {
        float syncInterval = _moveSyncInterval;
        if( JDConfig.Instance.IsPVP() )
            syncInterval = _moveSyncIntervalPVP;

        Vector3 prevPos = transform.position;
        
        while( playTime > syncInterval )
        {
            yield return new WaitForSeconds( syncInterval );
			Vector3 delta = transform.position - prevPos;
			delta.y = 0f;
			
			if( delta.sqrMagnitude > 0.5f * 0.5f )
			{
            	Network.Instance.SendSyncPosRotReq( GetObjectId(), transform.position, transform.rotation, false );
			}
            
            playTime -= syncInterval;
        }
    }
    
    /// <summary>
    /// The caller accumulates accumTime. Subtracting the interval keeps the remainder: at a 0.1
    /// interval, 0.13 sends once and leaves 0.03. A forced send at 0.04 leaves -0.06, which delays
    /// the next regular send.
    /// </summary>
    public void SendPushSyncToServer( ref float accumTime, bool forcely = false )
    {
        float syncInterval = _moveSyncInterval;
        if( JDConfig.Instance.IsPVP() )
            syncInterval = 0.1f;
            
    	if( accumTime >= syncInterval || forcely )
        {
            Network.Instance.SendSyncPosRotReq( GetObjectId(), transform.position, transform.rotation, false );
    		accumTime = accumTime - syncInterval;
        }
    }

    public override void ChangeHp( Transform attacker, int hpDelta, bool bCritical, int resultHp )
    {
        base.ChangeHp( attacker, hpDelta, bCritical, resultHp );

		// Damage arrives as a negative delta and is added to the damage-taken total as a positive
		// number, with a random damage sound at 0.7 volume.
		if( hpDelta < 0 )
		{
			_gameResult.totalDamageFrom += -hpDelta;

			PlaySound( _damageSounds[UnityEngine.Random.Range(0, _damageSounds.Length)], 0.7f );
		}

        UpdateUI_HP();
    }

    public override void ChangeMp( int mpDelta, int resultMp )
    {
        base.ChangeMp( mpDelta, resultMp );
        UpdateUI_Mana();
    }

    public override bool ProcessHit_Local_ByObj( Transform attacker, int damage, TorchCharacterController.HitStatusAttr applyAttr )
    {
        // The vector from the attacker to the character is flattened to the ground plane. Its yaw
        // becomes the push and face rotation for the hit.
        Vector3 reverseDir = transform.position - attacker.position;
        reverseDir.y = 0;
        Quaternion lookRot = Quaternion.LookRotation(reverseDir);
        
        // An object hit carries no skill, combo or detector index and is never a projectile or
        // critical; a rejected hit stops here.
        if( false == base.ProcessHit_Local( attacker, 
                                            0u, 
                                            0u,
                                            0u,
                                            damage, 
                                            applyAttr,
                                            false,
                                            false, 
                                            attacker.position, 
                                            lookRot.eulerAngles.y ) )
        {
            return false;
        }
        
        // Online, the server is told of the hit unless the character is in an invincible attack.
        if( !Network.Instance._offlineMode && !IsInvincibleAttackState() )
        {
            Network.Instance.SendHitReq( attacker.GetComponent<TorchCharacterController>(),
                                        (TorchCharacterController)this,
                                        0u, 
                                        0u,
                                        0u,
                                        lookRot.eulerAngles.y, 
                                        false, 
                                        1f, 
                                        Vector3.zero, 
                                        0u, 
                                        false,
                                        true, 
                                        true );
        }

		// A skill index of -1 marks the hit as coming from no skill.
		HitEffect( attacker, -1, applyAttr, lookRot.eulerAngles.y, false, false );
		
        return true;
    }

    public override bool  ProcessHit_Simulated( Transform attacker, Vector3 attackPos, uint skillIndex, uint comboIndex, uint hitDetectIndex , obritia.Game.DamageNoti.TargetInfo targetInfo )
    {
        // Stored before the base call, so Process_PCHit sees the server's air-hit state if the hit
        // starts an animation.
        _pcHitArg.isNetRecvAirState = targetInfo.isAirHit;
		
        if( false == base.ProcessHit_Simulated( attacker, attackPos, skillIndex, comboIndex, hitDetectIndex, targetInfo ) )
            return false;
        
        // A character waiting for a ring-out has any running skill attack stopped and reset.
        if( _isWaitForRingOut )
        {
            if( IsAttackState() )
            {
                StopCoroutine( "ProcessSkillAttack_Melee" );
                StopCoroutine( "ProcessSkillAttack_Projectile" );
                ResetSkillAttackState( true );
            }
        }
        return true;
    }

    /// <summary>
    /// Online, the server computes damage and the values pass through unchanged. Offline, an
    /// invincible attack or a dodge zeroes damage and clears the critical flag.
    /// </summary>
    protected override void CalcDamage( Transform attacker, ref int damage, ref bool isCritical, TorchCharacterController.HitStatusAttr attr )
    {
		// damage calculation is in the server.
        if( !Network.Instance._offlineMode )
            return;

		if( IsInvincibleAttackState() )
		{
			damage = 0;
			isCritical = false;
			return;
		}

		float modifyHitRate = 0f;
		if( null != attacker )
		{
			TorchMobAIController attackerInfo = attacker.GetComponent<TorchMobAIController>();
			if( null != attackerInfo )
			{
				modifyHitRate = attackerInfo._chanceToHit;
			}
		}

		// 회피율
		float check = ZensaDexData.DodgePer - modifyHitRate;
		if( check < 0f )
			check = 0f;
		bool isDodge = ( UnityEngine.Random.Range(0f, 100f) <= check ) ? true : false;
		if( isDodge )
		{
			damage = 0;
			isCritical = false;
			return;
		}
		
		if( attr._elementalType != TorchCharacterController.ElementalType.Elemental_None
		 && !attr._isStartElemental )
		{
			// Continuing elemental hits use the element's resist plus half the armor. Other
			// element types leave the damage unchanged.
			switch( attr._elementalType )
            {
            case TorchCharacterController.ElementalType.Elemental_Fire:
				// Example: damage 100, FireResist 20, armor 40 gives 100*100/140 = 71.4, truncated
				// to 71.
				damage = (int)(damage * 100f/(100f+ZensaDexData.FireResist+ZensaDexData.TotalArmor/2f));
                break;
            case TorchCharacterController.ElementalType.Elemental_Poison:
				damage = (int)(damage * 100f/(100f+ZensaDexData.PoisonResist+ZensaDexData.TotalArmor/2f));
                break;
            }
		}
		else
		{
			// Non-elemental hits use twice the armor and round to nearest. Example: damage 100,
			// armor 25 gives 66.7 + 0.5, which becomes 67.
			damage = (int)(damage * 100f/(100f+2f*ZensaDexData.TotalArmor) + 0.5f);
		}
        
        if( damage < 0 )
            damage = 0;
        
        // The critical hit doubles the damage after armor reduction, so armor does not scale the
        // bonus separately.
        if( isCritical )
            damage = damage*2;
    }

    /// <summary>
    /// Runs the base hit logic and then adds what applies only to this character. That includes
    /// server hit reports, boss-raid camera shake, choice of hit effect, HP UI refresh and, outside
    /// PVP, HitEffect.
    /// </summary>
    public override bool  ProcessHit_Local( Transform attacker, uint skillIndex, uint comboIndex, uint hitDetectIndex, int damage, TorchCharacterController.HitStatusAttr applyAttr, bool isProjectile, bool isCritical, Vector3 skillStartPos, float skillStartRotY )
    {
        if( false == base.ProcessHit_Local( attacker, skillIndex, comboIndex, hitDetectIndex, damage, applyAttr, isProjectile, isCritical, skillStartPos, skillStartRotY ) )
            return false;
        
        if( !JDConfig.Instance.IsPVP() &&
            !Network.Instance._offlineMode && null != attacker )
        {
            TorchMobAIController attackerCtrl = attacker.GetComponent<TorchMobAIController>();
            // In online non-PVP boss raids, every hit with an attacker shakes the camera.
            if( JDConfig.Instance.IsBossRaid() )
            {
                if( null != _camController )
                {
                    _camController.ShakeCamera_iTweenPath( "Critical", 0.45f, 0f );
                }
            }
            
            // The hit is reported only when the attacking mob is owned by this client and the
            // character is not in an invincible attack.
            if( null != attackerCtrl && attackerCtrl.IsOwnedByLocalPC() && !IsInvincibleAttackState() )
            {
                Network.Instance.SendHitReq( attackerCtrl,
                                            (TorchCharacterController)this,
                                            skillIndex, 
                                            comboIndex,
                                            hitDetectIndex,
                                            skillStartRotY, 
                                            isCritical,
                                            1f, 
                                            Vector3.zero, 
                                            0u, 
                                            false,
                                            true, 
                                            true );
            }
		}

        bool isStunned = false;
        float stunDuration = 0f;
        if( null != applyAttr )
		{
            isStunned = applyAttr.isStunned;
            stunDuration = applyAttr.stunDuration;
            // When idxEffect1 is -1, Min(0, Length-1) picks index 0, or -1 when _hitEffects is
            // empty.
            _currHitEffectIdx1 = ( applyAttr.idxEffect1 == -1 )
                                ?(Mathf.Min(0,_hitEffects.Length-1))
                                :-1;
            _currHitEffectIdx2 = ( applyAttr.idxEffect2 == -1 )
                                ?(Mathf.Min(0,_hitEffects.Length-1))
                                :-1;

            if( JDConfig.Instance.IsBossRaid() && null != attacker )
            {
                TorchMobAIController attackerCtrl = attacker.GetComponent<TorchMobAIController>();
                // In a boss raid, hits from the FrostKing race force both effect indices to 1.
                if( null != attackerCtrl && attackerCtrl.GetObjectType() == TorchRaceContext.eRaceID.e_FrostKing )
                {
                    // to blue effect
                    _currHitEffectIdx1 = 1;
                    _currHitEffectIdx2 = 1;
                }
            }
		}
		
		UpdateUI_HP();
		
		// In PVP, this path does not call HitEffect.
		if( !JDConfig.Instance.IsPVP() )
		{
	        HitEffect( attacker, (int)skillIndex, applyAttr, skillStartRotY, false, false );
	    }
        
        return true;
    }

    /// <summary>
    /// Runs forever once started and checks once per second. It targets only when there is no main
    /// target and the current state is cancelable.
    /// </summary>
    IEnumerator Process_SetAutoTarget()
    {
		while( true )
		{
	        if( null == _mainTarget && IsCancelableState() )
	        {
	            _InternalAutoTarget( true, 90f );
	        }
			yield return new WaitForSeconds( 1f );
		}
    }

    /// <summary>
    /// Scores every living, non-allied character within 15 units and marks the lowest score as
    /// target. The score is distance plus a facing penalty, adjusted for class and spawn areas.
    /// </summary>
    void _InternalAutoTarget( bool bIgnoreBgObj, float thresholdAngle )
    {
        if( _charState == TorchCharacterController.eCharState.e_Dead )
            return;

        // Assassins and Berserkers only accept targets within thresholdAngle of _targetDirection.
        // Since threshold is its cosine, 90 degrees becomes 0, which means the front half-plane.
        bool isTargetWithinSkillAngle = ( _objectType == TorchRaceContext.eRaceID.e_Assassin || 
                                          _objectType == TorchRaceContext.eRaceID.e_Berserker );

        Transform nearestTarget = null;
        float minDist = 1000f;
        Vector3 dir = Vector3.zero;
        float threshold = Mathf.Cos(thresholdAngle * Mathf.Deg2Rad);
        
        // In one-on-one PVP rooms, player characters are scanned as well as mobs.
        int targetMask = charMobLayerMask;
        if( JDConfig.Instance._roomType == RoomType.PVP_01Vs01 )
        {
            targetMask |= charPCLayerMask;
        }
        const float ScanRadius = 15f;
        
        Collider[] allObjs = Physics.OverlapSphere( transform.position, ScanRadius, targetMask );
        for( int i = 0; i < allObjs.Length; ++i )
        {
            TorchCharacterController character = allObjs[i].transform.GetComponent< TorchCharacterController >();
            // Dead characters, teammates and characters waiting for a ring-out are never chosen.
            if( null == character ||
                character.GetCharState() == TorchCharacterController.eCharState.e_Dead ||
                character.GetTeamID() == _teamID ||
				character._isWaitForRingOut ) // spot object를 마치 서버 sync때까지 wait하는 중인 bg-obj처럼 여김.
                continue;

            dir = (allObjs[i].transform.position - transform.position);
            dir.y = 0;
            float dot = 0f;
            float penalty = ( isTargetWithinSkillAngle ) ? 3f : 5f;
            if( isTargetWithinSkillAngle )
            {
                dot = Vector3.Dot( _targetDirection, dir.normalized );
                if( dot < threshold )
                    continue;
            }
            else
            {
                dot = Vector3.Dot( transform.forward, dir.normalized );
            }
            
            // The score is distance plus penalty*(1-dot). With penalty 5, a target 6 units
            // directly behind scores 6+10 = 16, so one 8 units straight ahead, scoring 8, wins.
            float decisive = dir.magnitude + penalty*(1f-dot);
            
            // archor의 경우 공격용이기 때문에 좀더 기회가 주어진다.
            if( _objectType == TorchRaceContext.eRaceID.e_Archer )
            {
                // Archers favour bosses by 5 points, and Berserkers favour airborne targets by 10.
                TorchMobAIController mobCtrl = character as TorchMobAIController;
                if( null != mobCtrl && mobCtrl._isBoss )
                    decisive = decisive - 5f;
            }
            else if( _objectType == TorchRaceContext.eRaceID.e_Berserker && character.IsAirHitState() )
            {
                decisive = decisive - 10f;
            }
            
            // Objects tagged SpawnArea score 12.5 worse. Angle-limited classes skip them entirely
            // when bIgnoreBgObj is set, which the periodic search does and SetAutoTarget does not.
            if( allObjs[i].transform.CompareTag("SpawnArea" ) )
            {
                if( bIgnoreBgObj && isTargetWithinSkillAngle )
                    continue;
                // surrounding warning 처리를 확인하는 루틴인 경우 조금 더 목표대상에 여유를 둔다.
                decisive = decisive + 12.5f;
            }
                
            if( decisive < minDist )
            {
                minDist = decisive;
                nearestTarget = allObjs[i].transform;
            }
        }
        
        // Called with null when no candidate qualifies.
        MarkAsTarget( nearestTarget );
    }
    
    public void SetAutoTarget()
    {
        _InternalAutoTarget( false, 90f );
    }

    /// <summary>
    /// Shows the clamped count on the matching potion button. Only when a potion is used with count
    /// remaining does it show the cooldown overlay, restart the timer and shift the button
    /// texture's x offset to 0.5.
    /// </summary>
    override public void Update_ItemUI( TorchItemDef.ItemType itemId, int itemCount, bool isUsed )
    {
		itemCount = Mathf.Max( 0, itemCount );
        UIButton uiBtn = null;
        if( itemId == TorchItemDef.ItemType.HealthPotion_Small )
        {
            uiBtn = _uiHPPotion.GetComponent<UIButton>();
        }
        else if( itemId == TorchItemDef.ItemType.ManaPotion_Small )
        {
            uiBtn = _uiMPPotion.GetComponent<UIButton>();
        }
        
        if( null != uiBtn )
        {
            uiBtn.Text = itemCount.ToString();
        }

		
        if( itemCount > 0 && isUsed )
        {
            if( itemId == TorchItemDef.ItemType.HealthPotion_Small )
            {
                _uiHPPotionCool.gameObject.SetActiveRecursively( true );
                _currHPPotionCoolTime = _coolTimePotionUse;
                Vector2 offset = _uiHPPotion.renderer.material.GetTextureOffset( "_MainTex" );
                offset.x = 0.5f;
                _uiHPPotion.renderer.material.SetTextureOffset( "_MainTex", offset );
            }
            else if( itemId == TorchItemDef.ItemType.ManaPotion_Small )
            {
                _uiMPPotionCool.gameObject.SetActiveRecursively( true );
                _currMPPotionCoolTime = _coolTimePotionUse;
                Vector2 offset = _uiMPPotion.renderer.material.GetTextureOffset( "_MainTex" );
                offset.x = 0.5f;
                _uiMPPotion.renderer.material.SetTextureOffset( "_MainTex", offset );
            }
        }
    }

    /// <summary>
    /// Immediate-use items skip the inventory and are only passed to PickedUp. Stackable items
    /// merge into the selected character's inventory, and non-stackable items are recorded in the
    /// game result.
    /// </summary>
    public void PickUpItem( TorchItemBehaviour itemBehav, ulong iid )
    {
        TorchItemDef.ItemData itemData = itemBehav._itemData;
        TorchItemDef.ItemType itemType = itemBehav._itemData.id;
        int stackCount = 1;
        
        if( itemData.useImmediate == false )
        {
            if( itemData.maxStackSize == 1 )
            {
				JDSaveData_v1.PerItemInfo itemInfo = new JDSaveData_v1.PerItemInfo();
                itemInfo.itemType = (uint)itemData.id;
                itemInfo.stackCount = (uint)stackCount;
                itemInfo.enchantLevel = 0;
                itemInfo.equiped = false;
                itemInfo.minVal = 0;
                itemInfo.maxVal = 0;
                itemInfo.iid = iid;
                if( itemData.IsWeapon() )
                {
                    TorchItemBehaviour_Weapon weapon = itemBehav as TorchItemBehaviour_Weapon;
                    if( null != weapon )
                    {
                        itemInfo.minVal = weapon._attackMinVal;
                        itemInfo.maxVal = weapon._attackMaxVal;
                        // Each option value of the weapon is copied into the saved item info.
                        foreach( var option in weapon._options )
                        {
                            itemInfo.options.Add( option.Value );
                        }
                    }
                }
                else if( itemData.IsCloth() )
                {
                    TorchItemBehaviour_Cloth cloth = itemBehav as TorchItemBehaviour_Cloth;
                    if( null != cloth )
                    {
                        itemInfo.minVal = cloth._armorVal;
                        foreach( var option in cloth._options )
                        {
                            itemInfo.options.Add( option.Value );
                        }
                    }
                }
                else if( itemData.IsAccessary() )
                {
                    TorchItemBehaviour_Accessary accessary = itemBehav as TorchItemBehaviour_Accessary;
                    if( null != accessary )
                    {
                        foreach( var option in accessary._options )
                        {
                            itemInfo.options.Add( option.Value );
                        }
                    }
                }
				
				// Non-stackable pickups go only into _gameResult.itemList here, not into
				// ZensaDexData.
				_gameResult.itemList.Add( itemInfo );
            }
            else
            {
				// fixed: multiple item count in-game
				JDSaveData_v1.PerItemInfo itemInfo = ZensaDexData.GetSelCharItem( itemType );
                if( null == itemInfo )
                {
					itemInfo = new JDSaveData_v1.PerItemInfo();
                    itemInfo.itemType = (uint)itemData.id;
                    itemInfo.stackCount = (uint)stackCount;
                    itemInfo.enchantLevel = 0;
                    itemInfo.equiped = false;
                    ZensaDexData.AddSelCharItem( itemInfo, true );
                    ZensaDexData.DirtyInven = true;
                }
                else
                {
                    // The new count is the old stack plus one: an existing stack of 3 becomes 4,
                    // and that total is what the button shows.
                    stackCount += (int)itemInfo.stackCount;
                    itemInfo.stackCount = (uint)stackCount;
                    ZensaDexData.SetDirty();
                }
            }
            
            // BT-3936: in-game
            if( JDConfig.Instance._inGameSaveAlways )
                ZensaDexData.Flush();
            
            // For non-stackable items, stackCount stays 1 here.
            Update_ItemUI( itemData.id, stackCount, false );
        }

        // Called for every pickup, including immediate-use items.
        itemBehav.PickedUp( this.transform );
    }

    /// <summary>
    /// Does nothing for a dead character, or when the selected character has no entry for this item
    /// type; otherwise the item's own Use runs.
    /// </summary>
    public void UseItem( TorchItemBehaviour itemBehaviour )
    {
        if( _charState == TorchCharacterController.eCharState.e_Dead )
            return;

        TorchItemDef.ItemType itemType = itemBehaviour._itemData.id;
		JDSaveData_v1.PerItemInfo itemInfo = ZensaDexData.GetSelCharItem( itemType );
        if( null == itemInfo )
        {
            DebugConsole.LogWarning( "u are requesting non-exist item" );
            return;
        }
		
		itemBehaviour.Use( this );
    }
    
    public void RemoveItem( TorchItemDef.ItemType itemID )
    {
        // The entry is removed by item type, and data is flushed at once when in-game saving is
        // always on.
        ZensaDexData.RemoveSelCharItem( (uint)itemID );
        
        // BT-3936: in-game
        if( JDConfig.Instance._inGameSaveAlways )
            ZensaDexData.Flush();
    }

    public override void AddHP( float hp )
    {
        base.AddHP( hp );
        UpdateUI_HP();
    }

    public override void AddMana( float mana )
    {
        base.AddMana( mana );
        UpdateUI_Mana();
    }

    public void UpdateGold( int gold )
    {
		// The game result records the raw delta, even when clamping below changes the stored
		// total.
		_gameResult.gold += gold;
		
        int totalGold = (int)ZensaDexData.Gold + gold;
        // Stored gold never goes negative: 50 gold with a delta of -80 becomes 0. A zero delta
        // skips the flush.
        if( totalGold < 0 )
            totalGold = 0;
        
        ZensaDexData.Gold = (uint)totalGold;
        if( JDConfig.Instance._inGameSaveAlways && gold != 0 )
            ZensaDexData.Flush();

        // Account-based saves also mark the autosave manager dirty, so the change is persisted
        // later.
        if( ZensaDexData.IsAccountBased() ) 
        {
            AutoSaveManager.Instance.SetDirty();
        }

        // refresh all
        if( null != GoldGemBPController.Instance )
        {
            GoldGemBPController.Instance.UpdateUI();
        }

       // The gained-gold popup shows the raw delta at the character's position.
       _uiController.ShowGainedGold( transform, gold );
        
    }
}
