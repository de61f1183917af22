// The host's part of the Unity player: the scenes the scripts load and the prefabs they load by name, built
// from the project's own classes with their inspector fields filled (Setup registers them with the engine
// stand-in; Program and the tests use the same builders).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace PridaRixPlayer
{
	public static partial class Scenes
	{
		public const string LogoScene = "JawDropper_Logo";
		public const string StartScene = "JawDropper_Start";
		public const string MenuScene = "JawDropper_Menu";
		public const string GameCommonScene = "JawDropper_GameCommon";
		public const string TowerScene = "Stage_901";
		// the publisher SDK's test screen (an iOS screen no scene of the game holds)
		public const string SdkTestScene = "Test_";

		// TextAsset fields and the data file (001_PridaRix/Resources) each one gets.
		static readonly Dictionary<string, string> DataFiles = new Dictionary<string, string>
		{
			{ "_assetConfig", "ConfigTable" },
			{ "_assetTips", "Tips" },
			{ "_assetServerList", "ServerTable" },
			{ "_assetShopProductTable", "ShopProductTable" },
			{ "_stageTable", "StageTable" },
		};

		// Buttons whose handler is not named after the field ("Class.field" -> method).
		static readonly Dictionary<string, string> ButtonMethods = new Dictionary<string, string>
		{
			{ "LogoSceneHandler._btnPrivacyPolicy", "OnBtnPrivacy" },
			{ "MainMenuController._singleBtn", "OnBtnSinglePlay" },
			{ "MainMenuController._unlimitedTowerBtn", "OnBtnUnlimitedTowerPlay" },
			{ "MainMenuController._deathMatchBtn", "OnBtnDeathMatch" },
			{ "MainMenuController._bossRaidBtn", "OnBtnBossRaid" },
			{ "MainMenuController._charBtn", "OnBtnChangeCharacter" },
			{ "MainMenuController._charRotateBtn", "OnBtnRotateCharacter" },
			{ "MainMenuController._homepage", "OnBtnHomepage" },
			{ "MainMenuController._saveDataBtn", "OnBtnSaveData" },
			{ "CharCreateMenuController._btnAssasin", "OnBtnCreateAssassin" },
			{ "CharCreateMenuController._btnArcher", "OnBtnCreateArcher" },
			{ "CharCreateMenuController._btnBerserker", "OnBtnCreateBerserker" },
			{ "CharCreateMenuController._btnSelect", "OnBtnCharSelect" },
			{ "CharCreateMenuController._btnCreate", "OnBtnPopupCreate" },
			{ "CharMenuController._btnSelect", "OnBtnCharSelect" },
			{ "SinglePlayMenuController._dialogStageInfo_StartGame", "OnBtnStart" },
			{ "SinglePlayMenuController._dialogStageInfo_Normal", "OnBtnSelectNormalMode" },
			{ "SinglePlayMenuController._dialogStageInfo_TimeAttack", "OnBtnSelectTimeAttackMode" },
			{ "GameResultMenuController._nextBtn", "OnBtnNext" },
			{ "PauseMenuController._btnContinue", "OnContinue" },
			{ "PauseMenuController._btnMainMenu", "OnBackToMainMenu" },
			{ "PauseMenuController._btnCamera", "OnBtnCameraMode" },
			{ "TowerResultMenuController._btnGiveUp", "OnBtnExit" },
			{ "BossRaidMenuController._startBtn", "OnBtnStart" },
			{ "MenuManager._btnShop", "OnBtnShop" },
			{ "MenuManager._btnInven", "OnBtnInven" },
			{ "MenuManager._btnSkill", "OnBtnSkill" },
			{ "MenuManager._btnChatting", "OnBtnChatting" },
		};

		// Menus of MenuManager: menu name -> controller class; each prefab is registered as "Menu_<name>".
		static readonly string[,] Menus =
		{
			{ "main", "MainMenuController" },
			{ "char", "CharMenuController" },
			{ "charcreate", "CharCreateMenuController" },
			{ "login", "LoginMenuController" },
			{ "settings", "SettingsMenuController" },
			{ "stage", "SinglePlayMenuController" },
			{ "shop", "InvenMenuController" },
			{ "inven", "InvenMenuController" },
			{ "skill", "SkillMenuController" },
			{ "roomlist", "RoomListMenuController" },
			{ "lobby", "NetworkLobbyMenuController" },
			{ "bossraid", "BossRaidMenuController" },
			{ "unlimitedtower", "UnlimitedTowerMenuController" },
		};

		// Prefabs loaded by name (Resources.Load) -> the class on their root.
		static readonly string[,] Prefabs =
		{
			{ "UI_SimpleModalDialog", "ModalDialogController" },
			{ "UI_LargeModalDialog", "ModalDialogController" },
			{ "UI_dialog_popup_sel", null },
			{ "Dialog_Login", "LoginDialog" },
			{ "Dialog_CharDeleteConfirm", "CharDeleteConfirmDialog" },
			{ "Dialog_SaveData", "SaveDataMgmtDialog" },
			{ "Dialog_Help", "HelpDialog" },
			{ "Dialog_OpGift", "OpGiftNoticeDialog" },
			{ "Dialog_Notice", "GameNoticeDialog" },
			{ "Dialog_Support", "GameNoticeDialog" },
			{ "Dialog_BuyGem", "NotEnoughGemBuyDialog" },
			{ "Dialog_EnterRoom", "EnterRoomDialog" },
			{ "Dialog_FriendlyMatch", "FriendlyMatchDialog" },
			{ "Dialog_RankingReward", "RankingRewardDialog" },
			{ "Dialog_TowerStart", "TowerStartDialog" },
			{ "Dialog_BuyTowerKey", "BuyTowerKeyDialog" },
			{ "Dialog_BreakItemResult", "BreakItemResultDialog" },
			{ "Dialog_SetItemDetail", "SetItemDetailDialog" },
			{ "Dialog_BossRaidRankingReward", "BossRaidRankingRewardDialog" },
			{ "Dialog_BossRaidCommonMenu", "BossRaidCommonMenuController" },
			{ "Dialog_BossRaidResult", "BossRaidResultMenuController" },
			{ "Dialog_DeathMatchResult", "DeathMatchResultMenuController" },
			{ "UI_TowerResultMenu", "TowerResultMenuController" },
			{ "UI_LoadingPage", "TorchLoadingPage" },
			{ "UI_Spinner", null },
			{ "UI_ItemIcon", null },
			{ "UI_NewAnim", null },
			{ "UI_KillMessage", "AudioClipHolder" },
			{ "UI_TitleMessage", null },
			{ "GainedItem", null },
		};

		// Reference fields whose object needs components their type does not say ("Class.field" -> components).
		static readonly Dictionary<string, Type[]> ExtraComponents = new Dictionary<string, Type[]>
		{
			{ "TorchPCLocalController._moveDestIndicator", new[] { typeof(ParticleEmitter) } },
			{ "UIRootController._enemyIndicatorPrefab", new[] { typeof(SimpleSprite) } },
			{ "UIRootController._friendIndicatorPrefab", new[] { typeof(SimpleSprite) } },
			{ "UIRootController._mobHPPrefab", new[] { typeof(UIButton) } },
			{ "UIRootController._hitDamagePrefab", new[] { typeof(MeshRenderer), typeof(SpriteText), typeof(Animation) } },
			{ "UIRootController._timeGainedEffectPrefab", new[] { typeof(ValueGainedEffectHandler) } },
			{ "UIRootController._gainedExpPrefab", new[] { typeof(MeshRenderer), typeof(SpriteText) } },
			{ "UIRootController._partyPCNamePrefab", new[] { typeof(MeshRenderer), typeof(SpriteText) } },
			{ "UIRootController._itemDisplayNamePrefab", new[] { typeof(MeshRenderer), typeof(SpriteText) } },
			{ "UIRootController._itemPickUpDisplay", new[] { typeof(SpriteText) } },
			{ "UIRootController._uiFPS", new[] { typeof(SpriteText) } },
			{ "SkillMenuController._skillRowPrefab", new[] { typeof(UIButton) } },
			{ "RoomListMenuController._roomRowPrefab", new[] { typeof(UIButton) } },
			{ "InvenMenuController._invenItemPrefab", new[] { typeof(UIRadioBtn), typeof(InvenItemController) } },
			{ "InvenMenuController._shopItemPrefab", new[] { typeof(UIListItemContainer), typeof(ShopItemController) } },
		};

		// Children that a class looks up by name on its own object (class -> child names; each gets a button).
		static readonly Dictionary<string, string[]> NamedChildren = new Dictionary<string, string[]>
		{
			{ "PriceController", new[] { "img_unit" } },
		};

		static readonly string[] Races = { "Assassin", "Archer", "Berserker" };

		// The races of the stages' mobs: those the game holds a strategy for (TorchAIStrategy_<Race>), by their ids.
		static List<TorchRaceContext.eRaceID> StageRaces()
		{
			List<TorchRaceContext.eRaceID> races = new List<TorchRaceContext.eRaceID>();
			foreach (TorchRaceContext.eRaceID race in Enum.GetValues(typeof(TorchRaceContext.eRaceID)))
			{
				if (_game.GetType("TorchAIStrategy_" + race.ToString().Substring(2)) != null)
					races.Add(race);
			}
			return races;
		}

		// The race of a stage's mobs: stage N of its kind (index K0N: 101 is stage 1, 902 the second raid stage)
		// takes the Nth of those races from the UndeadDog on, the raid's boss left out.
		static TorchRaceContext.eRaceID StageRace(uint stageIndex)
		{
			List<TorchRaceContext.eRaceID> races = StageRaces();
			races.Remove(RaidBoss);
			int first = races.IndexOf(TorchRaceContext.eRaceID.e_UndeadDog);
			return races[(int)((first + stageIndex % 100 + races.Count - 1) % races.Count)];
		}

		static Assembly _game;

		// Registers the scenes (the logo scene first, build index 0) and the prefabs; sets the folder of the
		// saved files and prefs when given.
		public static void Setup(string persistentDataPath = null)
		{
			_game = typeof(LogoSceneHandler).Assembly;
			if (persistentDataPath != null)
				Engine.PersistentDataPath = persistentDataPath;
			Directory.CreateDirectory(Engine.PersistentDataPath);

			Engine.RegisterScene(LogoScene, BuildLogo);
			Engine.RegisterScene(StartScene, BuildStart);
			Engine.RegisterScene(MenuScene, BuildMenu);
			Engine.RegisterScene(GameCommonScene, BuildGameCommon);
			foreach (string sceneName in StageSceneNames())
			{
				string name = sceneName;
				Engine.RegisterScene(name, () => { if (name == TowerScene) BuildTower(name); else BuildStage(name); });
			}
			Engine.RegisterScene(SdkTestScene, BuildSdkTest);
			Engine.Build(RegisterPrefabs);
		}

		// Loads the first scene (the logo, or the one named).
		public static void Start(string scene = LogoScene)
		{
			Engine.LoadFirstScene(scene);
		}

		// ---- scenes ----

		static GameObject MainCamera()
		{
			GameObject cam = new GameObject("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			return cam;
		}

		// Test_ with its texts, and the SDK's callback receiver pointed at it.
		public static void BuildSdkTest()
		{
			Test_ test = New("Test_", typeof(Test_)).GetComponent<Test_>();
			test.m_Count.text = "count : 0";
			new GameObject("RalratiaiOSListener").AddComponent<RalratiaiOSListener>().m_test = test;
		}

		// A UIManager whose first UI camera is a child "UICamera" (returned).
		static GameObject UICamera()
		{
			GameObject ui = new GameObject("UIManager");
			GameObject uiCam = new GameObject("UICamera");
			uiCam.transform.parent = ui.transform;
			Camera uiCamera = uiCam.AddComponent<Camera>();
			UIManager uiManager = ui.AddComponent<UIManager>();
			uiManager.uiCameras = new EZCameraSettings[1];
			uiManager.uiCameras[0] = new EZCameraSettings();
			uiManager.uiCameras[0].camera = uiCamera;
			return uiCam;
		}

		public static void BuildLogo()
		{
			MainCamera();
			New("RalratiaManager", typeof(RalratiaManager), typeof(AndroidToUnity));
			AddNetworkPacer();
			GameObject uiManager = New("UIManager_Logo", typeof(UIManager));
			uiManager.AddComponent<Camera>();
			GameObject logo = new GameObject("LogoSceneHandler");
			LogoSceneHandler handler = logo.AddComponent<LogoSceneHandler>();
			handler._uiManager = uiManager;
			Fill(handler);
			// the game logo holds the loading bar, the version, the privacy button and the touch text
			Transform gameLogo = handler._gameLogo.transform;
			handler._gameLogo.spriteText.Text = "";
			handler._btnPrivacyPolicy.transform.parent = gameLogo;
			handler._imgLoading.transform.parent = gameLogo;
			handler._imgLoadingBg.transform.parent = gameLogo;
			handler._textVersion.transform.parent = gameLogo;
			handler._textTouchScreen.transform.parent = gameLogo;
			// left empty: Update takes the menu's UI camera once there is one
			handler._uiCamera = null;
		}

		public static void BuildStart()
		{
			New("JDConfig", typeof(JDConfig));
			New("TorchStringTable", typeof(TorchStringTable));
			New("TorchLoadingManager", typeof(TorchLoadingManager));
			New("Network", typeof(Network));
			New("IAPManager", typeof(IAPManager));
			New("ShopClient", typeof(ShopClient));
			GameObject race = New("TorchRaceContext", typeof(TorchRaceContext));
			TorchRaceContext raceContext = race.GetComponent<TorchRaceContext>();
			List<TorchRaceContext.eRaceID> mobs = StageRaces();
			raceContext._preSetRacePrefabs = new TorchRaceContext.RacePrefab[Races.Length + mobs.Count];
			for (int i = 0; i < raceContext._preSetRacePrefabs.Length; ++i)
			{
				raceContext._preSetRacePrefabs[i] = new TorchRaceContext.RacePrefab();
				raceContext._preSetRacePrefabs[i].raceID = i < Races.Length ? (TorchRaceContext.eRaceID)(i + 1) : mobs[i - Races.Length];
			}
			New("TorchSceneLevelTable", typeof(TorchSceneLevelTable));
			BuildSkillTable();
			New("TorchGlobalPrefabs", typeof(TorchGlobalPrefabs));
			New("TorchEffectPrefabs", typeof(TorchEffectPrefabs));
			New("BoosterManager", typeof(BoosterManager));
			New("ConfigSceneHandler", typeof(ConfigSceneHandler));
		}

		// The characters' skills: per class an entry for each active skill of its skill level table, in the table's
		// order (its skill index): skill 1 a shot, a skill the game holds an updater for a projectile carrying it
		// (Scenes.Stage.cs), the others melee with one combo hitting around the character.
		static void BuildSkillTable()
		{
			GameObject go = new GameObject("TorchPCSkillTable");
			TorchPCSkillTable table = go.AddComponent<TorchPCSkillTable>();
			// (its Awake fills the level table again once the scene is built)
			TorchSkillLevelTable.Init();
			List<TorchSkillLevelTable.SkillList> lists = (List<TorchSkillLevelTable.SkillList>)typeof(TorchSkillLevelTable)
				.GetField("_skills", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			table._pcSkills = new TorchPCSkillTable.PCSkill[lists.Count];
			for (int i = 0; i < lists.Count; ++i)
			{
				List<TorchPCSkillTable.Skill> skills = new List<TorchPCSkillTable.Skill>();
				foreach (SkillLevelData data in lists[i].levelDataList)
				{
					if (data.SkillLevel == 1)
						skills.Add(Skill(table, Child(go.transform, data.SkillName), data));
				}
				table._pcSkills[i] = new TorchPCSkillTable.PCSkill();
				table._pcSkills[i]._raceID = lists[i].objectType;
				table._pcSkills[i]._skillList = skills.ToArray();
			}
		}

		static TorchPCSkillTable.Skill Skill(TorchPCSkillTable table, Transform parent, SkillLevelData data)
		{
			Transform projectile = data.SkillIndex == 1 ? Shot() : SkillProjectile(data.SkillName);
			if (projectile != null)
				return ProjectileSkill(table, parent, projectile);
			TorchPCSkillTable.Skill skill = new TorchPCSkillTable.Skill();
			skill._skillCategory = TorchPCSkillTable.SkillCategory.e_Melee;
			skill._meleeContext = new TorchPCSkillTable.Skill_Melee();
			TorchPCSkillTable.ComboData combo = new TorchPCSkillTable.ComboData();
			TorchPCSkillTable.HitDetectContext hit = new TorchPCSkillTable.HitDetectContext();
			hit._damage = 100;
			hit._hitDetectMethodIdx = 1;
			hit._hitDetectRadii = 3f;
			hit._hitFrameStart = 0.2f;
			hit._hitFrameEnd = 0.5f;
			combo._hitDetects = new TorchPCSkillTable.HitDetectContext[] { hit };
			skill._meleeContext._combos = new TorchPCSkillTable.ComboData[] { combo };
			FillGroup(skill, table, parent, 0);
			FillGroup(combo, table, Child(parent, "combo"), 0);
			FillGroup(hit, table, Child(parent, "hit"), 0);
			return skill;
		}

		public static void BuildMenu()
		{
			MainCamera();
			// the scripts look for UIRootController on the UI camera; the menu shows none of its in-game parts
			UICamera().AddComponent<UIRootController>();

			GameObject menu = new GameObject("MenuManager");
			MenuManager manager = menu.AddComponent<MenuManager>();
			manager._menus = new MenuManager.MenuContext[Menus.GetLength(0)];
			for (int i = 0; i < Menus.GetLength(0); ++i)
			{
				manager._menus[i] = new MenuManager.MenuContext();
				manager._menus[i]._menuName = Menus[i, 0];
				manager._menus[i]._prefabName = "Menu_" + Menus[i, 0];
			}
			GameObject notice = Child(menu.transform, "UI_NoticeMessage").gameObject;
			AddButton(notice);
			Child(notice.transform, "control_text").gameObject.AddComponent<SpriteText>();
			notice.AddComponent<NoticeMessageController>();
			GameObject chat = Child(menu.transform, "_chatDialog").gameObject;
			ChatController chatController = chat.AddComponent<ChatController>();
			Fill(chatController);
			Child(chatController._btnChatting.transform, "UI_NewAnim");
			manager._chatDialog = chat;
			Fill(manager);
			UIButton back = AddButton(manager._backButton);
			back.scriptWithMethodToInvoke = manager;
			back.methodToInvoke = "OnBtnBack";
			ChatButtons(manager, chatController);
			// hidden until opened; the menu buttons and back until a menu shows them
			chat.SetActiveRecursively(false);
			foreach (UIButton b in new[] { manager._btnShop, manager._btnInven, manager._btnSkill, manager._btnChatting, back })
				b.gameObject.SetActiveRecursively(false);
			manager._noticeDialog.gameObject.SetActiveRecursively(false);
			manager._goldGemBPController.gameObject.SetActiveRecursively(false);
		}

		public static void BuildGameCommon()
		{
			Fill(MainCamera().AddComponent<IsometricCameraController>());
			GameObject uiCam = UICamera();
			UIRootController root = uiCam.AddComponent<UIRootController>();
			Fill(root);
			// a damage number rises for a second and a half, fading after the first
			root._hitDamagePrefab.animation.AddClip(Engine.CreateClip("hitdamage", 1.5f), "hitdamage");
			BuildHud(uiCam.transform);
			// the menus the game shows at its end, at death and on pause: hidden until then
			HiddenMenu(root._gameResultMenu, typeof(GameResultMenuController));
			HiddenMenu(root._resurrectMenu, typeof(ResurrectMenuController));
			HiddenMenu(Child(uiCam.transform, "UI_PauseMenu"), typeof(PauseMenuController));
			SetUpInGameMenus(root);
			New("TorchLevelLoader", typeof(TorchLevelLoader));
			New("TorchMobLevelTable", typeof(TorchMobLevelTable));
		}

		static void HiddenMenu(Transform t, Type controller)
		{
			Component c = t.gameObject.AddComponent(controller);
			Fill(c);
			AddHandlerButtons(c);
			t.gameObject.SetActiveRecursively(false);
		}

		// The in-game controls the local character looks up by name under the UI camera.
		static void BuildHud(Transform uiCam)
		{
			Transform potions = Child(uiCam, "UI_PotionPanel");
			PotionButton(potions, "UI_Potion_HP", "HPPotion_Cool", TorchItemDef.ItemType.HealthPotion_Small);
			PotionButton(potions, "UI_Potion_MP", "MPPotion_Cool", TorchItemDef.ItemType.ManaPotion_Small);
			AddButton(Child(Child(uiCam, "UI_RageGaugeBg"), "UI_RageGauge").gameObject);
			for (int i = 1; i <= 5; ++i)
				AddButton(Child(uiCam, "UI_SkillBtn_" + i).gameObject);
			AddButton(Child(uiCam.Find("UI_SkillBtn_5"), "UI_ChargeGauge").gameObject);
			AddButton(Child(uiCam, "UI_ExpGauge").gameObject);
			Child(Child(uiCam, "UI_CharLevel"), "Text").gameObject.AddComponent<SpriteText>();
			Child(uiCam, "UI_PCHurt").gameObject.AddComponent<MeshRenderer>();
			AddButton(Child(uiCam, "UI_HPBar").gameObject);
			AddButton(Child(uiCam, "UI_ManaBar").gameObject);
			AddButton(Child(uiCam, "UI_AutoTarget").gameObject);
			GameObject joystick = Child(uiCam, "UI_JoyStick").gameObject;
			joystick.AddComponent<SimpleSprite>().SetSize(2f, 2f);
			joystick.AddComponent<MeshRenderer>();
			JoystickController stick = joystick.AddComponent<JoystickController>();
			stick._joystickDir = Child(joystick.transform, "Dir");
			stick._joystickDir.gameObject.AddComponent<SimpleSprite>().SetSize(1f, 1f);
			stick._joystickDir.gameObject.AddComponent<MeshRenderer>();
			Transform combo = Child(uiCam, "UI_RageComboRoot");
			foreach (string name in new[] { "RageComboBg", "RageCombo_1", "RageCombo_10", "RageCombo_100" })
			{
				GameObject sprite = Child(combo, name).gameObject;
				sprite.AddComponent<MeshRenderer>();
				sprite.AddComponent<SimpleSprite>();
			}
			// the full gauge's animation shows (as a control) while rage mode lasts
			AddButton(SpriteAnim(Child(uiCam, "UI_RageGauge_FullAni").gameObject));
			GameObject score = Child(uiCam, "UI_DeathMatchScore").gameObject;
			DeathMatchScore(score.AddComponent<DeathMatchContext>());
			Child(score.transform, "Text_RedScore").gameObject.AddComponent<SpriteText>();
			Child(score.transform, "Text_BlueScore").gameObject.AddComponent<SpriteText>();
			Child(score.transform, "Text_GoalScore").gameObject.AddComponent<SpriteText>();
			AddButton(Child(score.transform, "MyTeam_Mark").gameObject);
		}

		static uint StageIndex(string sceneName)
		{
			foreach (List<object> row in StageRows())
			{
				if (string.Format("{0}", row[2]) == sceneName)
					return uint.Parse(string.Format("{0}", row[1]));
			}
			return 0;
		}

		static List<List<object>> StageRows()
		{
			TextAsset table = Resources.Load("StageTable", typeof(TextAsset)) as TextAsset;
			if (table == null)
				return new List<List<object>>();
			return new PridaRix.CSVTableReader(table.text).GetTable("StageTable") ?? new List<List<object>>();
		}

		// Stage scene names from the stage table.
		static List<string> StageSceneNames()
		{
			List<string> names = new List<string>();
			foreach (List<object> row in StageRows())
			{
				string name = string.Format("{0}", row[2]);
				if (!names.Contains(name))
					names.Add(name);
			}
			return names;
		}

		// ---- prefabs ----

		static void RegisterPrefabs()
		{
			for (int i = 0; i < Menus.GetLength(0); ++i)
				Engine.RegisterPrefab("Menu_" + Menus[i, 0], MakeMenu(Menus[i, 1], "Menu_" + Menus[i, 0]));
			for (int i = 0; i < Prefabs.GetLength(0); ++i)
			{
				GameObject go = new GameObject(Prefabs[i, 0]);
				if (Prefabs[i, 1] != null)
				{
					Component c = go.AddComponent(FindType(Prefabs[i, 1]));
					Fill(c);
					OnlinePrefab(c);
					AddHandlerButtons(c);
				}
				RaidPrefab(go);
				ItemPrefab(go);
				if (Prefabs[i, 0] == "UI_ItemIcon")
					AddButton(go);
				// an item of the result screen: its label is the item's name
				if (Prefabs[i, 0] == "GainedItem")
					AddButton(go).gameObject.AddComponent<SpriteText>();
				if (Prefabs[i, 0] == "UI_TitleMessage" || Prefabs[i, 0] == "UI_KillMessage")
				{
					AddButton(go);
					SpriteAnim(Child(go.transform, "anim").gameObject);
				}
				Engine.RegisterPrefab(Prefabs[i, 0], go);
			}
			foreach (TorchRaceContext.eRaceID race in StageRaces())
			{
				if (race != RaidBoss)
					RegisterMob(race);
			}
			RegisterRaidBoss();
			RegisterDropItems();
			foreach (string race in Races)
			{
				GameObject local = new GameObject(race + "_Local");
				local.layer = TorchCharacterController.charPCLayer;
				local.AddComponent<CharacterController>();
				local.AddComponent<Animation>();
				// disabled until the level starts it (ProtoLevelSceneHandler.OnPressOffLineStart)
				TorchPCLocalController pc = local.AddComponent<TorchPCLocalController>();
				Fill(pc);
				SetUpLocalPC(pc);
				pc.enabled = false;
				local.AddComponent<AudioListener>();
				Fill(local.AddComponent<TorchCharacterCustomizer>());
				Engine.RegisterPrefab(race + "_Local", local);

				GameObject simulated = new GameObject(race + "_Simulated");
				simulated.layer = TorchCharacterController.charPCLayer;
				simulated.AddComponent<CharacterController>();
				simulated.AddComponent<Animation>();
				Fill(simulated.AddComponent<TorchPCSimulatedController>());
				Fill(simulated.AddComponent<TorchCharacterCustomizer>());
				Engine.RegisterPrefab(race + "_Simulated", simulated);
			}
		}

		static GameObject MakeMenu(string className, string name)
		{
			GameObject go = new GameObject(name);
			Component c = go.AddComponent(FindType(className));
			switch (className)
			{
				case "MainMenuController":
					MainMenuController main = (MainMenuController)c;
					Fill(main);
					Child(main._unlimitedTowerBtn.transform, "img_event");
					Child(main._deathMatchBtn.transform, "img_event");
					Child(main._bossRaidBtn.transform, "img_event");
					Child(main._bossRaidBtn.transform, "img_lock");
					// the exp booster in use and its remaining time
					Fill(Child(go.transform, "ExpBoosterUI").gameObject.AddComponent<ExpBoosterUI>());
					break;
				case "CharMenuController":
					CharMenuController chars = (CharMenuController)c;
					chars._listSlot = new List<UIButton>();
					for (int i = 1; i <= 4; ++i)
					{
						GameObject slot = Child(go.transform, "Slot" + i).gameObject;
						UIButton btn = AddButton(slot);
						// its own label (the character's name), apart from the level text
						slot.AddComponent<SpriteText>();
						btn.scriptWithMethodToInvoke = chars;
						btn.methodToInvoke = "OnBtnSlot" + i;
						AddButton(Child(slot.transform, "Btn_Add").gameObject);
						AddButton(Child(slot.transform, "Btn_Delete").gameObject);
						Child(slot.transform, "Text_Lv").gameObject.AddComponent<SpriteText>();
						Child(slot.transform, "img_active");
						chars._listSlot.Add(btn);
					}
					Fill(chars);
					break;
				case "SettingsMenuController":
					SettingsMenuController settings = (SettingsMenuController)c;
					TorchStringTable.LangID[] langs =
					{
						TorchStringTable.LangID.e_Korean, TorchStringTable.LangID.e_English, TorchStringTable.LangID.e_Japanese,
						TorchStringTable.LangID.e_Chinese_Simplified, TorchStringTable.LangID.e_Chinese_Traditional
					};
					settings._langList = new SettingsMenuController.LangContext[langs.Length];
					for (int i = 0; i < langs.Length; ++i)
					{
						settings._langList[i] = new SettingsMenuController.LangContext();
						settings._langList[i]._langId = langs[i];
						settings._langList[i]._rdoLang = AddButton(Child(go.transform, "_rdoLang" + langs[i].ToString().Substring(1)).gameObject);
					}
					Fill(settings);
					break;
				case "CharCreateMenuController":
					CharCreateMenuController create = (CharCreateMenuController)c;
					Fill(create);
					// the name popup holds the name field and the create button
					create._textName.transform.parent = create._createPopup;
					create._textLevel.transform.parent = create._createPopup;
					create._textTitle.transform.parent = create._createPopup;
					create._btnCreate.transform.parent = create._createPopup;
					Child(create._btnAssasin.transform, "img_active");
					Child(create._btnArcher.transform, "img_active");
					Child(create._btnBerserker.transform, "img_active");
					break;
				case "SinglePlayMenuController":
					SinglePlayMenuController stage = (SinglePlayMenuController)c;
					Fill(stage);
					for (int i = 1; i <= 10; ++i)
						AddButton(Child(stage._stageButtonParent, "BtnStage_" + i).gameObject);
					break;
				case "InvenMenuController":
					InvenMenu((InvenMenuController)c, name);
					break;
				case "BossRaidMenuController":
					BossRaidMenu((BossRaidMenuController)c);
					break;
				case "NetworkLobbyMenuController":
					LobbyMenu((NetworkLobbyMenuController)c);
					break;
				default:
					Fill(c);
					break;
			}
			AddHandlerButtons(c);
			return go;
		}

		// A button (named after the handler) for each OnBtn* handler of the controller that no button calls yet:
		// the prefabs set these in the inspector (e.g. the main menu's option and help buttons).
		static void AddHandlerButtons(Component c)
		{
			HashSet<string> wired = new HashSet<string>();
			foreach (UIButton b in c.GetComponentsInChildren<UIButton>(true))
			{
				if (b.scriptWithMethodToInvoke == c && !string.IsNullOrEmpty(b.methodToInvoke))
					wired.Add(b.methodToInvoke);
			}
			for (Type t = c.GetType(); t != null && t.Assembly == _game; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(m.Name.StartsWith("OnBtn") || m.Name == "OnTouch") || m.GetParameters().Length != 0 || m.ReturnType != typeof(void) || !wired.Add(m.Name))
						continue;
					UIButton btn = AddButton(Child(c.transform, m.Name).gameObject);
					btn.scriptWithMethodToInvoke = (MonoBehaviour)c;
					btn.methodToInvoke = m.Name;
				}
			}
		}

		// ---- filling inspector fields ----

		// An object with these components (filled), created in the scene being built.
		public static GameObject New(string name, params Type[] components)
		{
			GameObject go = new GameObject(name);
			foreach (Type t in components)
				Fill(go.AddComponent(t));
			return go;
		}

		public static Transform Child(Transform parent, string name)
		{
			Transform t = parent.Find(name);
			if (t != null)
				return t;
			GameObject go = new GameObject(name);
			go.layer = parent.gameObject.layer;
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
			return go.transform;
		}

		// A UIButton on the object (with the renderer the scripts change materials on).
		public static UIButton AddButton(GameObject go)
		{
			UIButton btn = go.GetComponent<UIButton>();
			if (btn == null)
				btn = go.AddComponent<UIButton>();
			if (go.GetComponent<MeshRenderer>() == null)
				go.AddComponent<MeshRenderer>();
			return btn;
		}

		static Type FindType(string name)
		{
			Type t = _game.GetType(name);
			if (t == null)
				throw new InvalidOperationException("no class " + name + " in the game assembly");
			return t;
		}

		// Fills the null inspector fields of a game component: a component field gets a child named after the
		// field carrying that component (itself filled, two levels deep), GameObject/Transform fields a child (a
		// registered prefab when the name ends in "Prefab"), TextAsset fields their data file, Material and
		// AnimationClip fields one of their own, [Serializable] class fields an instance filled the same way, and
		// a UIButton field is pointed at the owner's handler of the same name.
		public static void Fill(Component owner)
		{
			Fill(owner, 0);
		}

		static void Fill(Component owner, int depth)
		{
			if (owner == null || owner.GetType().Assembly != _game)
				return;
			string[] children;
			if (NamedChildren.TryGetValue(owner.GetType().Name, out children))
			{
				foreach (string child in children)
					AddButton(Child(owner.transform, child).gameObject);
			}
			FillFields(owner, owner, owner.transform, depth);
		}

		static void FillFields(object target, Component owner, Transform parent, int depth)
		{
			for (Type t = target.GetType(); t != null && t.Assembly == _game; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!IsInspectorField(f))
						continue;
					object current = f.GetValue(target);
					if (current == null && f.FieldType.IsArray && !(target is Component))
					{
						// Unity's serialization gives groups empty arrays too
						f.SetValue(target, Array.CreateInstance(f.FieldType.GetElementType(), 0));
						continue;
					}
					if (current != null && IsGroup(current.GetType()))
					{
						FillGroup(current, owner, Child(parent, f.Name), depth);
						continue;
					}
					if (current is UnityEngine.Object uo ? uo != null : current != null)
						continue;
					object value = MakeValue(f, owner, parent, depth, f.Name);
					if (value != null)
						f.SetValue(target, value);
				}
			}
		}

		static bool IsInspectorField(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsDefined(typeof(HideInInspector), false))
				return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		static object MakeValue(FieldInfo f, Component owner, Transform parent, int depth, string name)
		{
			Type ft = f.FieldType;
			if (ft == typeof(GameObject) || ft == typeof(Transform))
			{
				// a "...Prefab" field refers to a prefab: a registered template outside the scene
				GameObject go;
				if (f.Name.EndsWith("Prefab"))
					go = new GameObject(name);
				else
					go = Child(parent, name).gameObject;
				Type[] extra;
				if (ExtraComponents.TryGetValue(owner.GetType().Name + "." + f.Name, out extra))
				{
					foreach (Type e in extra)
					{
						if (go.GetComponent(e) != null)
							continue;
						if (typeof(AutoSpriteControlBase).IsAssignableFrom(e) && go.GetComponent<MeshRenderer>() == null)
							go.AddComponent<MeshRenderer>();
						Component c = go.AddComponent(e);
						if (c is UIButton b)
							Wire(b, owner, f.Name);
						Fill(c, depth + 1);
					}
				}
				if (f.Name.EndsWith("Prefab"))
					Engine.RegisterPrefab(owner.GetType().Name + "." + f.Name, go);
				return ft == typeof(GameObject) ? (object)go : go.transform;
			}
			if (ft == typeof(TextAsset))
			{
				string file;
				if (DataFiles.TryGetValue(f.Name, out file))
					return Resources.Load(file, typeof(TextAsset));
				return new TextAsset("") { name = name };
			}
			if (ft == typeof(Material))
				return new Material() { name = name };
			if (ft == typeof(AnimationClip))
				return Engine.CreateClip(name, 1f);
			if (typeof(Component).IsAssignableFrom(ft))
			{
				Type concrete = ft;
				if (ft == typeof(Renderer))
					concrete = typeof(MeshRenderer);
				else if (ft == typeof(Collider))
					concrete = typeof(BoxCollider);
				if (concrete.IsAbstract || concrete == typeof(MonoBehaviour) || concrete == typeof(Behaviour) || concrete == typeof(Component))
					return null;
				if (concrete.Assembly == _game && depth >= 2)
					return null;
				GameObject go = Child(parent, name).gameObject;
				Component c = go.GetComponent(concrete);
				if (c == null)
				{
					if (typeof(AutoSpriteControlBase).IsAssignableFrom(concrete) && go.GetComponent<MeshRenderer>() == null)
						go.AddComponent<MeshRenderer>();
					c = go.AddComponent(concrete);
				}
				if (c is UIButton btn)
					Wire(btn, owner, f.Name);
				Fill(c, depth + 1);
				return c;
			}
			if (IsGroup(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
			{
				object value = Activator.CreateInstance(ft);
				FillGroup(value, owner, Child(parent, name), depth);
				return value;
			}
			return null;
		}

		// A [Serializable] class of the game's (a group of inspector fields).
		static bool IsGroup(Type t)
		{
			return t.IsClass && !t.IsArray && t.Assembly == _game && !typeof(UnityEngine.Object).IsAssignableFrom(t)
				&& !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false);
		}

		// The group's objects go under its own object, or under its "_panel" when it has one.
		static void FillGroup(object group, Component owner, Transform parent, int depth)
		{
			FieldInfo panel = group.GetType().GetField("_panel");
			if (panel != null && panel.FieldType == typeof(GameObject) && panel.GetValue(group) as GameObject == null)
				panel.SetValue(group, Child(parent, "_panel").gameObject);
			if (panel != null && panel.GetValue(group) is GameObject p && p != null)
				parent = p.transform;
			FillFields(group, owner, parent, depth);
		}

		// Points the button at the owner's handler: "Class.field" from the table, else On + the field name
		// (_btnOK -> OnBtnOK) where the owner has that method.
		static void Wire(UIButton btn, Component owner, string field)
		{
			if (!string.IsNullOrEmpty(btn.methodToInvoke) || !(owner is MonoBehaviour mb))
				return;
			string method;
			if (!ButtonMethods.TryGetValue(owner.GetType().Name + "." + field, out method))
			{
				string bare = field.TrimStart('_');
				if (bare.Length == 0)
					return;
				method = "On" + char.ToUpperInvariant(bare[0]) + bare.Substring(1);
			}
			if (HasMethod(owner.GetType(), method))
			{
				btn.scriptWithMethodToInvoke = mb;
				btn.methodToInvoke = method;
			}
		}

		static bool HasMethod(Type type, string method)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				if (t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null)
					return true;
			}
			return false;
		}
	}
}
