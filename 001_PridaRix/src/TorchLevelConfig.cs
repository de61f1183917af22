/*
 * Drives a level's scripted progression: each queue activates one trigger at a time, and a trigger
 * ends when all mobs are dead, a timer runs out or a signal arrives. Awake keeps only the level
 * object whose numeric name matches the configured level index and sets the camera. Start builds
 * the sequence numbers and, offline, calls StartLevelTriggers, which resets queues, collects
 * spawners and sets _isTriggerCheckStarted so Update begins polling. UpdateLevelTriggers advances
 * each queue, swaps combat music, drives end gates and reports results. In sequential mode only
 * queues whose sequence number equals _isSequentialLoopIndex run, and finishing one restarts the
 * setup for the next step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TorchLevelConfig : MonoBehaviour
{
	// public variable area..
	public float _sphericalFrontAngle = 45;
	public float _sphericalUpAngle = 45;
	public float _cameraDist = 15;
	public float _goldRate = 1.0f;

	/// <summary>
	/// Registered as an AI target in Start, offline only, and may be left null.
	/// </summary>
	public TorchCharacterController _defaultTarget;
	
	public TorchItemDef.ItemDropGroup[] _listItemDropGroups;
	
	/// <summary>
	/// Both limits go to TimeAttackContext.StartTimeAttack, from Start for single time attack and
	/// from StartTimeAttack_Multi online.
	/// </summary>
	public float _timeAttackLimitTime = 600f;
	public float _timeAttackLimitAtStart = 120f;	// 시간에 쫓기는 normal 에서..

	// cur : 장르전에만 순차적으로 트리거가 on 된다음 한꺼번에 toggle 하는 식으로..
	public bool _isSequentialTriggerQueue = false;
	/// <summary>
	/// Sequence number of the step allowed to run; compared with _listTriggerQueueSequence entries
	/// and wrapped modulo the queue count when advanced.
	/// </summary>
	private int _isSequentialLoopIndex = 0;
	/// <summary>
	/// Otherwise advancing stops once the index reaches this count; since the index wraps below the
	/// queue count, a count at or above the queue count never stops it (4 queues, count 2: steps 0,
	/// 1, 2, then stop).
	/// </summary>
	public int _isSequentialLoopCount = -1; // -1 : Infinity loop
	
	// [ levelTriggers 를 순서대로 체크하여 그에 따른 메타합이 없어질때까지 continue / 또한 파트간에 EndCase 가 존재하지 않으면 현 파트는 endless }
	public TorchLevelTriggerQueue[] _triggerQueueList;
	
	/// <summary>
	/// How a trigger decides it is finished; _endCaseArg is read only for e_TimeIsExpired, as
	/// seconds of active time.
	/// </summary>
	[System.Serializable]
	public enum TorchLevelTriggerEndCase
	{
		e_MobsAreAllKilled = 0,
		e_TimeIsExpired = 1,
		e_WaitSignal = 2
	}
	
	// method area..
	private void StartLevelTriggers()
	{
		// Called from Start and again from AdvanceSequencialTriggerQueue, so it resets all trigger
		// state each time it runs.
		if( null == _triggerQueueList )
			return;

		GameObject g = GameObject.FindGameObjectWithTag("ambientsound");
		if(null != g)
			_levelAmbientAudioSource = g.GetComponent<AudioSource>();

		int nTotalMobCount = 0;
		// The sequence list holds one entry per queue in queue order, so i indexes both lists.
		for( int i = 0; i < _listTriggerQueueSequence.Count; i++ )
		{
			TorchLevelTriggerQueue levelTriggerQueue = _triggerQueueList[i];
			if( true == _isSequentialTriggerQueue && _listTriggerQueueSequence[i] != _isSequentialLoopIndex)	// 순차수행은 단한번만 각가의 인섡스별로 수행
			{
				// Queues outside the current step have all their trigger objects hidden, so their
				// spawners stay inactive.
				levelTriggerQueue.DeActivateAll();
			}
			else
			{
				levelTriggerQueue._currentActiveTrigger = 0;
				levelTriggerQueue._thisTriggerQueueEnded = false;

				for( int j = 0; j < levelTriggerQueue._triggers.Length; j++ )
				{
					// Only trigger 0 of each running queue starts visible; later triggers are
					// prepared but hidden.
					bool isActiveTrigger = (j == levelTriggerQueue._currentActiveTrigger ? true : false );

					TorchLevelTrigger levelTrigger = levelTriggerQueue._triggers[j];
					levelTrigger.Clear();

					foreach( Transform trigger in levelTrigger._triggerObjs )
					{
						// Objects are switched on before the search because
						// GetComponentsInChildren skips inactive children by default; the real
						// active state is set after.
						trigger.gameObject.SetActiveRecursively(true);

						TorchMobSpawner[] mobSpawners = trigger.GetComponentsInChildren<TorchMobSpawner>();
						for( int k = 0; k < mobSpawners.Length; k++ )
						{
							TorchMobSpawner mobSpawner = mobSpawners[k];
							
							// In unlimited tower mode past the first pass through the queues,
							// spawner level grows by TowerLevel / queue count times _incMobLevel,
							// using integer division; e.g. TowerLevel 9 with 4 queues adds 2 *
							// _incMobLevel.
							if(JDConfig.Instance.IsUnlimitTower() &&  TimeAttackContext.Instance.TowerLevel - _triggerQueueList.Length > 0)
							{
								mobSpawner._spawnContext._mobLevel += ( (TimeAttackContext.Instance.TowerLevel/_triggerQueueList.Length) *  mobSpawner._spawnContext._incMobLevel);
							}
							
							// Sums planned spawn counts over every trigger of every running queue,
							// hidden ones included, for the time-attack total.
							nTotalMobCount += mobSpawner._spawnContext._mobCount;
							levelTrigger._mobSpawnList.Add(mobSpawner);
						}

						trigger.gameObject.SetActiveRecursively(isActiveTrigger);

						if(true == isActiveTrigger)
						{
							TorchTrigger torchTrigger = trigger.GetComponent<TorchTrigger>();
							// A trigger flagged _forceTrigger is marked triggered at once instead
							// of waiting for its own condition.
							if(null != torchTrigger && true == torchTrigger._forceTrigger && true == Network.Instance._offlineMode)
							{
								torchTrigger.ForcelySetTriggered();
							}

							StartCombatBGM(levelTrigger);
						}
				}

					// Resets the elapsed time that IsTimeExpired_InThisLevelTrigger accumulates.
					levelTrigger._currEndArg = 0f;
				}
			}
		}

		if(true == JDConfig.Instance.IsTimeAttack() )
			TimeAttackContext.Instance.SetTotalMobCount(nTotalMobCount);

		// Update does nothing until this flag is set.
		_isTriggerCheckStarted = true;
	}

	private void Update()
	{
		if( null == JDConfig.Instance || false == _isTriggerCheckStarted )
			return;

		UpdateLevelTriggers();
	}

	AudioSource _levelAmbientAudioSource = null;
	AudioClip _prevAmbientBGM = null;

	/// <summary>
	/// Returns true only when the trigger has its own combat clip and it was started; callers use
	/// false to fade the music out.
	/// </summary>
	private bool StartCombatBGM(TorchLevelTrigger levelTrigger)
	{
		if(null == levelTrigger._combatBGM )
			return false;

		AudioManager.Instance.PlayBackGroundMusic(levelTrigger._combatBGM, 2.0f, 0.7f);
		return true;
	}

	private void StopCombatBGM()
	{
		AudioManager.Instance.StopBackGroundMusic(2.0f);
	}


	// CurrentActive 된 트리거에 대한 EndCase 를 체크함..
	private void UpdateLevelTriggers()
	{
		if (_triggerQueueList == null)
			return;

		if( false == Network.Instance._offlineMode )	// 멀티에서는 서버에서 컨트롤하므로 클라는 처리하지 않음..
			return;

		// Runs every frame over each queue, online code having returned above.
		for( int i = 0; i < _listTriggerQueueSequence.Count; i++ )
		{		
			TorchLevelTriggerQueue levelTriggerQueue = _triggerQueueList[i];
			if( true == _isSequentialTriggerQueue && _listTriggerQueueSequence[i] != _isSequentialLoopIndex)	// 순차수행은 단한번만 각가의 인섡스별로 수행
			{
				continue;
			}
			else
			{
				if( true == levelTriggerQueue._thisTriggerQueueEnded )
					continue;

				bool isLastTriggerQueue = false;

				// Check if any "GlobalEndCheckTrigger" is triggered
				if (null != levelTriggerQueue._globalEndCheckTrigger)
				{
					// A fired global end trigger ends the whole queue whichever trigger is active.
					if (true == levelTriggerQueue._globalEndCheckTrigger.IsTriggered())
					{
						levelTriggerQueue._thisTriggerQueueEnded = true;
					}
				}

				// In time attack the end flag is overwritten each frame: normal time attack ends
				// when the clock expires, while unlimited tower never ends by flag and instead
				// kills the local player on expiry.
				if(true == JDConfig.Instance.IsTimeAttack() )
				{
					if( JDConfig.Instance.IsUnlimitTower() )
					{
						if (TimeAttackContext.Instance.IsTimeExpired())
						{
							TorchPCLocalController pc = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
							if(false == pc.IsDeadReserved())
							{
							
								// Drains HP by slightly more than max before Kill; skipped once
								// IsDeadReserved reports true.
								pc.ChangeHp(null, -(int)(pc._MaxHP + 0.1f), false, 0);
								pc.Kill(null, pc.transform.position);
							}
						}

						levelTriggerQueue._thisTriggerQueueEnded = false;
					}
					else
						levelTriggerQueue._thisTriggerQueueEnded = TimeAttackContext.Instance.IsTimeExpired();
				}

				// Only the trigger at _currentActiveTrigger is examined; the loop just finds it by
				// index.
				for (int j = 0; j < levelTriggerQueue._triggers.Length; j++)
				{
					if (j != levelTriggerQueue._currentActiveTrigger)
						continue;

					if (true == levelTriggerQueue._thisTriggerQueueEnded)
						continue;

					bool triggerEnded = false;

					TorchLevelTrigger levelTrigger = levelTriggerQueue._triggers[j];
				
					if (TorchLevelTriggerEndCase.e_MobsAreAllKilled == levelTrigger._endCase)
					{
						triggerEnded = IsAllMobsAreKilled_InThisLevelTrigger(levelTrigger);
						// Each mob-kill trigger that finishes counts as one cleared wave in time
						// attack.
						if(true == triggerEnded && true == JDConfig.Instance.IsTimeAttack())
							TimeAttackContext.Instance.Wave++;
					}
					else if (TorchLevelTriggerEndCase.e_TimeIsExpired == levelTrigger._endCase)
					{
						triggerEnded = IsTimeExpired_InThisLevelTrigger(levelTrigger);
					}
					else if (TorchLevelTriggerEndCase.e_WaitSignal == levelTrigger._endCase)
					{
						// Set by SetSignalToCurrentWaitTrigger.
						triggerEnded = levelTrigger._isSignaled;
					}


					if (true == triggerEnded)
					{
						bool isSameWithPrePlayingCombatBGM = false;
						
						// ChkTrigger DeActivate
						foreach (Transform trigger in levelTrigger._triggerObjs)
						{
							trigger.gameObject.SetActiveRecursively(false);
						}

						// Next Trigger Delegate and BGM Swap if need 
						levelTriggerQueue._currentActiveTrigger++;
						// After the increment, an index still inside the array means the next
						// trigger is shown and its forced triggers fire now.
						if (levelTriggerQueue._currentActiveTrigger < levelTriggerQueue._triggers.Length)
						{
							// When the next trigger has its own combat clip the music is swapped
							// instead of stopped.
							isSameWithPrePlayingCombatBGM = StartCombatBGM(levelTriggerQueue._triggers[levelTriggerQueue._currentActiveTrigger]);

							foreach (Transform trigger in levelTriggerQueue._triggers[levelTriggerQueue._currentActiveTrigger]._triggerObjs)
							{
								trigger.gameObject.SetActiveRecursively(true);
								
								TorchTrigger torchTrigger = trigger.GetComponent<TorchTrigger>();
								if(null != torchTrigger && true == torchTrigger._forceTrigger )
								{
									torchTrigger.ForcelySetTriggered();
								}
							}
						}
						else	
						{
							// After the last trigger in sequential mode the next step starts and
							// this frame's update returns, since StartLevelTriggers has just reset
							// every queue.
							if( true == AdvanceSequencialTriggerQueue() )
								return;

							levelTriggerQueue._thisTriggerQueueEnded = true;
							// Marks a true end, so NoticeGameEnd gets true and 10f, against false
							// and 5f when the queue ended any other way.
							isLastTriggerQueue = true;
						}
						
						
						if (false == isSameWithPrePlayingCombatBGM)
							StopCombatBGM();
						

						// Gates are handled for the trigger that just ended, after the next one
						// was shown.
						ControlEndTriggeredGate(levelTrigger);
					}

				}

				if( true == levelTriggerQueue._thisTriggerQueueEnded )
				{
					// Ended queues are skipped at the top of the loop on later frames, so this
					// notice is sent once per ending.
					if (null != levelTriggerQueue._endResult )
					{
						levelTriggerQueue._endResult.NoticeGameEnd(isLastTriggerQueue, isLastTriggerQueue ? 10f : 5.0f);
					}
				}
			}
		}
	}

	public bool AdvanceSequencialTriggerQueue()
	{
		// Returns false outside sequential mode or once the loop count is reached, letting the
		// caller mark the queue ended; with 4 queues and count -1, index 3 wraps to 0 and play
		// continues.
		if( _isSequentialTriggerQueue && (-1 == _isSequentialLoopCount || _isSequentialLoopIndex < _isSequentialLoopCount) )
		{
			_isSequentialLoopIndex = ( _isSequentialLoopIndex + 1 ) % _triggerQueueList.Length;
			TimeAttackContext.Instance.Wave = 1;
			StartLevelTriggers();
			// end sequence
			return true;
		}

		return false;
	}

	/// <summary>
	/// Scratch list reused each call, so keys are removed only after enumeration, as changing a
	/// collection while enumerating it throws.
	/// </summary>
	private List<object> _mobListToRemove = new List<object>(); 
	private bool IsAllMobsAreKilled_InThisLevelTrigger(TorchLevelTrigger trigger)
	{
		// Nothing counts as finished until every spawner reports spawning ended; an empty spawner
		// list goes straight to the mob count.
		bool isAllMobSpawned = true;
		for( int i = 0; i < trigger._mobSpawnList.Count; i++ )
		{
			if( false == trigger._mobSpawnList[i].IsSpawnEnded() )
			{
				isAllMobSpawned = false;
				break;
			}
		}
		if( false == isAllMobSpawned )
			return false;

		_mobListToRemove.Clear();

		int aliveMobCount = 0;
		// Counts living mob AI controllers across the whole object table, not only this trigger's
		// spawns, so any other living mob keeps the trigger open.
		foreach( DictionaryEntry pair in ObjectManager.Instance.GetObjectTable() )
		{
			Transform mobTr = pair.Value as Transform;

			if(null != mobTr )
			{
				TorchMobAIController mobAIController = mobTr.GetComponent<TorchMobAIController>();
				if( null != mobAIController && TorchCharacterController.eCharState.e_Dead != mobAIController.GetCharState() )
				{
					aliveMobCount++;
				}
			}
			else
			{
				// Entries no longer holding a live Transform, including destroyed objects that
				// Unity compares equal to null, are queued for removal.
				_mobListToRemove.Add(pair.Key);
			}
		}

		for( int i = 0; i < _mobListToRemove.Count; i++ )
		{
			ObjectManager.Instance.GetObjectTable().Remove(_mobListToRemove[i]);
		}

		return ( aliveMobCount == 0 ? true : false );
	}

	private bool IsTimeExpired_InThisLevelTrigger(TorchLevelTrigger trigger)
	{
		// Time adds up only while this trigger is active and polled; e.g. _endCaseArg 30 ends
		// after about 30 seconds of active play.
		trigger._currEndArg += Time.deltaTime;

		if (trigger._currEndArg >= trigger._endCaseArg)
			return true;

		return false;	// non triggered..
	}

	private void ControlEndTriggeredGate(TorchLevelTrigger trigger)
	{
		if( null == trigger._endGateControls )
			return;

		TorchPCLocalController pc = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();

		foreach( GateControlContext gateControl in trigger._endGateControls )
		{
			if( null == gateControl._gate )
				continue;

			GateBehaviour gate = gateControl._gate.GetComponent<GateBehaviour>();
			if( null == gate )
				continue;

			// Opening gates notify the local player, then go to Process_WhenApproached with
			// _approachDist or open at once; other gates use Process_WhenApproached with a fixed
			// 2.5 or close at once.
			if( true == gateControl._openGate )
			{
				if( null != pc )
				{
					pc.OnNotifyAllKill(gateControl._gate, gateControl._notifyGateControl_Camera);
				}

				if( true == gateControl._processWhenApproached )
					gate.Process_WhenApproached(pc.transform, gateControl._approachDist, true, gateControl._notifyGateEffects);
				else
					gate.Open(gateControl._notifyGateEffects);
			}
			else if( true == gateControl._processWhenApproached )
			{
				gate.Process_WhenApproached(pc.transform, 2.5f, false, null);
			}
			else
			{
				gate.Close();
			}
		}
	}

	public bool SetSignalToCurrentWaitTrigger()
	{
		// Signals only the first unended queue whose active trigger waits for a signal and returns
		// true; when none waits, it returns false and nothing is stored for later.
		if (_triggerQueueList == null)
			return false;

		for( int i = 0; i < _triggerQueueList.Length; i++ )
		{		
			TorchLevelTriggerQueue levelTriggerQueue = _triggerQueueList[i];

			if( true == levelTriggerQueue._thisTriggerQueueEnded )
				continue;

			for (int j = 0; j < levelTriggerQueue._triggers.Length; j++)
			{
				if (j != levelTriggerQueue._currentActiveTrigger)
					continue;

				if (true == levelTriggerQueue._thisTriggerQueueEnded)
					continue;

				
				TorchLevelTrigger levelTrigger = levelTriggerQueue._triggers[j];
				
				if( TorchLevelTriggerEndCase.e_WaitSignal == levelTrigger._endCase )
				{
					levelTrigger._isSignaled = true;
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Inspector data for one gate changed when a trigger ends.
	/// </summary>
	[System.Serializable]
	public class GateControlContext
	{
		public Transform _gate;
		public bool _openGate;
		public bool _notifyGateControl_Camera;
		public Transform[] _notifyGateEffects;

		public bool _processWhenApproached = true;
		public float _approachDist = 4;
	}

	/// <summary>
	/// One step of a queue: its trigger objects, end condition, music and gates.
	/// </summary>
	[System.Serializable]
	public class TorchLevelTrigger
	{
		public Transform[] _triggerObjs;
		public GateControlContext[] _endGateControls;

		public TorchLevelTriggerEndCase _endCase;
		public float _endCaseArg;

		[HideInInspector]
		public float _currEndArg;

		/// <summary>
		/// Filled by StartLevelTriggers with the spawners found under _triggerObjs, emptied by
		/// Clear.
		/// </summary>
		[HideInInspector]
		public List<TorchMobSpawner> _mobSpawnList = new List<TorchMobSpawner>();

		public AudioClip _combatBGM;
		public bool _isSignaled;

		public void Clear()
		{
			// Resets the signal, spawner list and each TorchTrigger on the trigger objects;
			// _currEndArg is reset separately by StartLevelTriggers.
			_isSignaled = false;
			_mobSpawnList.Clear();

			if( null != _triggerObjs )
			{
				foreach( Transform trigger in _triggerObjs )
				{
					TorchTrigger torchTrigger = trigger.GetComponent<TorchTrigger>();
					if(null != torchTrigger )
					{
						torchTrigger.Clear();
					}
				}
			}
		}
	}


	/// <summary>
	/// A queue with _sequentialIndex -1 takes its array position as sequence number in Start;
	/// queues sharing a number run together in sequential mode.
	/// </summary>
	[System.Serializable]
	public class TorchLevelTriggerQueue
	{
		public int _sequentialIndex = -1;		// 모든 트리거그룹을 일일이 다 적어줘야하는 번거로움이 있음..
		
		public TorchLevelTrigger[] _triggers;
		public TorchTrigger _globalEndCheckTrigger;

		public TorchGameResult _endResult;

		/// <summary>
		/// Index of the only trigger checked; equals _triggers.Length after the last one ends.
		/// </summary>
		[HideInInspector]
		public int _currentActiveTrigger = 0;

		[HideInInspector]
		public bool _thisTriggerQueueEnded = false;
	
		public void DeActivateAll()
		{
			// Hides every trigger object without touching indices or flags.
			foreach (TorchLevelTrigger levelTrigger in _triggers)
			{
				foreach (Transform trigger in levelTrigger._triggerObjs)
				{
					trigger.gameObject.SetActiveRecursively(false);
				}
			}
		}
	}
	
	
	
	private bool _isTriggerCheckStarted = false;
	
	
	
	/// <summary>
	/// One sequence number per queue in queue order; until Start fills it, loops over it run zero
	/// times.
	/// </summary>
	private List<int> _listTriggerQueueSequence = new List<int>();
	
	private void Awake()
	{
		// The object name must parse as an integer, or int.Parse throws before the null check;
		// only the level matching the configured index stays active.
		int levelIndex = int.Parse(gameObject.name);
		
		if (null == JDConfig.Instance)
		{
			return;
		}
		
		if (levelIndex != JDConfig.Instance._levelIndex)
		{
			gameObject.SetActiveRecursively (false);
			return;
		}
		
		if( true == JDConfig.Instance.IsTimeAttack() )
		{
			// Time-attack modes get a TimeAttackContext component on this object.
			transform.gameObject.AddComponent( typeof( TimeAttackContext ) );
		}
	
		ChangeMainCameraAngleForThisScene();

	}

	private void ChangeMainCameraAngleForThisScene()
	{
		IsometricCameraController camController = Camera.main.GetComponent< IsometricCameraController >();
		camController._sphericalFrontAngle = _sphericalFrontAngle;
		camController._sphericalUpAngle = _sphericalUpAngle;
		camController.distance = _cameraDist;
	}

	// Use this for initialization
	void Start()
	{
		if( null == JDConfig.Instance )
		{
			return;
		}

		int idx = 0;
		foreach( TorchLevelTriggerQueue triggerQueue in _triggerQueueList )
		{
			// E.g. four queues with _sequentialIndex -1, -1, 0, -1 give 0, 1, 0, 3, so the third
			// queue runs with the first.
			_listTriggerQueueSequence.Add( triggerQueue._sequentialIndex == -1 ? idx : triggerQueue._sequentialIndex );
			idx++;
		}

		// Online, no triggers are started here, so Update stays idle.
		if( true == Network.Instance._offlineMode )
		{
			if( null != _defaultTarget )
			{
				TorchAIManager_Single.Instance.AddAITarget(_defaultTarget.transform);
			}

			if( true == JDConfig.Instance.IsSingleTimeAttack() )
			{				
				TimeAttackContext.Instance.StartTimeAttack(_timeAttackLimitTime, _timeAttackLimitAtStart);
			}
			else if( true == JDConfig.Instance.IsUnlimitTower() )
			{
				// TowerLevel 1 maps to step 0; e.g. TowerLevel 6 with 4 queues starts at 5 % 4 =
				// 1.
				int seqLoopIndex = Mathf.Max(0, TimeAttackContext.Instance.TowerLevel - 1);
				_isSequentialLoopIndex = seqLoopIndex % _triggerQueueList.Length;
			}

			StartLevelTriggers();	
		}
	}
	
	public void StartTimeAttack_Multi()
	{
		// Online only: starts the clock in either timed mode, then resets every queue's index and
		// hides all trigger objects.
		if( true == Network.Instance._offlineMode )
			return;

		if( true == JDConfig.Instance.IsTimeAttack() || true == JDConfig.Instance.IsUnlimitTower() )
		{
			TimeAttackContext.Instance.StartTimeAttack(_timeAttackLimitTime, _timeAttackLimitAtStart);
		}

		foreach( TorchLevelTriggerQueue levelTriggerQueue in _triggerQueueList )
		{
			levelTriggerQueue._currentActiveTrigger = 0;
			
			for( int i = 0; i < levelTriggerQueue._triggers.Length; i++ )
			{
				TorchLevelTrigger levelTrigger = levelTriggerQueue._triggers[i];
				levelTrigger.Clear();
				
				foreach( Transform trigger in levelTrigger._triggerObjs )
				{
					trigger.gameObject.SetActiveRecursively(false);
				}
			}
		}
	}

	
	public void EndTimeAttack_Multi()
	{
		if( true == Network.Instance._offlineMode )
			return;

		if( false == JDConfig.Instance.IsTimeAttack() && false == JDConfig.Instance.IsUnlimitTower() )
			return;

		// Only the first queue that has an _endResult is notified.
		foreach( TorchLevelTriggerQueue levelTriggerQueue in _triggerQueueList )
		{
			if( null != levelTriggerQueue._endResult )
			{
				levelTriggerQueue._endResult.NoticeGameEnd(false, 5f);
				return;
			}
		}
	}
	
	public Transform FindTrigger( string triggerName )
	{
		// Linear search by object name through every trigger of every queue; the first match wins,
		// null if none.
		foreach( TorchLevelTriggerQueue levelTriggerQueue in _triggerQueueList )
		{
			for( int i = 0; i < levelTriggerQueue._triggers.Length; i++ )
			{
				TorchLevelTrigger levelTrigger = levelTriggerQueue._triggers[i];
				
				foreach( Transform trigger in levelTrigger._triggerObjs )
				{
					if( triggerName == trigger.name )
					{
						return trigger;
					}
				}
			}
		}

		return null;
	}
	
}
