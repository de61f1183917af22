// The boss raid and tower prefabs: the raid menu with its four channels (stages 902 to 905) and the ranking
// table (five rows a page, eight reward rows with their prices), the raid's in-game menus with a row for each
// of the room's players, the ranking reward dialog's two item rows, the raid boss, and the tower's stage.
using System.Reflection;
using UnityEngine;

namespace PridaRixPlayer
{
	public static partial class Scenes
	{
		const int RaidChannels = 4;
		const uint FirstRaidStage = 902;
		const int RankRowsPerPage = 5;
		const int RankRewardRows = 8;
		// players of a raid room
		const int RaidPlayers = 4;

		static void BossRaidMenu(BossRaidMenuController menu)
		{
			menu._channels = new BossRaidMenuController.ChannelUI[RaidChannels];
			for (int i = 0; i < RaidChannels; ++i)
			{
				BossRaidMenuController.ChannelUI channel = new BossRaidMenuController.ChannelUI();
				channel._stageIndex = (int)FirstRaidStage + i;
				FillGroup(channel, menu, Child(menu.transform, "Channel" + (i + 1)), 0);
				menu._channels[i] = channel;
			}
			Fill(menu);
			RankingTable(menu._rankingTable);
		}

		static void RankingTable(BossRaidRankingTableController table)
		{
			Transform t = table.transform;
			table._rankingRank = new SpriteText[RankRowsPerPage];
			table._rankingName = new SpriteText[RankRowsPerPage];
			table._rankingScore = new SpriteText[RankRowsPerPage];
			table._rankingClass = new UIButton[RankRowsPerPage];
			for (int i = 0; i < RankRowsPerPage; ++i)
			{
				Transform row = Child(t, "Rank" + (i + 1));
				table._rankingRank[i] = Child(row, "_rank").gameObject.AddComponent<SpriteText>();
				table._rankingName[i] = Child(row, "_name").gameObject.AddComponent<SpriteText>();
				table._rankingScore[i] = Child(row, "_score").gameObject.AddComponent<SpriteText>();
				table._rankingClass[i] = AddButton(Child(row, "_class").gameObject);
				table._rankingClass[i].gameObject.AddComponent<ClassIconSelector>();
			}
			table._rankingRewards = new SpriteText[RankRewardRows];
			for (int i = 0; i < RankRewardRows; ++i)
			{
				table._rankingRewards[i] = Child(t, "Reward" + (i + 1)).gameObject.AddComponent<SpriteText>();
				GameObject price = Child(table._rankingRewards[i].transform, "UI_Price").gameObject;
				price.AddComponent<SpriteText>();
				Fill(price.AddComponent<RewardController>());
			}
			// the page buttons: their labels are the texts the table sets
			foreach (SpriteText pageText in new[] { table._prevRankPageBtn, table._nextRankPageBtn })
			{
				UIButton page = AddButton(pageText.gameObject);
				page.scriptWithMethodToInvoke = table;
				page.methodToInvoke = pageText == table._prevRankPageBtn ? "OnClickPrevPage" : "OnClickNextPage";
			}
		}

		// The rows of the prefabs that list players or items: each array of texts or buttons gets its rows.
		static void RaidPrefab(GameObject go)
		{
			if (go.GetComponent<BossRaidCommonMenuController>() != null)
				Rows(go.GetComponent<BossRaidCommonMenuController>(), RaidPlayers);
			else if (go.GetComponent<BossRaidResultMenuController>() != null)
				Rows(go.GetComponent<BossRaidResultMenuController>(), RaidPlayers);
			else if (go.GetComponent<RankingRewardDialog>() != null)
				Rows(go.GetComponent<RankingRewardDialog>(), 2);
		}

		static void Rows(Component c, int count)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				// (the engine gives a new component's arrays no elements)
				if ((f.FieldType != typeof(SpriteText[]) && f.FieldType != typeof(UIButton[])) || ((System.Array)f.GetValue(c)).Length > 0)
					continue;
				bool button = f.FieldType == typeof(UIButton[]);
				System.Array rows = System.Array.CreateInstance(f.FieldType.GetElementType(), count);
				for (int i = 0; i < count; ++i)
				{
					GameObject cell = Child(Child(c.transform, "Row" + (i + 1)), f.Name).gameObject;
					if (button)
						rows.SetValue(AddButton(cell), i);
					else
						rows.SetValue(cell.AddComponent<SpriteText>(), i);
				}
				f.SetValue(c, rows);
			}
		}

		// Levels of the tower stage that take turns (a level's mobs grow with the turns).
		const int TowerLevels = 2;

		// The tower (stage 901): the plain stage, its levels in turn from its trigger queues. A level announces
		// itself and starts its timer, then brings its boss (one mob of the stage's race) with a notice, then shows
		// the result menu and waits for its Next. The end triggers send to one result notifier beside them, so that
		// the server's trigger notice (online, on the event level) reaches it while the triggers are inactive.
		public static void BuildTower(string sceneName)
		{
			BuildStage(sceneName);
			TorchLevelConfig config = (TorchLevelConfig)UnityEngine.Object.FindObjectOfType(typeof(TorchLevelConfig));
			TorchGameResult result = config._triggerQueueList[0]._endResult;
			GameObject resultNotifier = Child(config.transform, "Result").gameObject;
			resultNotifier.AddComponent<TowerResultNotifier>();
			foreach (TorchLevelConfig.TorchLevelTrigger old in config._triggerQueueList[0]._triggers)
				old._triggerObjs[0].gameObject.SetActiveRecursively(false);
			config._isSequentialTriggerQueue = true;
			config._isSequentialLoopCount = -1;
			config._triggerQueueList = new TorchLevelConfig.TorchLevelTriggerQueue[TowerLevels];
			for (int q = 0; q < TowerLevels; ++q)
			{
				string level = "Level" + (q + 1);
				TowerLevelStartNotifier start = TowerTrigger(config, level + "_Start", 0, 0).AddComponent<TowerLevelStartNotifier>();
				start._totalTimeLimit = 120;
				start._timeLimitAtStart = 60;
				TowerTrigger(config, level + "_Boss", 1, 1).AddComponent<TowerBossSpawnNotifier>();
				TowerTrigger(config, level + "_End", 0, 0).GetComponent<TorchTrigger>()._targeObj = resultNotifier;

				TorchLevelConfig.TorchLevelTriggerQueue queue = new TorchLevelConfig.TorchLevelTriggerQueue();
				queue._triggers = new TorchLevelConfig.TorchLevelTrigger[3];
				string[] parts = { "_Start", "_Boss", "_End" };
				for (int i = 0; i < parts.Length; ++i)
				{
					queue._triggers[i] = new TorchLevelConfig.TorchLevelTrigger();
					queue._triggers[i]._triggerObjs = new Transform[] { config.transform.Find(level + parts[i]) };
					queue._triggers[i]._endGateControls = new TorchLevelConfig.GateControlContext[0];
					queue._triggers[i]._endCase = i < 2 ? TorchLevelConfig.TorchLevelTriggerEndCase.e_MobsAreAllKilled : TorchLevelConfig.TorchLevelTriggerEndCase.e_WaitSignal;
					queue._triggers[i]._triggerObjs[0].gameObject.SetActiveRecursively(false);
				}
				queue._endResult = result;
				config._triggerQueueList[q] = queue;
			}
		}

		// A trigger of the tower under the level config, with a spawner of that many mobs of the tower's race (none: no
		// spawner).
		static GameObject TowerTrigger(TorchLevelConfig config, string name, int mobs, int mobLevel)
		{
			GameObject trigger = Child(config.transform, name).gameObject;
			trigger.AddComponent<TorchTrigger>()._forceTrigger = true;
			if (mobs == 0)
				return trigger;
			GameObject spawnerObj = Child(trigger.transform, "Spawner").gameObject;
			spawnerObj.transform.localPosition = new Vector3(0f, 0f, 6f);
			TorchMobSpawner spawner = spawnerObj.AddComponent<TorchMobSpawner>();
			spawner._spawnContext = new TorchMobSpawner.SpawnContext();
			spawner._spawnContext._mobRace = StageRace(StageIndex(TowerScene));
			spawner._spawnContext._mobCount = mobs;
			spawner._spawnContext._spawnRadii = 1.5f;
			spawner._spawnContext._mobLevel = mobLevel;
			spawner._spawnEffectContext = new TorchMobSpawner.SpawnEffectContext();
			return trigger;
		}

		// The boss of every raid channel.
		const TorchRaceContext.eRaceID RaidBoss = TorchRaceContext.eRaceID.e_FrostKing;

		// The raid boss: a mob of its race with a blow that reaches the player, three phases, its strategy with the boss
		// HP bar shown on the screen, and no meshes to switch between phases.
		static void RegisterRaidBoss()
		{
			ExtraComponents["TorchAIStrategy_FrostKing._uiHPBar_Prefab"] = new[] { typeof(UIButton) };
			string name = RaidBoss.ToString().Substring(2);
			GameObject boss = new GameObject(name);
			boss.layer = TorchCharacterController.charMobLayer;
			boss.AddComponent<CharacterController>();
			boss.AddComponent<Animation>();
			TorchMobAIController ai = boss.AddComponent<TorchMobAIController>();
			Fill(ai);
			ai._objectType = RaidBoss;
			TorchMobAIController.AttackContext attack = new TorchMobAIController.AttackContext();
			FillGroup(attack, ai, Child(boss.transform, "attack"), 0);
			attack.attackType = TorchMobAIController.AIAttackType.Melee;
			attack.attackAnimPlayRate = 1f;
			attack.maxDist = 3f;
			TorchMobAIController.HitDetectContext blow = new TorchMobAIController.HitDetectContext();
			FillGroup(blow, ai, Child(boss.transform, "blow"), 0);
			blow.detectTime = 0.4f;
			blow.hitRadii = 2.5f;
			blow.hitDamage = 100;
			blow.camShakeName = "";
			blow.hitDetector = Child(boss.transform, "blow_point");
			blow.hitDetector.localPosition = new Vector3(0f, 0.5f, 1.5f);
			attack.hitDetects = new TorchMobAIController.HitDetectContext[] { blow };
			ai.aiContext.normalAttacks = new TorchMobAIController.AttackContext[] { attack };
			ai.aiContext.phaseContexts_ = new TorchMobAIController.PhaseTransContext[3];
			for (int i = 0; i < ai.aiContext.phaseContexts_.Length; ++i)
			{
				ai.aiContext.phaseContexts_[i] = new TorchMobAIController.PhaseTransContext();
				FillGroup(ai.aiContext.phaseContexts_[i], ai, Child(boss.transform, "phase" + i), 0);
			}
			TorchAIStrategy_FrostKing strategy = boss.AddComponent<TorchAIStrategy_FrostKing>();
			Fill(strategy);
			strategy._phase1VisibleMeshes = new Transform[0];
			strategy._phase2VisibleMeshes = new Transform[0];
			strategy._phase3VisibleMeshes = new Transform[0];
			strategy._weaponTrailContexts = new TorchAIStrategy_FrostKing.WeaponTrailContext[0];
			strategy._shieldHitEffects = new ParticleSystem[0];
			Engine.RegisterPrefab(name, boss);
		}
	}
}
