/*
 * Drives the locally controlled player character's skills, skill buttons, HUD gauges and touch
 * input, with a few debug-console handlers. InitSkillList clones the character's skill list,
 * applies saved levels through UpdateSkillProperty, and shows a button for each equipped skill;
 * skill group N always maps to _skillBtns[N-1]. OnDelegateSkillBtn turns pointer events into
 * StartSkillAttack calls, combo continuation or a delayed charge fire, and starts the attack
 * coroutines by name. The methods share _skillInputIndex, _selectedSkillIndex, _prevInputEvt,
 * _currChargeSkillType and the combo indices. UpdateSkillCoolTimes counts cooldowns down and
 * refreshes button looks and text through EnableSkillButtons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using PridaRix;
using obritia.Game;


public partial class TorchPCLocalController : TorchCharacterController
{
    // for debug
    private void OnDebugConsole_DropItem(params string[] args)
    {
        // The first console argument must parse as an integer item type; if it does not, the
        // command does nothing.
        int type = 0;
        if (!int.TryParse(args[0], out type))
            return;

        // The parsed number is cast to ItemType with no range check, so an unknown number reaches
        // GetItemData and is logged here when the result is null.
        TorchItemDef.ItemData data = TorchItemManager.Instance.GetItemData((TorchItemDef.ItemType)type);
        if (null == data)
        {
            TorchLogger.LogError("[DropItem] invalid item type - " + type.ToString());
            return;
        }

        // Builds a single drop group with one entry at probability 1.0 and min and max count 1, so
        // exactly one item of the requested type drops every time.
        TorchItemDef.ItemDropGroup[] _dropGroup = new TorchItemDef.ItemDropGroup[1];
        {
            _dropGroup[0] = new TorchItemDef.ItemDropGroup();
            _dropGroup[0].minDropCount = 1;
            _dropGroup[0].maxDropCount = 1;

            _dropGroup[0]._listItemDrops = new TorchItemDef.ItemDropContext[1];
            _dropGroup[0]._listItemDrops[0] = new TorchItemDef.ItemDropContext();
            _dropGroup[0]._listItemDrops[0].dropProb = 1.0f;
            _dropGroup[0]._listItemDrops[0].itemType = (TorchItemDef.ItemType)type;
            _dropGroup[0]._listItemDrops[0].levelCap = 0;
            _dropGroup[0]._listItemDrops[0].serverDrop = false;
        }

        // The item drops at the local player's current position.
        Vector3 pos = ObjectManager.Instance.GetLocalPC().position;
        TorchItemManager.Instance.DropItemToGround(_dropGroup, pos, 1.0f, Quaternion.identity, 60.0f);
    }

    /// <summary>
    /// Moves every item gathered in the current game result into the selected character's saved
    /// items. The list is cleared afterwards, so calling the command twice does not add the same
    /// items again.
    /// </summary>
    private void OnDebugConsole_SaveItem(params string[] args)
    {
        foreach(JDSaveData_v1.PerItemInfo itemInfo in _gameResult.itemList)
        {
            ZensaDexData.AddSelCharItem(itemInfo, true);
        }
        _gameResult.itemList.Clear();
    }

    private void ResetGameResult()
    {
        _gameResult.Reset();
    }

    /// <summary>
    /// Writes one level's data into the cloned skill at levelData.SkillIndex. A negative index
    /// becomes a very large value after the uint cast, so the bounds check below also rejects it.
    /// Priority increments are added and speed and damage are multiplied onto the current values.
    /// Each call therefore stacks on whatever earlier calls left in the cloned skill.
    /// </summary>
    public void UpdateSkillProperty(SkillLevelData levelData)
    {
        uint skillIndex = (uint)levelData.SkillIndex;
        if(skillIndex >= _skillList.Length) return;

        TorchPCSkillTable.Skill skill = _skillList[skillIndex];
        skill._level = levelData.SkillLevel;
        skill._learned = true;
        skill._levelData = levelData;     
        {
            skill._coolTime = levelData.Cooltime;
            skill._requiredMana = levelData.ManaCost;
        }
        // Melee skills keep their numbers per combo step and per hit detector. Every other
        // category is handled through the single projectile context.
        if (TorchPCSkillTable.SkillCategory.e_Melee == skill._skillCategory)
        {
            foreach (TorchPCSkillTable.ComboData cd in skill._meleeContext._combos)
            {
                {
                    cd._resistPriority._hitStateResistPriority += levelData.HitResistPriorityIncVal;
                    cd._resistPriority._pushResistPriority += levelData.PushResistPriorityIncVal;
                    cd._animPlaySpeed *= levelData.SpeedRate;
                }
                foreach (TorchPCSkillTable.HitDetectContext hd in cd._hitDetects)
                {
                    // DamageRate100 is a percentage, and adding 0.5 before the int cast rounds
                    // half up. For example, damage 37 at rate 150 gives 55.5 + 0.5 = 56.
                    hd._damage = (int)(((float)hd._damage * levelData.DamageRate100 / 100.0f) + 0.5f);
                }
            }
        }
        else
        {
            {
                skill._projContext._resistPriority._hitStateResistPriority += levelData.HitResistPriorityIncVal;
                skill._projContext._resistPriority._pushResistPriority += levelData.PushResistPriorityIncVal;
                skill._projContext._animPlaySpeed *= levelData.SpeedRate;
            }
            // This uses the same percent scaling and rounding as melee hits. For example, 20 at
            // rate 125 gives 25.5, which truncates to 25.
            skill._projContext._damage = (int)(((float)skill._projContext._damage * levelData.DamageRate100 / 100.0f) + 0.5f);
        }

    }

    public override int GetCurrAttackSkillIndex()
    {
        return _selectedSkillIndex;
    }

    /// <summary>
    /// Must run before any button or cooldown method, because they all read _skillList. Save
    /// entries give each skill its level, equipped flag and learned state, and level data then
    /// rescales the skill's numbers.
    /// </summary>
    void InitSkillList()
    {
        // 캐릭터 타입에 맞는 스킬을 로드
        _skillList = TorchPCSkillTable.Instance.CloneSkillList(_objectType);

        JDSaveData_v1.PerCharData charData = ZensaDexData.GetSelectedCharData();

        foreach (JDSaveData_v1.PerSkillInfo skillInfo in charData.skills)
        {
            // Save entries with an index above 1000 and entries outside the cloned list are not
            // applied to any slot.
            if (skillInfo.skillIndex > 1000u) continue;
            if(skillInfo.skillIndex >= _skillList.Length) continue;
            TorchPCSkillTable.Skill skill = _skillList[skillInfo.skillIndex];

            {
                skill._level = (int)skillInfo.skillLevel;
                skill._equiped = (bool)skillInfo.equiped;
                skill._learned = true;

            }

            // 스킬에 대한 수치 설정
            SkillLevelData levelData = TorchSkillLevelTable.GetSkillLevelData(GetObjectType(), skillInfo.skillIndex, skillInfo.skillLevel);
            // When no level data exists, the skill keeps the level, equipped and learned flags set
            // above, but its numbers are left unscaled.
            if (levelData == null)
            {
                TorchLogger.LogError(string.Format("[InitSkillList] cannot find skill level data - {0}, {1}, {2}",
                    GetObjectType(), skillInfo.skillIndex, skillInfo.skillLevel));
                continue;
            }

            UpdateSkillProperty(levelData);
        }

        // Hiding every button first and then showing only the equipped ones leaves exactly the
        // equipped groups visible.
        HideAllSkillButtons();
        ShowAllSkillButtons();

        TorchPCSkillEventManager.Init(_objectType);
    }

    void HideAllSkillButtons()
    {
        foreach (UIButton btn in _skillBtns)
        {
            btn.gameObject.SetActiveRecursively(false);
        }        
    }

    /// <summary>
    /// Skill groups are 1-based. UnlockSkill uses this check so an auto-learned skill does not take
    /// over a slot that is already shown.
    /// </summary>
    bool isShowSkillGroup(int skillGroup)
    {
        return _skillBtns[skillGroup - 1].gameObject.active;
    }

    void ShowSkillButtons(TorchPCSkillTable.Skill skill, bool equiped)
    {
        // The skill's level data must be set, since the button slot comes from its SkillGroup.
        int skillGroup = skill._levelData.SkillGroup;
        UIButton button = _skillBtns[skillGroup - 1];

        // In PVP, the group 4 slot uses the normal material only when the current buff ball is a
        // CoolBall and the skill is shown as equipped. Otherwise it shows the cooldown material.
        if(skillGroup == 4 && JDConfig.Instance.IsPVP())
        {
            if(_curBuffBall != null
                && _curBuffBall.id == TorchItemDef.ItemType.CoolBall
                && equiped)
            {
                button.SetMaterial(skill._uiMat);
            }
            else
            {
                button.SetMaterial(skill._uiCooltimeMat);
            }
        }
        else
        {
            button.SetMaterial(skill._uiMat);
        }

        // Passing false hides the button together with all of its children.
        button.gameObject.SetActiveRecursively(equiped);
    }

    /// <summary>
    /// Sets a skill button's material and countdown text. Group 1 and unequipped skills are never
    /// changed here.
    /// </summary>
    void EnableSkillButtons(TorchPCSkillTable.Skill skill, bool isEnable)
    {
        int skillGroup = skill._levelData.SkillGroup;
        if(skillGroup == 1) return;
        if(!skill._equiped) return;

        UIButton button = _skillBtns[skillGroup - 1];

        if(skillGroup == 4 && JDConfig.Instance.IsPVP())
        {
            if(_curBuffBall != null
                && _curBuffBall.id == TorchItemDef.ItemType.CoolBall
                && isEnable)
            {
                button.SetMaterial(skill._uiMat);
            }
            else
            {
                button.SetMaterial(skill._uiCooltimeMat);
            }

            // The PVP group 4 button never shows countdown text.
            button.Text = string.Empty;
        }
        else
        {
            button.SetMaterial(isEnable ? skill._uiMat : skill._uiCooltimeMat);

            // When mana is short the text stays empty, so only the cooldown material marks the
            // button as unusable.
            if(skill._requiredMana > _currMana)
            {
                button.Text = string.Empty;
            }
            else
            {
                // Shows the full cooldown length, rounded to the nearest whole number: 4.4 gives
                // "4" and 4.5 gives "5". UpdateSkillCoolTimes later replaces this with the
                // remaining time.
                button.Text = isEnable ? string.Empty : ((int)(skill._coolTime + 0.5f)).ToString();
            }
        }
    }

    /// <summary>
    /// Checks whether the current player level opens anything new. Unlearned level 1 skills with
    /// AutoLearn are learned immediately. Non-auto skills, next levels of learned skills, and
    /// passive skills only mark that an update is available. Any such case sets
    /// ZensaDexData.DirtySkill and makes the method return true.
    /// </summary>
    bool UnlockSkill()
    {
        bool update = false;
        for(int i=0;i<_skillList.Length;++i)
        {
            TorchPCSkillTable.Skill skill = _skillList[i];
            if(skill._levelData == null)
            {
                // Fills missing level data from the skill's current level, so the checks below can
                // read PCLevelCap and SkillGroup. Skills with no data at all are skipped.
                skill._levelData = TorchSkillLevelTable.GetSkillLevelData(GetObjectType(), (uint)i, (uint)skill._level);
                if(skill._levelData == null)
                    continue;
            }

            // 아직 배우지 않았음
            if(!skill._learned)
            {
                // The test is equality, not "at or below", so a skill triggers only at exactly the
                // level its cap names.
                if(skill._level == 1
                    && skill._levelData.PCLevelCap == (int)ZensaDexData.Level)
                {
                    // 1레벨의 경우 자동으로 배운 스킬인지 구별해줌
                    if(skill._levelData.AutoLearn)
                    {
                        // The skill is equipped and shown only if its group slot is still hidden.
                        // Otherwise it is learned but left unequipped.
                        if(!isShowSkillGroup(skill._levelData.SkillGroup))
                        {
                            skill._equiped = true;
                            ShowSkillButtons(skill, true);
                        }

                        skill._learned = true;

                        // 오토러닝 스킬 레벨을 세이브하기 위해 슬롯을 체크
                        ZensaDexData.SaveAutoLearnedSkill((uint)i, skill._equiped);

                        // 스킬 정보 업데이트
                        UpdateSkillProperty(skill._levelData);

                        // The notice text is the localized skill name followed by " Lv.1", placed
                        // into the localized unlock message and shown for 3 seconds.
                        string skillNoticeMsg = TorchStringTable.Instance.GetString(skill._levelData.SkillName) + " Lv.1";
                        _uiController.ShowNotice(string.Format(
                            TorchStringTable.Instance.GetString("new_skill_unlocked_a")
                            , skillNoticeMsg), 3.0f, false);
                    }
                    else
                    {
                        update = true;
                    }
                }
            }
            // 스킬을 언락했음
            else
            {
                if(!skill._learned) continue;
                if(skill._level < 1) continue;

                // Looks one level ahead. For example, a skill at level 2 looks up level 3 and
                // flags an update if that entry's cap equals the current player level.
                SkillLevelData skillLevelData = TorchSkillLevelTable.GetSkillLevelData(GetObjectType(), (uint)i, (uint)(skill._level + 1));
                if(skillLevelData == null) continue;

                if(skillLevelData.PCLevelCap == (int)ZensaDexData.Level)
                {
                    update = true;
                }
            }
        }

        // 패시브 스킬 체크
        if(!update)
        {
            // Passive skills are checked only when nothing above flagged an update, and the loop
            // stops at the first match.
            foreach(PassiveSkillLevelData data in TorchSkillLevelTable._passiveSkills)
            {
                JDSaveData_v1.PerSkillInfo skillInfo = ZensaDexData.GetSelCharSkill((uint)data.SkillIndex);
                if(skillInfo != null)
                {
                    // An owned passive counts when the table has its next level capped at the
                    // current player level. For example, saved level 2 matches a level 3 entry.
                    if(data.SkillLevel == (skillInfo.skillLevel + 1)
                    && data.PCLevelCap == (int)ZensaDexData.Level)
                    {
                        update = true;
                        break;
                    }
                }
                else
                {
                    // A passive not yet saved counts when its level 1 entry is capped at the
                    // current player level.
                    if(data.SkillLevel == 1 && data.PCLevelCap == (int)ZensaDexData.Level)
                    {
                        update = true;
                        break;
                    }
                }                
            }
        }

        if(update)
        {
            ZensaDexData.DirtySkill = true;
        }

        return update;
    }

    /// <summary>
    /// Shows a button for every equipped skill that has or can get level data. If two equipped
    /// skills share a group, the later one in the list sets the button material last.
    /// </summary>
    void ShowAllSkillButtons()
    {
        for(int i = 0; i < _skillList.Length; i++)
        {
            TorchPCSkillTable.Skill skill = _skillList[i];
            if(skill._levelData == null)
            {
                skill._levelData = TorchSkillLevelTable.GetSkillLevelData(GetObjectType(), (uint)i, (uint)skill._level);
                if(skill._levelData == null) continue;
            }

            if(skill._equiped)
            {
                ShowSkillButtons(skill, true);
            }
        }
    }

    /// <summary>
    /// Finds the exp gauge and level text, recomputes the level from the saved exp, and sets the
    /// gauge fill and the level label.
    /// </summary>
    void initExpLevelStatus()
    {
        // exp gauge가 위치한 bar를 찾아옴
        GameObject expGaugeGameObj = GameObject.Find("UI_ExpGauge");
        {
            if (null == expGaugeGameObj)
            {
                DebugConsole.LogWarning("Can`t Find UI Experience ProgressBar");
            }
            else
            {
                _uiExpGauge = expGaugeGameObj.transform.GetComponent<UIButton>();
            }
        }

        // 경험치과 레벨 초기값을 설정
        {
            // The level is always derived again from Exp, so the shown level matches the stored
            // experience.
            ZensaDexData.Level = JDLevelUpTable.GetLevel(ZensaDexData.Exp);
        }

        // 경험치 bar의 길이(Fill) 설정
        {
            uint minExp = 0;
            uint maxExp = 0;
            JDLevelUpTable.GetExp(ZensaDexData.Level, ref minExp, ref maxExp);

            // The usable bar is the part of the texture between the left and right offsets. For
            // example, offsets of 0.1 and 0.1 leave 0.8.
            float barLength = 1 - (_expBarMat_LeftOffset + _expBarMat_RightOffset);

            // This is the fraction of progress through the current level. For example, exp 150 in
            // the range 100 to 200 gives 0.5, and 0.8 × 0.5 + 0.1 = 0.5 is the truncation point.
            float truncRatio = (float)((ZensaDexData.Exp - minExp)) / (float)((maxExp - minExp));
            truncRatio = barLength * truncRatio + _expBarMat_LeftOffset;
            _uiExpGauge.TruncateRight( truncRatio );
        }

        // 레벨을 표시
        {
            GameObject expGaugeGameObj2 = GameObject.Find("UI_CharLevel");
            {
                if (null == expGaugeGameObj2)
                {
                    DebugConsole.LogWarning("Can`t Find UI Level SpriteText");
                }
                else
                {
                    _uiCurrLevelText = expGaugeGameObj2.transform.GetComponentInChildren<SpriteText>();
                    _uiCurrLevelText.Text = ZensaDexData.Level.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Sets the maximum and current HP and MP. In PVP, HP comes from the instance's current HP
    /// rather than the saved maximum.
    /// </summary>
    void InitHpMpByLevel()
    {
        _MaxMana = ZensaDexData.MaxMP;
        if ( JDConfig.Instance.IsPVP() )
            _MaxHP = (float)_info.instanceInfo.curHp;
        else
            _MaxHP = ZensaDexData.MaxHP;

        _currHP = _MaxHP;
        _currMana = _MaxMana;

        // The hurt threshold is 30% of max HP, rounded half up. For example, 255 × 0.3 = 76.5,
        // plus 0.5 is 77.
        _hurtThresholdHP = (int)(_MaxHP * 0.3f + 0.5f);

        UpdateUI_HP();
        UpdateUI_Mana();
    }

    /// <summary>
    /// When notification is requested, the camera moves to the target and all held joystick and
    /// skill-button input is cleared, so no input carries over past the moment.
    /// </summary>
    public void OnNotifyAllKill(Transform targetObj, bool useNotify)
    {
        if (useNotify)
        {
            _camController.LookAtDestination(targetObj, 0.0f, 0.8f, 1.2f);
            ResetJoystickState();
            ResetSkillBtnState();
        }
    }

    /// <summary>
    /// Drops every reference this controller holds to a destroyed character: the picked target, the
    /// main target, and both melee victim arrays.
    /// </summary>
    public override void OnDestoryChar(Transform deadChar)
    {
        base.OnDestoryChar(deadChar);

        if (deadChar == _targetPicked)
            _targetPicked = null;
        
        if (deadChar == _mainTarget)
            _mainTarget = null;

        for (int i = 0; i < MAX_TARGET_COUNT; ++i)
        {
            if (null != _currMeleeVictims[i] && _currMeleeVictims[i] == deadChar)
                _currMeleeVictims[i] = null;
            if (null != _prevMeleeVictims[i] && _prevMeleeVictims[i] == deadChar)
                _prevMeleeVictims[i] = null;
        }
    }

    bool IsStunned()
    {
        return (_charState == eCharState.e_Stunned);
    }

    /// <summary>
    /// Hiding turns off both the particle emitter and the object. Showing places the marker on the
    /// ground under the move destination and emits fresh particles.
    /// </summary>
    void ShowDestPosIndicator(bool bShow)
    {
        if (!bShow)
        {
            _moveDestIndicator.particleEmitter.enabled = false;
            _moveDestIndicator.gameObject.active = false;
        }
        else
        {
            RaycastHit hitInfo;
            // The ray starts 3 units above the destination and goes 5 units down, so ground from 3
            // above to 2 below is found. On a miss, the indicator keeps its current state.
            if (Physics.Raycast(_moveDestPos + 3.0f * Vector3.up, Vector3.down, out hitInfo, 5.0f, bgLayerMask))
            {
                _moveDestIndicator.gameObject.active = true;
                // The marker is placed 0.05 above the ground hit point, keeping the destination's
                // X and Z.
                _moveDestIndicator.transform.position = new Vector3(_moveDestPos.x, hitInfo.point.y + 0.05f, _moveDestPos.z);

                _moveDestIndicator.particleEmitter.enabled = true;
                _moveDestIndicator.particleEmitter.ClearParticles();
                _moveDestIndicator.particleEmitter.Emit();
            }
        }
    }

    void CancelBlockState()
    {
    }

    /// <summary>
    /// Stops emission and clears existing segments on whichever weapon trails are present.
    /// </summary>
    void ClearWeaponTrail()
    {        
        if (null != _leftWeaponTrail)
        {
            _leftWeaponTrail.Emit = false;
            _leftWeaponTrail.Clear();
        }

        if (null != _rightWeaponTrail)
        {
            _rightWeaponTrail.Emit = false;
            _rightWeaponTrail.Clear();
        }
    }

    /// <summary>
    /// Ends the selected skill's attack. A forced cancel resets animations, combo indices, root
    /// motion, trails, victims and effects at once. A soft reset only stops the combo from
    /// accepting move input. Either way, an attack state returns to Idle.
    /// </summary>
    void ResetSkillAttackState(bool bForceCancel = false)
    {
        TorchPCSkillTable.Skill skill = _skillList[_selectedSkillIndex];

        if (TorchPCSkillTable.SkillCategory.e_Melee == skill._skillCategory)
        {
            if (bForceCancel)
            {
                TorchPCSkillTable.ComboData[] combos = skill._meleeContext._combos;
                foreach (TorchPCSkillTable.ComboData cd in combos)
                {
                    // Zeroing the weight and putting the clip back on layer 0 removes every combo
                    // clip's influence immediately.
                    animation[cd._anim.name].weight = 0.0f;
                    animation[cd._anim.name].layer = 0;
                }

                _currMeleeComboInputIndex = -1;
                _currMeleeComboIndex = -1;
                _isEasingOutRootMotion = false;
                _applyRootMotion = false;

                ClearWeaponTrail();

                // init victims
                for (int i = 0; i < TorchCharacterController.MAX_TARGET_COUNT; ++i)
                {
                    _currMeleeVictims[i] = null;
                    _prevMeleeVictims[i] = null;
                }

                DestroySkillEffect();
            }
            else
            {
                _isAcceptableMoveInputInCombo = false;
            }

            // Illusion afterimages are cleared on both forced and soft resets of a melee skill.
            _queueIllusions.Clear();
            foreach (Transform illMesh in _illusionMeshes)
            {
                illMesh.gameObject.SetActiveRecursively(false);
            }
        }
        else if (TorchPCSkillTable.SkillCategory.e_Projectile == skill._skillCategory)
        {
            // The charge gauge button is reset to 0 on both forced and soft resets of a projectile
            // skill.
            ShowChargeGaugeButton(0.0f);

            _isProjectileFired = false;
            if (bForceCancel)
            {
                animation[skill._projContext._anim.name].weight = 0.0f;
                animation[skill._projContext._anim.name].layer = 0;

                _currProjectileComboInputIndex = -1;
                _currProjectileComboIndex = -1;
                _isEasingOutRootMotion = false;
                _applyRootMotion = false;

                _currChargeSkillType = TorchPCSkillTable.ChargeSkillType.e_None;
                // The charge type is set to None, so a caller that needs it afterwards must
                // restore it, as Process_DelayChargeFire does.
                _camController.StopShakeCamera_Oscillation(0.0f, 0.1f);

                // 차지 게이지 초기화
                _uiController.ResetChargeGauge();
                _currChargeSkillType = TorchPCSkillTable.ChargeSkillType.e_None;

                // 슬로우 관련 이펙트 파괴
                if (null != skill._chargeContext._inst_Projectile_Casting)
                    UnityEngine.Object.Destroy(skill._chargeContext._inst_Projectile_Casting, 0.1f);

                // Sub
                if (null != skill._chargeContext._inst_Projectile_CastingSub)
                    UnityEngine.Object.Destroy(skill._chargeContext._inst_Projectile_CastingSub, 0.1f);

                // 무기 다시 켜주기
                ShowWeapons(true);
            }
            else
            {
                _isAcceptableMoveInputInCombo = false;
            }
        }

        // Only a forced cancel snaps straight to idle with a zero-length crossfade. A soft reset
        // changes the state but leaves the current animation playing.
        if (IsAttackState())
        {
            _charState = eCharState.e_Idle;
            // 무조건 idle animation 재생
            if (bForceCancel)
                this.animation.CrossFade(_animContext.idleAnim.name, 0.0f, PlayMode.StopAll);
        }
    }

    void SmoothTransitToIdle(float fadeInTime, bool bZeroOutMoveWeights)
    {
        if (bZeroOutMoveWeights)
            ZeroOutMoveAnimWeights();

        this.animation.CrossFade(_animContext.idleAnim.name, fadeInTime, PlayMode.StopAll);
    }

    /// <summary>
    /// Returns the SkillIndex of the first equipped skill in the group, or -1 if none is equipped.
    /// Callers use the result as a list position. Every equipped skill must have level data by this
    /// point.
    /// </summary>
    int GetSkillIndex(int skillGroup)
    {
        foreach (TorchPCSkillTable.Skill skill in _skillList)
        {
            if (skill._equiped && skill._levelData.SkillGroup == skillGroup)
                return skill._levelData.SkillIndex;
        }

        return -1;
    }

    bool StartSkillAttack()
    {
        if (_charState == eCharState.e_Dead) return false;
        if (_skillInputIndex == -1) return false;

        // Button i selects skill group i + 1.
        int skillIndex = GetSkillIndex(_skillInputIndex + 1);
        if (skillIndex == -1)
            return false;

        TorchPCSkillTable.Skill skill = _skillList[skillIndex];

        // The PVP group 4 skill needs a CoolBall, which is consumed through removeItemAbnormal.
        // This skill bypasses the cooldown and mana checks below.
        if(JDConfig.Instance.IsPVP() && skill._levelData.SkillGroup == 4)
        {
            if(_curBuffBall != null
                && _curBuffBall.id == TorchItemDef.ItemType.CoolBall )
            {
                removeItemAbnormal();
            }
            else
            {
                _uiController.ShowNotice(TorchStringTable.Instance.GetString("need_coolball"), 2.0f, true);
                return false;
            }
        }
        else
        {
            // 쿨타임중에는 아무것도 못함
            if(skill._currCoolTime > 0.01f)
            {
                _uiController.ShowNotice(TorchStringTable.Instance.GetString("skill_not_ready"), 2.0f, true);
                return false;
            }
            // 마나가 공격에 필요한 최소 마나보다 적어서 공격 불가
            if(_currMana - skill._requiredMana < 0.0f)
            {
                _uiController.ShowNotice(TorchStringTable.Instance.GetString("not_enough_mana"), 2.0f, true);
                return false;
            }
        }

        AnimateSkillBtn(true);
        // The button switches to its disabled look as soon as the skill starts.
        EnableSkillButtons(skill, false);

        if (TorchPCSkillTable.SkillCategory.e_Melee == skill._skillCategory)
        {
            // Coroutines started by name can only be stopped by name, so the running instance is
            // stopped before a new one starts.
            StopCoroutine("ProcessSkillAttack_Melee");
            StartCoroutine("ProcessSkillAttack_Melee");
        }
        else if (TorchPCSkillTable.SkillCategory.e_Projectile == skill._skillCategory)
        {
            StopCoroutine("ProcessSkillAttack_Projectile");
            StartCoroutine("ProcessSkillAttack_Projectile");
        }

        return true;
    }

    /// <summary>
    /// Only the first button changes its look: its texture offset shifts to 0.5 while pressed and
    /// back to 0 on release. Other indices only have their transform looked up.
    /// </summary>
    void AnimateSkillBtn(bool isClick)
    {
        // 공격 버튼만 애니메이션 해줌
        if (_skillInputIndex == -1)
            return;

        Transform tr = null;
        float scale = 1.03f;

        if (_skillInputIndex >= 0 && _skillInputIndex <= 4)
        {
            tr = _skillBtns[_skillInputIndex].transform;
        }

        // Animating the tr
        if (_skillInputIndex == 0)
        {
            tr.renderer.material.SetTextureOffset("_MainTex", new Vector2(isClick ? 0.5f : 0.0f, 0.0f));
        }

        return;
    }

    /// <summary>
    /// Returns the index of the button the pointer hit, or -1 if it hit none. If a button appears
    /// twice, the last match wins.
    /// </summary>
    int GetSkillInputIndex(POINTER_INFO ptr)
    {
        int skillIndex = -1;
        for (int i = 0; i < _skillBtns.Length; ++i)
        {
            if (ptr.targetObj == _skillBtns[i])
                skillIndex = i;
        }

        return skillIndex;
    }

    public void ResetSkillBtnState()
    {
        // This runs before _skillInputIndex is set to -1, because AnimateSkillBtn does nothing
        // once the index is -1.
        AnimateSkillBtn(false);

        _skillInputIndex = -1;
        _isNeedToContinueNextCombo = false;
        _isNeedToContinueCharge = false;
        _isBlocking = false;
        _prevInputEvt = POINTER_INFO.INPUT_EVENT.RELEASE_OFF;
    }

    /// <summary>
    /// Handles every pointer event from the skill buttons. A press starts a skill or feeds a combo,
    /// a hold continues a combo or charge, and a release fires a charge or clears input.
    /// </summary>
    void OnDelegateSkillBtn(ref POINTER_INFO ptr)
    {
        // 메뉴 상태일 때는 조작할 수 없다.
        if (JDConfig.Instance._menuPhase) return;
        if (_charState == eCharState.e_Dead) return;

        if (null != _camController && _camController.IsInCinematicMode())
            return;

        bool bPvp = JDConfig.Instance.IsPVP();

        if (_isResurrectInvincible && bPvp)
        {
            return;
        }
            
        bool bDeny = false;
        if( bPvp )
        {
            // In PVP, any knockdown, air hit, or hit linked to a custom hit detector blocks all
            // skill input.
            bDeny = (IsKnockdowned() || IsAirHitState() || _isHitLinkedToCustomHitDetector);
        }
        else
        {
            if (IsKnockdowned())
            {
                bDeny = true;
            }
            else if (_charState == eCharState.e_Hit_Standing)
            {
                // Outside PVP, while standing hit, only a press on a button other than the first
                // gets through.
                if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS && ptr.targetObj != _skillBtns[0])
                {
                    bDeny = false;
                }
                else
                {
                    bDeny = true;
                }
            }
        }
        // A denied event clears all held skill input, not just this event.
        if (bDeny)
        {
            ResetSkillBtnState();
            return;
        }

        if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
        {
            _skillInputIndex = GetSkillInputIndex(ptr);

            if (_skillInputIndex != -1)
            {
                // && binds tighter than ||, so this is always true outside PVP. In PVP it is true
                // only when not in a hit state.
                bool checkState = bPvp && !IsHitState() || !bPvp;
                if (!IsAttackState() && checkState)
                {
                    _isNeedToContinueNextCombo = false;
                    _isNeedToContinueCharge = false;

                    int skillIndex = GetSkillIndex(_skillInputIndex + 1);
                    TorchPCSkillTable.Skill skill = _skillList[skillIndex];
                    if (null == skill)
                        return;

                    // 스킬을 ready하지 않았으면 시도 불가
                    // 스킬에 필요한 마나가 현재 마나보다 작아서 시도하지 못함
                    if (!StartSkillAttack())
                    {
                        return;
                    }
                }
                // 콤보 처리
                else if (_charState == eCharState.e_SkillAttack_Melee)
                {
                    // Pressing the same skill again during a melee attack queues the combo step
                    // after the current one.
                    if (GetSkillIndex(_skillInputIndex + 1) == _selectedSkillIndex)
                    {
                        _currMeleeComboInputIndex = _currMeleeComboIndex + 1;
                        AnimateSkillBtn(true);
                    }
                    // 입력한 스킬이 다음 콤보와 달라서 무시함
                    else
                    {
                        TorchPCSkillTable.Skill skill = _skillList[_selectedSkillIndex];
                        if (null == skill)
                            return;

                        // The current combo step decides whether another skill can interrupt it.
                        // The forced reset and the new start happen only when it allows that.
                        TorchPCSkillTable.ComboData curCombo = skill._meleeContext._combos[_currMeleeComboIndex];
                        if (curCombo._isCancelable_ByOtherAttack)
                        {
                            StopCoroutine("ProcessSkillAttack_Melee");
                            ResetSkillAttackState(true);

                            if (!StartSkillAttack())
                            {
                                // 스킬을 ready하지 않았으면 시도 불가
                                // 스킬에 필요한 마나가 현재 마나보다 작아서 시도하지 못함
                                return;
                            }
                        }
                    }
                }
                else if (_charState == eCharState.e_SkillAttack_Projectile)
                {
                    if (GetSkillIndex(_skillInputIndex + 1) == _selectedSkillIndex)
                    {
                        _currProjectileComboInputIndex = _currProjectileComboIndex + 1;
                        AnimateSkillBtn(true);
                    }
                    else
                    {
                        TorchPCSkillTable.Skill skill = _skillList[_selectedSkillIndex];
                        // A non-combo projectile ignores other skills' presses but still records
                        // the press, so a following hold is treated as held.
                        if (null == skill || !skill._projContext._isProjectileCombo)
                        {
                            _prevInputEvt = ptr.evt;
                            return;
                        }                            
                        else
                        {
                            TorchPCSkillTable.ProjectileComboData curCombo = skill._projContext._projCombos[_currProjectileComboIndex];
                            if (curCombo._isCancelable_ByOtherAttack)
                            {
                                StopCoroutine("ProcessSkillAttack_Projectile");
                                ResetSkillAttackState(true);

                                if (!StartSkillAttack())
                                {
                                    // 스킬을 ready하지 않았으면 시도 불가
                                    // 스킬에 필요한 마나가 현재 마나보다 작아서 시도하지 못함
                                    return;
                                }
                            }
                        }
                    }
                }

                // Recording the press lets later NO_CHANGE and DRAG events recognize that the
                // button is being held.
                _prevInputEvt = ptr.evt;
            }
        }

        // 스킬 버튼 누르자 마자 방향키로 손을 옮기면 안눌린 피드백이 나쁠수 있으므로
        // 롱프레스시에도 스킬 공격을
        else if (POINTER_INFO.INPUT_EVENT.NO_CHANGE == ptr.evt || POINTER_INFO.INPUT_EVENT.DRAG == ptr.evt)
        {
            // A hold counts only if the last recorded event was a press.
            if (_prevInputEvt == POINTER_INFO.INPUT_EVENT.PRESS)
            {
                if (IsAttackState() && _selectedSkillIndex != -1)
                {
                    // With no charge, a hold continues to the next combo step. While charging, it
                    // keeps the charge going. At charge end, it is turned into a release, so later
                    // hold events are ignored.
                    if (TorchPCSkillTable.ChargeSkillType.e_None == _currChargeSkillType)
                    {
                        _isNeedToContinueNextCombo = true;
                    }
                    else if (TorchPCSkillTable.ChargeSkillType.e_Charge_Ing == _currChargeSkillType)
                    {
                        _isNeedToContinueCharge = true;
                    }
                    else if (TorchPCSkillTable.ChargeSkillType.e_Charge_End == _currChargeSkillType)
                    {
                        _isNeedToContinueCharge = false;
                        _prevInputEvt = POINTER_INFO.INPUT_EVENT.RELEASE;
                    }
                }
                
                // When the current state can be cancelled, the held button starts its skill. On
                // success the press stays recorded, so the hold keeps working.
                if (IsCancelableState())
                {
                    _skillInputIndex = GetSkillInputIndex(ptr);

                    if (StartSkillAttack())
                    {
                        _prevInputEvt = POINTER_INFO.INPUT_EVENT.PRESS;
                        return;
                    }
                }
            }
        }
        else if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF)
        {
            AnimateSkillBtn(false);

            // Releasing during a charge does not clear the input. It schedules the charged fire
            // instead.
            if (IsAttackState() && _selectedSkillIndex != -1 && TorchPCSkillTable.ChargeSkillType.e_Charge_Ing == _currChargeSkillType)
            {
                // 현재 시전하고 있는 스킬에 chargeFire가 있는지 체크
                // 스킬마다 타이밍에 맞춰 시전하는 로직을 체크
                StopCoroutine("Process_DelayChargeFire");
                StartCoroutine("Process_DelayChargeFire");
            }
            else
            {
                _skillInputIndex = -1;
                _prevInputEvt = ptr.evt;

                _isNeedToContinueNextCombo = false;
                _isNeedToContinueCharge = false;
                if (_isBlocking)
                {
                    CancelBlockState();
                }
            }
        }
    }

    /// <summary>
    /// Fires a charged projectile at the right point in its animation. It waits until the charge
    /// start duration has passed, then force-resets and restarts the same skill.
    /// </summary>
    IEnumerator Process_DelayChargeFire()
    {
        TorchPCSkillTable.Skill selSkill = _skillList[_selectedSkillIndex];
        if (TorchPCSkillTable.SkillCategory.e_Melee == selSkill._skillCategory)
        {
            TorchLogger.LogError("it`s not supported charge melee attack");
            yield break;
        }

        // Saved here because the forced reset below sets the charge type to None.
        TorchPCSkillTable.ChargeSkillType prevChargeSkillType = _currChargeSkillType;

        // 스킬의 애니메이션 시간에 따라 Fire시간을 계산
        float delay = (selSkill._chargeContext._chargeStartDuration - animation[selSkill._projContext._anim.name].time);
        if (delay > 0.01f)
            yield return new WaitForSeconds(delay);

        StopCoroutine("ProcessSkillAttack_Melee");
        StopCoroutine("ProcessSkillAttack_Projectile");

        ResetSkillAttackState(true);

        _currChargeSkillType = prevChargeSkillType;

        // skip the cooltime wait
        selSkill._currCoolTime = 0.0f;

        if (!StartSkillAttack())
        {
            // If the restart fails, the restored charge type is dropped back to None.
            _currChargeSkillType = TorchPCSkillTable.ChargeSkillType.e_None;
            // 스킬을 ready하지 않았으면 시도 불가
            // 스킬에 필요한 마나가 현재 마나보다 작아서 시도하지 못함
        }
    }

    public bool IsBlocking()
    {
        return _isBlocking;
    }

    /// <summary>
    /// Advances every skill's cooldown by Time.deltaTime and refreshes its button.
    /// </summary>
    void UpdateSkillCoolTimes()
    {
        for (int i = 0; i < _skillList.Length; ++i)
        {
            TorchPCSkillTable.Skill skill = _skillList[i];

            // Charge Skill의 경우
            if(skill._chargeContext._isChargeSkill && _currChargeSkillType == TorchPCSkillTable.ChargeSkillType.e_Charge_Ing) 
                continue;

            // 마나가 부족한 경우 쿨타임은 유지
            if (skill._requiredMana > _currMana)
            {
                // The timer keeps running even when mana is short, but the button stays disabled.
                if (skill._currCoolTime > Mathf.Epsilon)
                    skill._currCoolTime = Mathf.Max(0, skill._currCoolTime - Time.deltaTime);
                EnableSkillButtons(skill, false);
            }
            // 마나가 충분하면 쿨타임 업데이트
            else
            {
                // 쿨타임 진행 중
                if (skill._currCoolTime > Mathf.Epsilon)
                {
                    // Mathf.Max clamps the timer at 0, so the exact zero test below reliably
                    // catches the frame it runs out.
                    skill._currCoolTime = Mathf.Max(0, skill._currCoolTime - Time.deltaTime);
                    if (skill._currCoolTime == 0)
                    {
                        EnableSkillButtons(skill, true);
                    }
                    else
                    {
                        int skillGroup = skill._levelData.SkillGroup;
                        UIButton button = _skillBtns[skillGroup - 1];
                        // Shows the remaining time rounded to the nearest whole number: 2.3 gives
                        // "2" and 0.6 gives "1". This text is written for the group's button
                        // whether or not the skill is equipped.
                        button.Text = ((int)(skill._currCoolTime + 0.5f)).ToString();
                    }
                }
                else
                {
                    EnableSkillButtons(skill, true);
                }
            }
        }
    }

    /// <summary>
    /// Runs the HP and MP potion cooldowns independently, showing a rounded countdown while each is
    /// active.
    /// </summary>
    void UpdatePotionCoolTimes()
    {
        if (_currHPPotionCoolTime > Mathf.Epsilon)
        {
            _currHPPotionCoolTime = Mathf.Max(0, _currHPPotionCoolTime - Time.deltaTime);
            _uiHPPotionCool.Text = ((int)(_currHPPotionCoolTime + 0.5f)).ToString();
        }
        else
        {
            _currHPPotionCoolTime = 0.0f;
            // The label is hidden in the same branch, so the icon offset is reset only on the
            // first frame after the cooldown ends.
            if(_uiHPPotionCool.gameObject.active)
            {
                Vector2 offset = _uiHPPotion.renderer.material.GetTextureOffset("_MainTex");
                offset.x = 0.0f;
                _uiHPPotion.renderer.material.SetTextureOffset("_MainTex", offset);
            }
            _uiHPPotionCool.gameObject.SetActiveRecursively(false);
        }

        if (_currMPPotionCoolTime > Mathf.Epsilon)
        {
            _currMPPotionCoolTime = Mathf.Max(0, _currMPPotionCoolTime - Time.deltaTime);
            _uiMPPotionCool.Text = ((int)(_currMPPotionCoolTime + 0.5f)).ToString();
        }
        else
        {
            _currMPPotionCoolTime = 0.0f;
            if (_uiMPPotionCool.gameObject.active)
            {
                Vector2 offset = _uiMPPotion.renderer.material.GetTextureOffset("_MainTex");
                offset.x = 0.0f;
                _uiMPPotion.renderer.material.SetTextureOffset("_MainTex", offset);
            }
            _uiMPPotionCool.gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Returns true while an attack is running and the combo does not yet accept move input. It
    /// returns false when not attacking, or once movement is allowed.
    /// </summary>
    bool UpdateSkillInput()
    {
        if (IsAttackState())
        {
            // 이동 입력을 받을수 있는 시점까지는 공격으로 간주하고 별도의 처리를 하지 않는다.
            return !_isAcceptableMoveInputInCombo;   
        }

        return false;
    }

    void UpdateMoveInput()
    {
        if (_isJoystickMoveMode)
        {
            UpdateJoystickInput();
        }
        else
        {
            UpdateClickAndMoveInput();
        }
    }

    /// <summary>
    /// Converts a screen pixel position to UI camera coordinates with the origin at the screen
    /// centre. For example, x 720 on a 960-wide screen gives 0.75 - 0.5 = 0.25, times the size's x
    /// component.
    /// </summary>
    Vector2 GetUIScreenSpaceJoystickPos(float x, float y)
    {
        Vector2 joystickCenter = Vector2.zero;

        float nx = (x / Screen.width);
        float ny = (y / Screen.height);

        nx -= 0.5f;
        ny -= 0.5f;

        float uiLocalPosX = nx * _uiCamOrthographicSize.x;
        float uiLocalPosY = ny * _uiCamOrthographicSize.y;
		
        joystickCenter.x = uiLocalPosX;
        joystickCenter.y = uiLocalPosY;

        return joystickCenter;
    }

    void UpdateJoystickDirPos(float inputPosX, float inputPosY)
    {
        Vector2 joystickCenter = GetUIScreenSpaceJoystickPos(inputPosX, inputPosY);
        Vector2 joystickMovedDelta = (joystickCenter - _joystickFingerDownPos);
        // Limits the knob's offset from the finger-down point to 1.5 times the joystick image
        // height. For example, with a height of 40 the radius is 60, and a 100-unit drag is scaled
        // to 60 in the same direction.
        if (joystickMovedDelta.magnitude >= 1.5f * _joystickImageSize.y)
        {
            joystickMovedDelta = 1.5f * _joystickImageSize.y * joystickMovedDelta.normalized;
            joystickCenter = _joystickFingerDownPos + joystickMovedDelta;
        }
        // The knob is positioned relative to the joystick controller's own local position, at a
        // fixed depth of 0.9.
        _uiJoystickController._joystickDir.localPosition = new Vector3(joystickCenter.x, joystickCenter.y, 0.9f) -
                                                            _uiJoystickController.transform.localPosition;

        // Turn Forward Direction        
        // 워기는 조이스틱 input에 영향을 받지 않고 forward 벡터값으로만 처리한다.
        // 타겟 유무상관없이 스틱이 어느 방향에 있든 월드 카메라 방향에 따른다.
        // 카메라가 PC중심 위치를 지속적으로 바라보기 때문에 별도 타겟 탐색이 필요하지 않는다.
        _joystickForwardDir = Camera.mainCamera.transform.TransformDirection(Vector3.forward);
        // The camera's forward is flattened onto the ground plane and normalized, so movement
        // ignores camera pitch.
        _joystickForwardDir.y = 0;
        _joystickForwardDir = _joystickForwardDir.normalized;
        // The right direction is forward rotated a quarter turn about the vertical: (x, z) becomes
        // (z, -x). For example, forward (0, 0, 1) gives right (1, 0, 0).
        _joystickRightDir.x = _joystickForwardDir.z;
        _joystickRightDir.z = -_joystickForwardDir.x;
    }
}
