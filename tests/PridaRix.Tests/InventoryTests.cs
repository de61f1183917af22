using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using obritia.Game;
using PridaRix;
using TorchItemDef;
using Xunit;

// The inventory, shop and skill jobs, from the start program as a new user plays them (a first install has
// 500 gold and 5 gems). Buying, enchanting, composing, opening boxes and buying skills ask the shop server: those
// tests run the stand-in server in this process.
public class InventoryTests
{
	// A first install in the main menu, the shop opened and the products bought (product codes of the shop
	// table), each buy confirmed and its notice closed.
	static string[] Buy(params int[] products)
	{
		List<string> commands = new List<string>(PlayerRun.NewCharacter);
		commands.Add("tap _btnShop");
		commands.Add("wait 1");
		foreach (int product in products)
		{
			commands.Add("tap product_" + product + "/_btnItem");
			commands.Add("tap _btnOK");
			commands.Add("until _textMessage: You bought");
			commands.Add("tap _btnOK");
		}
		commands.Add("tap _btnInven");
		return commands.ToArray();
	}

	static string[] Then(string[] first, params string[] more)
	{
		List<string> commands = new List<string>(first);
		commands.AddRange(more);
		return commands.ToArray();
	}

	// Back to the inventory on the next start of the program.
	static readonly string[] Restart = { "wait 4", "tap _gameLogo", "tap _btnInven" };

	// Changes the save of a Player run's folder (see SinglePlayTests.WithSave).
	static void WithSave(string folder, Action action)
	{
		SinglePlayTests.WithSave(folder, () => { action(); return 0; });
	}

	// A new character, then its save changed.
	static void NewCharacterWith(PlayerRun player, Action change)
	{
		player.Run(PlayerRun.NewCharacter);
		WithSave(player.Folder, change);
	}

	// Adds items to the save's character, as the item table makes them.
	static void AddItem(ItemType item, uint count = 1)
	{
		JDSaveData_v1.PerItemInfo info = InvenMenuController.CreateDummyItemInfo(JDItemTable.GetItemData(item));
		info.stackCount = count;
		ZensaDexData.AddSelCharItem(info);
	}

	// A seed of the server's random draws whose first enchant draw (0..99) fails a step of this chance.
	static int FailingSeed(int successProb100)
	{
		int seed = 0;
		while (new Random(seed).Next(0, 100) < successProb100)
			seed++;
		return seed;
	}

	// The enchant dialog's result, a success or a failure, once the server's answer is in.
	static readonly Regex EnchantResult = new Regex(@"\[_btnTitle\] button: (Success|Failed)!");

	[Fact]
	public void InventoryShowsTheItemsAndTheirDetailAndEquipsTheSelectedOne()
	{
		GameServer.Server server = GameServer.Server.Start();
		try
		{
			using (var player = new PlayerRun())
			{
				// the spare bow (the latest LightBow01) replaces the equipped one
				player.Run(Then(Buy(8, 12), "tap LightBow01m_a", "tap _btnDetail", "tap _detailCacelBtn",
					"tap LightBow01", "tap _btnDetail", "tap _detailOKBtn", "tap LightBow01"));
				string inven = player.After("tap _btnInven");
				Assert.Contains("_textInvenCount: 7/20", inven);
				Assert.Contains("_textItemGrade: [#49C5FE]Magic", inven);
				Assert.Contains("_textMainStat: [#19D79B]60", inven);
				Assert.Contains("_textPrice: 60", inven);
				Assert.Contains("_textEnchantLevel: 0/4", inven);
				Assert.Contains("[LightBow01m_a] radio: Level 5", inven);
				// the two bought items are marked new until selected
				Assert.Equal(2, inven.Split("UI_NewAnim(Clone): NEW").Length - 1);
				Assert.Equal(1, player.After("tap LightBow01m_a").Split("UI_NewAnim(Clone): NEW").Length - 1);
				// the list rebuilt by the equip shows no mark of the selected ones
				Assert.DoesNotContain("UI_NewAnim(Clone): NEW", player.After("tap _detailOKBtn"));
				string detail = player.After("tap LightBow01m_a", "tap _btnDetail");
				Assert.Contains("_textEquip: Equipped", detail);
				Assert.Contains("_textBasicStat: Attack 21~31", detail);
				Assert.Contains("_textBasicStat: Attack 48~72", detail);
				Assert.Contains("_textQuestDesc: Resurrect 7 times", detail);
				Assert.Contains("[_detailOKBtn] button (disabled): Equip", detail);
				Assert.Contains("[_btnSell] button: Sell", player.Output.ToString());
				Assert.Contains("[_detailOKBtn] button: Equip", player.After("tap _btnDetail"));
				string equiped = player.After("tap _detailOKBtn", "tap LightBow01");
				Assert.DoesNotContain("[_btnSell]", equiped);
				Assert.Contains("_textStats: 250 / 50 / 36.0 / 9.0", equiped);

				player.Run(Then(Restart, "tap LightBow01"));
				Assert.DoesNotContain("[_btnSell]", player.After("tap LightBow01"));
			}
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void AnItemQuestAdvancesByEnchantAndGemsCompleteIt()
	{
		GameServer.Server server = GameServer.Server.Start();
		try
		{
			// a rare bow: its first option waits for enchant level 5 (a magic one stops at +4, so it has another quest)
			using (var player = new PlayerRun())
			{
				NewCharacterWith(player, () => AddItem(ItemType.HuntingBow01r_a));
				player.Run(Then(Restart, "tap HuntingBow01r_a", "tap _btnDetail", "tap _btnCompleteByGem", "tap _detailCacelBtn"));
				string locked = player.After("tap _btnDetail");
				Assert.Contains("_textQuestDesc: Upgrade an item to +5", locked);
				Assert.Contains("_textQuestInfo: 0/5 (0%)", locked);
				Assert.Contains("[_btnCompleteByGem] button: Complete Now / 5 Gem", locked);
				Assert.Contains("[_btnOption1] button: Critical Chance +", player.After("tap _btnCompleteByGem"));

				player.Run(Then(Restart, "tap HuntingBow01r_a", "tap _btnDetail"));
				Assert.Contains("_textGem: 0", player.After("tap _btnInven"));
				Assert.Contains("[_btnOption1] button: Critical Chance +", player.After("tap _btnDetail"));
			}
			using (var player = new PlayerRun())
			{
				NewCharacterWith(player, () => { AddItem(ItemType.HuntingBow01r_a); AddItem(ItemType.MiddleStone, 2); });
				player.Run(Then(Restart, "tap HuntingBow01r_a", "tap _btnEnchant", "tap _btnEnchantByGem",
					"until [_btnTitle] button: Success!", "tap _btnOK", "tap OnBtnCancel", "tap _btnDetail"));
				Assert.Contains("_textQuestInfo: 1/5 (20%)", player.After("tap _btnDetail"));
			}
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void ASkillBoughtWithAGemIsEquippedAndGetsItsButton()
	{
		GameServer.Server server = GameServer.Server.Start();
		try
		{
			using (var player = new PlayerRun())
			{
				player.Run(Then(PlayerRun.NewCharacter, "tap _btnSkill", "tap ar_skill_trishot", "tap _btnBuyByGem",
					"until Triple Shot Lv.1/4", "tap ar_skill_normal", "tap _btnBuyByGold", "tap _btnOK",
					"tap _backButton", "tap _singleBtn", "tap _dialogStageInfo_StartGame", "wait 3"));
				string skills = player.After("tap _btnSkill");
				Assert.Contains("[ar_skill_normal] button: [#999999]Shot Lv.1/4 [Equipped]", skills);
				Assert.Contains("[ar_skill_trishot] button: [#999999]Triple Shot Lv.0/4", skills);
				Assert.Contains("_textGemPrice: 1 Gem", player.After("tap ar_skill_trishot"));
				string learned = player.After("until Triple Shot Lv.1/4");
				Assert.Contains("[ar_skill_trishot] button: [#999999]Triple Shot Lv.1/4 [Equipped]", learned);
				Assert.Contains("_textGem: 4", learned);
				Assert.Contains("_textMessage: Level 7", player.After("tap _btnBuyByGold"));
				string stage = player.After("wait 3");
				Assert.Contains("[UI_SkillBtn_1]", stage);
				Assert.Contains("[UI_SkillBtn_2]", stage);
			}
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void EnchantOffersTheShopWhenGoldIsShortAndSucceedsWithGems()
	{
		GameServer.Server server = GameServer.Server.Start();
		try
		{
			using (var player = new PlayerRun())
			{
				player.Run(Then(Buy(8, 11), "tap LightBow01m_a", "tap _btnEnchant", "tap _btnEnchantByGold", "tap _btnCancel",
					"tap _btnEnchantByGem", "until [_btnTitle] button: Success!"));
				string dialog = player.After("tap _btnEnchant");
				Assert.Contains("[_btnStone] button: NormalStone (Owned 3)", dialog);
				Assert.Contains("_textGold: 400", dialog);
				Assert.Contains("_textGem: 1", dialog);
				Assert.Contains("Not enough gold. / Go to the shop?", player.After("tap _btnEnchantByGold"));
				string result = player.After("until [_btnTitle] button: Success!");
				Assert.Contains("[_btnTitle] button: Success!", result);
				Assert.Contains("_textGem: 4", result);
				Assert.Contains("_textEnchantLevel: 1/4", result);

				player.Run(Restart);
				string inven = player.After("tap _btnInven");
				Assert.Contains("_textEnchantLevel: 1/4", inven);
				Assert.Contains("_textGold: 350", inven);
			}
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void AFailedGoldEnchantChargesItsPriceAndLeavesTheLevel()
	{
		GameServer.Server server = GameServer.Server.Start();
		try
		{
			using (var player = new PlayerRun())
			{
				// a rare bow of level 13: its first step takes 741 gold and 2 stones, at 90 %
				NewCharacterWith(player, () => {
					AddItem(ItemType.LightBow01r_a);
					AddItem(ItemType.NormalStone, 3);
					ZensaDexData.Gold = 1000;
				});
				player.Run(Then(Restart, "tap LightBow01r_a", "tap _btnEnchant"));
				Assert.Contains("_textGold: 741", player.After("tap _btnEnchant"));
				server.SetRandomSeed(FailingSeed(90));
				player.Send("tap _btnEnchantByGold");
				string result = player.Until(EnchantResult);
				Assert.Contains("[_btnTitle] button: Failed!", result);
				Assert.Contains("_textGold: 259", result);
				Assert.Contains("_textEnchantLevel: 0/7", result);

				player.Run(Then(Restart, "tap LightBow01r_a", "tap _btnEnchant"));
				string again = player.After("tap _btnEnchant");
				Assert.Contains("_textEnchantLevel: 0/7", again);
				Assert.Contains("[_btnStone] button: NormalStone (Owned 1)", again);
			}
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void AnAncientItemBoughtWithBPIsEnchantedWithBPOnly()
	{
		GameServer.Server server = GameServer.Server.Start();
		try
		{
			using (var player = new PlayerRun())
			{
				// the ancient bow costs 2000 BP; its first step 250 BP and 5 of the highest stones
				NewCharacterWith(player, () => {
					AddItem(ItemType.HighestStone, 5);
					ZensaDexData.BP = 2250;
				});
				player.Run("wait 4", "tap _gameLogo", "tap _btnShop", "wait 1", "tap product_15/_btnItem", "tap _btnOK",
					"until _textMessage: You bought", "tap _btnOK", "tap _btnInven", "tap Trinity01l_a", "tap _btnEnchant", "tap _btnEnchantByGold");
				string dialog = player.After("tap _btnEnchant");
				Assert.Contains("_textGold: 250", dialog);
				Assert.Contains("[_btnEnchantByGold] button: Upgrade", dialog);
				Assert.DoesNotContain("[_btnEnchantByGem]", dialog);
				// charged the same whether it succeeded or failed
				string result = player.Until(EnchantResult);
				Assert.Contains("_textBP: 0", result);
				Assert.DoesNotContain("[HighestStone] radio", result);
			}
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void ARareItemEnchantedOnceBreaksIntoTheServersStones()
	{
		GameServer.Server server = GameServer.Server.Start();
		try
		{
			using (var player = new PlayerRun())
			{
				// a rare bow of level 13: the gem step (2 gems, 2 stones) gives it an iid; broken, it gives 2 or 3 stones
				NewCharacterWith(player, () => {
					AddItem(ItemType.LightBow01r_a);
					AddItem(ItemType.NormalStone, 2);
				});
				player.Run(Then(Restart, "tap LightBow01r_a", "tap _btnEnchant", "tap _btnEnchantByGem",
					"until [_btnTitle] button: Success!", "tap _btnOK", "tap OnBtnCancel", "tap _btnBreak", "tap _btnBreakItem",
					"until _textGold: 400", "tap _btnOK"));
				Assert.Contains("_textEnchantLevel: 1/7", player.After("until [_btnTitle] button: Success!"));
				// the server's answer brings the stones and charges the gold
				string broken = player.After("until _textGold: 400");
				Match stones = Regex.Match(broken, @"_textStoneCount: x([23])\n");
				Assert.True(stones.Success, broken);
				Assert.Contains("_textTitle: The item was broken down.", broken);
				string inven = player.After("tap _btnOK");
				Assert.DoesNotContain("[LightBow01r_a] radio", inven);
				Assert.Contains("_textGold: 400", inven);

				player.Run(Then(Restart, "tap NormalStone", "tap _btnSell"));
				Assert.Contains("Sell " + stones.Groups[1].Value + " [#F0F0F0]NormalStones[#FFFFFF]", player.After("tap _btnSell"));
			}
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void ThreeStonesComposeIntoOneForGold()
	{
		GameServer.Server server = GameServer.Server.Start();
		try
		{
			using (var player = new PlayerRun())
			{
				player.Run(Then(Buy(11), "tap NormalStone", "tap _btnEnchant", "tap _btnEnchantByGold",
					"until [_btnTitle] button: Success!", "tap _btnOK"));
				string dialog = player.After("tap _btnEnchant");
				Assert.Contains("[_btnTitle] button: Combine NormalStone", dialog);
				Assert.Contains("_textItemCount: x3", dialog);
				Assert.Contains("_textGold: 100", dialog);
				Assert.Contains("[_btnTitle] button: Success!", player.After("until [_btnTitle] button: Success!"));
				string inven = player.After("tap _btnOK");
				Assert.Contains("_textGold: 350", inven);
				Assert.Contains("[MiddleStone] radio", inven);
				Assert.DoesNotContain("[NormalStone] radio", inven);
			}
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void AnItemBreaksIntoStonesForGoldAndTheStoneSells()
	{
		GameServer.Server server = GameServer.Server.Start();
		try
		{
			using (var player = new PlayerRun())
			{
				player.Run(Then(Buy(8), "tap LightBow01m_a", "tap _btnBreak", "tap _btnBreakItem", "tap _btnOK",
					"tap NormalStone", "tap _btnSell", "tap _btnOK"));
				string ask = player.After("tap _btnBreak");
				Assert.Contains("_textDesc: Break the item to get NormalStone.", ask);
				Assert.Contains("_textPriceGold: 100", ask);
				string broken = player.After("tap _btnBreakItem");
				Assert.Contains("_textTitle: The item was broken down.", broken);
				Assert.Contains("_textStoneCount: x1", broken);
				Assert.Contains("_textGold: 300", broken);
				Assert.DoesNotContain("[LightBow01m_a] radio", broken);
				Assert.Contains("Sell [#F0F0F0]NormalStone[#FFFFFF] for 10 gold?", player.After("tap _btnSell"));

				player.Run(Restart);
				string inven = player.After("tap _btnInven");
				Assert.Contains("_textGold: 310", inven);
				Assert.Contains("_textInvenCount: 5/20", inven);
			}
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void AStagePlaysAfterTheTopMenuButtonsStackedShopInventoryAndSkill()
	{
		using (var player = new PlayerRun())
		{
			player.Run(Then(PlayerRun.NewCharacter, "tap _btnShop", "tap _btnInven", "tap _btnSkill", "key escape", "key escape",
				"key escape", "tap _singleBtn", "tap _dialogStageInfo_StartGame", "wait 3"));
			Assert.Contains("_playerStateTitle: Player State", player.After("wait 3"));
		}
	}

	[Fact]
	public void AMenuReopenedByTheTopButtonsShowsAgainAndBackReachesTheMainMenu()
	{
		using (var player = new PlayerRun())
		{
			player.Run(Then(PlayerRun.NewCharacter, "tap _btnShop", "tap _btnInven", "tap _btnShop", "key escape"));
			string shop = player.After("tap _btnInven", "tap _btnShop");
			Assert.Contains("_textItemName: Health potions", shop);
			Assert.Contains("_textGold: 500", shop);
			string main = player.After("key escape");
			Assert.Contains("[_singleBtn]", main);
			Assert.DoesNotContain("_textGold", main);
		}
	}

	[Fact]
	public void TheInventoryExtendsWithGoldUntilTheGoldRunsOut()
	{
		using (var player = new PlayerRun())
		{
			player.Run(Then(PlayerRun.NewCharacter, "tap _btnInven", "tap _btnExtend", "tap _btnOK", "tap _btnExtend", "tap _btnOK",
				"tap _btnExtend", "tap _btnOK"));
			Assert.Contains("Add one inventory slot for 250 gold?", player.After("tap _btnExtend"));
			string output = player.Output.ToString();
			Assert.Contains("_textInvenCount: 5/21", output);
			Assert.Contains("_textGold: 250", output);
			string last = player.After("tap _btnOK");
			Assert.Contains("Not enough gold. / Go to the shop?", last);
			Assert.Contains("_textInvenCount: 5/22", last);
			Assert.Contains("_textGold: 0", last);

			player.Run(Restart);
			Assert.Contains("_textInvenCount: 5/22", player.After("tap _btnInven"));
		}
	}

	[Fact]
	public void TheShopSellsForGoldRefusesShortCurrencyAndCreditsNoCashProduct()
	{
		GameServer.Server server = GameServer.Server.Start();
		try
		{
			using (var player = new PlayerRun())
			{
				player.Run(Then(PlayerRun.NewCharacter, "tap _btnShop", "wait 1", "tap product_4/_btnLens", "tap _detailCacelBtn",
					"tap product_13/_btnLens", "tap OnBtnClose",
					"tap product_1/_btnItem", "tap _btnOK", "until You bought Health potions.", "tap _btnOK",
					"tap product_4/_btnItem", "tap _btnOK", "tap _btnCancel",
					"tap product_6/_btnItem", "tap _btnOK", "tap _btnCancel",
					"tap product_7/_btnItem", "tap _btnOK", "until Purchase failed:", "tap _btnOK", "tap _btnInven"));
				string shop = player.After("wait 1");
				Assert.Contains("_textTitle: Shop", shop);
				Assert.Contains("_textItemName: Health potions", shop);
				Assert.Contains("_textItemName: Light bow", shop);
				Assert.DoesNotContain("Twin blades", shop);
				// the cash products at the price of the billing's listed IAP ids
				Assert.Contains("_textItemName: Potion crate\n  _textStackCount: x 30\n  _textPrice: $0.99", shop);
				Assert.Contains("_textItemName: 7 gems\n  _textPrice: $0.99", shop);
				string detail = player.After("tap product_4/_btnLens");
				Assert.Contains("_textBasicStat: Attack 21~31", detail);
				Assert.Contains("[_detailOKBtn] button: Buy", detail);
				string bundle = player.After("tap product_13/_btnLens");
				Assert.Contains("_textTitle: [#F0F0F0]Potion set", bundle);
				Assert.Contains("[_item1] button: 5 [#F0F0F0]HealthPotion_Smalls", bundle);
				Assert.Contains("[_item2] button: 5 [#F0F0F0]ManaPotion_Smalls", bundle);
				string bought = player.After("tap product_1/_btnItem");
				Assert.Contains("Buy Health potions?", bought);
				Assert.Contains("You bought Health potions.", player.Output.ToString());
				Assert.Contains("Not enough gems.", player.Output.ToString());
				Assert.Contains("Not enough BP.", player.Output.ToString());
				string cash = player.After("until Purchase failed:");
				Assert.Contains("Purchase failed: billing is not available (potion_crate_30).", cash);
				Assert.DoesNotContain("You bought Potion crate", cash);
				string inven = player.After("tap _btnInven");
				Assert.Contains("_textGold: 350", inven);
				Assert.Contains("_textGem: 5", inven);
				Assert.Contains("[HealthPotion_Small] radio", inven);
			}
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void ABoxOpensAndItsItemJoinsTheInventory()
	{
		GameServer.Server server = GameServer.Server.Start();
		try
		{
			using (var player = new PlayerRun())
			{
				player.Run(Then(PlayerRun.NewCharacter, "tap _btnShop", "wait 1", "tap product_9/_btnItem", "tap _btnOK",
					"until _textNotice: You got", "tap _btnOpen", "tap _btnOK", "tap _btnInven"));
				string result = player.After("until _textNotice: You got");
				Assert.Contains("_textTitle: MagicRandomBox", result);
				Match won = Regex.Match(result, @"_textNotice: You got \[#\w+\](\w+)\[#FFFFFF\]!");
				Assert.True(won.Success, result);
				// a magic item of the archer's, the lowest there are (level 5) for a level 1 character
				Offline.Start();
				ItemData item = JDItemTable.GetItemData(Enum.Parse<ItemType>(won.Groups[1].Value));
				Assert.Equal(ItemData.Grade.MAGIC, item.grade);
				Assert.Equal(CharClass.Archer, item.req.classReq);
				Assert.Equal(5, item.level);
				string inven = player.After("tap _btnInven");
				Assert.Contains("[" + item.name + "] radio: Level 5", inven);
				Assert.DoesNotContain("[MagicRandomBox] radio", inven);
				Assert.Contains("_textInvenCount: 6/20", inven);
				Assert.Contains("_textGold: 400", inven);
			}
		}
		finally
		{
			server.Stop();
		}
	}
}
