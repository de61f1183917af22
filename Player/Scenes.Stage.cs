// The stage scenes and the in-game prefabs: each stage in its plainest form (a floor, a start point, the
// level config with a trigger queue whose spawners bring the stage's mobs and their drops), the mobs of the
// stages' races with an attack that reaches the player and their strategies, and the prefabs of the items
// dropped to the ground.
using System.Collections.Generic;
using UnityEngine;

namespace PridaRixPlayer
{
	public static partial class Scenes
	{
		// Mobs of each trigger of a stage, in the order the triggers run.
		static readonly int[] StageWaves = { 2, 3 };

		// A stage: a floor, a start point, and the level config of the stage (named after its stage index) with
		// one trigger queue: each trigger's spawner brings the stage's mobs; the next trigger starts when all
		// mobs of the one before are killed, and the last one ends the stage. Every mob drops gold and a potion.
		public static void BuildStage(string sceneName)
		{
			GameObject floor = new GameObject("Floor");
			floor.layer = TorchCharacterController.bgLayer;
			BoxCollider box = floor.AddComponent<BoxCollider>();
			box.size = new Vector3(200f, 1f, 200f);
			floor.transform.position = new Vector3(0f, -0.5f, 0f);
			new GameObject("starting_point");

			GameObject root = new GameObject("LevelRoot");
			root.AddComponent<TorchLightSetting>();
			uint stageIndex = StageIndex(sceneName);
			GameObject level = Child(root.transform, stageIndex.ToString()).gameObject;
			TorchLevelConfig config = level.AddComponent<TorchLevelConfig>();
			config._goldRate = 1f;
			// time attack: 25 seconds at the start, 75 in all (the rest comes with the kills, 10 seconds each)
			config._timeAttackLimitAtStart = 25f;
			config._timeAttackLimitTime = 75f;
			config._listItemDropGroups = new TorchItemDef.ItemDropGroup[] {
				DropGroup(TorchItemDef.ItemType.Golds_small), DropGroup(TorchItemDef.ItemType.HealthPotion_Small)
			};

			TorchLevelConfig.TorchLevelTrigger[] triggers = new TorchLevelConfig.TorchLevelTrigger[StageWaves.Length];
			for (int i = 0; i < StageWaves.Length; ++i)
			{
				GameObject trigger = Child(level.transform, "Trigger_" + (i + 1)).gameObject;
				trigger.AddComponent<TorchTrigger>()._forceTrigger = true;
				GameObject spawnerObj = Child(trigger.transform, "Spawner").gameObject;
				spawnerObj.transform.localPosition = new Vector3(0f, 0f, 6f);
				TorchMobSpawner spawner = spawnerObj.AddComponent<TorchMobSpawner>();
				spawner._spawnContext = new TorchMobSpawner.SpawnContext();
				spawner._spawnContext._mobRace = StageRace(stageIndex);
				spawner._spawnContext._mobCount = StageWaves[i];
				spawner._spawnContext._spawnRadii = 1.5f;
				spawner._spawnContext._mobLevel = 1;
				spawner._spawnEffectContext = new TorchMobSpawner.SpawnEffectContext();

				triggers[i] = new TorchLevelConfig.TorchLevelTrigger();
				triggers[i]._triggerObjs = new Transform[] { trigger.transform };
				triggers[i]._endGateControls = new TorchLevelConfig.GateControlContext[0];
				triggers[i]._endCase = TorchLevelConfig.TorchLevelTriggerEndCase.e_MobsAreAllKilled;
				// the triggers after the first wait for their turn
				if (i > 0)
					trigger.SetActiveRecursively(false);
			}
			TorchLevelConfig.TorchLevelTriggerQueue queue = new TorchLevelConfig.TorchLevelTriggerQueue();
			queue._triggers = triggers;
			queue._endResult = Child(level.transform, "GameResult").gameObject.AddComponent<TorchGameResult>();
			config._triggerQueueList = new TorchLevelConfig.TorchLevelTriggerQueue[] { queue };

			New("ProtoLevelSceneHandler", typeof(ProtoLevelSceneHandler));
		}

		// One drop of the item for each mob.
		static TorchItemDef.ItemDropGroup DropGroup(TorchItemDef.ItemType item)
		{
			TorchItemDef.ItemDropGroup group = new TorchItemDef.ItemDropGroup();
			group.minDropCount = 1;
			group.maxDropCount = 1;
			TorchItemDef.ItemDropContext drop = new TorchItemDef.ItemDropContext();
			drop.itemType = item;
			drop.dropProb = 1f;
			group._listItemDrops = new TorchItemDef.ItemDropContext[] { drop };
			return group;
		}

		// The clip names of the attacks that the races' strategies play: UndeadDog's powerful attack (played after its
		// notice), TheInfernal's leap, ZombieShaman's grab and Warlock's beam; the others bite with "attack1".
		static readonly Dictionary<TorchRaceContext.eRaceID, string> MobAttacks = new Dictionary<TorchRaceContext.eRaceID, string>
		{
			{ TorchRaceContext.eRaceID.e_UndeadDog, "attack2" },
			{ TorchRaceContext.eRaceID.e_TheInfernal, "attack4" },
			{ TorchRaceContext.eRaceID.e_ZombieShaman, "attack2" },
			{ TorchRaceContext.eRaceID.e_Warlock, "attack2" },
		};

		// A stage mob: its race, a bite that reaches the player in front of it (HellAvenger and Warlock: a shot from
		// behind it through it), a collider on the mob layer, a body, and its race's strategy with what that plays.
		static void RegisterMob(TorchRaceContext.eRaceID race)
		{
			ExtraComponents["TorchAIStrategy_ZombieShaman._summonEffect"] = new[] { typeof(XffectComponent) };
			ExtraComponents["TorchAIStrategy_Spider._explosionEffectPrefab"] = new[] { typeof(Animation), typeof(SelfExplosionHandler) };
			string name = race.ToString().Substring(2);
			GameObject mob = new GameObject(name);
			mob.layer = TorchCharacterController.charMobLayer;
			mob.AddComponent<CharacterController>();
			mob.AddComponent<Animation>();
			// the body whose glow TheInfernal's and HellAvenger's strategies change
			Child(mob.transform, "body").gameObject.AddComponent<SkinnedMeshRenderer>();
			TorchMobAIController ai = mob.AddComponent<TorchMobAIController>();
			Fill(ai);
			ai._objectType = race;
			TorchMobAIController.AttackContext attack = new TorchMobAIController.AttackContext();
			FillGroup(attack, ai, Child(mob.transform, "attack"), 0);
			string clip;
			attack.attackAnim = Engine.CreateClip(MobAttacks.TryGetValue(race, out clip) ? clip : "attack1", 1f);
			attack.attackType = TorchMobAIController.AIAttackType.Melee;
			attack.attackAnimPlayRate = 1f;
			attack.maxDist = 2.5f;
			if (race == TorchRaceContext.eRaceID.e_UndeadDog)
				attack.preDelayForAttackNoti = 0.3f;
			TorchMobAIController.HitDetectContext bite = new TorchMobAIController.HitDetectContext();
			FillGroup(bite, ai, Child(mob.transform, "bite"), 0);
			bite.detectTime = 0.4f;
			bite.hitRadii = 2f;
			bite.hitDamage = 100;
			bite.camShakeName = "";
			bite.hitDetector = Child(mob.transform, "bite_point");
			bite.hitDetector.localPosition = new Vector3(0f, 0.5f, 1f);
			attack.hitDetects = new TorchMobAIController.HitDetectContext[] { bite };
			if (race == TorchRaceContext.eRaceID.e_HellAvenger || race == TorchRaceContext.eRaceID.e_Warlock)
			{
				TorchMobAIController.ProjectileSpawnContext shot = new TorchMobAIController.ProjectileSpawnContext();
				FillGroup(shot, ai, Child(mob.transform, "shot"), 0);
				shot.spawnTime = 0.4f;
				shot.spawnOffset = new Vector3(0f, 1f, -1f);
				shot.projectilePrefab = Shot();
				shot.damage = 100;
				shot.camShakeName = "";
				attack.attackType = TorchMobAIController.AIAttackType.Projectile;
				attack.projDetectors = new TorchMobAIController.ProjectileSpawnContext[] { shot };
			}
			ai.aiContext.normalAttacks = new TorchMobAIController.AttackContext[] { attack };
			Fill(mob.AddComponent(FindType("TorchAIStrategy_" + name)));
			Engine.RegisterPrefab(name, mob);
		}

		// A projectile skill, learned at the level its skill level table gives: its projectile flies from ahead of the
		// character (or at its auto target).
		static TorchPCSkillTable.Skill ProjectileSkill(TorchPCSkillTable table, Transform parent, Transform projectile)
		{
			TorchPCSkillTable.Skill skill = new TorchPCSkillTable.Skill();
			skill._skillCategory = TorchPCSkillTable.SkillCategory.e_Projectile;
			skill._projContext = new TorchPCSkillTable.Skill_Projectile();
			FillGroup(skill, table, parent, 0);
			skill._projContext._weaponIndex = -1;
			skill._projContext._spawnDelay = 0.3f;
			skill._projContext._spawnOffset = new Vector3(0f, 1f, 0.5f);
			skill._projContext._damage = 100;
			// the slow trap slows the mobs on it and lasts its level's MaxCombo % of this
			if (projectile.GetComponent<GroundStickyProjectileUpdater>() != null)
				skill._projContext._applyAttr.slowDuration = 3f;
			skill._projContext._prefab_Projectile = projectile;
			return skill;
		}

		// The flying shot (skill 1 of each class): a trigger sphere on the projectile updater that hits the first mob
		// it meets.
		static Transform Shot()
		{
			const string name = "Skill_Shot";
			GameObject shot = new GameObject(name);
			SphereCollider sphere = shot.AddComponent<SphereCollider>();
			sphere.isTrigger = true;
			sphere.radius = 0.8f;
			shot.AddComponent<TriggerDetector>();
			ProjectileUpdater updater = shot.AddComponent<ProjectileUpdater>();
			updater.Speed = 15f;
			updater.LifeTime = 1f;
			updater._hitCamShakeName = "";
			Engine.RegisterPrefab(name, shot);
			return shot.transform;
		}

		// The projectile of a skill the game holds an updater for (by its name in the skill level table), else null:
		// the archer's slow trap, rain of arrows, exploding arrows (missiles along a path), speed boost and rapid
		// shot, and the berserker's air shooter (a wall of shots in three directions).
		static Transform SkillProjectile(string skill)
		{
			GameObject go = new GameObject("Skill_" + skill);
			switch (skill)
			{
				case "ar_skill_slowtrap":
					go.AddComponent<GroundStickyProjectileUpdater>();
					break;
				case "ar_skill_arrowhell":
					FallingProjectileUpdater rain = go.AddComponent<FallingProjectileUpdater>();
					rain.projectilePrefabs = new GameObject[] { Prefab("Skill_Arrow") };
					rain.thisManyTimes = 8;
					rain.overThisTime = 1f;
					rain.spawnRadii = 2f;
					rain.hitDetectRadii = 3f;
					rain.targetOffset = new Vector3(0f, 0f, 2f);
					break;
				case "ar_skill_arrowbomb":
					MissileProjectileSpawner spawner = go.AddComponent<MissileProjectileSpawner>();
					spawner._missileDirs = new float[] { -30f, 0f, 30f };
					spawner._missilePathName = "Skill_Missile";
					// the path (time, height, distance) goes with the spawner
					iTweenPath path = go.AddComponent<iTweenPath>();
					path.pathName = spawner._missilePathName;
					path.nodes.AddRange(new[] { Vector3.zero, new Vector3(0.5f, 3f, 3f), new Vector3(1f, 0f, 6f) });
					spawner._missilePrefab = Prefab("Skill_Missile").transform;
					spawner._missilePrefab.gameObject.AddComponent<MissileProjectileUpdater>()._hitDetectRadii = 1.5f;
					break;
				case "ar_skill_speedboost":
					go.AddComponent<SpeedBoostSkillUpdater>();
					break;
				case "ar_skill_rapidshot":
					RapidShotSkillUpdater rapid = go.AddComponent<RapidShotSkillUpdater>();
					rapid._projectilePrefab = Shot();
					rapid._projectileFirePrefab = Prefab("Skill_Fire").transform;
					rapid._shotContexts = new RapidShotSkillUpdater.ShotContext[5];
					for (int i = 0; i < rapid._shotContexts.Length; ++i)
						rapid._shotContexts[i] = new RapidShotSkillUpdater.ShotContext() { _fireTime = 0.1f * i };
					break;
				case "bs_skill_airshooter":
					go.AddComponent<ProjectileWallGenerator>()._singleProjectilePrefab = Shot();
					break;
				default:
					UnityEngine.Object.Destroy(go);
					return null;
			}
			Engine.RegisterPrefab(go.name, go);
			return go.transform;
		}

		// A registered prefab of that name: an empty object (an effect with nothing to draw).
		static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			Engine.RegisterPrefab(name, go);
			return go;
		}

		// The local character's sounds that the scripts pick at random, and its mana regeneration (2 a second;
		// the class's default of 150 a second would refill any skill's cost at once).
		static void SetUpLocalPC(TorchPCLocalController pc)
		{
			pc.manaRegenRate = 2f;
			pc._damageSounds = new AudioClip[] { new AudioClip() { name = "damage" } };
			pc._dieSounds = new AudioClip[] { new AudioClip() { name = "die" } };
		}

		// A potion button of the HUD: its label is the count, a child text the cool time, and it carries the
		// potion whose Use the character calls.
		static void PotionButton(Transform panel, string name, string coolText, TorchItemDef.ItemType potion)
		{
			GameObject go = Child(panel, name).gameObject;
			go.AddComponent<SpriteText>();
			AddButton(go);
			Child(go.transform, coolText).gameObject.AddComponent<SpriteText>();
			TorchItemBehaviour_Potion behaviour = go.AddComponent<TorchItemBehaviour_Potion>();
			behaviour._clientContext.itemId = potion;
			behaviour._itemData = TorchItemManager.Instance.GetItemData(potion);
		}

		// A sprite animation of one tile (a sheet of none would end at once) on its renderer.
		static GameObject SpriteAnim(GameObject go)
		{
			go.AddComponent<MeshRenderer>();
			SpriteAnimHandler anim = go.AddComponent<SpriteAnimHandler>();
			anim.tilesX = 1;
			anim.tilesY = 1;
			Fill(anim);
			return go;
		}

		// The pause button opens the pause menu (its OnPause); the resurrect menu lies on a backdrop button that it
		// hides on giving up.
		static void SetUpInGameMenus(UIRootController root)
		{
			AddButton(root._resurrectMenu.gameObject);
			root._btnPause.scriptWithMethodToInvoke = root.transform.Find("UI_PauseMenu").GetComponent<PauseMenuController>();
			root._btnPause.methodToInvoke = "OnPause";
		}

		// Drop prefabs ("DropItem/<category>/<item>") of the items the stages drop: a trigger collider to pick
		// them up by, and the dropper whose clip carries them to the ground.
		static void RegisterDropItems()
		{
			RegisterDropItem<TorchItemBehaviour_Potion>(TorchItemDef.ItemCategory.HealthPotion, TorchItemDef.ItemType.HealthPotion_Small);
			RegisterDropItem<TorchItemBehaviour_Potion>(TorchItemDef.ItemCategory.ManaPotion, TorchItemDef.ItemType.ManaPotion_Small);
			RegisterDropItem<TorchItemBehaviour_Gold>(TorchItemDef.ItemCategory.Gold, TorchItemDef.ItemType.Golds_small);
		}

		static void RegisterDropItem<T>(TorchItemDef.ItemCategory category, TorchItemDef.ItemType type) where T : TorchItemBehaviour
		{
			GameObject item = new GameObject(type.ToString());
			SphereCollider sphere = item.AddComponent<SphereCollider>();
			sphere.isTrigger = true;
			sphere.radius = 1f;
			T behaviour = item.AddComponent<T>();
			behaviour._clientContext.itemId = type;
			behaviour._clientContext.itemDropSpeed = 1f;
			Fill(behaviour);
			Animation dropper = behaviour._itemDropper.gameObject.AddComponent<Animation>();
			dropper.AddClip(Engine.CreateClip("drop", 0.3f), "drop");
			Engine.RegisterPrefab("DropItem/" + category + "/" + type, item);
		}
	}
}
