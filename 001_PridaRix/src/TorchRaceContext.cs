/*
 * Persistent registry mapping race ids to pairs of prefabs, one for the local and one for the
 * simulated copy of an object. Awake keeps the first instance across scene loads, destroys later
 * duplicates and fills the lookup table from the inspector list. On request, GetRacePrefab fills
 * any empty slot by loading a resource named after the id. UnloadAllPrefab empties the slots so
 * that later requests load them again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TorchRaceContext : MonoBehaviour
{
	[System.Serializable]
	public enum eRaceID
	{
		/// <summary>
		/// Ids below e_PCMax (value 4) are player classes. Other groups start at explicit values,
		/// and members without one take the previous value plus one.
		/// </summary>
		e_None				= 0,
		
		// pc
		e_Assassin,
		e_Archer,
		e_Berserker,
		e_PCMax,
		
		// monsters - hell
		e_TheInfernal		= 10,
		e_InfernalMini,
		e_HellAvenger		= 20,
		e_HellAvenger_Champion,
		
		// monster - fort nightmare
		e_UndeadDog			= 30,
		e_Zombie,
		e_ZombieArcher,
		e_ZombieShaman,
		e_Spider,
		e_SpiderMini,
		e_Bain				= 40,
		e_Bain_Champion_Blue,
		e_Bain_Champion_Red,
		e_Bain_Champion_Yellow,
		e_DarkPagan			= 50,
		e_Warlock			= 60,
		
		// monster - lost sanctuary
		e_KingServant 		= 70,
		e_HellWhisperer		= 80,
		e_HellWhisperer_Champion = 81,
		e_Skeleton_Soldier	= 90,
		e_Skeleton_Soldier_Champion = 91,
		e_Skeleton_Archer	= 100,
		e_Skeleton_Archer_Champion = 101,
		e_Mummy				= 120,
		e_Mummy_Champion	= 121,
		e_Servant			= 130,
		e_FrostKing			= 140,
		e_FrostBolg			= 150,
		e_FrostInfernal		= 160,
		e_ThreeEyeWalker	= 170,
		
		
		// object
		e_Shrine_Hp			= 900,
		e_Shrine_Mp,
		e_Chest_Normal		= 902,
		e_Barrel,
		e_Barrel_Explosive,
		e_HolyCrystal,
		e_GroundItemSpawner,
		e_RingOutFence,
		e_RingOutColumn,
		
		/// <summary>
		/// Follows e_RingOutColumn, so it equals 909 and is not a count of the ids.
		/// </summary>
		Num_of_RaceIDs
	}
	
	[System.Serializable]
	public class BaseStat
	{
		public eRaceID	objectType;
		public uint		baseHp;
		public uint		baseMp;
		public uint		hpUnit;
		public uint		mpUnit;
		public float	attUnit;
		public float	defUnit;
		public float	attSpeed;
		public float	movSpeed;
		public float	hpRegenPer;
		public float	mpRegenPer;
		public uint		maxMp;
	}
	
	[System.Serializable]
	public class RacePrefab
	{
		public eRaceID	raceID;

		public Transform racePrefab_Local;
		public Transform racePrefab_Simulated;
	}
	
	/// <summary>
	/// Filled in the inspector and copied into racePrefabs by SortPrefab.
	/// </summary>
	public RacePrefab[]	_preSetRacePrefabs;
	public Hashtable	racePrefabs	= new Hashtable();
	
	
	public float timeScale = 1f;
	
	
	// instance pointer
	static TorchRaceContext _instance = null;
	public static TorchRaceContext Instance { get {
		if ( _instance == null ) {
			_instance = FindObjectOfType( typeof( TorchRaceContext ) ) as TorchRaceContext;
			if ( _instance == null ) {
				return null;
			}
		}
		
		return _instance;
	}}

	
	void Awake()
	{
		if ( _instance != null && _instance != this ) {
			Destroy( gameObject );
			return;
		}
		_instance =	this;
		
		// for DontDestroyOnLoad(gameObject)
		DontDestroyOnLoad( transform.gameObject );
		DontDestroyOnLoad( this );
		SortPrefab();
	}
	
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
	public void SortPrefab()
	{	
		// Runs once; for a repeated raceID the first entry is kept and the rest are logged as
		// errors.
		if ( racePrefabs.Count > 0 ) {
			TorchLogger.LogWarning( "TorchRaceContext.SortPrefab() - already sorted." );
			return;
		}
		
		foreach( RacePrefab racePrefab in _preSetRacePrefabs ) {
			if ( !racePrefabs.ContainsKey( racePrefab.raceID ) ) {
				racePrefabs.Add( racePrefab.raceID, racePrefab );
			}
			else {
				TorchLogger.LogError( "adding duplicated race type:" + racePrefab.raceID.ToString() );
			}
		}
	
	}
	
	public RacePrefab GetRacePrefab( eRaceID raceId )
	{
		if ( raceId == eRaceID.e_None ) { return null; }
		
		// Only ids registered through SortPrefab are found; any other id returns null.
		if ( !racePrefabs.ContainsKey( raceId ) ) { return null; }

		// dynamic loading
		RacePrefab	race	= (RacePrefab)racePrefabs[raceId];
		
		if ( race.racePrefab_Local == null ) {
			// load
			string res	= raceId.ToString().Remove( 0, 2 );
			if ( raceId < eRaceID.e_PCMax ) {
				res += "_Local";
			}
			GameObject objTemp	= Resources.Load( res ) as GameObject;
			// A failed load leaves the slot null, so the next call tries again.
			if ( objTemp == null ) {
				TorchLogger.LogWarning( "[WARNING] cannot load prefab - " + res );
			} else {
				race.racePrefab_Local	= objTemp.transform;
			}
		}
		
		if ( race.racePrefab_Simulated == null ) {
			// load
			string res	= raceId.ToString().Remove( 0, 2 );
			if ( raceId < eRaceID.e_PCMax ) {
				res += "_Simulated";
			}
			GameObject objTemp	= Resources.Load( res ) as GameObject;
			if ( objTemp == null ) {
				TorchLogger.LogWarning( "[WARNING] cannot load prefab - " + res );
			} else {
				race.racePrefab_Simulated	= objTemp.transform;
			}
		}

		return race;
	}
	
	public RacePrefab GetRacePrefab( uint objectType )
	{
		// The number is cast directly, so it must match an enum value to be found.
		return GetRacePrefab ( (eRaceID)objectType );
	}
	
	public void UnloadAllPrefab()
	{
		// Destroys each cached prefab transform and clears the slot so GetRacePrefab reloads it.
		foreach( DictionaryEntry entry in racePrefabs ) {
			RacePrefab race = (RacePrefab)entry.Value;
			
			if ( race == null ) {
				continue;
			}
			
			if ( race.racePrefab_Local != null ) {
				Destroy( race.racePrefab_Local );
				race.racePrefab_Local = null;
			}
			
			if ( race.racePrefab_Simulated != null ) {
				Destroy( race.racePrefab_Simulated );
				race.racePrefab_Simulated = null;
			}
		}
	}
}
