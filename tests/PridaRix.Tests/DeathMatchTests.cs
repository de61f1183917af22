using System;
using System.Text.RegularExpressions;
using Xunit;

// The death match jobs against the stand-in server, from the start program as new users play them: two
// Player processes are two players. Until plays short waits (by the game's clock, each a real moment) until the
// screen shows what the server's answer brings.
public class DeathMatchTests
{
	static string[] NewCharacter(string name)
	{
		return new[] { "wait 4", "tap _gameLogo", "tap _btnArcher", "tap _btnSelect", "type _textName " + name, "tap _btnCreate", "tap _btnSelect" };
	}

	static PlayerRun Client(string name)
	{
		var player = new PlayerRun();
		player.Start();
		foreach (string command in NewCharacter(name))
			player.Send(command);
		return player;
	}

	// Runs short waits until the screen shows the text (PlayerRun.Until); returns that screen.
	static string Until(PlayerRun player, string text)
	{
		return player.Until(text);
	}

	// Main menu -> login server -> game server by key -> the room list with the death match info.
	static string ToRoomList(PlayerRun player)
	{
		player.Send("tap _deathMatchBtn");
		return Until(player, "_textRoomCount: Room");
	}

	// From the room list back to the main menu (through the login menu, left empty behind it).
	static string ToMainMenu(PlayerRun player)
	{
		player.Send("tap _backButton");
		player.Send("tap _backButton");
		return Until(player, "[_deathMatchBtn]");
	}

	static string CreateRoom(PlayerRun player)
	{
		player.Send("tap _btnEnterRoom");
		player.Send("tap _btnEnterRoomRootCreateRoom");
		player.Send("tap _btnStartGame");
		return Until(player, "_textRoomNo: Room");
	}

	static string SearchRoom(PlayerRun player)
	{
		player.Send("tap _btnEnterRoom");
		player.Send("tap _btnEnterRoomRootJoinRoom");
		return Until(player, "_textRoomNo: Room");
	}

	// The host starts: both count down and load the game; the first game's help pages are closed.
	static void StartGame(PlayerRun host, PlayerRun other)
	{
		Until(host, "[#FFFFFF]Start");
		Assert.Contains("Starts in 5 sec.", host.Send("tap _btnReadyOrStart"));
		Until(other, "Starts in");
		host.Send("wait 5");
		foreach (PlayerRun player in new[] { host, other }) {
			// a new character's first game opens with three help pages
			string screen = Until(player, "[OnTouch]");
			for (int i = 0; i < 5 && screen.Contains("[OnTouch]"); ++i)
				screen = player.Send("tap OnTouch");
		}
	}

	static void WithServer(Action<PlayerRun, PlayerRun> play)
	{
		var server = GameServer.Server.Start();
		try {
			using (PlayerRun a = Client("RobinA"))
			using (PlayerRun b = Client("RobinB")) {
				play(a, b);
			}
		}
		finally {
			server.Stop();
		}
	}

	[Fact]
	public void MainMenuDeathMatchLogsInAndShowsTheRoomList()
	{
		using (PlayerRun a = Client("RobinA")) {
			// no server: the login waits on its connecting dialog, whose Cancel goes back
			Assert.Contains("Connecting to the game server...", a.Send("tap _deathMatchBtn"));
			Assert.Contains("Connecting to the game server...", a.Send("wait 2"));
			Assert.Contains("[_deathMatchBtn]", a.Send("tap _btnCancel"));

			var server = GameServer.Server.Start();
			try {
				// the game servers are down: the login server lists none, and the connect fails
				server.SetGameServersDown(true);
				a.Send("tap _deathMatchBtn");
				Until(a, "_textMessage: Could not connect to the server.");
				a.Send("tap _btnOK");
				Until(a, "[_deathMatchBtn]");
				server.SetGameServersDown(false);

				string list = ToRoomList(a);
				Assert.Contains("_textTitle: Death Match", list);
				Assert.Contains("_textRoomCount: Room 0", list);
				Assert.Contains("[_btnEnterRoom] button: Enter Room", list);
				Assert.Contains("[_btnFriendlyMatch] button: Friendly Match", list);
				Assert.Contains("_textMyRank: Rank: No ranking yet.", Until(a, "_textMyRank"));

				// the server goes down under the list: the player is told, and OK goes back to the main menu
				server.Stop();
				server = null;
				Until(a, "A player has left the game.");
				a.Send("tap _btnOK");
				Until(a, "[_deathMatchBtn]");
			}
			finally {
				if (server != null)
					server.Stop();
			}
		}
	}

	[Fact]
	public void CreateSearchJoinAndFriendlyMatchByRoomNumber()
	{
		WithServer((a, b) => {
			ToRoomList(a);
			string lobby = CreateRoom(a);
			Assert.Contains("_textRoomNo: Room 1", lobby);
			Assert.Contains("_textGameType: Death Match", lobby);
			Assert.Contains("_textTime: 5 min", lobby);
			Assert.Contains("_textPoint: 30", lobby);

			Assert.Contains("[room_1] button: Room 1  Arena  1/6  Waiting...", ToRoomList(b));
			lobby = SearchRoom(b);
			Assert.Contains("_textRoomNo: Room 1", lobby);
			Assert.Contains("_textName: RobinA", lobby);
			Assert.Contains("_textName: RobinB", lobby);

			// leave, then join from the list
			b.Send("tap _backButton");
			Assert.Contains("[room_1] button: Room 1  Arena  1/6", Until(b, "[room_1]"));
			b.Send("tap room_1");
			Assert.Contains("_textRoomNo: Room 1", Until(b, "_textRoomNo"));
			b.Send("tap _backButton");
			Until(b, "[_btnFriendlyMatch]");

			// a friendly match room that doesn't exist is refused
			b.Send("tap _btnFriendlyMatch");
			b.Send("tap _btnEnterFriendlyRoom");
			b.Send("type _editRoomNo 77");
			b.Send("tap _btnConfirmEnterFriendlyRoom");
			Until(b, "No room was found.");
			b.Send("tap _btnOK");

			// an ordinary room entered by its number stays a death match
			b.Send("tap _btnFriendlyMatch");
			b.Send("tap _btnEnterFriendlyRoom");
			b.Send("type _editRoomNo 1");
			b.Send("tap _btnConfirmEnterFriendlyRoom");
			Assert.Contains("_textGameType: Death Match", Until(b, "_textRoomNo: Room 1"));
			b.Send("tap _backButton");
			Until(b, "[_btnFriendlyMatch]");

			// the host opens a friendly match; the friend enters by its number
			a.Send("tap _backButton");
			Until(a, "[_btnFriendlyMatch]");
			a.Send("tap _btnFriendlyMatch");
			a.Send("tap _btnCreateFriendlyRoom");
			a.Send("tap _btnStartGame");
			lobby = Until(a, "_textRoomNo: Room");
			Assert.Contains("_textRoomNo: Room 2", lobby);
			Assert.Contains("_textGameType: Friendly Match", lobby);

			Assert.DoesNotContain("[room_2]", b.Send("tap _btnRefresh"));
			b.Send("tap _btnFriendlyMatch");
			b.Send("tap _btnEnterFriendlyRoom");
			b.Send("type _editRoomNo 2");
			b.Send("tap _btnConfirmEnterFriendlyRoom");
			lobby = Until(b, "_textRoomNo: Room 2");
			Assert.Contains("_textGameType: Friendly Match", lobby);
			Assert.Contains("_textName: RobinA", lobby);
		});
	}

	// Both in one room: the host (red) and the other (blue).
	static void ToLobby(PlayerRun host, PlayerRun other)
	{
		ToRoomList(host);
		CreateRoom(host);
		ToRoomList(other);
		SearchRoom(other);
	}

	// The host opens a friendly match room; the other enters it by its number.
	static void ToFriendlyLobby(PlayerRun host, PlayerRun other)
	{
		ToRoomList(host);
		host.Send("tap _btnFriendlyMatch");
		host.Send("tap _btnCreateFriendlyRoom");
		host.Send("tap _btnStartGame");
		Until(host, "_textRoomNo: Room 1");
		ToRoomList(other);
		other.Send("tap _btnFriendlyMatch");
		other.Send("tap _btnEnterFriendlyRoom");
		other.Send("type _editRoomNo 1");
		other.Send("tap _btnConfirmEnterFriendlyRoom");
		Until(other, "_textRoomNo: Room 1");
	}

	// The local player's blows at the one beside it until its screen shows the text.
	static string HitUntil(PlayerRun attacker, string text)
	{
		return attacker.Until(text, "tap UI_SkillBtn_1", "wait 0.3");
	}

	static string HitUntilScore(PlayerRun attacker, uint redScore)
	{
		return HitUntil(attacker, "Text_RedScore: " + redScore);
	}

	[Fact]
	public void LobbyShowsTeamsReadyAndTheHostStartsWithACountdown()
	{
		WithServer((a, b) => {
			ToRoomList(a);
			string lobby = CreateRoom(a);
			// alone: no other team, no start
			Assert.Contains("_textName: RobinA", lobby);
			Assert.Contains("[_btnReadyOrStart] button (disabled)", lobby);

			ToRoomList(b);
			lobby = SearchRoom(b);
			Assert.Contains("_textRedTeamTitle: Red", lobby);
			Assert.Contains("_textBlueTeamTitle: Blue", lobby);
			Assert.Contains("_textName: RobinA", lobby);
			Assert.Contains("_textName: RobinB", lobby);
			Assert.Contains("[_btnReadyOrStart] button (disabled): [#444444]Waiting...", lobby);

			// the other's ready reaches the host, whose start is then offered
			lobby = Until(a, "[#FFFFFF]Start");
			Assert.Contains("_textName: RobinB", lobby);
			Assert.Contains("_textNotice: Press Start.", lobby);

			// the other changes to the host's team: no one is left in blue, so the start is withdrawn; and back
			b.Send("tap OnBtnChangeTeam");
			Until(a, "[#444444]Start");
			// the other's own lobby shows it in red too (its class mark in the second red place) before it changes back
			b.Until(new Regex(@"_btnClass\] button\n  \[_btnReady\] button\n  \[_btnClass\]"));
			b.Send("tap OnBtnChangeTeam");
			Until(a, "[#FFFFFF]Start");

			// the one who leaves is gone from the host's lobby, whose start is withdrawn
			b.Send("tap _backButton");
			Assert.DoesNotContain("RobinB", Until(a, "[#444444]Start"));
			SearchRoom(b);

			// the start: a countdown on both, then the game on both
			StartGame(a, b);
			Assert.Contains("[UI_SkillBtn_1]", a.Send("show"));
			Assert.Contains("[UI_SkillBtn_1]", b.Send("show"));
		});
	}

	[Fact]
	public void InGameBothSeeEachOtherHitsKillsResurrectionsAndRevenge()
	{
		WithServer((a, b) => {
			ToLobby(a, b);
			StartGame(a, b);
			// each sees the other come in
			Until(a, "actor: [#FF0000]RobinB");
			Until(b, "actor: [#FF0000]RobinA");
			Assert.Contains("Text_GoalScore: 30", a.Send("show"));

			// a blow: the server's damage is shown to both, and the one hit loses hp
			string hpBefore = b.Send("show");
			Assert.Contains("[UI_HPBar] button (91% shown)", hpBefore);
			string hit = HitUntil(a, "_hitDamagePrefab(Clone)");
			string damage = hit.Substring(hit.IndexOf("_hitDamagePrefab(Clone): ") + 25).Split('\n')[0];
			Until(b, "_hitDamagePrefab(Clone): " + damage);
			Assert.DoesNotContain("[UI_HPBar] button (91% shown)", b.Send("show"));

			// the kill: the score board of both, the kill notice, the victim's resurrect timer
			HitUntilScore(a, 10);
			string victim = Until(b, "Text_RedScore: 10");
			Assert.Contains("act: killed", victim);
			Assert.Contains("target: [#00FF00]RobinB", victim);
			Assert.Contains("Waiting to resurrect...", Until(b, "Waiting to resurrect"));
			Assert.DoesNotContain("Waiting to resurrect", Until(b, "[UI_HPBar] button (91% shown)"));

			// the victim kills back: both see the revenge, its 10 points added to the kill's
			string revenge = HitUntil(b, "Revenge!");
			Assert.Contains("[UI_KillMessage(Clone)] button: Revenge!", revenge);
			Assert.Contains("Text_BlueScore: 20", revenge);
			Assert.Contains("act: killed [#0000FF](Revenge +10)", Until(a, "Text_BlueScore: 20"));
		});
	}

	[Fact]
	public void TheGoalEndsTheMatchWithTheWinnerRewardsAndBackToTheKeptRoom()
	{
		WithServer((a, b) => {
			ToFriendlyLobby(a, b);
			StartGame(a, b);
			HitUntilScore(a, 10);
			Until(b, "[UI_HPBar] button (91% shown)");	// resurrected
			a.Send("wait 3");
			string end = HitUntilScore(a, 30);

			Assert.Contains("Game Set", end + Until(a, "Game Set"));
			Until(a, "button: Win");
			Until(b, "button: Lose");
			// the result: points and battle points by team, the best player's bonus, then a count down
			string won = Until(a, "_textBP: +100(+20)");
			Assert.Contains("_textTitle: [#00FF00]Win![#FFFFFF]", won);
			Assert.Contains("_textRedPoint: 30", won);
			Assert.Contains("_textBP: +30", won);
			Assert.Contains("_textTitle: [#FF0000]Lose![#FFFFFF]", Until(b, "_textBP: +30"));

			// back to the lobby of the same room; the host, back first, may not start before the other is ready
			string lobby = Until(a, "_textRoomNo: Room 1");
			Assert.Contains("_textBP: 120", lobby);	// the battle points are the winner's now
			Assert.Contains("_textGameType: Friendly Match", lobby);
			Until(a, "[#FFFFFF]Start");
			a.Send("tap _btnReadyOrStart");
			a.Send("wait 5");
			Assert.Contains("Not all players are ready.", Until(a, "Not all players are ready."));
			Assert.Contains("_textBP: 30", Until(b, "_textRoomNo: Room 1"));
		});
	}

	[Fact]
	public void RoomChatGlobalChatAndChatSwitchedOff()
	{
		WithServer((a, b) => {
			ToRoomList(a);
			ToRoomList(b);
			// global chat through the shop server: the other's menu shows the latest message
			a.Send("tap _btnChatting");
			// the open dialog shows the lines of the chat channel, also the warning of a line typed too soon
			string open = a.Send("type _chatInput hello everyone");
			Assert.Contains("chat_line: You are in the global chat.\n  chat_line: RobinA: hello everyone", open);
			Assert.Contains("chat_line: You are chatting too fast.", a.Send("type _chatInput again"));
			Until(b, "[_btnRecentChatMessage] button: RobinA: hello everyone");

			// chat off in the settings: the chat button is gone and no message is shown
			ToMainMenu(b);
			b.Send("tap OnBtnOption");
			Until(b, "_textChatOnOff: On");
			b.Send("tap _btnChatting");
			Until(b, "_textChatOnOff: Off");
			b.Send("key escape");
			ToRoomList(b);
			a.Send("wait 4");
			a.Send("type _chatInput anyone there");
			b.Send("wait 1");
			string quiet = b.Send("wait 1");
			Assert.DoesNotContain("anyone there", quiet);
			Assert.DoesNotContain("[_btnChatting]", quiet);

			// back on; room chat through the game server between the two in one room
			ToMainMenu(b);
			b.Send("tap OnBtnOption");
			b.Send("tap _btnChatting");
			Until(b, "_textChatOnOff: On");
			b.Send("key escape");
			a.Send("key escape");
			CreateRoom(a);
			ToRoomList(b);
			SearchRoom(b);
			b.Send("tap _btnChatting");
			b.Send("type _chatInput hi room");
			Until(a, "[_btnRecentChatMessage] button: RobinB: hi room");
		});
	}
}
