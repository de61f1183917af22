using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using obritia.Game;
using PridaRix;
using Xunit;

// Single play from the Player start, offline, as a new user plays it: the stage menu, a stage (its HUD, moving,
// attacking, the mobs, items, exp, the result), the time attack, death and resurrection, and the pause menu.
public class SinglePlayTests
{
	// From a new character in the main menu to the first stage, past its three help pages.
	static readonly string[] EnterStage = { "tap _singleBtn", "tap _dialogStageInfo_StartGame", "wait 3", "tap OnTouch", "tap OnTouch", "tap OnTouch" };

	static string[] Commands(params IEnumerable<string>[] parts)
	{
		return parts.SelectMany(p => p).ToArray();
	}

	// A round of a fight: a skill press, then a short wait. Where the mobs stand and what the hits do is chance, so
	// a test attacks until the screen shows what it waits for (PlayerRun.Until).
	static readonly string[] Attack = { "tap UI_SkillBtn_1", "wait 0.5" };

	// A restart of the game on the same save: the logo, then the main menu.
	static readonly string[] Restart = { "wait 4", "tap _gameLogo" };

	// Loads the save of a Player run's folder (its selected character, slot 1), lets the action read or change
	// it (changes are written back), then goes back to the tests' own save.
	internal static T WithSave<T>(string folder, Func<T> action)
	{
		Offline.Start();
		FieldInfo path = typeof(ZensaDexData).GetField("_gameDataFilePath", BindingFlags.NonPublic | BindingFlags.Static);
		FieldInfo inited = typeof(ZensaDexData).GetField("_inited", BindingFlags.NonPublic | BindingFlags.Static);
		object ownPath = path.GetValue(null);
		string error = null;
		try
		{
			path.SetValue(null, Path.Combine(folder, "data.jd"));
			inited.SetValue(null, false);
			Assert.Equal(ZensaDexData.GameDataError.e_OK, ZensaDexData.LoadGameData(ref error));
			Assert.True(ZensaDexData.SelectChar(1));
			T result = action();
			ZensaDexData.Flush();
			return result;
		}
		finally
		{
			path.SetValue(null, ownPath);
			inited.SetValue(null, false);
			ZensaDexData.LoadGameData(ref error);
		}
	}

	static int Shown(string screen, string control)
	{
		Match m = Regex.Match(screen, Regex.Escape("[" + control + "]") + @" button \((\d+)% shown\)");
		Assert.True(m.Success, control + " not on:\n" + screen);
		return int.Parse(m.Groups[1].Value);
	}

	[Fact]
	public void StageMenuShowsTheUnlockedStagesAndModesAndRefusesAFullInventory()
	{
		using PlayerRun run = new PlayerRun();
		run.Run(Commands(PlayerRun.NewCharacter, new[] {
			"tap _singleBtn", "tap BtnStage_2", "tap _dialogStageInfo_TimeAttack", "tap _dialogStageInfo_Normal" }));
		string menu = run.After("tap _singleBtn");
		Assert.Contains("[_dialogStageInfo_Title] button: Stage 1", menu);
		Assert.Contains("[_dialogStageInfo_Normal] button: Normal", menu);
		Assert.Contains("[_dialogStageInfo_TimeAttack] button: Time Attack", menu);
		Assert.Contains("[BtnStage_2] button", menu);
		// stage 2 is locked until stage 1 is cleared
		Assert.Contains("[_dialogStageInfo_Title] button: Stage 1", run.After("tap BtnStage_2"));
		// the time attack of a stage opens once its normal mode is cleared
		string timeAttack = run.After("tap _dialogStageInfo_TimeAttack");
		Assert.Contains("Defeat the monsters before the time runs out.", timeAttack);
		Assert.Contains("[_dialogStageInfo_StartGame] button (disabled)", timeAttack);
		string normal = run.After("tap _dialogStageInfo_Normal");
		Assert.Contains("Clear the stage by defeating all monsters.", normal);
		Assert.DoesNotContain("(disabled)", normal);

		// a full inventory: the stage does not start
		WithSave(run.Folder, () => {
			foreach (TorchItemDef.ItemType type in Enum.GetValues(typeof(TorchItemDef.ItemType)))
			{
				TorchItemDef.ItemData data = JDItemTable.GetItemData(type);
				if (data == null || data.maxStackSize > 1 || data.IsGemGoldBP())
					continue;
				while (ZensaDexData.CurInvenSize < ZensaDexData.MaxInvenSize)
					ZensaDexData.AddSelCharItem(new JDSaveData_v1.PerItemInfo { itemType = (uint)type, stackCount = 1 });
				break;
			}
			return ZensaDexData.CurInvenSize;
		});
		run.Run(Commands(Restart, new[] { "tap _singleBtn", "tap _dialogStageInfo_StartGame" }));
		string refused = run.After("tap _dialogStageInfo_StartGame");
		Assert.Contains("The inventory is full.", refused);
		Assert.Contains("[_dialogStageInfo_Title] button: Stage 1", refused);
		Assert.DoesNotContain("UI_SkillBtn_1", refused);
	}

	[Fact]
	public void AStageIsPlayedToItsResult()
	{
		using PlayerRun run = new PlayerRun();
		// rage mode needs hits in a row: the rage passive at level 10 (rage after 4 combos, not 24) makes sure it
		// starts whatever the mobs do
		run.Run(PlayerRun.NewCharacter);
		WithSave(run.Folder, () => {
			ZensaDexData.GetSelectedCharData().skills.Add(new JDSaveData_v1.PerSkillInfo { skillIndex = 1001, skillLevel = 10 });
			ZensaDexData.SetDirty();
			return 0;
		});
		run.Run(Commands(Restart, EnterStage));
		// kills drop potions; with two picked up (the cool time shows while one is left) and the mobs' hits taken,
		// one is drunk; then the fight goes on to the result
		run.Until(new Regex(@"\[UI_Potion_HP\] button: [2-9]"), Attack);
		run.Until(new Regex(@"\[UI_HPBar\] button \(([0-8]?\d|90)% shown\)"), Attack);
		run.Send("tap UI_Potion_HP");
		run.Until("_textTitle: Stage 1 Clear!", Attack);
		run.Send("tap _nextBtn");
		run.Send("tap BtnStage_1");

		// the stage's HUD: skill button, potions, HP/MP bars, exp and level, auto target, pause; then the start title
		string hud = run.After("tap _dialogStageInfo_StartGame");
		foreach (string control in new[] { "[UI_SkillBtn_1] button", "[UI_Potion_HP] button: 0", "[UI_Potion_MP] button: 0",
			"[UI_HPBar] button", "[UI_ManaBar] button", "[UI_ExpGauge] button", "[UI_AutoTarget] button", "[_btnPause] button", "  Text: 1" })
			Assert.Contains(control, hud);
		Assert.Contains("[UI_TitleMessage(Clone)] button: Start", run.After("tap OnTouch"));

		string[] screens = run.Output.ToString().Split("\n> ");
		// the auto target marks the nearest mob with the target ring
		Assert.Contains(screens, s => s.Contains("  target: "));
		// hits take the mobs' HP down; the mobs hit back; rage fills the gauge and rage mode starts
		Assert.Contains(screens, s => s.Contains("[_mobHPPrefab(Clone)] button ("));
		Assert.Contains(screens, s => s.Contains("_hitDamagePrefab(Clone): "));
		Assert.Contains(screens, s => s.Contains("[UI_HPBar] button (") && Shown(s, "UI_HPBar") < Shown(hud, "UI_HPBar"));
		Assert.Contains(screens, s => s.Contains("[UI_RageGauge] button ("));
		Assert.Contains(screens, s => s.Contains("[UI_RageGauge_FullAni] button"));
		// a mob that dies gives exp and drops gold and a potion, which the character picks up
		Assert.Contains(screens, s => s.Contains("EXP +120"));
		Assert.Contains(screens, s => s.Contains("Gold +"));
		Assert.Contains(screens, s => s.Contains("Picked up [#F0F0F0]HealthPotion_Small"));
		// a potion drunk: its cool time shows, the HP bar rises
		string potion = run.After("tap UI_Potion_HP");
		Assert.Contains("HPPotion_Cool: 20", potion);
		string[] beforePotion = screens.TakeWhile(s => !s.StartsWith("tap UI_Potion_HP")).ToArray();
		Assert.True(Shown(potion, "UI_HPBar") > Shown(beforePotion[beforePotion.Length - 1], "UI_HPBar"), potion);

		// all triggers done: the result, then the next stage is open
		string result = run.After("until _textTitle: Stage 1 Clear!");
		Assert.Matches(@"_textGold: [1-9]\d*\n", result);
		Assert.Contains("[_nextBtn] button: Next", result);
		// the damage numbers have faded
		Assert.DoesNotContain("_hitDamagePrefab", result);
		Assert.Contains("[_dialogStageInfo_Title] button: Stage 2", run.After("tap _nextBtn"));
		Assert.Contains("[_dialogStageInfo_RankMark] button", run.After("tap BtnStage_1"));
		WithSave(run.Folder, () => {
			Assert.Equal(2u, ZensaDexData.Stage);
			Assert.Equal(600u, ZensaDexData.Exp);
			Assert.True(ZensaDexData.Gold > 500u);
			Assert.NotEqual(JDSaveData_v1.PerStageInfo.Rank.NONE, ZensaDexData.GetSelCharStage(1).normalRank);
			Assert.NotNull(ZensaDexData.GetSelCharItem(TorchItemDef.ItemType.HealthPotion_Small));
			return 0;
		});
	}

	[Fact]
	public void ALevelUpUnlocksTheShotWhichSpendsManaAndCoolsDown()
	{
		using PlayerRun run = new PlayerRun();
		run.Run(PlayerRun.NewCharacter);
		WithSave(run.Folder, () => ZensaDexData.Exp = 1290u);
		run.Run(Commands(Restart, EnterStage));
		// attacks until a kill brings the level up, and the attack ends
		run.Until("  Text: 2", "tap UI_SkillBtn_1", "wait 1");
		run.Send("wait 1");
		run.Send("tap UI_SkillBtn_2");
		string[] screens = run.Output.ToString().Split("\n> ");
		Assert.Contains(screens, s => s.Contains("  Text: 2"));
		Assert.Contains("New skill unlocked: Triple Shot Lv.1", run.Output.ToString());
		Assert.Contains(screens, s => s.Contains("[UI_SkillBtn_2] button"));
		string before = screens[screens.Length - 2];
		string shot = run.After("tap UI_SkillBtn_2");
		Assert.Contains("[UI_SkillBtn_2] button: 8", shot);
		Assert.True(Shown(shot, "UI_ManaBar") < Shown(before, "UI_ManaBar"), shot);
	}

	// Gives the save's character these skills (index: equipped), level 1 each.
	static void Skills(params (uint index, bool equipped)[] skills)
	{
		foreach ((uint index, bool equipped) in skills)
			ZensaDexData.GetSelectedCharData().skills.Add(new JDSaveData_v1.PerSkillInfo { skillIndex = index, skillLevel = 1, equiped = equipped });
		ZensaDexData.SetDirty();
	}

	[Fact]
	public void TheArchersSkillsWithTheirOwnProjectilesHitTheMobs()
	{
		using PlayerRun run = new PlayerRun();
		run.Run(PlayerRun.NewCharacter);
		// level 33; exploding arrows, slow trap, rain of arrows, rapid shot in the buttons 2 to 5
		WithSave(run.Folder, () => {
			Skills((4, true), (5, true), (6, true), (8, true));
			return ZensaDexData.Exp = 2000000u;
		});
		// each pressed at the start of a stage until its hits on the mobs show, 50 or more (their bites do 19), then
		// the stage given up
		run.Run(Commands(Restart, EnterStage));
		Regex hit = new Regex(@"_hitDamagePrefab\(Clone\): \D*([5-9]\d|\d{3,})\n");
		foreach (string button in new[] { "tap UI_SkillBtn_2", "tap UI_SkillBtn_3", "tap UI_SkillBtn_4", "tap UI_SkillBtn_5" })
		{
			run.Until(hit, button, "wait 1");
			run.Send("tap _btnPause");
			run.Send("tap _btnMainMenu");
			run.Send("tap _dialogStageInfo_StartGame");
		}
	}

	[Fact]
	public void EachStageBringsMobsOfARaceThatHasAStrategy()
	{
		using PlayerRun run = new PlayerRun();
		run.Run(PlayerRun.NewCharacter);
		// the menu opens on the last open stage, 8, whose race is stage 1's again (seven races)
		WithSave(run.Folder, () => ZensaDexData.Stage = 8);
		string[] races = { "UndeadDog", "ZombieShaman", "Spider", "DarkPagan", "Warlock", "TheInfernal", "HellAvenger" };
		string[] leave = { "tap _btnPause", "tap _btnMainMenu" };
		run.Run(Commands(Restart, EnterStage, leave, Enumerable.Range(2, races.Length - 1).SelectMany(n =>
			new[] { "tap BtnStage_" + n, "tap _dialogStageInfo_StartGame" }.Concat(leave))));
		// the auto target marks a mob of the stage's race
		string[] stages = run.Output.ToString().Split("> tap BtnStage_");
		for (int i = 0; i < races.Length; ++i)
			Assert.Contains("target: " + races[i] + "(Clone)", stages[i]);
	}

	[Fact]
	public void TheTimeAttackGivesItsBonusOrFailsWhenTheTimeRunsOut()
	{
		using PlayerRun run = new PlayerRun();
		run.Run(PlayerRun.NewCharacter);
		WithSave(run.Folder, () => {
			ZensaDexData.GetSelCharStage(1).normalRank = JDSaveData_v1.PerStageInfo.Rank.A;
			return ZensaDexData.Stage = 2;
		});
		string[] timeAttack = { "tap BtnStage_1", "tap _dialogStageInfo_TimeAttack", "tap _dialogStageInfo_StartGame", "wait 3", "tap OnTouch", "tap OnTouch", "tap OnTouch" };
		run.Run(Commands(Restart, new[] { "tap _singleBtn" }, timeAttack));
		run.Until("_textTitle: Stage 1 Clear!", Attack);
		foreach (string command in Commands(new[] { "tap _nextBtn" }, timeAttack, new[] { "drag -100 0 20", "wait 15" }))
			run.Send(command);
		Assert.Contains("[_btnTimer] button: 0:25", run.After("tap _dialogStageInfo_StartGame"));
		// each kill adds 10 seconds: the timer goes past its start
		Assert.Contains(run.Output.ToString().Split("\n> "), s => Regex.IsMatch(s, @"\[_btnTimer\] button: 0:(2[6-9]|[3-9]\d)"));
		string result = run.Output.ToString().Split("\n> ").First(s => s.Contains("_textTitle: Stage 1 Clear!"));
		Assert.Matches(@"_textGold: \d+ \+ \[#E2FF00\]\d+", result);
		Assert.Contains("NormalStone", result);
		// kept away from the mobs until the time runs out
		string failed = run.After("wait 15");
		Assert.Contains("_textMessage: Retry the Time Attack?", failed);
		Assert.Contains("[_btnBackground] button: Failed!", failed);
		Assert.NotEqual(JDSaveData_v1.PerStageInfo.Rank.NONE, WithSave(run.Folder, () => ZensaDexData.GetSelCharStage(1).timeAttackRank));
	}

	[Fact]
	public void RunningAwayDeathThenResurrectionForGemsOrGivingUp()
	{
		// the gem purchase offered when gems are short goes through the shop server to billing
		GameServer.Server server = GameServer.Server.Start();
		try
		{
			using PlayerRun run = new PlayerRun();
			run.Run(Commands(PlayerRun.NewCharacter, EnterStage, new[] { "drag -100 0 8", "tap UI_SkillBtn_1",
				"wait 120", "tap _resurrectNow", "wait 120", "tap _resurrectNow", "tap OnBtnYes", "until _textMessage: Purchase failed", "tap _btnOK", "tap _giveUp", "wait 3" }));
			// run away with the joystick: a press far from the mobs hits nothing (they catch up and kill the character)
			string away = run.After("tap UI_SkillBtn_1");
			Assert.DoesNotContain("_mobHPPrefab", away);
			Assert.DoesNotContain("_hitDamagePrefab", away);
			string dead = run.After("wait 120");
			Assert.Contains("[_resurrectMenu] button: Resurrect?", dead);
			Assert.Contains("[_resurrectNow] button: Resurrect Now", dead);
			Assert.Contains("[_giveUp] button: Give Up", dead);
			Assert.Contains("_textPrice: 3", dead);
			string[] screens = run.Output.ToString().Split("\n> ");
			int resurrected = Array.FindIndex(screens, s => s.StartsWith("tap _resurrectNow"));
			Assert.DoesNotContain("Resurrect?", screens[resurrected]);
			// 5 gems less 3; with 2 left the next death cannot be undone with gems: the gem purchase is offered,
			// and billing answers unpaid
			string refused = run.After("tap _resurrectNow");
			Assert.Contains("[_resurrectMenu] button: Resurrect?", refused);
			Assert.Contains("_desc: Not enough gems. Go to the shop?", refused);
			Assert.Contains("_gemPrice: $0.99", refused);
			Assert.Contains("_textMessage: Purchase failed: billing is not available (daaf_7gem).", run.After("until _textMessage: Purchase failed"));
			Assert.Contains("_textGem: 2", run.After("wait 3"));
			Assert.Contains("_textTitle: Shop", run.After("wait 3"));
			Assert.Equal(2u, WithSave(run.Folder, () => ZensaDexData.Gem));
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void ThePauseMenuStopsTheGameResumesItAndGivesUp()
	{
		using PlayerRun run = new PlayerRun();
		run.Run(Commands(PlayerRun.NewCharacter, EnterStage, new[] { "wait 8", "tap _btnPause", "wait 10", "tap _btnContinue", "tap _btnPause", "tap _btnCamera", "tap _btnMainMenu" }));
		string paused = run.After("tap _btnPause");
		Assert.Contains("[_btnContinue] button: Continue", paused);
		Assert.Contains("[_btnMainMenu] button: Give up?", paused);
		Assert.Contains("[_btnCamera] button: Camera: Default", paused);
		Assert.Contains("[_btnCamera] button: Camera: Action", run.After("tap _btnCamera"));
		// nothing moves while paused
		string[] all = run.Output.ToString().Split("\n> ");
		int at = Array.FindIndex(all, s => s.StartsWith("tap _btnPause"));
		Assert.Equal(Shown(all[at], "UI_HPBar"), Shown(all[at + 1], "UI_HPBar"));
		Assert.DoesNotContain("[_btnContinue]", run.After("tap _btnContinue"));
		string menu = run.After("tap _btnMainMenu");
		Assert.Contains("[_dialogStageInfo_StartGame] button", menu);
		Assert.DoesNotContain("UI_SkillBtn_1", menu);
	}

	// Puts a new MAGIC item of the type into the save's inventory, equipped in place of the one of its category,
	// with its first option locked by the quest, the quest's count already at the given count.
	static void AddQuestItem(TorchItemDef.ItemType type, uint questId, uint questCount)
	{
		TorchItemDef.ItemData data = JDItemTable.GetItemData(type);
		foreach (JDSaveData_v1.PerItemInfo item in ZensaDexData.GetSelectedCharData().items)
		{
			if (JDItemTable.GetItemData((TorchItemDef.ItemType)item.itemType).category == data.category)
				item.equiped = false;
		}
		JDSaveData_v1.PerItemInfo quest = InvenMenuController.CreateDummyItemInfo(data);
		quest.equiped = true;
		quest.options[0].questId = questId;
		quest.options[0].questCount = questCount;
		ZensaDexData.AddSelCharItem(quest);
	}

	[Fact]
	public void TheQuestsOfEquippedItemsAdvanceByKillsAndRageCombosInAStage()
	{
		using PlayerRun run = new PlayerRun();
		run.Run(PlayerRun.NewCharacter);
		// kill 10 monsters (22), one of them 8 kills on; make 20 rage combos (15); kill 10 skeletons (26); the rage
		// passive at level 4 (rage after 16 combos, not 24) makes sure a rage mode starts and ends in the stage
		WithSave(run.Folder, () => {
			AddQuestItem(TorchItemDef.ItemType.AR_Body01_c, 22, 0);
			AddQuestItem(TorchItemDef.ItemType.AR_Boots01_c, 22, 8);
			AddQuestItem(TorchItemDef.ItemType.AR_Hair01_c, 15, 0);
			AddQuestItem(TorchItemDef.ItemType.AR_Gloves01_c, 26, 0);
			ZensaDexData.GetSelectedCharData().skills.Add(new JDSaveData_v1.PerSkillInfo { skillIndex = 1001, skillLevel = 4 });
			return 0;
		});
		string[] items = { "AR_Body01_c", "AR_Boots01_c", "AR_Hair01_c", "AR_Gloves01_c" };
		run.Run(Commands(Restart, EnterStage));
		run.Until("_textTitle: Stage 1 Clear!", Attack);
		foreach (string command in Commands(new[] { "wait 12", "tap _nextBtn", "tap _btnInven" },
			items.SelectMany(item => new[] { "tap " + item, "tap _btnDetail", "tap _detailCacelBtn" }), new[] { "tap LightBow01", "tap _btnDetail" }))
			run.Send(command);

		// the five mobs of the stage count; the eighth to tenth kill unlock the option, with a notice in play
		Assert.Contains("_textQuestInfo: 5/10 (50%)", run.After("tap AR_Body01_c", "tap _btnDetail"));
		Assert.Contains("_itemPickUpDisplay: [#49C5FE]AR_Boots01_c[#FFFFFF]: Kill 10 monsters done, Armor +3 unlocked!", run.Output.ToString());
		string unlocked = run.After("tap AR_Boots01_c", "tap _btnDetail");
		Assert.Contains("[_btnOption1] button: Armor +3", unlocked);
		Assert.DoesNotContain("_btnCompleteByGem", unlocked);
		// the rage mode that ended counts its combos (beyond the 16 that started it)
		string combo = run.After("tap AR_Hair01_c", "tap _btnDetail");
		Assert.Contains("_textQuestDesc: Make 20 rage combos", combo);
		Assert.Matches(@"_textQuestInfo: ([2-9]|1\d)/20 ", combo);
		// the stage's undead dogs are no skeletons
		Assert.Contains("_textQuestInfo: 0/10 (0%)", run.After("tap AR_Gloves01_c", "tap _btnDetail"));
		// the bow has no quest: none shows
		Assert.DoesNotContain("_textQuest", run.After("tap LightBow01", "tap _btnDetail"));
	}

	[Fact]
	public void TheDailyPlayQuestAdvancesOnTheNextDayAndStartsOverAfterAGap()
	{
		using PlayerRun run = new PlayerRun();
		run.Run(PlayerRun.NewCharacter);
		FieldInfo saveData = typeof(ZensaDexData).GetField("_saveData", BindingFlags.NonPublic | BindingFlags.Static);
		// counted back from the day of the year that the game saved as its today on the last run
		Func<int, int> lastPlayedDaysAgo = days => WithSave(run.Folder, () => {
			JDSaveData_v1 data = (JDSaveData_v1)saveData.GetValue(null);
			int day = (int)data.lastRunDay - days;
			data.lastRunDay = (uint)(day > 0 ? day : day + 365);
			ZensaDexData.SetDirty();
			return 0;
		});
		// play on 2 days (16), one day already played; play on 7 days (17); neither item equipped
		WithSave(run.Folder, () => {
			AddQuestItem(TorchItemDef.ItemType.AR_Boots01_c, 16, 1);
			AddQuestItem(TorchItemDef.ItemType.AR_Gloves01_c, 17, 0);
			foreach (JDSaveData_v1.PerItemInfo item in ZensaDexData.GetSelectedCharData().items)
				item.equiped = item.equiped && item.options.Count == 0;
			return 0;
		});
		lastPlayedDaysAgo(1);
		string[] details = { "tap _btnInven", "tap AR_Boots01_c", "tap _btnDetail", "tap _detailCacelBtn", "tap AR_Gloves01_c", "tap _btnDetail" };
		run.Run(Commands(Restart, details));
		string done = run.After("tap AR_Boots01_c", "tap _btnDetail");
		Assert.Contains("[_btnOption1] button: Armor +3", done);
		Assert.DoesNotContain("_btnCompleteByGem", done);
		Assert.Contains("_textQuestInfo: 1/7 (14%)", run.After("tap AR_Gloves01_c", "tap _btnDetail"));

		// the same day again counts nothing; after a day without play the count starts over
		run.Run(Commands(Restart, details));
		Assert.Contains("_textQuestInfo: 1/7 (14%)", run.After("tap AR_Gloves01_c", "tap _btnDetail"));
		lastPlayedDaysAgo(2);
		run.Run(Commands(Restart, details));
		Assert.Contains("_textQuestInfo: 0/7 (0%)", run.After("tap AR_Gloves01_c", "tap _btnDetail"));
	}

	[Fact]
	public void AnExpBoosterInUseDoublesTheExpOfAStageForItsHour()
	{
		using PlayerRun run = new PlayerRun();
		run.Run(PlayerRun.NewCharacter);
		WithSave(run.Folder, () => {
			ZensaDexData.AddSelCharItem(new JDSaveData_v1.PerItemInfo { itemType = (uint)TorchItemDef.ItemType.ExpBooster, stackCount = 1 });
			return 0;
		});
		run.Run(Commands(Restart, new[] { "tap _btnInven", "tap ExpBooster", "tap _btnUse", "key escape" }, EnterStage));
		run.Until("_textTitle: Stage 1 Clear!", Attack);
		// the main menu shows the booster in use and its remaining time
		string menu = run.After("key escape");
		Assert.Contains("_textDesc: EXP Booster in use", menu);
		Assert.Matches(@"\[_imgExpBooster\] button: \d+:\d+:\d+\n", menu);
		string[] screens = run.Output.ToString().Split("\n> ");
		Assert.Contains(screens, s => s.Contains("_gainedExpPrefab(Clone): EXP +120 [#FF8600](x2)"));
		// twice the 600 of the stage played without a booster
		Assert.Equal(1200u, WithSave(run.Folder, () => ZensaDexData.Exp));

		// an hour after its start (b.jd keeps it across the restart) the booster is over: plain exp
		string boosterFile = Path.Combine(run.Folder, "b.jd");
		string installId = File.ReadAllLines(Path.Combine(run.Folder, "playerprefs.txt"))
			.Select(line => line.Split('\t')).First(kv => kv[0] == "install_id")[1];
		int length = 0;
		byte[] plain = AESCrypto.DecryptString(File.ReadAllBytes(boosterFile), installId, ref length);
		MessageSerializer serializer = new MessageSerializer();
		obritia.Shop.BoosterData boosters = (obritia.Shop.BoosterData)serializer.Deserialize(new MemoryStream(plain, 0, length), null, typeof(obritia.Shop.BoosterData));
		Assert.Single(boosters.expBoosterInfos);
		boosters.expBoosterInfos[0].startTick -= TimeSpan.FromHours(1).Ticks;
		MemoryStream changed = new MemoryStream();
		serializer.Serialize(changed, boosters);
		File.WriteAllBytes(boosterFile, AESCrypto.EncryptString(changed.ToArray(), installId));
		run.Run(Commands(Restart, new[] { "tap _singleBtn", "tap BtnStage_1", "tap _dialogStageInfo_StartGame", "wait 3" }));
		run.Until("_gainedExpPrefab(Clone): EXP +120\n", Attack);
		screens = run.Output.ToString().Split("\n> ");
		Assert.DoesNotContain(screens, s => s.Contains("(x2)"));
	}
}
