using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// The first-run jobs, from the start program as a new user plays them.
public class StartTests
{
	[Fact]
	public void LaunchShowsTheLogosThenTheTitleAndEscapeAsksToExit()
	{
		using (var player = new PlayerRun()) {
			Assert.Contains("[_publisherLogo]", player.Start());
			Assert.Contains("[_booleanLogo]", player.Send("wait 1"));
			string title = player.Send("wait 2");
			Assert.Contains("_textVersion: v 1.2.0", title);
			Assert.Contains("[_gameLogo]", title);
			Assert.Contains("Touch the screen", title);
			// the menu's buttons lie hidden until a menu shows them
			Assert.DoesNotContain("[_btnShop]", title);
			Assert.Contains("Exit the game?", player.Send("key escape"));
			player.Send("tap _btnOK");
			player.Stop();
			Assert.Contains("(the game asked to quit)", player.Output.ToString());
		}
	}

	[Fact]
	public void TouchToStartCreatesTheSaveAndReadsItOnTheNextRun()
	{
		using (var player = new PlayerRun()) {
			player.Start();
			player.Send("wait 4");
			Assert.Contains("[_btnArcher]", player.Send("tap _gameLogo"));
			string save = Path.Combine(player.Folder, "data.jd");
			Assert.True(File.Exists(save));

			foreach (string command in PlayerRun.NewCharacter)
				player.Send(command);
			Assert.True(File.Exists(save + ".bak"));
			Assert.DoesNotContain("Robin", File.ReadAllText(save));

			player.Run("wait 4", "tap _gameLogo");
			string menu = player.After("tap _gameLogo");
			Assert.Contains("[_singleBtn]", menu);
			Assert.DoesNotContain("[_btnArcher]", menu);
		}
	}

	[Fact]
	public void CreateCharacterRefusesBadNamesAndSavesTheGoodOne()
	{
		using (var player = new PlayerRun()) {
			player.Start();
			player.Send("wait 4");
			player.Send("tap _gameLogo");
			Assert.Contains("Berserker: strong attacks", player.Send("tap _btnBerserker"));
			player.Send("tap _btnSelect");
			player.Send("type _textName ab");
			Assert.Contains("A name has 4 to 10 letters or digits.", player.Send("tap _btnCreate"));
			player.Send("tap _btnOK");
			Assert.Contains("A name has 4 to 10 letters or digits.", player.Send("type _textName abcdefghijklm"));
			player.Send("tap _btnOK");
			player.Send("type _textName ab!cd");
			Assert.Contains("The name cannot contain special characters.", player.Send("tap _btnCreate"));
			player.Send("tap _btnOK");
			player.Send("type _textName Conan");
			string list = player.Send("tap _btnCreate");
			Assert.Contains("_textCharName: Conan", list);
			Assert.Contains("Berserker Level 1", list);
			Assert.Contains("_textCharName: Conan", player.Run("wait 4", "tap _gameLogo", "tap _charBtn"));
		}
	}

	[Fact]
	public void CharacterListSelectsAndDeletesOnlyWithTheCode()
	{
		using (var player = new PlayerRun()) {
			player.Start();
			foreach (string command in PlayerRun.NewCharacter)
				player.Send(command);
			player.Send("tap _charBtn");
			player.Send("tap Slot2/Btn_Add");
			player.Send("tap _btnBerserker");
			player.Send("tap _btnSelect");
			player.Send("type _textName Conan");
			player.Send("tap _btnCreate");
			Assert.Contains("Archer Level 1", player.Send("tap Slot1"));
			string slots = player.Send("tap Slot2");
			Assert.Contains("Berserker Level 1", slots);
			// each slot shows its character's name
			Assert.Contains("[Slot1] button: Robin", slots);
			Assert.Contains("[Slot2] button: Conan", slots);
			// a delete on another slot, cancelled, leaves the selection as it was
			player.Send("tap Slot1");
			player.Send("tap Slot2/Btn_Delete");
			player.Send("tap _btnCancel");
			Assert.Contains("_textCharName: Conan", player.Send("tap Slot2"));

			player.Send("tap OnBtnCharDelete");
			string code = Regex.Match(player.Send("tap _btnOK"), @"Type (\d+) to delete").Groups[1].Value;
			player.Send("type _inputCharName 0" + code);
			Assert.Contains("The character could not be deleted.", player.Send("tap _btnOK"));
			player.Send("tap _btnOK");
			Assert.Contains("_textCharName: Conan", player.Send("tap Slot2"));

			player.Send("tap OnBtnCharDelete");
			code = Regex.Match(player.Send("tap _btnOK"), @"Type (\d+) to delete").Groups[1].Value;
			player.Send("type _inputCharName " + code);
			player.Send("tap _btnOK");
			Assert.DoesNotContain("Conan", player.Run("wait 4", "tap _gameLogo", "tap _charBtn", "tap Slot2"));
		}
	}

	[Fact]
	public void MainMenuButtonsOpenTheirMenus()
	{
		using (var player = new PlayerRun()) {
			player.Start();
			foreach (string command in PlayerRun.NewCharacter)
				player.Send(command);
			Assert.Contains("[_dialogStageInfo_StartGame]", player.Send("tap _singleBtn"));
			player.Send("key escape");
			string help = player.Send("tap OnBtnHelp");
			Assert.Contains("OnTouch", help);
			player.Send("tap OnTouch");
			player.Send("key escape");
			Assert.Contains("OpenURL: http", player.Send("tap _homepage"));
			Assert.Contains("Settings", player.Send("tap OnBtnOption"));
		}
	}

	[Fact]
	public void SettingsAreSavedAndKeptAfterARestart()
	{
		using (var player = new PlayerRun()) {
			player.Start();
			foreach (string command in PlayerRun.NewCharacter)
				player.Send(command);
			string settings = player.Send("tap OnBtnOption");
			Assert.Contains("_btnBgSoundOnOff: On", settings);
			Assert.Contains("_btnGraphicsQuality: High", settings);
			Assert.Contains("_btnBgSoundOnOff: [#C8C8C8]Off", player.Send("tap _btnBgSound"));
			Assert.DoesNotContain("_btnGraphicsQuality: High", player.Send("tap _btnGraphics"));
			string japanese = player.Send("tap _rdoLang_Japanese");
			Assert.Contains("_textTitle: 設定", japanese);
			Assert.Contains("_btnBgSoundOnOff: [#C8C8C8]オフ", japanese);

			player.Run("wait 4", "tap _gameLogo", "tap OnBtnOption");
			string again = player.After("tap OnBtnOption");
			Assert.Contains("_textTitle: 設定", again);
			Assert.Contains("_btnBgSoundOnOff: [#C8C8C8]オフ", again);
			Assert.DoesNotContain("_btnGraphicsQuality: 高", again);
		}
	}
}
