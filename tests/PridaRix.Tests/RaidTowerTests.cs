using System;
using System.Text.RegularExpressions;
using Xunit;

// The boss raid and the unlimited tower against the stand-in server, from the start program as a new user plays them.
public class RaidTowerTests
{
	// A new character (an archer named Robin, English) in the main menu, with the server running.
	static void Online(Action<PlayerRun, GameServer.Server> play)
	{
		GameServer.Server server = GameServer.Server.Start();
		try {
			using (var player = new PlayerRun()) {
				player.Start();
				foreach (string command in PlayerRun.NewCharacter)
					player.Send(command);
				play(player, server);
			}
		}
		finally {
			server.Stop();
		}
	}

	// Robin's ranking entry: the first account of a fresh server (usn 1000), the first character of an install
	// (number 1), an archer (class 2); the others are characters of no account, numbered by their initial.
	static void Rank(GameServer.Server server, uint table, string name, uint classType, uint point)
	{
		bool robin = name == "Robin";
		server.RecordRank(table, robin ? 1000u : 0u, robin ? 1u : name[0], name, TorchStringTable.LangID.e_English, classType, point);
	}

	// Back from the raid menu goes to the login menu (still showing its connecting dialog), then to the main menu.
	static void BackToMainMenu(PlayerRun player)
	{
		player.Send("tap _backButton");
		Assert.Contains("[_bossRaidBtn]", player.Send("tap _backButton"));
	}

	// Start in the raid menu: no room of the channel to join fast, so the menu offers to create one; OK enters it.
	static void EnterNewRoom(PlayerRun player)
	{
		Tap(player, "_btnStart", "This room is not available.");
		Tap(player, "_btnOK", "[UI_SkillBtn_1]");
	}

	[Fact]
	public void RaidMenuShowsChannelsKeysAndClosedAndSellsAKey()
	{
		Online((player, server) => {
			string menu = Tap(player, "_bossRaidBtn", "_raidSuggestLevelRange: (Lv. 1-15)");
			Assert.Contains("_textName: Easy", menu);
			Assert.Contains("_textName: Very Hard", menu);
			Assert.Contains("_textBossCounter: 10/10", menu);
			Assert.Contains("_textRestTime: Time Left: ", menu);
			Assert.Contains("_textKeyCount: x3", menu);
			Assert.Contains("_raidSuggestLevelRange: (Lv. 1-15)", menu);
			Assert.Contains("Reward1: 1st", menu);
			Assert.Contains("UI_Price: 10000", menu);
			string normal = Tap(player, "Channel2/_btnSelectionOverlay", "_raidDifficulty: Difficulty: Normal");
			Assert.Contains("_raidDifficulty: Difficulty: Normal", normal);
			Assert.Contains("UI_Price: 20000", normal);

			// closed: the channels say so, the notice tells when it opens, no start
			server.SetBossRaidClosed(true);
			BackToMainMenu(player);
			string closed = Tap(player, "_bossRaidBtn", "The Boss Raid opens again in ");
			Assert.Contains("_textName: Boss Raid failed", closed);
			Assert.Contains("_textRestTime: Next Raid: ", closed);
			Assert.Contains("Boss Raid closed", closed);
			Assert.Contains("The Boss Raid opens again in ", closed);
			Assert.Contains("[_btnStart] button (disabled)", closed);
			server.SetBossRaidClosed(false);
			player.Send("tap _btnOK");
			BackToMainMenu(player);
			Tap(player, "_bossRaidBtn", "_textKeyCount: x");

			// each entry takes a key; with none left the menu offers one for a gem (of the five a new user has),
			// then enters
			for (int i = 0; i < 3; ++i) {
				EnterNewRoom(player);
				ExitRaid(player);
			}
			Assert.Contains("_textKeyCount: x0", player.Send("show"));
			for (int gems = 4; gems >= 0; --gems) {
				string offer = player.Send("tap _btnStart");
				Assert.Contains("You have no Boss Raid keys left.", offer);
				Assert.Contains("_btnOK] button: Buy and Enter", offer);
				Assert.Contains("_textPrice: 1", offer);
				Tap(player, "_btnOK", "This room is not available.");
				Tap(player, "_btnOK", "[UI_SkillBtn_1]");
				string back = ExitRaid(player);
				Assert.Contains("_textGem: " + gems, back);
				Assert.Contains("_textKeyCount: x0", back);
			}
			// no gem left: refused
			player.Send("tap _btnStart");
			Tap(player, "_btnOK", "Not enough gems.");
		});
	}

	// The pause menu's Exit, confirmed: back in the raid menu.
	static string ExitRaid(PlayerRun player)
	{
		player.Send("key escape");
		player.Send("tap _btnExit");
		return Tap(player, "_btnOK", "_textKeyCount: x");
	}

	// Taps the control and runs the game until the screen shows the text (the server's answers take real time).
	static string Tap(PlayerRun player, string control, string text)
	{
		string screen = player.Send("tap " + control);
		return screen.Contains(text) ? screen : WaitUntil(player, text, "wait 0.2");
	}

	// Runs the game a little at a time until the screen shows the text; returns that screen.
	static string WaitUntil(PlayerRun player, string text, string wait = "wait 1")
	{
		return player.Until(text, wait);
	}

	[Fact]
	public void RaidBossFightsInPhasesAndAResurrectionWithAGemThenRewardsOrTheTimeoutAndBackToTheMenu()
	{
		Online((player, server) => {
			Tap(player, "_bossRaidBtn", "_textKeyCount: x");
			EnterNewRoom(player);
			WaitUntil(player, "[_uiHPBar_Prefab(Clone)] button", "wait 0.2");
			// the first game's help (three pages) comes up a moment after the start
			WaitUntil(player, "[OnTouch]", "wait 0.2");
			player.Send("tap OnTouch");
			player.Send("tap OnTouch");
			player.Send("tap OnTouch");
			// the boss strikes back at each blow, harder in each phase (below two thirds, below one third of its
			// hp) and wins: resurrect for a gem, with the contributions shown
			string dead = FightUntil(player, "_menuTitle: Resurrect?");
			Assert.Matches(@"\[_uiHPBar_Prefab\(Clone\)\] button \([1-5]?\d% shown\)", dead);
			Assert.Contains("_textPrice: 1", dead);
			Assert.Contains("_rankingName: Robin", dead);
			Assert.Matches(@"_rankingContribute: [1-9]\d*", dead);
			Assert.Contains("[_btnResurrect] button: Resurrect Now", dead);
			Assert.DoesNotContain("Resurrect?", player.Send("tap _btnResurrect"));
			// full again when the server's answer comes, after the blows sent before it (91% shown: the bar's ends
			// are its frame), less what the boss struck since
			var full = new Regex(@"\[UI_HPBar\] button \([6-9]\d% shown\)");
			Assert.Matches(full, player.Until(full, "wait 1"));

			// the boss falls: each player's reward, then Next leaves the room for the raid menu
			string result = FightUntil(player, "[_btnOK] button: ");
			Assert.Contains("_rankingName: Robin", result);
			Assert.Contains("_rankingGold: 1000", result);
			Assert.Contains("_rankingXP: 500", result);
			string menu = Tap(player, "_btnOK", "_textKeyCount: x");
			Assert.Contains("_textBossCounter: 9/10", menu);
			// the channel's bar, cut from its left side, shows the bosses left
			Assert.Contains("[_btnProgressBar] button (87% shown)", menu);
			Assert.Contains("_textKeyCount: x2", menu);
			Assert.Contains("_textGold: 1500", menu);
			Assert.Contains("_textGem: 4", menu);

			// the next raid runs out of time: the server closes the room and the game goes back to the raid menu
			EnterNewRoom(player);
			WaitUntil(player, "[_uiHPBar_Prefab(Clone)] button", "wait 0.2");
			server.TimeOutBossRaids();
			WaitUntil(player, "[UI_TitleMessage(Clone)] button: Timed out.", "wait 0.1");
			Assert.Contains("_textKeyCount: x1", WaitUntil(player, "_textKeyCount: x"));
		});
	}

	[Fact]
	public void RaidResultRanksThePlayersByTheirPointsNotByWhoCameFirst()
	{
		Online((player, server) => {
			Tap(player, "_bossRaidBtn", "_textKeyCount: x");
			EnterNewRoom(player);
			using (var other = new PlayerRun()) {
				other.Start();
				foreach (string command in PlayerRun.NewCharacter)
					other.Send(command.Replace("Robin", "Conan"));
				// Conan enters Robin's room and fights the boss alone
				Tap(other, "_bossRaidBtn", "_textKeyCount: x");
				Tap(other, "_btnStart", "[UI_SkillBtn_1]");
				WaitUntil(other, "[_uiHPBar_Prefab(Clone)] button", "wait 0.2");
				// the first game's help (three pages) comes up a moment after the start
				WaitUntil(other, "[OnTouch]", "wait 0.2");
				other.Send("tap OnTouch");
				other.Send("tap OnTouch");
				other.Send("tap OnTouch");
				FightUntil(other, "_menuTitle: Resurrect?");
				other.Send("tap _btnResurrect");
				string result = FightUntil(other, "[_btnOK] button: ");
				Assert.Contains("_myRankTextRank: Rank 1", result);
				Assert.Matches(@"_rankingRank: 1\n  _rankingName: Conan\n.*\n  _rankingContribute: [1-9]", result);
				Assert.Matches(@"_rankingRank: 2\n  _rankingName: Robin\n.*\n  _rankingContribute: 0\n", result);
			}
		});
	}

	[Fact]
	public void RaidRankingsPageAndShowMyRankAndPayThePendingReward()
	{
		Online((player, server) => {
			string[] others = { "Alice", "Bruno", "Carla", "Dario", "Elena", "Fabio" };
			for (int i = 0; i < others.Length; ++i)
				Rank(server, 902, others[i], 1, (uint)(1000 - 100 * i));
			Rank(server, 902, "Robin", 2, 50);
			string first = Tap(player, "_bossRaidBtn", "_rankPageInfo: 1/2");
			Assert.Contains("_rankPageInfo: 1/2", first);
			Assert.Contains("_name: Alice", first);
			Assert.Contains("_score: 1000", first);
			Assert.Contains("_name: Elena", first);
			Assert.DoesNotContain("Fabio", first);
			Assert.Contains("_raidMyScore: 50", first);
			Assert.Contains("_raidMyRank: 7", first);
			string second = Tap(player, "_nextRankPageBtn", "_rankPageInfo: 2/2");
			Assert.Contains("_rankPageInfo: 2/2", second);
			Assert.Contains("_name: Fabio", second);
			Assert.Contains("_name: Robin", second);
			Assert.DoesNotContain("Alice", second);
			Assert.Contains("_name: Alice", Tap(player, "_prevRankPageBtn", "_rankPageInfo: 1/2"));

			// the season ends: the reward of rank 7 waits for Robin and is received once
			server.EndRankingSeason();
			BackToMainMenu(player);
			string reward = Tap(player, "_bossRaidBtn", "Receive Reward");
			Assert.Contains("Rank 7 reward", reward);
			Assert.Contains("_btnOK] button: Receive Reward", reward);
			Tap(player, "_btnOK", "_textGold: 1500");
		});
	}

	[Fact]
	public void TowerMenuShowsInfoAndStartsFromAnElevatorSpendingKeys()
	{
		Online((player, server) => {
			string menu = Tap(player, "_unlimitedTowerBtn", "_textMyRank: Rank: ");
			Assert.Contains("_textTitle: Unlimited Tower", menu);
			Assert.Contains("_textCurLevel: Floor 0", menu);
			Assert.Contains("_textKeyCount: x10/10", menu);
			Assert.Contains("_textMyRank: Rank: No ranking yet.", menu);
			// full: no more keys to buy (the dialog sells five for the price beside it)
			Assert.Contains("_textMessage: 10 tries a day. Buy 5 keys with gems?", player.Send("tap _btnBuyKey"));
			Assert.Contains("You can hold at most 10 keys.", player.Send("tap _btnOK"));
			player.Send("tap _btnOK");

			string start = player.Send("tap _btnStart");
			Assert.Contains("[_btnNewGame] button: Floor 1", start);
			Assert.Contains("[_btnFloor31] button: Floor 31", start);
			Assert.Contains("[_btnContinueGame] button: Continue (Floor 1)", start);
			Tap(player, "_btnFloor31", "[UI_TitleMessage(Clone)] button: Floor 31");
			// two keys for the elevator; the run starts at floor 31
			player.Run("wait 4", "tap _gameLogo");
			string again = Tap(player, "_unlimitedTowerBtn", "_textMyRank: Rank: ");
			Assert.Contains("_textKeyCount: x8/10", again);
			Assert.Contains("_textCurLevel: Floor 30", again);
			// back: the login menu (its connecting dialog), then the main menu
			player.Send("tap _backButton");
			Assert.Contains("[_unlimitedTowerBtn]", player.Send("tap _backButton"));
		});
	}

	// Attacks (a blow, then a short wait for the server's answers) until the screen shows the text; returns that
	// screen.
	static string FightUntil(PlayerRun player, string text)
	{
		return player.Until(text, "tap UI_SkillBtn_1", "wait 0.1");
	}

	// A new tower run from floor 1: two floors offline, then Next enters the event floor (3) that the server named.
	static void ToTheEventFloor(PlayerRun player)
	{
		Tap(player, "_unlimitedTowerBtn", "_textMyRank: Rank: ");
		player.Send("tap _btnStart");
		Tap(player, "_btnNewGame", "[OnTouch]");
		player.Send("tap OnTouch");
		player.Send("tap OnTouch");
		string first = player.Send("tap OnTouch");
		Assert.Contains("[UI_TitleMessage(Clone)] button: Floor 1", first);
		Assert.Contains("[_btnTimer] button: 0:59", first);

		for (int floor = 1; floor < 3; ++floor) {
			if (floor > 1)
				Assert.Contains("[UI_TitleMessage(Clone)] button: Floor " + floor, player.Send("wait 0.5"));
			FightUntil(player, "The boss has appeared!");
			string result = FightUntil(player, "[_btnTitle] button: Floor " + floor + " Clear!");
			// offline floors pay 100 gold and one for each second left (twice on every fifth)
			int rest = int.Parse(Regex.Match(result, @"_textRestTime: Time Left: 0 min (\d+) sec").Groups[1].Value);
			Assert.Contains("[_btnReward] button: " + (100 + rest) + " [#F0F0F0]Gold", result);
			if (floor < 2)
				player.Send("tap _btnNext");
		}
		// the server named floor 3 an event floor: Next enters a tower room for it (the title comes with the
		// room's answer)
		player.Send("tap _btnNext");
		WaitUntil(player, "[UI_TitleMessage(Clone)] button: Event Floor!", "wait 0.1");
	}

	[Fact]
	public void TowerFloorsRunOnTheirTimerAndTheThirdGoesOnlineAsTheEventFloor()
	{
		Online((player, server) => {
			ToTheEventFloor(player);
			// the event floor runs on the server's clock (its minute, not the level's own start time) with the
			// mobs the server brings: when its time runs out there, the floor ends unfinished (the timer shows the
			// server's minute once its sync comes)
			var minute = new Regex(@"\[_btnTimer\] button: (0:5\d|1:00)");
			Assert.Matches(minute, player.Until(minute));
			WaitUntil(player, "target: UndeadDog(Clone)", "wait 0.2");
			server.TimeOutTowerEvents();
			WaitUntil(player, "_itemPickUpDisplay: Stage failed.", "wait 0.2");
			WaitUntil(player, "_textMessage: Failed at floor 3.", "wait 0.2");

			// the results went to the server: best score and rank in the tower menu
			player.Run("wait 4", "tap _gameLogo");
			string menu = Tap(player, "_unlimitedTowerBtn", "_textMyRank: Rank: ");
			Assert.Contains("_textCurLevel: Floor 2", menu);
			Assert.Matches(@"_textBestScore: Score: 2\d\d\d", menu);
			Assert.Contains("_textMyRank: Rank: 1", menu);
			// the run would go on after the last cleared floor; a new run's first result offers Exit: back to the
			// tower menu
			Assert.Contains("[_btnContinueGame] button: Continue (Floor 3)", player.Send("tap _btnStart"));
			Tap(player, "_btnNewGame", "[UI_TitleMessage(Clone)] button: Floor 1");
			FightUntil(player, "[_btnGiveUp] button: Exit");
			Assert.Contains("_textTitle: Unlimited Tower", Tap(player, "_btnGiveUp", "_textMyRank: Rank: "));
		});
	}

	[Fact]
	public void TheEventFloorIsClearedWhenItsMobsFallWithTheServersBonusThenTheNextFloorIsOffline()
	{
		Online((player, server) => {
			ToTheEventFloor(player);
			FightUntil(player, "[_btnTitle] button: Floor 3 Clear!");
			// the bonus comes from the server (its answer after the blows sent before): 100 gold a floor
			Assert.Contains("[_btnReward] button: 300 [#F0F0F0]Gold", WaitUntil(player, "[_btnReward] button: 300 "));
			player.Send("tap _btnNext");
			Assert.Contains("[UI_TitleMessage(Clone)] button: Floor 4", player.Send("wait 0.5"));
		});
	}

	[Fact]
	public void TowerAndDeathMatchRankingRewardsAreShownAndPaidInBP()
	{
		Online((player, server) => {
			Rank(server, 0, "Alice", 1, 5000);
			Rank(server, 0, "Robin", 2, 3000);
			Rank(server, 1, "Robin", 2, 20);
			server.EndRankingSeason();
			// floor 12 the last cleared: the reward resets it
			player.Stop();
			SinglePlayTests.WithSave(player.Folder, () => { PridaRix.ZensaDexData.UpdateTowerLevelScore(12, 12000); return 0; });
			player.Run("wait 4", "tap _gameLogo");
			string menu = Tap(player, "_unlimitedTowerBtn", "Receive Reward");
			Assert.Contains("_textCurLevel: Floor 12", menu);
			Assert.Contains("_textDesc: Rank 2 reward", menu);
			Assert.Contains("[icon_BP]", menu);
			Assert.Contains("_btnOK] button: Receive Reward", menu);
			string paid = Tap(player, "_btnOK", "The tower level has been reset.");
			Assert.Contains("_textBP: 200", paid);
			Assert.Contains("_textCurLevel: Floor 0", paid);
			player.Send("tap _btnOK");

			// the death match's (first of its table), after a restart in another language: the ranking knows
			// the character by its account and number, not by the name it was ranked under
			player.Run("wait 4", "tap _gameLogo", "tap OnBtnOption", "tap _rdoLang_Japanese", "key escape");
			string dm = Tap(player, "_deathMatchBtn", "_textDesc: ");
			Assert.Contains("_textMyRank: 順位: 1", dm);
			Assert.Contains("_textDesc: 1位の報酬", dm);
			Tap(player, "_btnOK", "_textBP: 500");
		});
	}
}
