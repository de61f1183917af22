/*
 * Partial members of the local player character controller that record per-run results and apply
 * stat changes. GameResult collects kills, damage, gold and items for a run, and Reset clears it.
 * AddKillCount adds to its per-race tally and also passes the kill to the item quests. UpdateGem
 * and UpdateExp write to ZensaDexData, save the data or mark it dirty, and refresh the UI; a level
 * change starts the level-up chain. Buff balls are held one at a time in _curBuffBall: UseItem
 * replaces any active one, UpdateItemAbnormal counts its time, and removeItemAbnormal undoes its
 * effect.
 */
using System;
using System.Collections.Generic;
using PridaRix;
using UnityEngine;

using obritia.Game;

public partial class TorchPCLocalController : TorchCharacterController
{
	#region game result

	public class PCHitArg
	{
		public Transform attacker;
		public HitStatusAttr attr;
		public eCharState prevState;
		public float pushRotation;
		public bool isNetRecvAirState;
	}

	[Serializable]
	public class GameResult
	{
		public bool isGameEnd = false;
		public int deadCount = 0;
		public float playTime = 0.0f;
		public int totalDamage = 0;
		public int totalDamageFrom = 0;
		public float attackTime = 0;
		public int gold = 0;
		public bool newSkillUnlock = false;

		public Dictionary<TorchRaceContext.eRaceID, uint> killCount = new Dictionary<TorchRaceContext.eRaceID, uint>();
		public List<JDSaveData_v1.PerItemInfo> itemList = new List<JDSaveData_v1.PerItemInfo>();

		/// <summary>
		/// Adds up the per-race tallies, so it returns 0 when no kill has been recorded.
		/// </summary>
		public uint GetAllKillCount()
		{
			uint killCntSum = 0;

			foreach( KeyValuePair<TorchRaceContext.eRaceID, uint> pair in killCount )
			{
				killCntSum += pair.Value;
			}

			return killCntSum;
		}

		/// <summary>
		/// Sets every field back to its starting value and empties both collections, so one
		/// instance can be reused for the next run.
		/// </summary>
		public void Reset()
		{
			this.isGameEnd = false;
			killCount.Clear();
			this.deadCount = 0;
			this.gold = 0;
			this.playTime = 0;
			this.attackTime = 0;
			this.totalDamage = 0;
			this.totalDamageFrom = 0;
			this.newSkillUnlock = false;
			itemList.Clear();
		}
	}

	#endregion

	public void UpdateGem(int gem)
	{
		// A negative gem value spends gems. The sum is done in int and clamped at zero before it
		// is stored as uint, e.g. 3 stored plus -5 gives -2 and stores 0.
		int totalGem = (int)PridaRix.ZensaDexData.Gem + gem;

		if (totalGem < 0)
		{
			totalGem = 0;
		}

		PridaRix.ZensaDexData.Gem = (uint)totalGem;

		// Writes to storage only when the config asks for in-game saving and the amount is
		// nonzero; a zero call only refreshes the UI.
		if ( JDConfig.Instance._inGameSaveAlways && gem != 0 )
		{
			ZensaDexData.Flush();
		}

		if (null != GoldGemBPController.Instance)
		{
			GoldGemBPController.Instance.UpdateUI();
		}
	}

	public void UpdateExp(int exp)
	{
		if (exp == 0)
			return;

		// Doubles the gain only in single-player normal or time-attack modes while an exp booster
		// is active, e.g. 50 becomes 100.
		if ((JDConfig.Instance.IsSingleNormal() || JDConfig.Instance.IsSingleTimeAttack()) && BoosterManager.Instance.IsUsingExpBooster())
			exp *= 2;
		
		uint totalExp = PridaRix.ZensaDexData.Exp;
		totalExp += (uint)exp;

		// Level is read before Exp is written, so the check at the end can tell whether the new
		// total changed it.
		uint prevLevel = PridaRix.ZensaDexData.Level;

		PridaRix.ZensaDexData.Exp = totalExp;

		uint maxLevel = PridaRix.JDLevelUpTable.GetMaxLevel();
		uint curMinLvlExp = 0;
		uint curMaxLvlExp = 0;

		// Gets the exp range of the current level; if the level lies past the table, the max
		// level's range is used instead.
		if (PridaRix.JDLevelUpTable.GetExp(PridaRix.ZensaDexData.Level, ref curMinLvlExp, ref curMaxLvlExp) == false)
		{
			if (PridaRix.ZensaDexData.Level > maxLevel)
			{	// 최대 레벨 이상이다.
				PridaRix.JDLevelUpTable.GetExp(maxLevel, ref curMinLvlExp, ref curMaxLvlExp);
			}
		}

		// At or above max level, exp is pinned to that level's minimum, so it stops adding up and
		// the gauge below reads empty.
		if (PridaRix.ZensaDexData.Level >= maxLevel)
		{
			totalExp = curMinLvlExp;
			PridaRix.ZensaDexData.Exp = curMinLvlExp;
		}
		
		// For save
		if ( ZensaDexData.IsAccountBased() )
		{
			AutoSaveManager.Instance.SetDirty();
		}
		
		// The bar's usable width leaves out both material offsets, and progress inside the level
		// is scaled into it and shifted by the left offset. With offsets 0.1 and 0.1, range 100 to
		// 200 and exp 150: width 0.8, ratio 0.4, truncated at 0.5.
		float maxWidth = 1.0f - (_expBarMat_LeftOffset + _expBarMat_RightOffset);
		float hpRatio = ((float)(totalExp - curMinLvlExp) / (float)(curMaxLvlExp - curMinLvlExp)) * maxWidth;
		_uiExpGauge.TruncateRight(hpRatio + _expBarMat_LeftOffset);

		// Tells the server, rebuilds HP and MP for the new level, plays the effect, flags any
		// newly unlocked skill in the result and the save data, and clears all cooldowns.
		if (prevLevel != PridaRix.ZensaDexData.Level)
		{
			// 경험치가 상승하여 레벨업 했다!
			Network.Instance.SendLevelUpReq();
			this.InitHpMpByLevel();
			this.LevelUpEffect();

			if (this.UnlockSkill())
			{
				_gameResult.newSkillUnlock = true;
				ZensaDexData.DirtySkill = true;
			}

			ResetCoolTimes();

			_uiController.ShowLevelUpEffect();
		}
	}

	/// <summary>
	/// Sets every skill's cooldown to zero but re-enables buttons only for equipped skills.
	/// </summary>
	public void ResetCoolTimes()
	{
		for (int i = 0; i < _skillList.Length; ++i)
		{
			TorchPCSkillTable.Skill curProcessSkill = _skillList[i];
			curProcessSkill._currCoolTime = 0.0f;

			if (curProcessSkill._equiped)
			{
				this.EnableSkillButtons(curProcessSkill, true);
			}
		}
	}

	/// <summary>
	/// Speeds are multiplied in place, so each call builds on the last; two calls with rate 1.2
	/// give 1.44 times the table speed.
	/// </summary>
	public void ApplyAttackSpeedRate()
	{
		float rate = this.GetAttackSpeedRate();

		foreach (TorchPCSkillTable.Skill skill in _skillList)
		{
			if (TorchPCSkillTable.SkillCategory.e_Melee == skill._skillCategory)
			{
				foreach (TorchPCSkillTable.ComboData combo in skill._meleeContext._combos)
				{
					combo._animPlaySpeed *= rate;
				}
			}
			else if (TorchPCSkillTable.SkillCategory.e_Projectile == skill._skillCategory)
			{
				if (skill._projContext._isProjectileCombo == true)
				{
					foreach (TorchPCSkillTable.ProjectileComboData combo in skill._projContext._projCombos)
					{
						combo._animSpeed *= rate;
					}
				}
				else
				{
					skill._projContext._animPlaySpeed *= rate;
				}
			}
		}
	}

	public void LevelUpEffect()
	{
		_uiCurrLevelText.Text = PridaRix.ZensaDexData.Level.ToString();

		// The effect is parented to the character so it follows it, and is raised slightly above
		// its origin.
		Transform levelEffect = GameObject.Instantiate(_levelUpEffectPrefab, this.transform.position, this.transform.rotation) as Transform;
		levelEffect.parent = this.transform;
		levelEffect.localPosition = Vector3.zero + (0.1f * Vector3.up);
	}

	/// <summary>
	/// A negative percentage gives 0. Otherwise the result is character attack plus weapon random
	/// attack scaled by the percentage, rounded half up: 100 plus 40 at 150% gives 100 + 60 = 160.
	/// </summary>
	public override int CalcAttack(int skillDamagePerc)
	{
		// attack applied skill damage
		float finalAttack = 0.0f;
		if (0 <= skillDamagePerc)
		{
			float randAttack = ZensaDexData.WeaponRandomAttack;
			float skillAttack = randAttack * skillDamagePerc / 100f;
			finalAttack = ZensaDexData.CharAttack + skillAttack;
		}

		return (int)(finalAttack + 0.5f);
	}

	public override void UseItem(TorchItemDef.ItemData itemData, float elapsedTime)
	{
		// Health and mana balls do nothing here. Any other item is a buff ball, and only one can
		// be active, so an active one is cancelled before the new effect is applied and recorded.
		switch (itemData.id)
		{
		case TorchItemDef.ItemType.HealthBall:
		case TorchItemDef.ItemType.ManaBall:
			break;

		default:
			if (_curBuffBall != null)
				this.removeItemAbnormal(); // 아이템 버프 볼이 이중으로 먹어지면 강제로 취소시킨다.

			switch (itemData.id)
			{
			case TorchItemDef.ItemType.PowerBall:
				SetActivate_RageMode(true);
				this.AddItemAbnormal(itemData, elapsedTime);
				break;

			case TorchItemDef.ItemType.ArmorBall:
				Show_PVPEffect(PVPEffectIndex.e_DefenseUp, true);
				this.AddItemAbnormal(itemData, elapsedTime);
				break;

			case TorchItemDef.ItemType.SpeedBall:
				// unionValueMin acts as a percent bonus: 30 gives a factor of 1.3.
				_moveSpeedFactor = (100 + itemData.unionValueMin) / 100.0f;
				this.AddItemAbnormal(itemData, elapsedTime);
				break;

			case TorchItemDef.ItemType.CoolBall:
				Show_PVPEffect(PVPEffectIndex.e_PowerUp, true);
				this.EnableUltimateSkillBtnInPVP(true);
				this.AddItemAbnormal(itemData, elapsedTime);
				break;
			}
			break;
		}
	}

	public void RemoveItemAbnormal()
	{
		this.removeItemAbnormal();
	}

	/// <summary>
	/// Finds the first equipped skill in group 4 and swaps the fourth skill button between its
	/// normal and cooldown material, clearing the button's text.
	/// </summary>
	private void EnableUltimateSkillBtnInPVP(bool enable)
	{
		foreach (TorchPCSkillTable.Skill skill in _skillList)
		{
			if (skill._levelData.SkillGroup == 4 && skill._equiped)
			{
				UIButton uiBtn = _skillBtns[3];
				uiBtn.SetMaterial(enable ? skill._uiMat : skill._uiCooltimeMat);
				uiBtn.Text = string.Empty;
				break; // for
			}
		}
	}

	/// <summary>
	/// Undoes the active buff ball's effect and clears it; it does nothing when no buff is active.
	/// </summary>
	private void removeItemAbnormal()
	{
		if (_curBuffBall == null)
			return;

		switch (_curBuffBall.id)
		{
		case TorchItemDef.ItemType.PowerBall:
			this.SetActivate_RageMode(false);
			break;

		case TorchItemDef.ItemType.ArmorBall:
			Show_PVPEffect(PVPEffectIndex.e_DefenseUp, false);
			break;

		case TorchItemDef.ItemType.SpeedBall:
			_moveSpeedFactor = 1f;
			break;

		case TorchItemDef.ItemType.CoolBall:
			this.EnableUltimateSkillBtnInPVP(false);
			Show_PVPEffect(PVPEffectIndex.e_PowerUp, false);
			break;
		}

		_curBuffBall = null;
		_curBuffBallElapsedTime = 0;
	}

	private void AddItemAbnormal(TorchItemDef.ItemData itemData, float elapsedTime)
	{
		_curBuffBall = itemData;
		_curBuffBallElapsedTime = elapsedTime;
	}

	/// <summary>
	/// Uses Time.deltaTime, so it expects one call per frame. The stored start time lets a buff
	/// begin partly used, and the buff ends once the time passes its duration.
	/// </summary>
	private void UpdateItemAbnormal()
	{
		if (_curBuffBall == null)
			return;

		_curBuffBallElapsedTime += Time.deltaTime;

		if (_curBuffBallElapsedTime > _curBuffBall.duration)
		{
			this.removeItemAbnormal();
		}
	}

	public void AddKillCount(TorchRaceContext.eRaceID objectType, bool isChampion, bool isBoss)
	{
		// The first kill of a race is inserted with a count of 1.
		if (!_gameResult.killCount.ContainsKey(objectType))
		{
			_gameResult.killCount.Add(objectType, 1);
		}
		else
		{
			_gameResult.killCount[objectType]++;
		}

		// 아이템 퀘스트 바로 업데이트 하도록
		TorchItemQuestHelper._mobKillExecuter._killedMobType = objectType;
		// The shared executer gets the race before the general kill-quest update runs. Champion
		// and boss updates exclude each other, and champion wins if both flags are set.
		TorchItemQuestHelper.UpdateItemQuest(TorchItemQuestHelper._mobKillExecuter);

		if (isChampion)
		{
			TorchItemQuestHelper.UpdateItemQuest(TorchItemQuestHelper._champMobKillExecuter);
		}
		else if (isBoss)
		{
			TorchItemQuestHelper.UpdateItemQuest(TorchItemQuestHelper._bossMobKillExecuter);
		}
	}

	public override void ShowWeaponEffect(bool isInvenOrShop)
	{
		// Only the local player's character shows weapon effects.
		if (transform != ObjectManager.Instance.GetLocalPC())
			return;
		bool isUI = isInvenOrShop;

		// Element effect.
		if (_currWeaponElementalOption == TorchItemDef.ItemData.OptionName.FIRE_RESIST)
		{
			DisplayWeaponElemental(ElementalType.Elemental_Fire, isUI);
		}
		else if (_currWeaponElementalOption == TorchItemDef.ItemData.OptionName.POISON_RESIST)
		{
			DisplayWeaponElemental(ElementalType.Elemental_Poison, isUI);
		}
		else if (_currWeaponElementalOption == TorchItemDef.ItemData.OptionName.ICE_RESIST)
		{
			DisplayWeaponElemental(ElementalType.Elemental_Ice, isUI);
		}
		else
		{	// remove
			DisplayWeaponElemental(ElementalType.Elemental_None, false);
		}

		// In the shop with an item selected, the enchant display falls back to normal grade, level
		// 0, instead of the equipped weapon.
		if (isInvenOrShop == true && null != InvenMenuController.Instance && InvenMenuController.Instance.ShopMode && InvenMenuController.Instance.SelectedShopItem)
		{
			DisplayWeaponEnchant(TorchItemDef.ItemData.Grade.NORMAL, 0);
			return;
		}

		JDSaveData_v1.PerItemInfo pii = PridaRix.ZensaDexData.GetSelCharEquipedItem(TorchItemDef.ItemCategory.Weapon);
		if (pii != null)
		{
			TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)pii.itemType);
			if (itemData != null)
			{
				DisplayWeaponEnchant(itemData.grade, (int)pii.enchantLevel);
			}
		}
	}

	public override void SetElemental_Ice(HitStatusAttr attr)
	{
		// Chance to block ice is 1 - 500 / (500 + resist + armor / 5); with resist 100 and armor
		// 500 that is 1 - 500/700, about 0.29. A block shows a zero-damage popup and skips the
		// base effect.
		float D = 500;
		float R = (float)PridaRix.ZensaDexData.IceResist;
		float A = PridaRix.ZensaDexData.TotalArmor;
		float frBlockRate = 1f - (D / (D + R + (A / 5f)));
		if (UnityEngine.Random.Range(0f, 1f) <= frBlockRate)
		{
			_uiController.ShowHitDamage(this.transform, 0, Color.magenta, false, false, true);
			return;
		}

		base.SetElemental_Ice(attr);
	}

	public override float GetAttackSpeedRate()
	{
		return PridaRix.ZensaDexData.AttackSpeedRate;
	}
}
