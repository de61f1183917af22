using System;
using System.Linq;
using obritia.Game;
using PridaRix;
using TorchItemDef;
using UnityEngine;
using Xunit;

public class ItemTests
{
	[Fact]
	public void NewCharacterWearsItsClassDefaultGearWithItsStats()
	{
		Offline.Start();
		foreach (CharClass charClass in new[] { CharClass.Assassin, CharClass.Archer, CharClass.Berserker }) {
			ZensaDexData.DeleteChar(3);
			Assert.True(ZensaDexData.CreateChar(3, charClass, "Gear" + (int)charClass, 0));
			Assert.True(ZensaDexData.SelectChar(3));
			var equipped = ZensaDexData.GetSelectedCharData().items.Where(i => i.equiped).ToList();
			Assert.NotEmpty(equipped);
			float armor = ZensaDexData.CharArmor;
			bool weapon = false;
			foreach (var item in equipped) {
				ItemData data = JDItemTable.GetItemData((ItemType)item.itemType);
				Assert.NotNull(data);
				Assert.True(data.req.classReq == charClass || data.req.classReq == CharClass.All);
				if (data.IsWeapon()) {
					weapon = true;
					Assert.Equal((float)item.minVal, ZensaDexData.WeaponMinAttack);
					Assert.Equal((float)item.maxVal, ZensaDexData.WeaponMaxAttack);
					Assert.True(item.minVal > 0 && item.minVal <= item.maxVal);
				}
				if (data.IsCloth())
					armor += item.minVal;
			}
			Assert.True(weapon);
			Assert.Equal(armor, ZensaDexData.TotalArmor);
		}
		ZensaDexData.DeleteChar(3);
	}

	[Fact]
	public void RandomOptionsNeverExceedTheItemsCaps()
	{
		Offline.Start();
		var go = new GameObject("DropItem");
		var weapon = go.AddComponent<TorchItemBehaviour_Weapon>();
		var cloth = go.AddComponent<TorchItemBehaviour_Cloth>();
		var amulet = go.AddComponent<TorchItemBehaviour_Accessary>();
		int rolled = 0;
		foreach (ItemType type in Enum.GetValues(typeof(ItemType))) {
			ItemData data = JDItemTable.GetItemData(type);
			if (data == null)
				continue;
			var options = data.IsWeapon() ? weapon._options : data.IsCloth() ? cloth._options : data.category == ItemCategory.Accessary ? amulet._options : null;
			if (options == null)
				continue;
			TorchItemBehaviour item = data.IsWeapon() ? weapon : data.IsCloth() ? (TorchItemBehaviour)cloth : amulet;
			options.Clear();
			item._itemData = data;
			item.SetRandomOption();
			Assert.Equal(data.GetAddOptionCount(), options.Count);
			Assert.True(options.Count <= data.options.Count);
			foreach (var option in options)
				Assert.True(option.Value.val <= data.options[option.Key], type + " " + option.Key);
			rolled += options.Count;
		}
		Assert.True(rolled > 0);
		UnityEngine.Object.Destroy(go);
	}

	[Fact]
	public void ItemQuestsAreOfEveryKindThePlayCountsAndWithinTheItemsEnchantLevels()
	{
		Offline.Start();
		var quests = Enum.GetValues<ItemType>().Select(t => JDItemTable.GetItemData(t)).Where(d => d != null)
			.SelectMany(d => d.questList.Select(q => (item: d, quest: q))).ToList();
		// every kind TorchItemQuestHelper counts (all but the multi-player time attack), the race kills too
		var kinds = quests.Select(q => (TorchItemQuestTable.ItemQuestType)q.quest._type).Distinct().ToList();
		Assert.Equal(10, kinds.Count);
		Assert.DoesNotContain(TorchItemQuestTable.ItemQuestType.e_MultiTimeAttackWave, kinds);
		Assert.Contains(quests, q => q.quest._mobTypeList != null);
		foreach (var q in quests.Where(q => q.quest._type == (uint)TorchItemQuestTable.ItemQuestType.e_EnchantLevel))
			Assert.True(TorchItemEnchantTable.GetMaxEnchantLevel(q.item.id, q.item.level) >= q.quest._count, q.item.name);
	}
}
