/*
 * Drives a three-phase boss. It switches which meshes and particle systems are visible for each
 * phase, fires a weapon trail from animation events, and in boss raids shows a health bar fixed to
 * the UI camera and cut to the remaining HP. While the boss is invincible, hits from local and
 * simulated players are absorbed: a shield-hit particle burst plays, the local player's hit is
 * still sent over the network with zero damage, and the hit handlers return false instead of true.
 * Start must run first, because it caches the camera controller, the bar and the trail events that
 * the other methods use.
 */
using UnityEngine;
using System.Collections;
using obritia.Game;

public class TorchAIStrategy_FrostKing : TorchAIStrategy
{
    /// <summary>
    /// Indexed by phase 0, 1 and 2 in ShowMeshesAccordingToPhase; each entry may carry a
    /// SkinnedMeshRenderer, a ParticleSystem, both or neither.
    /// </summary>
    public Transform[]  _phase1VisibleMeshes;
    public Transform[]  _phase2VisibleMeshes;
    public Transform[]  _phase3VisibleMeshes;
     
    public MeleeWeaponTrail _weaponTrail;
    
    [System.Serializable]
    public class WeaponTrailContext
    {
        public AnimationClip    _anim = null;
        public float            _trailStartTime = 0;
        public float            _trailEndTime = 0;
    }
    
    /// <summary>
    /// On high quality only, Start adds a start event and an end event to each entry's clip, at its
    /// times in seconds; the events call OnStartWeaponTrail and OnEndWeaponTrail.
    /// </summary>
    public WeaponTrailContext[] _weaponTrailContexts;

    public Transform    _uiHPBar_Prefab;
    /// <summary>
    /// Spawned bar instance, created only in boss raids and destroyed in OnDisable.
    /// </summary>
    Transform   _uiHPBar = null;
    
    UIButton    _uiHPBarScript = null;
      
    public Transform    _shieldEffect = null;
    public ParticleSystem[] _shieldHitEffects;
            
    /// <summary>
    /// Changed only through SetInvincibleState; while it is true, both hit handlers absorb hits and
    /// return false.
    /// </summary>
    bool        _isInvincibleState = false;
    
    protected IsometricCameraController _camController;
    
    /// <summary>
    /// Fractions of the bar texture width taken by its left and right borders; the fill is cut
    /// between them.
    /// </summary>
    protected float _hpBarMat_LeftOffset = 0.03f;
    protected float _hpBarMat_RightOffset = 0.0275f;
    
	protected override void Start () 
	{
        // Without the UI manager the whole setup is skipped, including base.Start.
        if(null == UIManager.instance)
            return;
        
		base.Start();

        if( null != _weaponTrail )
        {
            _weaponTrail.Initialize();
		    // The trail starts unused; the animation events switch it on.
		    _weaponTrail.Use = false;
        }
        
        if(TorchQualitySetting.Instance.IsHighQuality())
        {
            foreach(WeaponTrailContext ctx in _weaponTrailContexts)
            {
                AnimationEvent aniEvt = new AnimationEvent();
                aniEvt.functionName = "OnStartWeaponTrail";
                aniEvt.time = ctx._trailStartTime;
               
                ctx._anim.AddEvent(aniEvt);
               
                aniEvt = new AnimationEvent();
                aniEvt.functionName = "OnEndWeaponTrail";
                aniEvt.time = ctx._trailEndTime;
                
                ctx._anim.AddEvent(aniEvt);
            }
        }

		ShowMeshesAccordingToPhase(_aiController.aiContext._currPhaseIndex);   
     
        if( JDConfig.Instance.IsBossRaid() )
        {
        	_uiHPBar = (Transform)GameObject.Instantiate(_uiHPBar_Prefab, _uiHPBar_Prefab.position, Quaternion.identity);
        	// Parenting under the first UI camera keeps the bar fixed on screen; PositionOnScreen
        	// goes to any child that handles it.
        	_uiHPBar.parent = UIManager.instance.uiCameras[0].camera.transform;
        	_uiHPBar.localRotation = Quaternion.identity;
        	_uiHPBar.BroadcastMessage( "PositionOnScreen", SendMessageOptions.DontRequireReceiver );
            
            _uiHPBarScript = _uiHPBar.GetComponent<UIButton>();   
        }
        
        // The main camera must carry this controller, because the meteor shake in StartAttack
        // calls it without a null check.
        _camController = Camera.mainCamera.GetComponent<IsometricCameraController>();
        
        // The shield starts hidden, and SetInvincibleState shows it.
        _shieldEffect.gameObject.SetActiveRecursively(false);   
    }
    
    void ShowMeshesAccordingToPhase(int phaseIndex)
    {
        // Every phase's objects are hidden and their particles cleared first, then only the set
        // for phaseIndex is shown, so an object listed in several phases stays visible if the
        // current phase lists it. An index other than 0, 1 or 2 leaves everything hidden.
        foreach(Transform child in _phase1VisibleMeshes)
        {
            SkinnedMeshRenderer childMeshRenderer = child.GetComponent<SkinnedMeshRenderer>();
            if(null != childMeshRenderer)
            {
                childMeshRenderer.enabled = false;    
            }
            
            ParticleSystem psm = child.GetComponent<ParticleSystem>();
            if(null != psm)
            {
                psm.enableEmission = false;
                psm.Clear(true);
            }   
        }
        
        foreach(Transform child in _phase2VisibleMeshes)
        {
            SkinnedMeshRenderer childMeshRenderer = child.GetComponent<SkinnedMeshRenderer>();
            if(null != childMeshRenderer)
            {
                childMeshRenderer.enabled = false;    
            }
            
            ParticleSystem psm = child.GetComponent<ParticleSystem>();
            if(null != psm)
            {
                psm.enableEmission = false;
                psm.Clear(true);   
            }
 
        }
        
        foreach(Transform child in _phase3VisibleMeshes)
        {
            SkinnedMeshRenderer childMeshRenderer = child.GetComponent<SkinnedMeshRenderer>();
            if(null != childMeshRenderer)
            {
                childMeshRenderer.enabled = false;    
            }
            
            ParticleSystem psm = child.GetComponent<ParticleSystem>();
            if(null != psm)
            {
                psm.enableEmission = false;
                psm.Clear(true);   
            }
        }
        if(0 == phaseIndex)
        {
            foreach(Transform child in _phase1VisibleMeshes)
            {
                SkinnedMeshRenderer childMeshRenderer = child.GetComponent<SkinnedMeshRenderer>();
                if(null != childMeshRenderer)
                {
                    childMeshRenderer.enabled = true;    
                }
                
                ParticleSystem psm = child.GetComponent<ParticleSystem>();
                if(null != psm)
                {
                    psm.enableEmission = true;
                    // Play(true) also starts child particle systems.
                    psm.Play(true);
                }
            }
        }
        else if(1 == phaseIndex)
        {
            foreach(Transform child in _phase2VisibleMeshes)
            {
                SkinnedMeshRenderer childMeshRenderer = child.GetComponent<SkinnedMeshRenderer>();
                if(null != childMeshRenderer)
                {
                    childMeshRenderer.enabled = true;    
                }
                
                ParticleSystem psm = child.GetComponent<ParticleSystem>();
                if(null != psm)
                {
                    psm.enableEmission = true;
                    psm.Play(true);
                }
            }
        }
        else if(2 == phaseIndex)
        {
            foreach(Transform child in _phase3VisibleMeshes)
            {
                SkinnedMeshRenderer childMeshRenderer = child.GetComponent<SkinnedMeshRenderer>();
                if(null != childMeshRenderer)
                {
                    childMeshRenderer.enabled = true;    
                }
                
                ParticleSystem psm = child.GetComponent<ParticleSystem>();
                if(null != psm)
                {
                    psm.enableEmission = true;
                    psm.Play(true);
                }
            }
        }
    }
    
	void OnDisable()
	{
        // The bar sits under the UI camera rather than under the boss, so it must be destroyed
        // here; it is unparented first.
        if( this.gameObject.active && null != _uiHPBar ) {
    		_uiHPBar.parent = null;
    		Destroy( _uiHPBar.gameObject, 0.0f );
        }
	}

    public override bool ProcessHit_StatusAttr(TorchCharacterController.HitStatusAttr attr)
    {
        if( null != _uiHPBarScript ) {
            // With offsets 0.03 and 0.0275 the usable width is 0.9425. At half HP the bar is cut
            // at 0.9425 * 0.5 + 0.03 = 0.50125, and at full HP at 0.9725, just inside the right
            // border.
            float maxTruncateWidth = 1.0f - (_hpBarMat_LeftOffset + _hpBarMat_RightOffset);
            float hpRatio = _aiController._currHP / _aiController._MaxHP;
            _uiHPBarScript.TruncateRight( maxTruncateWidth * hpRatio + _hpBarMat_LeftOffset );
        }
        return true;
    }
    
    public override bool ProcessHit_Simulated(Transform attacker, Vector3 attackPos, uint skillIndex, uint comboIndex, 
                                              uint hitDetectIndex, DamageNoti.TargetInfo targetInfo)
    {
        //무적 상태일 경우의 처리
        if(true == _isInvincibleState && null != attacker)
        {
            // Only simulated player attackers start the shield burst, but any non-null attacker
            // still gets the zero-HP call below.
            TorchPCSimulatedController attackerPC = attacker.GetComponent<TorchPCSimulatedController>();
            
            if(null != attackerPC)
            {
                StopCoroutine("WaitForShieldHitEffect");
                StartCoroutine("WaitForShieldHitEffect");
            }

            //hit number를 위해 한번 호출해줌.. 0임을 주목하자
            _aiController.ChangeHp(attacker, 0, false, -1);     
            return false;
        }
        
        return true;
    }
    
    public override bool ProcessHit_Local(
                                                Transform attacker,
                                                uint skillIndex,
                                                uint comboIndex,
                                                uint hitDetectIndex, 
                                                int damage,
                                                TorchCharacterController.HitStatusAttr applyAttr,
                                                bool isProjectile,
                                                bool isCritical,
                                                Vector3 skillStartPos,
                                                float skillStartRotY
                                     )
    {
        //무적 상태일 경우의 처리
        if(true == _isInvincibleState && null != attacker)
        {
            TorchPCLocalController attackerPC = attacker.GetComponent<TorchPCLocalController>();
            
            // In offline mode nothing is sent; otherwise a hit request with damage 0 is still sent
            // for the attacking player.
            if(null != attackerPC && false == Network.Instance._offlineMode)
            {
                // Uncharged skills send a charge ratio of 1; for a charge skill, the attacker's
                // final ratio is forwarded.
                float chargeRatio = 1;
                if(skillIndex != uint.MaxValue)
                {
                    if(true == attackerPC._skillList[skillIndex]._chargeContext._isChargeSkill)
                    {  
                        chargeRatio = attackerPC._skillList[skillIndex]._chargeContext._finalChargeRatio;
                    }
                }
                
                Network.Instance.SendHitReq(   
                    attackerPC, _aiController, 
                    skillIndex, comboIndex, 
                    hitDetectIndex, 
                    0, false, 
                    chargeRatio, 
                    Vector3.zero, 0, false, 
                    true, /* isSimulatedTargetInfo */ 
                    true /* isResultSoundOnHitSender */
                );
            }

            // Restarting the coroutine replays the burst from the beginning on every absorbed hit.
            StopCoroutine("WaitForShieldHitEffect");
            StartCoroutine("WaitForShieldHitEffect");
            
            return false;
        }
        
        return true;
    }
    
    IEnumerator WaitForShieldHitEffect()
    {
        // The coroutine waits for the longest system's duration so every burst can finish before
        // all of them are hidden; with no systems or zero durations, they are stopped at once.
        float duration = 0;

        foreach(ParticleSystem psm in _shieldHitEffects)
        {
            psm.gameObject.SetActiveRecursively(true);
            duration = Mathf.Max(duration, psm.duration);

            psm.Clear();
            psm.Play();   
        }
        
        if(duration > 0)
        {
            yield return new WaitForSeconds(duration);
        }
        
        foreach(ParticleSystem psm in _shieldHitEffects)
        {
            psm.Stop();
            psm.gameObject.SetActiveRecursively(false);

        }
    }
    
	public override void NotifyKillStart(Transform attacker, Vector3 attackPos)
	{
        // Death hides the raid bar, drops the shield and starts the main camera's radial blur with
        // this transform.
        if( null != _uiHPBarScript ) {
            _uiHPBarScript.gameObject.SetActiveRecursively( false );
        }
        
        SetInvincibleState(false);
        
        MobileRadialBlur blurScript = Camera.mainCamera.GetComponent<MobileRadialBlur>();
        if(null != blurScript)
            blurScript.StartRadialBlur(3.0f, this.transform, Vector3.zero, 20.0f, 1.0f);
	}

    public override void NotifyKillEnd() {
    }

	public override void StartPhaseTrans(TorchMobAIController.PhaseTransContext ctx)
	{
        // A phase change removes invincibility; the new phase's meshes only appear when
        // EndPhaseTrans runs.
        SetInvincibleState(false);
    }

	public override void EndPhaseTrans()
	{
		ShowMeshesAccordingToPhase(_aiController.aiContext._currPhaseIndex);   
	}
    
    void ShowSwordMeshWhenSpecialAttack(bool bShow)
    {  
        //클라이언트에선 놔둬도 문제없
        if(false == Network.Instance._offlineMode)
            return;

        // Showing uses phase index 2's set and hiding uses phase index 0's set, whatever the
        // current phase is.
        ShowMeshesAccordingToPhase(bShow?2:0);
    }
    
    public override void StartAttack(Transform currTarget, TorchMobAIController.AttackContext ctx)
    {
        // Matched by animation name: the meteor skill shakes the camera, and the rolling attack
        // shows the phase-2 meshes until EndAttack or CancelAttack.
        if(ctx.attackAnim.name == "skill_meteo")
        {
            //floor_destroyer 방향을 기준으로 하는 피격이펙트가 회전하기 때문에 이펙트의 방향이 바뀌는 것 같은 느낌을 주는 현상이 발견됨.
            //때문에 카메라의 방향에 상관없이 바닥을 수직으로 타격하는 느낌을 주는 것이 최적의 방향일 것으로 예상한다.
            _camController.ShakeCamera_Oscillation(new Vector3(0.15f, 0.45f, 0), 9, 2.1f, 0.83f, 1, true);
        }
        else if(ctx.attackAnim.name == "rolling_attack")
        {
            ShowSwordMeshWhenSpecialAttack(true);
        }     
    }
    
    public void SetInvincibleState(bool enable)
    {
        _isInvincibleState = enable;
     
        _shieldEffect.gameObject.SetActiveRecursively(enable);
        // Every state change stops and clears any shield-hit particles that are playing.
        foreach(ParticleSystem psm in _shieldHitEffects)
        {
            psm.Stop();
            psm.Clear();
        }
        
        if(enable)
        {
            // Enabling also queues a red title message taken from the string table.
            TorchTitleMessage.Instance.Queue(
                    TorchStringTable.Instance.GetString("boss_invincible", true),
                    TorchTitleMessage.BackColor.e_Red,
                    0.8f,
                    false  );   
        }
    }
    
    void SetActivateWeaponTrail(bool active)
    {
        // Disabling clears the existing trail segments; Use is only ever turned on here, never
        // off.
        if( null == _weaponTrail )
            return;
        _weaponTrail.Emit = active;
	    if( active )
	    {
  		    _weaponTrail.Use = true;
	    }
	    else
	    {
		    _weaponTrail.Clear();
	    }   
    }
    
	public override void EndAttack(Transform currTarget, TorchMobAIController.AttackContext ctx)
	{
		//이펙트
        ShowSwordMeshWhenSpecialAttack(false);
	}
	
	public override void CancelAttack (Transform currTarget)
	{
        // Cancelling also stops the trail, because an interrupted attack may not reach its end
        // event.
        SetActivateWeaponTrail(false);
        
		//이펙트
        ShowSwordMeshWhenSpecialAttack(false);
	}
    
    /// <summary>
    /// Called by name from the animation events added in Start.
    /// </summary>
    void OnStartWeaponTrail()
    {
        SetActivateWeaponTrail(true);
    }
    
    void OnEndWeaponTrail()
    {
        SetActivateWeaponTrail(false);
    }
}
