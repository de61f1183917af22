/*
 * Keeps a registry of every spawned character and object, keyed by object id, and hands out ids
 * for objects spawned without a server id. Spawning first looks for a hidden background object of
 * the same type nearby, then takes a free instance from the mob pool, and only then instantiates a
 * prefab. Every path that registers an object also raises `_maxObjectId` above the registered id,
 * so later local ids do not collide with it. Destroying removes the id from the table first and
 * then gives the object back to its pool or destroys it. The local player character's transform
 * and id are kept apart so it can survive `DestroyAllObjects` and be renumbered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using obritia.Common;
using UnityEngine;

public class ObjectManager : MonoBehaviour {
	private Transform _localPC;
	/// <summary>
	/// Only this field changes when the local PC is renumbered; `DestroyLocalPC` clears `_localPC`
	/// but leaves this id unchanged.
	/// </summary>
	private uint _localPCObjectId;
	/// <summary>
	/// Counts registered objects that carry a `TorchMobAIController`. It goes up in the pool and
	/// prefab spawn paths and down in `destroyObject`. Objects reused through `ShowBgObject` are
	/// not counted.
	/// </summary>
	private int _mobCount;
	private Hashtable _objectTable = new Hashtable();
	/// <summary>
	/// Next id to hand out. It starts at 1, so a locally assigned id is never 0, which callers use
	/// to mean "no id".
	/// </summary>
	uint _maxObjectId = 1;

	// Bg Object
	List<GameObject> _bgObjects = new List<GameObject>();
	
	#region Singleton
	private static ObjectManager _instance = null;
	public static ObjectManager Instance{
		get{
			if (_instance == null){
				// The lookup goes through the scene first, so a manager placed in the scene wins
				// over a created one.
				_instance = FindObjectOfType(typeof(ObjectManager)) as ObjectManager;
				
				if (_instance == null) {
					GameObject gameObject = new GameObject();
					// Adds the component by its string name and then looks it up again, so
					// `_instance` refers to the component actually attached.
					gameObject.AddComponent("ObjectManager");
					gameObject.name = "ObjectManager";
					_instance = FindObjectOfType(typeof(ObjectManager)) as ObjectManager;
				}
			}
			return _instance;
		}
	}
	
	void Awake(){
		// Every manager that wakes overwrites the static reference, so the most recently awoken
		// one becomes `Instance`.
		_instance = this;
		DontDestroyOnLoad(transform.gameObject);
		DontDestroyOnLoad(this);
	}
	#endregion
	
	public Hashtable GetObjectTable()
	{
		return _objectTable;
	}
	
	public Transform FindObject(uint objectId)
	{
		if (_objectTable.ContainsKey(objectId))
		{
			Transform ret = (Transform)_objectTable[objectId];
			return ret;
		}
		// A missing id is logged and returned as null rather than thrown, so callers must
		// null-check.
		DebugConsole.LogWarning("Can`t Find Object id:"+objectId);
		
		return null;
	}
	
	public bool IsLocalPC(uint objectId)
	{
		return _localPCObjectId == objectId;
	}
	
	public Transform GetLocalPC()
	{
		return this._localPC;
	}
	
	public bool DestroyLocalPC()
	{
		if (null != _localPC)
		{
			//localPC
			TorchPCLocalController pc = _localPC.GetComponent<TorchPCLocalController>();
			// Removes the entry under the id stored on the controller, not `_localPCObjectId`, so
			// the two must agree. `ReplaceLocalPCObjectId` keeps them in step.
			DestroyObject( pc.GetObjectId() );
			_localPC = null;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Shared teardown for a single object. It does not touch `_objectTable`; callers remove or
	/// clear the entry themselves.
	/// </summary>
	private void destroyObject(Transform charToDelete)
	{
		if (null == charToDelete)
		{
			return;
		}
		
		bool needInstantiateGameObject = true;
		TorchCharacterController charController = charToDelete.GetComponent<TorchCharacterController>();
		if ( null!=charController )
		{
			// Runs before the object is pooled or destroyed, so the controller still sees itself
			// as live.
			charController.OnPreDestroy();
			
			if ( null!=GameObjectPoolManager.Instance )
			{
				GameObjectPool pool = GameObjectPoolManager.Instance.GetMobPool(charController.GetObjectType());
				if ( null!=pool )
				{
					// When the pool takes the object back, it is kept for reuse and not destroyed.
					// Without a pool, or when the pool refuses it, `GameObject.Destroy` runs
					// below.
					if ( pool.Destroy(charToDelete.gameObject) )
					{
						needInstantiateGameObject = false;
					}
				}
			}
			
			TorchMobAIController mob = charToDelete.GetComponent<TorchMobAIController>();
			if ( null != mob )
			{
				_mobCount--;
			}
		}
		
		if (needInstantiateGameObject)
		{
			GameObject.Destroy(charToDelete.gameObject);
		}
	}
	
	public bool DestroyObject(uint objectId)
	{
		Transform charToDelete = null;
		
		if (_objectTable.ContainsKey(objectId))
		{
			charToDelete = (Transform)_objectTable[objectId];
			// The entry is removed before teardown, so a destroy event fired during teardown that
			// calls back in with the same id finds nothing and returns false.
			_objectTable.Remove(objectId);

		}else{
			return false;	
		}
		
		destroyObject(charToDelete);
		
		return true;
	}
	
	public void DestroyAllObjects(bool exceptLocalPC)
	{
		// The loop only reads the table, because `destroyObject` never modifies it, so enumerating
		// the table here does not invalidate the enumerator.
		foreach (DictionaryEntry kv in _objectTable)
		{
			Transform t = (Transform)kv.Value;
			
			if (exceptLocalPC)
			{
				if (t == _localPC)
				{
					continue;	
				}
			}
		
			destroyObject(t);
		}
		// `Clear` also drops the local PC's entry, so the next step puts it back under its current
		// id.
		_objectTable.Clear();
		if (exceptLocalPC && null != _localPC)
		{
			_objectTable.Add(_localPCObjectId, _localPC);
		}
	}
	
	// only for Local PC 
	public Transform SpawnLocalPC(uint objectType, uint objectId, Vector3 pos, Quaternion rotation)
	{
		// Offline mode, or an id of 0, means no server id was given, so the next local id is used
		// instead. For example, with `_maxObjectId` at 5 the PC gets id 5 and the counter becomes
		// 6.
		if (Network.Instance._offlineMode || objectId == 0)
		{
			objectId = _maxObjectId;
            _maxObjectId++;
		}
		
		TorchRaceContext.RacePrefab repPC = TorchRaceContext.Instance.GetRacePrefab(objectType);
		if (repPC == null) {
			TorchLogger.LogError("[ERROR] SpawnLocalPC: cannot find pc object prefab - "+objectType);
			return null;
		}
		
		if (null == repPC.racePrefab_Local)
		{
			TorchLogger.LogError("[ERROR] SpawnLocalPC: cannot find pc object prefab local - "+objectType);
			return null;
		}

		_localPC = Instantiate(repPC.racePrefab_Local, pos, rotation) as Transform;
		
		_localPCObjectId = objectId;

		TorchPCLocalController torchpcLocal = _localPC.GetComponent<TorchPCLocalController>();
		// The PC is registered and returned only when the prefab carries a
		// `TorchPCLocalController`; otherwise this method returns null.
		if (torchpcLocal)
		{
			// init data
			torchpcLocal.SetPositionForcely( pos );
			
			torchpcLocal.SetObjectType((TorchRaceContext.eRaceID)objectType);
			torchpcLocal.SetObjectId(objectId);
			torchpcLocal.SetTeamID(TorchCharacterController.TeamID.e_NoTeam);
			torchpcLocal.InitStatus(0, 0);

            // Keeps the counter past server-given ids. For example, id 40 with a counter of 6
            // makes the counter 41.
            _maxObjectId = (uint)Math.Max(_maxObjectId, objectId+1);
			_objectTable.Add(objectId, _localPC);
			
	        return _localPC;
		}
		
		return null;
	}
	
	// only for Simulated Characters
	public Transform SpawnSimulatedPC(obritia.Game.CharacterTotalInfo info)
	{
		uint objectType	= info.simpleInfo.objectType;
		uint objectId	= info.instanceInfo.objectId;
		Vector3 pos		= Network.ToVector(info.instanceInfo.move.curPos);
		float rot_y		= info.instanceInfo.move.rot_y;
		string name		= info.simpleInfo.name;
		int level		= (int)info.simpleInfo.level;
		uint hp			= info.instanceInfo.curHp;
		uint mp			= info.instanceInfo.curMp;
		
		// Simulated characters exist only for other networked players, so nothing is spawned
		// offline or without a server id.
		if (Network.Instance._offlineMode || 0 == objectId)
		{
			return null;
		}

		Transform ret = Instantiate( TorchRaceContext.Instance.GetRacePrefab(objectType).racePrefab_Simulated, pos, 
				Quaternion.Euler(0, rot_y, 0) ) as Transform;
				
		
		TorchPCSimulatedController torchpcSim = ret.GetComponent<TorchPCSimulatedController>();
		if (torchpcSim)
		{
			torchpcSim._info 		= info;
			// Subscribing here means the character's own destroy event removes it from the table
			// through `OnNotifySimPCDestroy`.
			torchpcSim.EvtCharDestroy	+= OnNotifySimPCDestroy;
			torchpcSim.SetObjectType((TorchRaceContext.eRaceID)objectType);
			torchpcSim.SetObjectId(objectId);
			torchpcSim.SetTeamID(TorchCharacterController.TeamID.e_NoTeam);
			torchpcSim._OwnerNetId	= name;
			torchpcSim._level = level;
			torchpcSim.InitStatus(hp, mp);

            _maxObjectId = (uint)Math.Max(_maxObjectId, objectId+1);
            _objectTable.Add(objectId, ret);
            
	        return ret;
		}
		
		return null;
	}
	
	public Transform SpawnObject(uint objectType, uint objectId, Vector3 position, float rot_y)
	{
		return SpawnObject(objectType, objectId, position, rot_y, 0, 0);
	}
	
	public Transform SpawnObject(uint objectType, uint objectId, Vector3 position, float rot_y, uint hp, uint mp)
	{
		// In offline mode, any id passed in is replaced by a local one.
		if (Network.Instance._offlineMode || 0 == objectId)
		{
			objectId = _maxObjectId; 
            _maxObjectId++;
		}
		
		// Background reuse comes first. A match is already registered by `ShowBgObject`, so this
		// path only bumps the counter and hooks the destroy event.
		GameObject bgObject = ShowBgObject( (TorchRaceContext.eRaceID)objectType, objectId, position);
		if (bgObject!=null)
		{
            _maxObjectId = (uint)Math.Max(_maxObjectId, objectId+1);
			
			TorchCharacterController bgController = bgObject.GetComponent<TorchCharacterController>();
			if (bgController != null)
			{
				bgController.EvtCharDestroy += TorchAIManager_Single.Instance.OnNotifyMobCharDestroy;
			}
			
			return bgObject.transform;
		}
		
		Quaternion rot = Quaternion.Euler( 0, rot_y, 0);
		
		Transform ret = null;
		bool needInstantiateGameObject = true;
		
		GameObjectPool pool = GameObjectPoolManager.Instance.GetMobPool((TorchRaceContext.eRaceID)objectType);
		if ( null!= pool && pool.numAvailable>0 )
		{
			ret = pool.Spawn(position, rot).transform;
			needInstantiateGameObject = false;
		}
		else
		{
			TorchRaceContext.RacePrefab prefab = TorchRaceContext.Instance.GetRacePrefab( objectType );
			if (prefab == null)
			{
				TorchLogger.LogError( string.Format("[Error] SpawnObject: cannot find race prefab - {0}", (TorchRaceContext.eRaceID)objectType) );
				return null;
			}
			
			ret = Instantiate(prefab.racePrefab_Simulated, position, rot) as Transform;
		}
		
		if (null == ret) {
			return null;
		}
		
		TorchCharacterController charController = ret.GetComponent<TorchCharacterController>();
		if (null != charController)
		{
			charController.SetOnDestroy(new TorchCharacterController.OnCharDestroyed(TorchAIManager_Single.Instance.OnNotifyMobCharDestroy));
			charController.SetObjectType((TorchRaceContext.eRaceID)objectType);
			
			if (!needInstantiateGameObject)
			{
				// Pooled instances keep state from their last use, so `Recycle` runs before stats
				// and id are set again.
				charController.Recycle();
			}
			charController.InitStatus(hp, mp);
			charController.SetObjectId(objectId);
	        _maxObjectId = (uint)Math.Max(_maxObjectId, objectId+1);
			
			
			// An object without a `TorchCharacterController` is still returned but is never
			// registered or counted.
			_objectTable.Add(objectId, ret);
			
			TorchMobAIController mobAI = ret.GetComponent<TorchMobAIController>();
			if (null != mobAI)
			{
				_mobCount++;				
			}
		}
        
        return ret;
	}

	/// <summary>
	/// Always uses a fresh local id from `_maxObjectId`, with zero hp and mp, whatever the network
	/// mode.
	/// </summary>
	public Transform SpawnObject(uint objectType, Vector3 position, Quaternion rot)
	{
		Transform ret = null;
		bool needInstantiateGameObject = true;
		
		GameObjectPool pool = GameObjectPoolManager.Instance.GetMobPool((TorchRaceContext.eRaceID)objectType);
		if ( null!= pool && pool.numAvailable>0 )
		{
			ret = pool.Spawn(position, rot).transform;
			needInstantiateGameObject = false;
		}
		else
		{
			TorchRaceContext.RacePrefab prefab = TorchRaceContext.Instance.GetRacePrefab( objectType );
			if (prefab != null && null!=prefab.racePrefab_Simulated)
			{
				ret = Instantiate(prefab.racePrefab_Simulated, position, rot) as Transform;
			}
		}
		
		if (null == ret) {
			TorchLogger.LogError( string.Format("error: cannot instantiate {0}", ((TorchRaceContext.eRaceID)objectType).ToString()) );
			return null;
		}
		
		TorchCharacterController charController = ret.GetComponent<TorchCharacterController>();
		if (null!=charController)
		{
			charController.SetOnDestroy(new TorchCharacterController.OnCharDestroyed(TorchAIManager_Single.Instance.OnNotifyMobCharDestroy));
			charController.SetObjectType((TorchRaceContext.eRaceID)objectType);
			
			if (!needInstantiateGameObject)
			{
				charController.Recycle();
			}
			
			charController.InitStatus(0, 0);
            uint id = _maxObjectId;
            charController.SetObjectId(id);
            _maxObjectId++;
			
			// Registers under the id read back from the controller, which matches the id just
			// assigned.
			_objectTable.Add(charController.GetObjectId(), ret);
			
			TorchMobAIController mobAI = ret.GetComponent<TorchMobAIController>();
			if (null != mobAI)
			{
				_mobCount++;				
			}
		}
		
		return ret;
	}
	
	public void OnNotifySimPCDestroy( Transform sim )
	{
		TorchPCSimulatedController simChar = sim.GetComponent<TorchPCSimulatedController>();
		if (null != simChar)
		{
			Instance.DestroyObject( simChar.GetObjectId() );
		}	
	}
	
	public void ReplaceLocalPCObjectId(uint prevId, uint newId)
	{
		if (prevId == newId)
		{
			return;
		}
		
		// `Hashtable.Add` throws on an existing key. Because the add comes before the remove, a
		// clash with `newId` leaves the table, the controller and the stored id unchanged.
		_objectTable.Add(newId, _localPC );
		_objectTable.Remove(prevId);
		TorchPCLocalController localPC = _localPC.GetComponent<TorchPCLocalController>();
		localPC.SetObjectId(newId);
		_localPCObjectId = newId;
		
		// For example, renumbering to 90 with a counter of 12 raises the counter to 91.
		this._maxObjectId = (uint)Math.Max(this._localPCObjectId+1, this._maxObjectId);
	}
	
	public uint GetLocalPCObjectId()
	{
		return _localPCObjectId;
	}

	public int GetMobCount()
	{
		return this._mobCount;
	}
	
	public void BroadcastToAllMob(string func)
	{
		// `SendMessage` goes only to objects that have a mob AI component; other entries are
		// skipped.
		foreach (DictionaryEntry kv in Instance.GetObjectTable())
		{
			Transform t = (Transform)kv.Value;
			TorchMobAIController mobAI = t.GetComponent<TorchMobAIController>();
			if (null != mobAI)
			{
				t.SendMessage(func);
			}
		}
	}
	
	public void ClearBgObjects()
	{
		// Only forgets the references; the hidden objects themselves are not destroyed.
		_bgObjects.Clear();
	}

	public void HideBgObject(GameObject obj)
	{
		obj.SetActiveRecursively(false);
		_bgObjects.Add(obj);
	}
	
	public GameObject ShowBgObject(TorchRaceContext.eRaceID objectType, uint objectId, Vector3 pos)
	{
		// Returns the first hidden object of the same type that lies within 1 unit on the ground
		// plane.
		foreach (GameObject obj in _bgObjects)
		{
			if (null==obj)
			{
				continue;
			}
			
			TorchCharacterController mob = obj.GetComponent<TorchCharacterController>();
			if (null==mob)
			{
				continue;
			}

			if ( mob.GetObjectType() == objectType)
			{
				Vector3 vDist = (obj.transform.position - pos);
				// Height is ignored. For example, an offset of (0.6, 5, 0.7) gives 0.36 + 0.49 =
				// 0.85, which is under 1, so it matches.
				vDist.y = 0;
				if (vDist.sqrMagnitude<1) // 1m square
				{
					// Removing from the list during the `foreach` is safe from enumerator errors
					// only because the method returns right after.
					_bgObjects.Remove(obj);
					obj.SetActiveRecursively(true);
					mob.SetObjectId(objectId);
					_objectTable.Add(objectId, obj.transform);
					return obj;
				}
			}
		}
		
		return null;
	}

}
