/*
 * Prepares a level scene and starts play in it. Awake picks the level under "LevelRoot" that
 * matches the configured index, activates it and hides the others. It then fills object pools for
 * potions, gold drops and mob races, enables fog and resets the local player's scale. Start sets
 * the frame rate from the quality setting. It then places the local player at "starting_point" for
 * offline play, or spawns it over the network and hides background objects. OnDestroy sends any
 * offline purchase records if a shop client exists.
 */
using PridaRix;
using System;
using UnityEngine;

public class ProtoLevelSceneHandler : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the most recently awoken handler.
	/// </summary>
	public static ProtoLevelSceneHandler Instance = null;

	IsometricCameraController _camController;
	[HideInInspector]
	public TorchLevelConfig _levelConfig;
	[HideInInspector]
	public TorchLightSetting _lightSetting;

	private void Awake()
	{
		Instance = this;

		// Must run before the preload calls below, which read this config's drop groups and
		// trigger queues.
		_levelConfig = EnableSelectedLevel();

		OnSceneLoaded();

		JDConfig.Instance._menuPhase = false;

		PreLoadDropItems();
		PreLoadMobs();

		RenderSettings.fog = true;

		ObjectManager.Instance.GetLocalPC().localScale = Vector3.one;
	}

	void OnDestroy()
	{
		if(null != ShopClient.Instance && ZensaDexData.GetOfflinePurchaseRecords().Count > 0) {
			ShopClient.Instance.SendOfflineRecordsSync();
		}
	}

	TorchLevelConfig EnableSelectedLevel()
	{
		GameObject levelRoot = GameObject.Find("LevelRoot");

		if(null == levelRoot) {
			TorchLogger.LogError("cannot find 'LevelRoot' object");
			return null;
		}

		_lightSetting = levelRoot.GetComponent<TorchLightSetting>();

		TorchLevelConfig selectedLevelConfig = null;

		// Each child must hold a TorchLevelConfig whose name parses as an unsigned integer, or
		// uint.Parse throws. With children "1", "2", "3" and index 2, only "2" is activated. After
		// the first match, the rest skip parsing and are deactivated, so only one config is ever
		// active. With no match, all are hidden and null is returned.
		int childCount = levelRoot.transform.GetChildCount();
		for(int i = 0; i < childCount; i++) {
			Transform t = levelRoot.transform.GetChild(i);
			TorchLevelConfig c = t.GetComponent<TorchLevelConfig>();

			if(null == selectedLevelConfig) {
				uint configLevelId = uint.Parse(c.name);
				if(configLevelId == JDConfig.Instance._levelIndex) {
					selectedLevelConfig = c;

					// activate config object
					t.gameObject.SetActiveRecursively(true);

					continue;
				}
			}

			// deactivate other config object
			t.gameObject.SetActiveRecursively(false);
		}

		return selectedLevelConfig;
	}

	TorchLevelConfig GetEnabledLevel()
	{
		GameObject levelRoot = GameObject.Find("LevelRoot");
		if(null == levelRoot) {
			TorchLogger.LogError("cannot find 'LevelRoot' object");
			return null;
		}

		// Returns the first config whose object is active, or null if none is.
		TorchLevelConfig[] configs = levelRoot.GetComponentsInChildren<TorchLevelConfig>();
		foreach(TorchLevelConfig c in configs) {
			if(c.gameObject.active == true) {
				return c;
			}
		}

		return null;
	}

	void Start()
	{
		SetTargetFrameRate();

		// Unlimited tower always uses the offline path, even when network play is configured.
		if(JDConfig.Instance._isNetworkPlay == false || JDConfig.Instance.IsUnlimitTower()) {
			OnPressOffLineStart();
		} else {
			StartNetworkPlay();
		}

		// Runs after the player is placed or spawned.
		TorchItemManager.Instance.Clear();

		UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
	}

	public virtual void OnSceneLoaded()
	{
		_camController = Camera.mainCamera.GetComponent<IsometricCameraController>();
		// Without a camera controller, audio settings are not applied either.
		if(null == _camController) {
			DebugConsole.LogError("failed to find cameracontroller");
			return;
		}

		AudioManager.Instance.ApplySettings();
	}
	
	public void OnPressOffLineStart()
	{
		// Set before the lookup, so offline mode stays on even if "starting_point" is missing.
		Network.Instance._offlineMode = true;
		
		GameObject pcs = GameObject.Find("starting_point");
		if(null == pcs) {
			DebugConsole.LogError(" failed to find starting_point ");
			return;
		}

		Transform localPC = ObjectManager.Instance.GetLocalPC();
		
		localPC.position = pcs.transform.position;
		localPC.rotation = pcs.transform.rotation;
		
		TorchPCLocalController c = localPC.GetComponent<TorchPCLocalController>();
		// The local controller is enabled only on this offline path.
		c.enabled = true;
	}

	void SetTargetFrameRate()
	{
		TorchQualitySetting.Quality currQuality = TorchQualitySetting.Instance.GetCurrSetting();

		// High quality targets 60 fps; every other setting targets 30.
		if(TorchQualitySetting.Instance.IsHighQuality())
		{
			Application.targetFrameRate = 60;
		}
		else
		{
			Application.targetFrameRate = 30;
		}
	}

	void StartNetworkPlay()
	{
		Network.Instance.SpawnLocalPC();
		
		HideBgObjects();
	}

	void PreLoadDropItems()
	{
		GameObjectPoolManager.Instance.CreateDropItemPool(TorchItemDef.ItemType.HealthPotion_Small, 1);
		GameObjectPoolManager.Instance.CreateDropItemPool(TorchItemDef.ItemType.ManaPotion_Small, 1);

		PreLoadGolds(_levelConfig._listItemDropGroups);
	}
	
	/// <summary>
	/// Makes one pool per gold item type found in the drop groups. The pool holds 1 object at Low
	/// quality and 3 otherwise. Null groups or lists, items missing from the table, non-gold items
	/// and types that already have a pool are skipped, so repeated types are pooled once.
	/// </summary>
	public static void PreLoadGolds(TorchItemDef.ItemDropGroup[] dropGroups)
	{
		if(null == dropGroups) {
			return;
		}

		uint poolSize = (TorchQualitySetting.Instance.GetCurrSetting() == TorchQualitySetting.Quality.Low) ? 1U : 3U;

		foreach(TorchItemDef.ItemDropGroup dropGroup in dropGroups)
		{
			if(null == dropGroup) {
				continue;
			}

			if(null == dropGroup._listItemDrops) {
				continue;
			}

			foreach(TorchItemDef.ItemDropContext itemDrop in dropGroup._listItemDrops)
			{
				TorchItemDef.ItemData itemData = JDItemTable.GetItemData(itemDrop.itemType);
				if(null == itemData) {
					continue;
				}

				if(itemData.category != TorchItemDef.ItemCategory.Gold) {
					continue;
				}

				GameObjectPool itemPool = GameObjectPoolManager.Instance.GetItemPool(itemDrop.itemType);
				if(null != itemPool) {
					continue;
				}

				GameObjectPoolManager.Instance.CreateDropItemPool(itemDrop.itemType, poolSize);
			}
		}
	}

	void PreLoadMobs()
	{
		TorchQualitySetting.Quality currQuality = TorchQualitySetting.Instance.GetCurrSetting();
		// Low quality skips mob preloading entirely, leaving pools to be made later.
		if(currQuality == TorchQualitySetting.Quality.Low) {
			return;
		}

		if(null == _levelConfig._triggerQueueList) {
			return;
		}

		foreach(TorchLevelConfig.TorchLevelTriggerQueue triggerQueue in _levelConfig._triggerQueueList)
		{
			if(null == triggerQueue) {
				continue;
			}

			if(null == triggerQueue._triggers) {
				continue;
			}

			foreach(TorchLevelConfig.TorchLevelTrigger trigger in triggerQueue._triggers)
			{
				if(null == trigger) {
					continue;
				}

				if(null == trigger._triggerObjs) {
					continue;
				}

				// Each trigger object is a spawn group; only its direct children are checked for
				// spawners.
				foreach(Transform spawnGroup in trigger._triggerObjs) {
					int childCount = spawnGroup.GetChildCount();
					for(int i = 0; i < childCount; i++) {
						Transform t = spawnGroup.GetChild(i);
						TorchMobSpawner spawner = t.GetComponent<TorchMobSpawner>();
						if(null == spawner) {
							continue;
						}

						// Spawners with no mobs or no race are ignored; each remaining race gets a
						// single-object pool, made only once.
						if(spawner._spawnContext._mobCount <= 0) {
							continue;
						}

						if(spawner._spawnContext._mobRace == TorchMobDef.Race.None) {
							continue;
						}

						GameObjectPool pool = GameObjectPoolManager.Instance.GetMobPool(spawner._spawnContext._mobRace);
						if(null == pool) {
							GameObjectPoolManager.Instance.CreateMobPool(spawner._spawnContext._mobRace, 1);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Clears background objects, then hides every "SpawnArea"-tagged object that lacks an
	/// ActivateTrigger.
	/// </summary>
	void HideBgObjects()
	{
		ObjectManager.Instance.ClearBgObjects();
		
		// find hide spawn area
		GameObject[] spawnAreas = GameObject.FindGameObjectsWithTag("SpawnArea");
		foreach(GameObject spawnArea in spawnAreas)
		{
			ActivateTrigger activator = spawnArea.GetComponent<ActivateTrigger>();
			if(null == activator) {
				ObjectManager.Instance.HideBgObject(spawnArea);
			}
		}
	}
}
