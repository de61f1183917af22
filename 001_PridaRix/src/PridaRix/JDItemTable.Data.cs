using System;
using TorchItemDef;

namespace PridaRix {

    // The item rows, one per ItemType, derived from the code:
    //   equipment  CSGTTU   C class (1 Assassin, 2 Archer, 3 Berserker), S slot (0 weapon, 1 hair,
    //                       2 body, 3 gloves, 4 boots), G grade (0 NORMAL .. 4 ANCIENT), TT tier,
    //                       U variant (weapon speed: 1 fast, 2 slow, else normal);
    //                       level = 1 + 4 * TT, at most 60, ANCIENT 60
    //   amulets    95GTTU   G + 1 grade (MAGIC, RARE, LEGEND); level = 4 * TT + 5 * U + 10 * G, at least 1
    //   9000xx, 900100, 9009xx  potions, gold drops, currencies, boxes, stones, booster, piece and
    //                       balls, by name
    // The level is also the required level. InfiniteStrength and MaxValue are bounds, not items.
    partial class JDItemTable {

        static readonly ItemCategory[] _slotCategories = {
            ItemCategory.Weapon, ItemCategory.Cloth_Hair, ItemCategory.Cloth_Body, ItemCategory.Cloth_Gloves, ItemCategory.Cloth_Boots
        };

        // the item quests of the kinds TorchItemQuestHelper counts (TorchItemQuestTable ids): time attack, death
        // match play and win, rage combo, daily play, resurrect, mob, boss, champion and race kills; last the
        // enchant levels +5 and +7
        static readonly int[] _questIds = { 1, 2, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 22, 23, 24, 25, 26, 27, 20, 21 };

        static void CreateItemDataTable() {
            foreach (ItemType id in Enum.GetValues(typeof(ItemType))) {
                if (id == ItemType.InfiniteStrength || id == ItemType.MaxValue)
                    continue;
                _items[id] = createItemData(id);
            }
        }

        static ItemData createItemData(ItemType id) {
            int code = (int)id;
            ItemData data = new ItemData();
            data.id = id;
            data.name = id.ToString();
            data.displayName = data.name;
            data.req.classReq = CharClass.All;
            data.level = 1;

            if (code < 900000)
                setEquipment(data, code);
            else if (code >= 950000)
                setAmulet(data, code);
            else
                setConsumable(data, id);

            data.unionValueAvg = (data.unionValueMin + data.unionValueMax) / 2f;
            data.req.levelReq = data.level;
            return data;
        }

        static void setEquipment(ItemData data, int code) {
            int slot = code / 10000 % 10;
            int tier = code / 10 % 100;
            int variant = code % 10;
            data.req.classReq = (CharClass)(code / 100000);
            data.category = _slotCategories[slot];
            data.grade = (ItemData.Grade)(code / 1000 % 10);
            data.level = data.grade == ItemData.Grade.ANCIENT ? 60 : Math.Min(60, 1 + 4 * tier);
            data.allowSell = true;
            data.allowEnchant = data.grade != ItemData.Grade.NORMAL;
            data.gold = 10 + 5 * data.level * ((int)data.grade + 1);

            int L = data.level;
            float gradeRate = 1f + 0.15f * (int)data.grade;
            if (data.IsWeapon()) {
                data.speed = variant == 1 ? 1.1f : (variant == 2 ? 0.9f : 1f);
                float attack = (25f + 1.1f * L * L) * gradeRate / data.speed;
                data.unionValueMin = (float)Math.Round(attack * 0.8f);
                data.unionValueMax = (float)Math.Round(attack * 1.2f);
            } else {
                float armor = (2f + 0.06f * L * L) * gradeRate;
                data.unionValueMin = (float)Math.Round(armor);
                data.unionValueMax = (float)Math.Round(armor * 1.2f);
            }

            if (data.grade == ItemData.Grade.NORMAL)
                return;
            // the first option is locked by a quest, picked by the code; enchant quests only above MAGIC (+4 at most)
            int quests = data.grade == ItemData.Grade.MAGIC ? _questIds.Length - 2 : _questIds.Length;
            data.questList.Add(TorchItemQuestTable.GetQuestData(_questIds[code / 10 % quests]));
            float m = optionRate(data.grade);
            if (data.IsWeapon()) {
                addOption(data, ItemData.OptionName.ADD_CRIT_PER, (10 + L) * m);
                addOption(data, ItemData.OptionName.ADD_CRIT_DMG_PER, (50 + 5 * L) * m);
                addOption(data, ItemData.OptionName.ADD_MP_REGEN_PER, (5 + L / 4) * m);
                addOption(data, ItemData.OptionName.ADD_MAGIC_ITEM_DROP_PER, (2 + L / 10) * m);
                // elemental attack: damage * 100 + rate %
                int elemental = (int)((5 + L) * m) * 100 + Math.Min(99, (int)((10 + L / 3) * m));
                addOption(data, ItemData.OptionName.FIRE_RESIST, elemental);
                addOption(data, ItemData.OptionName.POISON_RESIST, elemental);
                addOption(data, ItemData.OptionName.ICE_RESIST, elemental);
            } else {
                addOption(data, ItemData.OptionName.ADD_ARMOR, (1 + L / 2) * m);
                addOption(data, ItemData.OptionName.ADD_DODGE_PER, (5 + L / 2) * m);
                addOption(data, ItemData.OptionName.ADD_HP, (10 + 5 * L) * m);
                addOption(data, ItemData.OptionName.ADD_MP, (5 + L) * m);
                addOption(data, ItemData.OptionName.FIRE_RESIST, (5 + L / 2) * m);
                addOption(data, ItemData.OptionName.POISON_RESIST, (5 + L / 2) * m);
                addOption(data, ItemData.OptionName.ICE_RESIST, (5 + L / 2) * m);
            }
        }

        static void setAmulet(ItemData data, int code) {
            int tier = code / 10 % 100;
            int variant = code % 10;
            data.category = ItemCategory.Accessary;
            data.grade = (ItemData.Grade)(code / 1000 % 10 + 1);
            data.level = Math.Max(1, 4 * tier + 5 * variant + 10 * ((int)data.grade - 1));
            data.allowSell = true;
            data.gold = 10 + 5 * data.level * ((int)data.grade + 1);

            int L = data.level;
            float m = optionRate(data.grade);
            addOption(data, ItemData.OptionName.ADD_CRIT_PER, (10 + L) * m);
            addOption(data, ItemData.OptionName.ADD_DODGE_PER, (5 + L / 2) * m);
            addOption(data, ItemData.OptionName.ADD_HP, (10 + 5 * L) * m);
            addOption(data, ItemData.OptionName.ADD_MP, (5 + L) * m);
            addOption(data, ItemData.OptionName.ADD_MP_REGEN_PER, (5 + L / 4) * m);
            addOption(data, ItemData.OptionName.ADD_XP, (2 + L / 10) * m);
            addOption(data, ItemData.OptionName.ADD_GOLD_DROP_PER, (50 + 5 * L) * m);
            addOption(data, ItemData.OptionName.ADD_MAGIC_ITEM_DROP_PER, (2 + L / 10) * m);
        }

        static void setConsumable(ItemData data, ItemType id) {
            data.maxStackSize = 99;
            switch (id) {
            case ItemType.HealthPotion_Small:
            case ItemType.ManaPotion_Small:
                // heals this % of the maximum
                data.category = id == ItemType.HealthPotion_Small ? ItemCategory.HealthPotion : ItemCategory.ManaPotion;
                setValue(data, 30f, 30f);
                data.allowSell = true;
                data.gold = 5;
                break;
            case ItemType.Golds_small:      setGolds(data, 5f, 10f); break;
            case ItemType.Golds_medium:     setGolds(data, 15f, 25f); break;
            case ItemType.Golds_large:      setGolds(data, 30f, 50f); break;
            case ItemType.Golds_xlarge:     setGolds(data, 60f, 100f); break;
            case ItemType.Golds_xxlarge:    setGolds(data, 120f, 200f); break;
            case ItemType.Golds_xxxlarge:   setGolds(data, 250f, 400f); break;
            case ItemType.Gold:
            case ItemType.Gem:
            case ItemType.BP:
                data.category = id == ItemType.Gold ? ItemCategory.Gold : (id == ItemType.Gem ? ItemCategory.Gem : ItemCategory.BP);
                data.maxStackSize = int.MaxValue;
                break;
            case ItemType.LegendRandomBox:
            case ItemType.RareRandomBox:
            case ItemType.MagicRandomBox:
            case ItemType.WeaponRandomBox:
            case ItemType.ClothRandomBox:
                data.category = ItemCategory.RandomBox;
                data.grade = id == ItemType.LegendRandomBox ? ItemData.Grade.LEGEND
                    : (id == ItemType.RareRandomBox ? ItemData.Grade.RARE
                    : (id == ItemType.MagicRandomBox ? ItemData.Grade.MAGIC : ItemData.Grade.NORMAL));
                break;
            case ItemType.NormalStone:
            case ItemType.MiddleStone:
            case ItemType.HighStone:
            case ItemType.HighestStone:
                data.category = ItemCategory.Stone;
                data.grade = id == ItemType.HighestStone ? ItemData.Grade.LEGEND : (ItemData.Grade)(id - ItemType.NormalStone);
                data.maxStackSize = 999;
                data.allowSell = true;
                data.gold = 10 * (1 + 2 * (int)data.grade);
                break;
            case ItemType.ExpBooster:
                data.category = ItemCategory.Booster;
                data.duration = 3600f;
                break;
            case ItemType.AncientPiece:
                data.category = ItemCategory.Piece;
                data.grade = ItemData.Grade.ANCIENT;
                data.maxStackSize = 9999;
                break;
            default:
                // 9009xx balls, used at pick-up; HP/MP heal %, speed +%, armor +%
                data.category = ItemCategory.BuffBall;
                data.useImmediate = true;
                data.maxStackSize = 1;
                if (id == ItemType.HealthBall || id == ItemType.ManaBall) {
                    setValue(data, 30f, 30f);
                } else {
                    data.duration = 10f;
                    if (id == ItemType.SpeedBall)
                        setValue(data, 30f, 30f);
                    else if (id == ItemType.ArmorBall)
                        setValue(data, 50f, 50f);
                }
                break;
            }
        }

        // gold picked up in a level: amount U(min, max)
        static void setGolds(ItemData data, float min, float max) {
            data.category = ItemCategory.Gold;
            data.useImmediate = true;
            data.maxStackSize = 1;
            setValue(data, min, max);
        }

        static void setValue(ItemData data, float min, float max) {
            data.unionValueMin = min;
            data.unionValueMax = max;
        }

        // cap multiplier: MAGIC 1, RARE 1.5, LEGEND 2, ANCIENT 2.5
        static float optionRate(ItemData.Grade grade) {
            return 1f + 0.5f * ((int)grade - 1);
        }

        static void addOption(ItemData data, ItemData.OptionName optName, float cap) {
            int val = (int)cap;
            data.options[optName] = val;
            switch (optName) {
            case ItemData.OptionName.ADD_CRIT_PER:              data.addCritPer1000 = val; break;
            case ItemData.OptionName.ADD_CRIT_DMG_PER:          data.addCritDmgPer1000 = val; break;
            case ItemData.OptionName.ADD_ARMOR:                 data.addArmor = val; break;
            case ItemData.OptionName.ADD_DODGE_PER:             data.addDodgePer1000 = val; break;
            case ItemData.OptionName.ADD_HP:                    data.addHp = val; break;
            case ItemData.OptionName.ADD_MP:                    data.addMp = val; break;
            case ItemData.OptionName.ADD_MP_REGEN_PER:          data.addMpRegenPer1000 = val; break;
            case ItemData.OptionName.ADD_XP:                    data.addXp = val; break;
            case ItemData.OptionName.ADD_GOLD_DROP_PER:         data.addGoldDropPer1000 = val; break;
            case ItemData.OptionName.ADD_MAGIC_ITEM_DROP_PER:   data.addMagicItemDropPer1000 = val; break;
            case ItemData.OptionName.FIRE_RESIST:               data.fireResist = val; break;
            case ItemData.OptionName.POISON_RESIST:             data.poisonResist = val; break;
            case ItemData.OptionName.ICE_RESIST:                data.iceResist = val; break;
            }
        }
    }

}	// end of namespace
