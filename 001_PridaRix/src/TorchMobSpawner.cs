/*
 * Spawns a configured group of monsters when triggered, placed outward from the spawner, and also
 * shakes the camera and opens or closes linked gates. Offline, Process_MobSpawn creates each mob,
 * sets its level, drops and summon settings, and links it back to the trigger and this spawner.
 * Online no mob is created here, and the effect and gates are skipped;
 * Process_CheckSpawnEndInNetworkMode only replays the same delays so that _isSpawnEnded turns true
 * on the same schedule. CancelMobSpawn stops the offline loop early and applies the gate settings.
 */
using UnityEngine;
using System.Collections;

public class TorchMobSpawner : MonoBehaviour {
	[System.Serializable]
	public class SummonMobContext
	{
		/// <summary>
		/// Summon settings for one spawned mob, matched by its spawn index and copied into that
		/// mob's summon context.
		/// </summary>
		public float			_summonCheckInterval = -1;
		public int				_summonThresMobCnt = -1;
		public float			_summonCoolTime;
		public TorchMobAIController.SummonSpawnerContext[]	_summonSpawnerContexts;
	}	
	
	[System.Serializable]
	public class SpawnContext
	{
		public float		_initialSpawnDelay;
		public TorchRaceContext.eRaceID	_mobRace;
		public int			_mobCount;
		public float		_spawnRadii;
		public float		_spawnDelayPerMob;
		public int			_mobLevel = 1;
		public int			_incMobLevel = 5;
		public TorchMobAIController.AIDefenceModeContext _defenceModeContext;
		public TorchItemDef.ItemDropGroup[]	_listItemDropGroups;
		public SummonMobContext[]		_summonContexts;
	};

	[System.Serializable]
	public class SpawnEffectContext
	{
		public int			_camShakeIndex = -1;
		public float		_camShakeDuration;
		public float		_camShakeSpeed = 1.0f;
		public AudioClip	_shakeSound;
	};

	[System.Serializable]
	public class GateControlContext
	{
		public Transform	_gate;
		public bool			_openGate;
	};

	public SpawnContext			_spawnContext;
	/// <summary>
	/// Set false when a spawn coroutine starts and true when it finishes or CancelMobSpawn runs;
	/// the offline loop checks it so it can stop early.
	/// </summary>
	protected bool				_isSpawnEnded = false;
	public SpawnEffectContext	_spawnEffectContext;
	public GateControlContext[]	_gateContexts;

	public bool IsSpawnEnded() { return _isSpawnEnded; }

	/// <summary>
	/// The argument is cast to Transform, so any other type throws InvalidCastException.
	/// </summary>
	public void OnTriggered(object triggerObject)
	{
		SpawnMobs((Transform)triggerObject, false);
	}

	public void CancelMobSpawn()
	{
		_isSpawnEnded = true;

		ProcessGate();
	}

	public void SpawnMobs(Transform triggerObj, bool isSummon)
	{
		if(!Network.Instance._offlineMode)
		{
			StartCoroutine(Process_CheckSpawnEndInNetworkMode());

			return;
		}

		// Offline, the camera effect and gate changes happen right away, while the mobs appear
		// over time.
		StartCoroutine(Process_MobSpawn(triggerObj, isSummon));

		ApplyEffect();

		ProcessGate();
	}

	private void ProcessGate()
	{
		if(null == _gateContexts)
			return;

		foreach(GateControlContext gateCtx in _gateContexts)
		{
			if(null == gateCtx._gate)
				continue;

			GateBehaviour gateSc = gateCtx._gate.GetComponent<GateBehaviour>();
			if(null != gateSc)
			{
				if(gateCtx._openGate)
					gateSc.Open(null);
				else
					gateSc.Close();
			}
		}

	}

	private void ApplyEffect()
	{
		// A camera shake index of -1 turns off both the shake and its sound.
		if(_spawnEffectContext._camShakeIndex == -1)
			return;

		IsometricCameraController camControl = Camera.main.GetComponent<IsometricCameraController>();
		if(null != camControl)
			camControl.ShakeCamera_MaxCamera(_spawnEffectContext._camShakeIndex, _spawnEffectContext._camShakeSpeed, _spawnEffectContext._camShakeDuration);
		
		if(null != _spawnEffectContext._shakeSound)
			AudioManager.Instance.Play3DSound(_spawnEffectContext._shakeSound, transform.position, 1f, UnityEngine.Random.Range(0.98f, 1.02f));
	}

	IEnumerator Process_MobSpawn(Transform triggerObj, bool isSummon)
	{
		_isSpawnEnded = false;

		if(_spawnContext._initialSpawnDelay > 0.01f)
			yield return new WaitForSeconds(_spawnContext._initialSpawnDelay);
		
		for(int i = 0; i < _spawnContext._mobCount; i++)
		{
			if(_isSpawnEnded)
				yield break;
			
			// Mobs spread outward from the center: mob i sits at _spawnRadii * i / _mobCount in a
			// random direction. With radius 6 and 3 mobs the distances are 0, 2 and 4, and each
			// mob faces within 30 degrees of the spawner's rotation.
			float spawnRadius = (float)_spawnContext._spawnRadii * (float)i / (float)_spawnContext._mobCount;
			int randRotY = Random.Range(0, 360);
			Quaternion rndRot = Quaternion.Euler(0f, randRotY, 0f);
			Transform mob = ObjectManager.Instance.SpawnObject((uint)_spawnContext._mobRace, transform.position + rndRot * (spawnRadius * Vector3.forward), Quaternion.Euler( 0, Random.Range(-30, 30), 0 ) * transform.rotation);
			
			if(null != mob)
			{
				TorchMobAIController mobCtrl = mob.GetComponent<TorchMobAIController>();
				if(null != mobCtrl)
				{
					// A mob that cannot be placed on the floor is moved to the spawner's center.
					if(false == mobCtrl.SetOnFloor())
						mob.position = this.transform.position;
					
					mobCtrl._defenceModeContext = _spawnContext._defenceModeContext;
					if(isSummon)
					{
						// Summoned mobs get a sight distance of 100. If they have a custom minimum
						// distance, it is changed to 0 for the spawn animation's playing time plus
						// 2.5 s.
						mobCtrl.aiContext.aiSightDist = 100f;
						
						if(mobCtrl.aiContext._customMinDistToTarget > 0f)
							mobCtrl.ChangeMinDistToTarget(0f, mobCtrl._animContext.spawnAnim.length / mobCtrl._animContext.spawnAnimPlayRate + 2.5f);
					}
				}
					
				// Above the race's max level, the mob is capped at that level and gains 20% attack
				// and HP for each extra level. Level 12 on a max of 10 adds 40%, so 100 attack
				// becomes 140 (the +0.5 rounds the bonus), and current HP is refilled to the new
				// max.
				int maxLevel = TorchMobLevelTable.Instance.GetMaxLevel(_spawnContext._mobRace);
				if(_spawnContext._mobLevel > maxLevel)
				{
					mobCtrl.Level = maxLevel;
					
					float levelDelta = _spawnContext._mobLevel - maxLevel;
					mobCtrl._attack += (int)(levelDelta * 0.2f * (float)mobCtrl._attack + 0.5f);
					mobCtrl._MaxHP += levelDelta * 0.2f * mobCtrl._MaxHP;
					mobCtrl._currHP = mobCtrl._MaxHP;
				}
				else
				{
					mobCtrl.Level = _spawnContext._mobLevel;
				}
				
				// The drop list is reset, then filled with the spawner's groups followed by the
				// level-wide groups.
				mobCtrl.ClearItemDropList();
				mobCtrl.AddItemDropList(_spawnContext._listItemDropGroups);
				mobCtrl.AddItemDropList(ProtoLevelSceneHandler.Instance._levelConfig._listItemDropGroups);

				// Summon settings apply only to mobs whose index has a non-null entry in
				// _summonContexts.
				if((null !=_spawnContext._summonContexts) && (i < _spawnContext._summonContexts.Length) && (null != _spawnContext._summonContexts[i]))
				{
					mobCtrl.summonContext._summonCheckInterval = _spawnContext._summonContexts[i]._summonCheckInterval;
					mobCtrl.summonContext._summonCoolTime = _spawnContext._summonContexts[i]._summonCoolTime;
					mobCtrl.summonContext._summonThresMobCnt = _spawnContext._summonContexts[i]._summonThresMobCnt;
					mobCtrl.summonContext._summonSpawnerContexts = new TorchMobAIController.SummonSpawnerContext[_spawnContext._summonContexts[i]._summonSpawnerContexts.Length];
					// The mob ends up referencing the spawner's own array, not a copy.
					mobCtrl.summonContext._summonSpawnerContexts = _spawnContext._summonContexts[i]._summonSpawnerContexts;
				}

				// Links the mob to the trigger's TorchTrigger, if there is one, and to this
				// spawner.
				mobCtrl.SetMobSpawnInfo(triggerObj != null ? triggerObj.GetComponent<TorchTrigger>() : null, this);
			}
			
			// Waits after every mob, including the last, before the spawn is marked ended.
			yield return new WaitForSeconds(_spawnContext._spawnDelayPerMob);
		}
		
		_isSpawnEnded = true;
	}

	IEnumerator Process_CheckSpawnEndInNetworkMode()
	{
		// Uses the same timing as the offline spawn: the initial delay plus _mobCount waits of
		// _spawnDelayPerMob. For four mobs that is 1 + 4 * 0.5 = 3 s before the spawn is marked
		// ended.
		_isSpawnEnded  = false;

		if(_spawnContext._initialSpawnDelay > 0.01f)
			yield return new WaitForSeconds(_spawnContext._initialSpawnDelay);
		
		for(int i = 0; i < _spawnContext._mobCount; i++)
		{
			yield return new WaitForSeconds(_spawnContext._spawnDelayPerMob);
		}

		_isSpawnEnded = true;
	}
}
