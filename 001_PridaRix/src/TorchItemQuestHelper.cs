/*
 * Advances the quests tied to locked item options and unlocks an option once its count reaches the
 * quest target. UpdateItemQuest walks the selected character's equipped items and hands each
 * locked option's quest to an Executer subclass. The executer's CheckType picks the quest type,
 * AddCount decides whether this event adds one, and CheckComplete decides whether the quest is
 * done. Enchant quests (type 6) and daily-play quests (type 10) are updated by their own methods
 * instead. Every path marks the save data dirty through ZensaDexData. Unlocks collected in the
 * shared _unlockList are shown as on-screen notices when the game is not in the menu phase.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static obritia.Game.JDSaveData_v1;

public class TorchItemQuestHelper
{
	/// <summary>
	/// _selCharData, _unlockList and _uiController are shared by every call. init refreshes the
	/// first two each time and looks up the controller only once.
	/// </summary>
	private static PerCharData _selCharData = null;

	private static List<TorchItemDef.UnlockedItemOption> _unlockList = new List<TorchItemDef.UnlockedItemOption>();

	private static UIRootController _uiController = null;

	/// <summary>
	/// Each executer is a single shared instance. Callers set extra fields such as _comboCount or
	/// _killedMobType before passing it to UpdateItemQuest.
	/// </summary>
	public static TorchItemQuestHelper.SingleTimeAttackExecuter _singleTimeAttackExecuter = new TorchItemQuestHelper.SingleTimeAttackExecuter();

	public static TorchItemQuestHelper.DeathMatchPlayExecuter _deathMatchPlayExecuter = new TorchItemQuestHelper.DeathMatchPlayExecuter();

	public static TorchItemQuestHelper.DeathMatchWinExecuter _deathMatchWinExecuter = new TorchItemQuestHelper.DeathMatchWinExecuter();

	public static TorchItemQuestHelper.ResurrectExecuter _resurrectExecuter = new TorchItemQuestHelper.ResurrectExecuter();

	public static TorchItemQuestHelper.RageComboExecuter _rageComboExecuter = new TorchItemQuestHelper.RageComboExecuter();

	public static TorchItemQuestHelper.MobKillExecuter _mobKillExecuter = new TorchItemQuestHelper.MobKillExecuter();

	public static TorchItemQuestHelper.ChampionMobKillExecuter _champMobKillExecuter = new TorchItemQuestHelper.ChampionMobKillExecuter();

	public static TorchItemQuestHelper.BossMobKillExecuter _bossMobKillExecuter = new TorchItemQuestHelper.BossMobKillExecuter();

	/// <summary>
	/// Reloads the selected character and empties the unlock list so that notices from earlier
	/// calls are not repeated.
	/// </summary>
	private static void init()
	{
		_selCharData = PridaRix.ZensaDexData.GetSelectedCharData();
		_unlockList.Clear();
		if (null == _uiController)
		{
			// If the camera is missing, init returns with _uiController still null. Updates still
			// run, but no notices are shown.
			Camera camera = UIManager.instance.uiCameras[0].camera;
			if (null == camera)
			{
				TorchLogger.LogError("invalid ui camera setting");
				return;
			}
			_uiController = camera.GetComponent<UIRootController>();
		}
	}

	public static void UpdateItemQuest(TorchItemQuestHelper.Executer executer)
	{
		TorchItemQuestHelper.init();
		foreach (PerItemInfo itemInfo in TorchItemQuestHelper._selCharData.items)
		{
			TorchItemDef.ItemData itemData = PridaRix.JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
			if (itemData != null)
			{
				// Only equipped, equipable items with options take part. For each locked option,
				// the executer first decides whether to add one and then whether the quest is
				// complete.
				if (itemData.IsEquipable() && itemInfo.equiped && itemInfo.options.Count > 0)
				{
					foreach (obritia.Game.ItemOption option in itemInfo.options)
					{
						if (option.locked)
						{
							TorchItemDef.ItemQuestData questData = TorchItemQuestTable.GetQuestData((int)option.questId);
							if (questData != null)
							{
								if (executer.CheckType((TorchItemQuestTable.ItemQuestType)questData._type))
								{
									// AddCount and CheckComplete read the current quest and item
									// through these fields, so the fields are set before those
									// calls.
									executer._questData = questData;
									executer._itemInfo = itemInfo;
									if (executer.AddCount())
									{
										option.questCount += 1u;
										PridaRix.ZensaDexData.SetDirty();
									}
									if (executer.CheckComplete(option))
									{
										// The count is clamped to the target. For example, with a
										// target of 10 and a count of 12 from a combo, the stored
										// count becomes 10.
										option.questCount = (uint)questData._count;
										option.locked = false;
										TorchItemDef.UnlockedItemOption item = new TorchItemDef.UnlockedItemOption();
										item.itemData = itemData;
										item.questData = questData;
										item.option = option;
										TorchItemQuestHelper._unlockList.Add(item);
										PridaRix.ZensaDexData.SetDirty();
									}
								}
							}
						}
					}
				}
			}
		}
		if (TorchItemQuestHelper._unlockList.Count > 0)
		{
			foreach (TorchItemDef.UnlockedItemOption unlocked in TorchItemQuestHelper._unlockList)
			{
				// Notices are skipped during the menu phase, but the unlocks themselves are kept
				// either way.
				if (!JDConfig.Instance._menuPhase && null != TorchItemQuestHelper._uiController)
				{
					TorchItemQuestHelper._uiController.ShowNotice(string.Format(TorchStringTable.Instance.GetString("unlock_option_notice_a_b_c", true), TorchColorTag.ColoredItemName(unlocked.itemData.grade, unlocked.itemData.displayName, 1u, false), unlocked.questData._desc, TorchItemDef.ItemData.OptionString((TorchItemDef.ItemData.OptionName)unlocked.option.index, unlocked.option.val, unlocked.itemData.IsWeapon())), 3f, false);
				}
			}
		}
	}

	/// <summary>
	/// Unlike UpdateItemQuest, this does not call init, ignores whether the item is equipped, and
	/// shows no notice.
	/// </summary>
	public static void UpdateItemQuest_Enchant(PerItemInfo itemInfo)
	{
		TorchItemDef.ItemData itemData = PridaRix.JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
		if (itemData == null)
		{
			return;
		}
		if (itemData.IsEquipable() && itemInfo.options.Count > 0)
		{
			foreach (obritia.Game.ItemOption option in itemInfo.options)
			{
				if (option.locked)
				{
					TorchItemDef.ItemQuestData questData = TorchItemQuestTable.GetQuestData((int)option.questId);
					if (questData != null)
					{
						if (questData._type == 6u)
						{
							// Progress here is the enchant level itself, not a running count. With
							// a target of 5, level 3 stores 3; at level 7 the count is clamped to
							// 5 and the option unlocks.
							option.questCount = itemInfo.enchantLevel;
							if (questData._count <= option.questCount)
							{
								option.questCount = (uint)questData._count;
								option.locked = false;
							}
							// Save data is marked dirty for every matching option, even when the
							// option stays locked.
							PridaRix.ZensaDexData.SetDirty();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns false when the daily update already ran today. Otherwise it updates daily quests and
	/// tower retries for every slot and returns true.
	/// </summary>
	public static bool UpdateItemQuest_DailyPlay(int lastDayOfYear)
	{
		TorchItemQuestHelper.init();
		bool daily = true;
		DateTime now = DateTime.Now;
		// Only day-of-year numbers are compared, not years. An equal number counts as already done
		// today.
		if (now.DayOfYear == lastDayOfYear)
		{
			return false;
		}
		// Play on consecutive days keeps the streak: last run 100 and today 101 leaves daily true,
		// while 100 then 103 sets it false. On 1 January the streak holds only if the last run was
		// the previous year's final day, which is 365, or 366 after a leap year.
		if (now.DayOfYear == 1 && lastDayOfYear < (DateTime.IsLeapYear(now.Year - 1) ? 366 : 365))
		{
			daily = false;
		}
		else if (now.DayOfYear != 1 && now.DayOfYear - lastDayOfYear != 1)
		{
			daily = false;
		}
		PridaRix.ZensaDexData.SaveLastRunDate();
		// Visits slots 1 to 4. Each existing character has its tower retry count reset to 10
		// before its daily quests update, and Flush writes everything once at the end.
		for (uint slotNo = 1u; slotNo <= 4u; slotNo += 1u)
		{
			PerCharData charData = PridaRix.ZensaDexData.GetCharData(slotNo);
			if (null != charData)
			{
				charData.towerRestTryCount = 10u;
				TorchItemQuestHelper.UpdateItemQuest_DailyPlay(charData, daily);
			}
		}
		TorchLogger.Log("[DailyPlay] reset unlimited tower retry count - " + 10u.ToString());
		PridaRix.ZensaDexData.Flush();
		return true;
	}

	private static void UpdateItemQuest_DailyPlay(PerCharData charData, bool daily)
	{
		if (null == charData)
		{
			return;
		}
		// The list is cleared here because the public caller runs init only once for all slots.
		TorchItemQuestHelper._unlockList.Clear();
		foreach (PerItemInfo itemInfo in charData.items)
		{
			TorchItemDef.ItemData itemData = PridaRix.JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
			if (itemData != null)
			{
				if (itemData.IsEquipable() && itemInfo.options.Count > 0)
				{
					foreach (obritia.Game.ItemOption option in itemInfo.options)
					{
						if (option.locked)
						{
							TorchItemDef.ItemQuestData questData = TorchItemQuestTable.GetQuestData((int)option.questId);
							if (questData != null)
							{
								if (questData._type == 10u)
								{
									// A consecutive day adds one, while a gap resets progress to
									// 0, so the quest needs an unbroken run of days.
									if (daily)
									{
										option.questCount += 1u;
									}
									else
									{
										option.questCount = 0u;
									}
									if (option.questCount >= (uint)questData._count)
									{
										option.questCount = (uint)questData._count;
										option.locked = false;
										TorchItemDef.UnlockedItemOption item = new TorchItemDef.UnlockedItemOption();
										item.itemData = itemData;
										item.questData = questData;
										item.option = option;
										TorchItemQuestHelper._unlockList.Add(item);
										PridaRix.ZensaDexData.SetDirty();
									}
								}
							}
						}
					}
				}
			}
		}
		if (TorchItemQuestHelper._unlockList.Count > 0)
		{
			foreach (TorchItemDef.UnlockedItemOption unlocked in TorchItemQuestHelper._unlockList)
			{
				if (!JDConfig.Instance._menuPhase && null != TorchItemQuestHelper._uiController)
				{
					TorchItemQuestHelper._uiController.ShowNotice(string.Format(TorchStringTable.Instance.GetString("unlock_option_notice_a_b_c", true), TorchColorTag.ColoredItemName(unlocked.itemData.grade, unlocked.itemData.displayName, 1u, false), unlocked.questData._desc, TorchItemDef.ItemData.OptionString((TorchItemDef.ItemData.OptionName)unlocked.option.index, unlocked.option.val, unlocked.itemData.IsWeapon())), 3f, false);
				}
			}
		}
	}

	/// <summary>
	/// Base strategy for one kind of quest event. By default CheckType and AddCount return false,
	/// so the base class advances nothing.
	/// </summary>
	public class Executer
	{
		public PerItemInfo _itemInfo;

		public TorchItemDef.ItemQuestData _questData;

		public virtual bool CheckType(TorchItemQuestTable.ItemQuestType questType)
		{
			return false;
		}

		public virtual bool AddCount()
		{
			return false;
		}

		/// <summary>
		/// Compares progress with the target in _questData, which UpdateItemQuest sets just before
		/// this call.
		/// </summary>
		public virtual bool CheckComplete(obritia.Game.ItemOption option)
		{
			return this._questData._count <= option.questCount;
		}
	}

	public class SingleTimeAttackExecuter : TorchItemQuestHelper.Executer
	{
		public override bool CheckType(TorchItemQuestTable.ItemQuestType questType)
		{
			return questType == TorchItemQuestTable.ItemQuestType.e_SingleTimeAttackClear;
		}

		public override bool AddCount()
		{
			return true;
		}
	}

	public class DeathMatchPlayExecuter : TorchItemQuestHelper.Executer
	{
		public override bool CheckType(TorchItemQuestTable.ItemQuestType questType)
		{
			return questType == TorchItemQuestTable.ItemQuestType.e_DeathMatchPlay;
		}

		public override bool AddCount()
		{
			return true;
		}
	}

	public class DeathMatchWinExecuter : TorchItemQuestHelper.Executer
	{
		public override bool CheckType(TorchItemQuestTable.ItemQuestType questType)
		{
			return questType == TorchItemQuestTable.ItemQuestType.e_DeathMatchWin;
		}

		public override bool AddCount()
		{
			return true;
		}
	}

	public class ResurrectExecuter : TorchItemQuestHelper.Executer
	{
		public override bool CheckType(TorchItemQuestTable.ItemQuestType questType)
		{
			return questType == TorchItemQuestTable.ItemQuestType.e_Resurrect;
		}

		public override bool AddCount()
		{
			return true;
		}
	}

	public class RageComboExecuter : TorchItemQuestHelper.Executer
	{
		public int _comboCount;

		public override bool CheckType(TorchItemQuestTable.ItemQuestType questType)
		{
			return questType == TorchItemQuestTable.ItemQuestType.e_RageCombo;
		}

		public override bool AddCount()
		{
			return false;
		}

		/// <summary>
		/// Keeps the best combo so far instead of adding one. A stored 12 with a new combo of 8
		/// stays 12; a combo of 20 against a target of 15 completes the quest.
		/// </summary>
		public override bool CheckComplete(obritia.Game.ItemOption option)
		{
			option.questCount = (uint)Mathf.Max(this._comboCount, (int)option.questCount);
			return base.CheckComplete(option);
		}
	}

	public class MobKillExecuter : TorchItemQuestHelper.Executer
	{
		public TorchRaceContext.eRaceID _killedMobType;

		public override bool CheckType(TorchItemQuestTable.ItemQuestType questType)
		{
			return questType == TorchItemQuestTable.ItemQuestType.e_MobKillCount;
		}

		/// <summary>
		/// A null mob list means any kill counts. Otherwise only kills of a listed mob type advance
		/// the quest.
		/// </summary>
		public override bool AddCount()
		{
			if (this._questData._mobTypeList == null)
			{
				return true;
			}
			if (this._questData._mobTypeList.Contains(this._killedMobType))
			{
				return true;
			}
			return false;
		}
	}

	public class ChampionMobKillExecuter : TorchItemQuestHelper.Executer
	{
		public override bool CheckType(TorchItemQuestTable.ItemQuestType questType)
		{
			return questType == TorchItemQuestTable.ItemQuestType.e_ChampionKillCount;
		}

		public override bool AddCount()
		{
			return true;
		}
	}

	public class BossMobKillExecuter : TorchItemQuestHelper.Executer
	{
		public override bool CheckType(TorchItemQuestTable.ItemQuestType questType)
		{
			return questType == TorchItemQuestTable.ItemQuestType.e_BossKillCount;
		}

		public override bool AddCount()
		{
			return true;
		}
	}
}
