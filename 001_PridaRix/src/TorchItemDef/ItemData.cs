using System;
using System.Collections.Generic;

namespace TorchItemDef
{
	// Read-only description of one item type, shared by every instance of it. PridaRix.JDItemTable
	// builds one per ItemType. Rolled values of a single item (min/max, options, enchant) live in
	// JDSaveData_v1.PerItemInfo instead.
	[Serializable]
	public class ItemData
	{
		public enum Grade
		{
			NORMAL = 0,
			MAGIC = 1,
			RARE = 2,
			LEGEND = 3,
			ANCIENT = 4,
			ADVANCED = RARE,	// RARE and up: kept by the server under an iid
		}

		// ItemOption.index holds these numbers.
		public enum OptionName
		{
			ADD_CRIT_PER = 0,
			ADD_CRIT_DMG_PER,
			ADD_ARMOR,
			ADD_DODGE_PER,
			ADD_HP,
			ADD_MP,
			ADD_MP_REGEN_PER,
			ADD_XP,
			ADD_GOLD_DROP_PER,
			ADD_MAGIC_ITEM_DROP_PER,
			FIRE_RESIST,		// on a weapon: fire attack, value = damage*100 + rate%
			POISON_RESIST,
			ICE_RESIST,
		}

		public ItemType id;
		public string name;					// prefab / mesh name
		public string displayName;
		public ItemCategory category;
		public Grade grade;
		public int level;
		public ItemReqs req = new ItemReqs();
		public int gold;					// sell price of one
		public bool allowSell;
		public bool allowEnchant;
		public bool useImmediate;			// used on pick-up, never kept
		public int maxStackSize = 1;
		public float speed;					// weapon attack speed rate
		public float duration;				// seconds a ball or booster lasts
		public float unionValueMin;			// weapon attack, armor, heal %, gold amount ...
		public float unionValueMax;
		public float unionValueAvg;

		// options a dropped item may roll, with their caps
		public Dictionary<OptionName, int> options = new Dictionary<OptionName, int>();
		public int addCritPer1000;
		public int addCritDmgPer1000;
		public int addArmor;
		public int addDodgePer1000;
		public int addHp;
		public int addMp;
		public int addMpRegenPer1000;
		public int addXp;
		public int addGoldDropPer1000;
		public int addMagicItemDropPer1000;
		public int fireResist;
		public int poisonResist;
		public int iceResist;

		// quests that lock the first options a dropped item rolls, in order
		public List<ItemQuestData> questList = new List<ItemQuestData>();

		public static bool IsEquipable(ItemCategory category)
		{
			return category >= ItemCategory.Weapon && category <= ItemCategory.Avatar_Chest;
		}

		public bool IsEquipable()
		{
			return IsEquipable(category);
		}

		public bool IsWeapon()
		{
			return category == ItemCategory.Weapon;
		}

		public bool IsCloth()
		{
			return category >= ItemCategory.Cloth_Hair && category <= ItemCategory.Cloth_Boots;
		}

		public bool IsAccessary()
		{
			return category == ItemCategory.Accessary;
		}

		public bool IsGemGoldBP()
		{
			return category == ItemCategory.Gold || category == ItemCategory.Gem || category == ItemCategory.BP;
		}

		// stones that have a recipe in TorchItemCompositionTable
		public bool IsCompositable()
		{
			return TorchItemCompositionTable.GetCompositionData(id) != null;
		}

		// the ANCIENT enchant rows cost BP instead of gold
		public bool IsBPEnchantable()
		{
			return grade == Grade.ANCIENT;
		}

		// stone by item level, as the time-attack rewards by stage: <15, <30, <55, then the highest
		public ItemType GetEnchantStoneType()
		{
			if (level < 15)
				return ItemType.NormalStone;
			if (level < 30)
				return ItemType.MiddleStone;
			if (level < 55)
				return ItemType.HighStone;
			return ItemType.HighestStone;
		}

		public ItemType GetBreakStoneType()
		{
			return GetEnchantStoneType();
		}

		// one random option per grade step (NORMAL none, ANCIENT four), never more than there are caps
		public int GetAddOptionCount()
		{
			return Math.Min((int)grade, options.Count);
		}

		public string GetAttackSpeedString()
		{
			if (speed > 1.05f)
				return "Fast";
			if (speed > 0.01f && speed < 0.95f)
				return "Slow";
			return "Normal";
		}

		// the first unlocked elemental option (fire, poison, ice) of a weapon, else ADD_CRIT_PER,
		// which callers treat as "no element"
		public OptionName GetItemElementalOption(IEnumerable<obritia.Game.ItemOption> itemOptions)
		{
			if (itemOptions != null) {
				foreach (obritia.Game.ItemOption option in itemOptions) {
					OptionName optName = (OptionName)option.index;
					if (!option.locked && (optName == OptionName.FIRE_RESIST || optName == OptionName.POISON_RESIST || optName == OptionName.ICE_RESIST))
						return optName;
				}
			}
			return OptionName.ADD_CRIT_PER;
		}

		// "<name> +<value>" with the value in the unit that RecalculateAllStats applies it in
		public static string OptionString(OptionName optName, int val, bool isWeapon)
		{
			switch (optName) {
			case OptionName.ADD_CRIT_PER:				return label("crit_per") + " +" + (val / 10f).ToString("0.#") + "%";
			case OptionName.ADD_CRIT_DMG_PER:			return label("crit_dmg") + " +" + (val / 10f).ToString("0.#") + "%";
			case OptionName.ADD_ARMOR:					return label("armor") + " +" + val;
			case OptionName.ADD_DODGE_PER:				return label("dodge_per") + " +" + (val / 10f).ToString("0.#") + "%";
			case OptionName.ADD_HP:						return label("hp") + " +" + val;
			case OptionName.ADD_MP:						return label("mp") + " +" + val;
			case OptionName.ADD_MP_REGEN_PER:			return label("mp_regen") + " +" + (val / 100f).ToString("0.0#");
			case OptionName.ADD_XP:						return label("add_xp") + " +" + val;
			case OptionName.ADD_GOLD_DROP_PER:			return label("add_gold_drop") + " +" + (val / 10f).ToString("0.#") + "%";
			case OptionName.ADD_MAGIC_ITEM_DROP_PER:	return label("add_magic_drop") + " +" + (val / 10f).ToString("0.#") + "%";
			case OptionName.FIRE_RESIST:				return isWeapon ? label("fire_attack") + " " + (val % 100) + "%" : label("fire_resist") + " +" + val;
			case OptionName.POISON_RESIST:				return isWeapon ? label("poison_attack") + " " + (val % 100) + "%" : label("poison_resist") + " +" + val;
			case OptionName.ICE_RESIST:					return isWeapon ? label("ice_attack") + " " + (val % 100) + "%" : label("ice_resist") + " +" + val;
			}
			return string.Empty;
		}

		// the keys CharMenuController shows the same stats with; the bare key without a string table
		static string label(string key)
		{
			return null != TorchStringTable.Instance ? TorchStringTable.Instance.GetString(key) : key;
		}
	}

	// Grade thresholds compared against ItemData.grade.
	public static class ItemGrade
	{
		public const ItemData.Grade Normal = ItemData.Grade.NORMAL;
		public const ItemData.Grade Rare = ItemData.Grade.RARE;
	}
}
