/*
 * Keeps one scene-wide registry of GameObjectPool instances: drop-item pools keyed by item type
 * and mob pools keyed by race id, each in its own Hashtable. A caller first builds a pool with a
 * Create method, and the matching Get method then returns it. Get returns null for a key that was
 * never created. Both Create methods return the stored pool when the key already exists rather
 * than building a second one.
 */
using UnityEngine;
using System.Collections;

public class GameObjectPoolManager : MonoBehaviour{
	//============================================
	//	Pools
	//============================================	
	private Hashtable _pools						= new Hashtable();
	private Hashtable _preloadedObjectPools			= new Hashtable();
	
	//============================================
	//	Init
	//============================================		
	private static GameObjectPoolManager	_instance		= null;
	/// <summary>
	/// Lazy lookup: it uses an existing component in the scene, or else creates a new GameObject
	/// carrying one. Awake also assigns itself, so the last instance to wake becomes the stored
	/// one.
	/// </summary>
	public  static GameObjectPoolManager	Instance{
        get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(GameObjectPoolManager)) as GameObjectPoolManager;
				if(_instance == null){
					GameObject obj	= new GameObject();
					obj.AddComponent("GameObjectPoolManager");
					obj.name		= "GameObjectPoolManager";
					_instance		= FindObjectOfType(typeof(GameObjectPoolManager)) as GameObjectPoolManager;
				}
			}
			
			return _instance; 
       	}
	}	
	
	void Awake(){
        _instance = this;
		
	}
		
	//============================================
	//	Interfaces
	//============================================
	
	// drop items
	public GameObjectPool CreateDropItemPool( TorchItemDef.ItemType id, uint count ){
		// The count applies only on first creation; a later call with a different count returns
		// the existing pool unchanged.
		if( !_pools.ContainsKey(id) ){
			TorchItemDef.ItemData itemData = TorchItemManager.Instance.GetItemData( id );
			if( null == itemData ){
				TorchLogger.LogError( string.Format("CreateDropItemPool: cannot find item - {0}", id) );
				return null;
			}
			
			string path = TorchItemManager.Instance.LoadPath_ItemDropPrefab( itemData.category, id );
			
			if( null == path ){
				TorchLogger.Log( string.Format("CreateDropItemPool: cannot find item drop mesh prefab path - {0}", id) );
				return null;
			}
			
			GameObject prefabDraggedItem = Resources.Load( path ) as GameObject;
			GameObjectPool newPool = new GameObjectPool(prefabDraggedItem.transform, count, null, true );
			_pools[id] = newPool;
			return newPool;
		}
		
		return (GameObjectPool)_pools[id];
	}
	
	public GameObjectPool GetItemPool( TorchItemDef.ItemType id ){
		if( !_pools.ContainsKey(id) ){
			return null;
		}
		return (GameObjectPool)_pools[id];
	}
	
	// mobs
	public GameObjectPool CreateMobPool( TorchRaceContext.eRaceID objectType, int initialPoolSize ){
		GameObjectPool newPool;

		Transform raceRoot		= TorchRaceContext.Instance.GetRacePrefab( objectType ).racePrefab_Simulated;		
		
		if( _preloadedObjectPools.ContainsKey(objectType) ){
			newPool = (GameObjectPool)_preloadedObjectPools[objectType];
		}else{		
			newPool						= new GameObjectPool(raceRoot, (uint)initialPoolSize, null, true );
			_preloadedObjectPools.Add( objectType, newPool );
		}
		
		// init pool
		for( int i = 0; i < initialPoolSize; ++i ){
			GameObject obj = newPool.Spawn(Vector3.zero, Quaternion.identity); 
			newPool.Destroy( obj );
		}								
		return newPool;
	}
	
	public GameObjectPool GetMobPool( TorchRaceContext.eRaceID objectType ){
		if( _preloadedObjectPools.ContainsKey(objectType) ){
			return (GameObjectPool)_preloadedObjectPools[objectType];
		}
		return null;
	}
	
}
