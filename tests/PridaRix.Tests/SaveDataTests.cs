using System.IO;
using System.Reflection;
using System.Text;
using PridaRix;
using Xunit;

public class SaveDataTests
{
	[Fact]
	public void SaveWrittenEncryptedIsReadBackUnchanged()
	{
		Offline.Start();
		ZensaDexData.DeleteChar(4);
		Assert.True(ZensaDexData.CreateChar(4, TorchItemDef.CharClass.Archer, "Keeper", 0));
		ZensaDexData.Gold = 1234;
		ZensaDexData.Gem = 56;
		ZensaDexData.Flush();

		string path = Path.Combine(Offline.DataDir, "data.jd");
		Assert.True(File.Exists(path + ".bak"));
		Assert.DoesNotContain("Keeper", Encoding.ASCII.GetString(File.ReadAllBytes(path)));

		// As after a restart: the data is loaded from the file again.
		typeof(ZensaDexData).GetField("_inited", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		ZensaDexData.Gold = 1;
		string error = null;
		Assert.Equal(ZensaDexData.GameDataError.e_OK, ZensaDexData.LoadGameData(ref error));
		Assert.Equal(1234u, ZensaDexData.Gold);
		Assert.Equal(56u, ZensaDexData.Gem);
		Assert.Equal("Keeper", ZensaDexData.GetCharData(4).name);
		Assert.Equal((uint)TorchItemDef.CharClass.Archer, ZensaDexData.GetCharData(4).classType);
	}

	[Fact]
	public void SettingsAreKeptInThePrefs()
	{
		Offline.Start();
		ZensaDexData.Settings_BgSound = false;
		ZensaDexData.Settings_Lang = (int)TorchStringTable.LangID.e_Japanese;
		ZensaDexData.FlushSettings();
		Assert.False(ZensaDexData.Settings_BgSound);
		Assert.Equal((int)TorchStringTable.LangID.e_Japanese, ZensaDexData.Settings_Lang);
		Assert.Contains("bg_sound", File.ReadAllText(Path.Combine(Offline.DataDir, "playerprefs.txt")));
		ZensaDexData.Settings_BgSound = true;
		Assert.True(ZensaDexData.Settings_BgSound);
	}
}
