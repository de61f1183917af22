using System;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

// The account and server-save jobs, from the start program against the stand-in server (in this process, on the
// ports the game uses).
public class AccountTests
{
	// The server on the game's ports; another run may still hold them for a moment.
	static GameServer.Server StartServer()
	{
		for (int i = 0; ; ++i) {
			try {
				return GameServer.Server.Start();
			}
			catch (SocketException) when (i < 100) {
				Thread.Sleep(300);
			}
		}
	}

	// Waits (short simulated waits, a real moment each) until the screen shows the text; the server's answers take
	// real time.
	static string Until(PlayerRun player, string text)
	{
		return player.Until(text);
	}

	// A device with the account setting on: the first start makes the install (and its prefs), then the device
	// setting "accbase" is set in the engine's prefs file, as the game has no way to set it.
	static void AccountDevice(PlayerRun player)
	{
		player.Start();
		player.Send("wait 4");
		player.Stop();
		File.AppendAllText(Path.Combine(player.Folder, "playerprefs.txt"), "accbase\t1\n");
	}

	// From the start through the login dialog (id test99) until the screen shows the text.
	static string Login(PlayerRun player, string until)
	{
		player.Start();
		player.Send("wait 4");
		string dialog = player.Send("tap _gameLogo");
		Assert.Contains("[_editId] field: test99", dialog);
		Assert.Contains("[_editIp] field: 127.0.0.1", dialog);
		player.Send("tap OnBtnLogin");
		return Until(player, until);
	}

	// Creates an archer of that name, which in account mode goes through the server: waits until the screen shows
	// the text, by default the new character in the list.
	static string Create(PlayerRun player, string name, string until = null)
	{
		player.Send("tap _btnArcher");
		player.Send("tap _btnSelect");
		player.Send("type _textName " + name);
		player.Send("tap _btnCreate");
		return Until(player, until ?? "_textCharName: " + name);
	}

	[Fact]
	public void AccountLoginStartsFreshThenLoadsTheCharactersFromTheServer()
	{
		GameServer.Server server = StartServer();
		try {
			using (var first = new PlayerRun())
			using (var second = new PlayerRun()) {
				AccountDevice(first);
				// no save data on the server: a fresh start, so character creation
				Assert.Contains("[_btnArcher]", Login(first, "[_btnArcher]"));
				Assert.Contains("_textCharName: Robin", Create(first, "Robin"));
				string menu = first.Send("tap _btnSelect");
				Assert.Contains("[_singleBtn]", menu);
				Assert.DoesNotContain("[_saveDataBtn]", menu);

				// another device, same account: the character comes from the server
				AccountDevice(second);
				Assert.Contains("[_singleBtn]", Login(second, "[_singleBtn]"));
				Assert.Contains("_textCharName: Robin", second.Send("tap _charBtn"));

				// the server is gone: the login fails with its message
				server.Stop();
				server = null;
				second.Stop();
				Login(second, "[_btnOK]");
				Assert.Contains("Could not connect to the server.", Until(second, "Could not connect"));
			}
		}
		finally {
			server?.Stop();
		}
	}

	[Fact]
	public void CharactersAreCreatedAndDeletedThroughTheServer()
	{
		GameServer.Server server = StartServer();
		try {
			using (var first = new PlayerRun())
			using (var second = new PlayerRun()) {
				AccountDevice(first);
				Login(first, "[_btnArcher]");
				Create(first, "Robin");
				first.Send("tap Slot2/Btn_Add");
				Assert.Contains("This name is already in use.", Create(first, "Robin", "already in use"));
				first.Send("tap _btnOK");
				first.Send("type _textName Conan");
				first.Send("tap _btnCreate");
				Assert.Contains("_textCharName: Conan", Until(first, "_textCharName: Conan"));

				first.Send("tap OnBtnCharDelete");
				string code = Regex.Match(first.Send("tap _btnOK"), @"Type (\d+) to delete").Groups[1].Value;
				first.Send("type _inputCharName " + code);
				first.Send("tap _btnOK");
				Assert.Contains("_textCharName: Robin", Until(first, "_textCharName: Robin"));

				AccountDevice(second);
				Login(second, "[_singleBtn]");
				string list = second.Send("tap _charBtn");
				Assert.Contains("_textCharName: Robin", list);
				// the second slot is empty again: it opens character creation
				Assert.Contains("[_btnArcher]", second.Send("tap Slot2"));
			}
		}
		finally {
			server.Stop();
		}
	}

	[Fact]
	public void TheStageResultIsUploadedAndAFailedUploadOffersRetryOrLater()
	{
		GameServer.Server server = StartServer();
		try {
			using (var first = new PlayerRun())
			using (var second = new PlayerRun()) {
				AccountDevice(first);
				Login(first, "[_btnArcher]");
				Create(first, "Robin");
				foreach (string command in new[] { "tap _btnSelect", "tap _singleBtn", "tap _dialogStageInfo_StartGame", "wait 3",
					"tap OnTouch", "tap OnTouch", "tap OnTouch" })
					first.Send(command);
				// the server goes away during the stage
				server.Stop();
				server = null;
				first.Until("[_nextBtn]", "tap UI_SkillBtn_1");
				string failed = Until(first, "could not be saved");
				Assert.Contains("The data could not be saved to the server.", failed);
				Assert.Contains("[_btnOK] button: Retry", failed);
				Assert.Contains("[_btnCancel] button: Later", failed);

				// back again: the retry uploads the character with its stage; read once the game's waits for the
				// connection and for the answer (five seconds each) are over, when a failed retry asks again
				server = StartServer();
				first.Send("tap _btnOK");
				string saved = first.Send("wait 15");
				Assert.DoesNotContain("could not be saved", saved);
				Assert.Contains("[_nextBtn]", saved);

				AccountDevice(second);
				Login(second, "[_singleBtn]");
				Assert.Contains("_textCharName: Robin", second.Send("tap _charBtn"));
			}
		}
		finally {
			server?.Stop();
		}
	}

	[Fact]
	public void PauseFromAndroidSavesTheDirtyCharacterAndResumes()
	{
		GameServer.Server server = StartServer();
		try {
			using (var first = new PlayerRun())
			using (var second = new PlayerRun()) {
				AccountDevice(first);
				Login(first, "[_btnArcher]");
				Create(first, "Robin");
				first.Send("tap _btnSelect");
				first.Send("tap _btnSkill");
				first.Send("tap ar_skill_trishot");
				first.Send("tap _btnBuyByGem");
				Assert.Contains("[ar_skill_trishot] button: [#999999]Triple Shot Lv.1/4 [Equipped]", Until(first, "Triple Shot Lv.1/4"));
				// the skill is only marked for the next save; Android's onPause saves it
				Assert.Contains("sent onPause to RalratiaManager", first.Send("android onPause"));
				first.Send("wait 1");
				Assert.Contains("sent onResume to RalratiaManager", first.Send("android onResume"));
				Assert.Contains("[ar_skill_trishot]", first.Send("show"));

				AccountDevice(second);
				Login(second, "[_singleBtn]");
				string skills = second.Send("tap _btnSkill");
				Assert.Contains("[ar_skill_trishot] button: [#999999]Triple Shot Lv.1/4 [Equipped]", skills);
				Assert.Contains("_textGem: 4", skills);
			}
		}
		finally {
			server.Stop();
		}
	}

	[Fact]
	public void SaveDataIsSavedToTheServerAndRestoredFromIt()
	{
		GameServer.Server server = StartServer();
		try {
			using (var player = new PlayerRun()) {
				player.Start();
				foreach (string command in PlayerRun.NewCharacter)
					player.Send(command);
				string dialog = player.Send("tap _saveDataBtn");
				Assert.Contains("[_btnSave] button: Save", dialog);
				Assert.Contains("[_btnLoad] button: Restore", dialog);
				player.Send("tap _btnSave");
				Assert.Contains("Your data was saved.", Until(player, "Your data was saved."));
				player.Send("tap _btnClose");

				// a second character, only on the device
				player.Send("tap _charBtn");
				player.Send("tap Slot2/Btn_Add");
				player.Send("tap _btnBerserker");
				player.Send("tap _btnSelect");
				player.Send("type _textName Conan");
				player.Send("tap _btnCreate");
				player.Send("tap _btnSelect");

				player.Send("tap _saveDataBtn");
				player.Send("tap _btnLoad");
				string ask = Until(player, "Restore these characters?");
				Assert.Contains("Robin  Archer Level 1", ask);
				Assert.DoesNotContain("Conan", ask);
				player.Send("tap _btnOK");
				Until(player, "[_singleBtn]");
				Assert.Contains("_textCharName: Robin", player.Send("tap _charBtn"));
				Assert.DoesNotContain("Conan", player.Send("tap Slot2"));
			}
		}
		finally {
			server.Stop();
		}
	}

	[Fact]
	public void NoticesOfTheServerAreShown()
	{
		GameServer.Server server = StartServer();
		server.SetGameNotice("Maintenance on Monday");
		try {
			using (var player = new PlayerRun()) {
				player.Start();
				foreach (string command in PlayerRun.NewCharacter)
					player.Send(command);
				// the game notice comes with the shop login and shows when the menu is built again: after a stage,
				// here one given up at once. (Any notice shown marks the game notice shown too: it comes first.)
				player.Send("tap _singleBtn");
				player.Send("tap _dialogStageInfo_StartGame");
				player.Send("wait 3");
				foreach (string command in new[] { "tap OnTouch", "tap OnTouch", "tap OnTouch", "tap _btnPause" })
					player.Send(command);
				Assert.Contains("_textMessage: Maintenance on Monday", player.Send("tap _btnMainMenu"));
				player.Send("tap _btnClose");
				player.Send("key escape");

				server.SetNotice(obritia.Common.NoticeType.eMODE_NOTICE, "Double gold in all stages");
				server.SetNotice(obritia.Common.NoticeType.BossRaid, "The raid boss is awake");
				player.Send("tap _singleBtn");
				Assert.Contains("_textMessage: Double gold in all stages", Until(player, "Double gold"));
				player.Send("tap _btnClose");
				player.Send("key escape");
				player.Send("tap _bossRaidBtn");
				Assert.Contains("_textMessage: The raid boss is awake", Until(player, "raid boss is awake"));
			}
		}
		finally {
			server.Stop();
		}
	}

	[Fact]
	public void AnOperatorGiftIsShownAndReceivedButTheFreeGemOfferPaysNothing()
	{
		GameServer.Server server = StartServer();
		try {
			// the first account of the server (this device's shop login) gets usn 1000
			server.QueueGift(1000, 900006, 10, "A gift from the team");
			using (var player = new PlayerRun()) {
				player.Start();
				foreach (string command in PlayerRun.NewCharacter)
					player.Send(command);
				string gift = Until(player, "A gift from the team");
				Assert.Contains("A gift from the team", gift);
				player.Send("tap _btnReceive");
				// the gift goes once the server has given it
				string menu = player.Until(new Regex(@"^(?![\s\S]*A gift from the team)[\s\S]*\[_singleBtn\]"));
				Assert.DoesNotContain("A gift from the team", menu);
				Assert.Contains("_textGem: 15", player.Send("tap _btnSkill"));

				// the SDK reports a free gem offer done; the server's check says unpaid. Back in the main menu, its gift
				// check (answered after that one) shows another gift, queued now, which is left untaken.
				server.QueueGift(1000, 900006, 10, "Another gift");
				Assert.Contains("sent onGetGift to RalratiaManager", player.Send("android onGetGift {\"cpi\":1}"));
				player.Send("key escape");
				Until(player, "Another gift");
				player.Send("key escape");
				Assert.Contains("_textGem: 15", player.Send("tap _btnSkill"));

				// taken once: not offered again, while the other gift is (the main menu checks for gifts when it is
				// entered from another menu)
				Assert.DoesNotContain("A gift from the team",
					player.Run("wait 4", "tap _gameLogo", "tap _btnSkill", "key escape", "until Another gift"));
			}
		}
		finally {
			server.Stop();
		}
	}

	// The publisher SDK's test screen, started by name: its buttons reach the SDK stand-in, and a purchase there is
	// not paid, so the count stays.
	[Fact]
	public void SdkTestScreenButtonsReachTheSdkStandIn()
	{
		using (var player = new PlayerRun()) {
			string first = player.Start("Test_");
			Assert.Contains("m_Text: 0123456789abcdef0123456789abcdef", first);
			Assert.Contains("[full Banner 1] button", first);
			Assert.Contains("[Item Buy - 1] button", first);
			Assert.Contains("[iOS SDK] showBannerID 1158\n", player.Send("tap full Banner 1"));
			string buy = player.Send("tap Item Buy - 1");
			Assert.Contains("[iOS SDK] requestProductData 0: not paid", buy);
		}
	}
}
