/*
 * Holds game-wide constants, prices and the settings of the current session, such as room type,
 * stage and scene, in one component that survives scene loads. Awake registers the singleton and
 * applies start-from-game-scene overrides from TorchStaticConfig. It then reads the first row of
 * "ConfigTable" from the assigned text asset into versions_ and two static gem prices, and finally
 * sets AvailLevel from the level-up table. The Is… methods classify the current _roomType for
 * other code, such as the menu choice in AutoSaveManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using obritia.Game;

public class JDConfig : MonoBehaviour
{
	/// <summary>
	/// The members follow the column order that Awake reads from the first ConfigTable row, indexes
	/// 0 through 8.
	/// </summary>
	private enum VersionDataRow
	{
		e_ClientVerRow,
		e_SaveDataVerRow,
		e_ResurrectGemRow,
		e_TowerKeyPriceGemRow,
		e_ItemDataTableVerRow,
		e_PCLevelTableVerRow,
		e_MobLevelTableVerRow,
		e_SkillLevelTableVerRow,
		e_StageTableVerRow
	}

	public class Versions
	{
		public uint clientVer_;

		public uint saveDataVer_;

		public uint itemDataTableVer_;

		public uint pcLevelTableVer_;

		public uint mobLevelTableVer_;

		public uint skillLevelTableVer_;

		public uint stageTableVer_;
	}

	public enum PlatformType
	{
		e_GoolePlay,
		e_AppStore
	}

	public const uint RankTable_TowerScore = 0u;

	public const uint RankTable_DeathMatchScore = 1u;

	public const uint RankTable_DeathMatchKillDeath = 2u;

	public const uint ResurrectBonusTime = 30u;

	public const uint BreakItemGoldPrice = 100u;

	public const uint ExtendInvenGoldPriceUnit = 250u;

	public const uint InitialInvenSize = 20u;

	public const uint MaxInvenSizeLimit = 50u;

	public const uint TowerClearBonusGold = 100u;

	public const uint TowerMaxKeyCount = 10u;

	public const uint TowerKeyBundleCount = 5u;

	public const uint TowerElevator31KeyCount = 2u;

	public const uint TowerElevator61KeyCount = 3u;

	/// <summary>
	/// These are static rather than const so Awake can replace the defaults of 3 and 5 with values
	/// from ConfigTable.
	/// </summary>
	public static uint ResurrectGemPrice = 3u;

	public static uint TowerKeyPriceGem = 5u;

	public const float DeathMatchMinSlowFactor = 0.7f;

	public const string GameVersion = "1.2.0";

	public const uint ComVersion = 119u;

	public const uint DataVersion = 1u;

	public const uint MaxSlotNo = 4u;

	public const uint BossRaidKeyPriceGem = 1u;

	public const uint BossRaidResurrectGem = 1u;

	public const int BossRaidResurrectTimeout = 20;

	public const uint HealthPotionPrice = 150u;

	public const uint ManaPotionPrice = 200u;

	public const float ExpBoosterDuration = 3600f;

	private static JDConfig _instance;

	public TextAsset _assetConfig;

	[HideInInspector]
	public string _id;

	[HideInInspector]
	public bool _isNetworkPlay;

	public uint _roomNo;

	[HideInInspector]
	public RoomType _roomType;

	public uint _stageNo;

	public bool _testDirectEnterScene;

	public bool _inGameSaveAlways;

	public uint _levelIndex = 101u;

	[HideInInspector]
	public bool _menuPhase = true;

	public string _sceneName = "TorchLight_level_lava_sample";

	public string _menuName = string.Empty;

	public uint AvailSlotNo = 4u;

	public bool AvailBossRaid = true;

	public uint AvailStage = 60u;

	public uint AvailLevel = 60u;

	public JDConfig.Versions versions_ = new JDConfig.Versions();

	/// <summary>
	/// Unlike AutoSaveManager.Instance, this never creates a component. It returns null when no
	/// JDConfig exists in the scene.
	/// </summary>
	public static JDConfig Instance
	{
		get
		{
			if (JDConfig._instance == null)
			{
				JDConfig._instance = (UnityEngine.Object.FindObjectOfType(typeof(JDConfig)) as JDConfig);
				if (JDConfig._instance == null)
				{
					return null;
				}
			}
			return JDConfig._instance;
		}
	}

	private void Awake()
	{
		JDConfig._instance = this;
		// Both the GameObject and the component are kept across scene loads, so the room type and
		// session fields outlive scene changes.
		UnityEngine.Object.DontDestroyOnLoad(base.transform.gameObject);
		UnityEngine.Object.DontDestroyOnLoad(this);
		// When the game started from a game scene, the scene name and level index come from
		// TorchStaticConfig instead of the serialized values.
		if (TorchStaticConfig._startFromGameScene)
		{
			this._testDirectEnterScene = true;
			this._sceneName = TorchStaticConfig._gameSceneName;
			this._levelIndex = TorchStaticConfig._startLevelIndex;
		}
		TorchStaticConfig._startFromGameSceneOK = true;
		PridaRix.CSVTableReader reader = new PridaRix.CSVTableReader(this._assetConfig.text);
		List<List<object>> table = reader.GetTable("ConfigTable");
		// Only the first row is read, because the break ends the loop. An empty table leaves the
		// versions at 0 and the gem prices at their defaults. Each cell is formatted to a string
		// and then parsed, so a cell that is not a non-negative number makes uint.Parse throw
		// during Awake.
		foreach (List<object> current in table)
		{
			this.versions_.clientVer_ = uint.Parse(string.Format("{0}", current[0]));
			this.versions_.saveDataVer_ = uint.Parse(string.Format("{0}", current[1]));
			JDConfig.ResurrectGemPrice = uint.Parse(string.Format("{0}", current[2]));
			JDConfig.TowerKeyPriceGem = uint.Parse(string.Format("{0}", current[3]));
			this.versions_.itemDataTableVer_ = uint.Parse(string.Format("{0}", current[4]));
			this.versions_.pcLevelTableVer_ = uint.Parse(string.Format("{0}", current[5]));
			this.versions_.mobLevelTableVer_ = uint.Parse(string.Format("{0}", current[6]));
			this.versions_.skillLevelTableVer_ = uint.Parse(string.Format("{0}", current[7]));
			this.versions_.stageTableVer_ = uint.Parse(string.Format("{0}", current[8]));
			break;
		}
		// AvailLevel is overwritten here, so its serialized value of 60 only lasts until Awake
		// runs.
		this.AvailLevel = PridaRix.JDLevelUpTable.GetMaxLevel();
	}

	public bool IsSingleNormal()
	{
		return this._roomType == RoomType.ROOMTYPE_SINGLE_NORMAL;
	}

	public bool IsPVP()
	{
		return this._roomType == RoomType.ROOMTYPE_PVP;
	}

	/// <summary>
	/// Three room types count as time attack, including the unlimited tower. For that room this
	/// returns true while IsSingleTimeAttack and IsMultiTimeAttack are both false.
	/// </summary>
	public bool IsTimeAttack()
	{
		return this._roomType == RoomType.ROOMTYPE_SINGLE_TIME_ATTACK || this._roomType == RoomType.ROOMTYPE_MULTI_TIME_ATETACK || this._roomType == RoomType.ROOMTYPE_UNLIMITED_TOWER;
	}

	public bool IsSingleTimeAttack()
	{
		return this._roomType == RoomType.ROOMTYPE_SINGLE_TIME_ATTACK;
	}

	public bool IsMultiTimeAttack()
	{
		return this._roomType == RoomType.ROOMTYPE_MULTI_TIME_ATETACK;
	}

	public bool IsUnlimitTower()
	{
		return this._roomType == RoomType.ROOMTYPE_UNLIMITED_TOWER;
	}

	public bool IsBossRaid()
	{
		return this._roomType == RoomType.ROOMTYPE_BOSSRAID;
	}
}
