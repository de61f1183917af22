/*
 * Keeps one long-lived TorchMobLevelTable component reachable through a static Instance property.
 * Its Awake records itself as the instance, keeps itself alive across scene loads, and then runs a
 * fixed sequence of per-mob Add…LevelData calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class TorchMobLevelTable : MonoBehaviour
{
	private static TorchMobLevelTable _instance = null;
	public static TorchMobLevelTable Instance
	{
		get
		{
			// Falls back to a scene search only while no instance is cached, for example before
			// Awake has run; it stays null if none exists.
			if(null == _instance)
			{
				_instance = GameObject.FindObjectOfType(typeof(TorchMobLevelTable)) as TorchMobLevelTable;
			}
			
			return _instance;
		}
	}

	private Hashtable		_table = new Hashtable();
	private List<MobLevelData> _mobLevelDataList = new List<MobLevelData>();

	void Awake()
	{
		_instance = this;

		// Marking the GameObject lets the table survive scene changes.
		DontDestroyOnLoad(transform.gameObject);
		DontDestroyOnLoad(this);

		AddKingServantLevelData();
		AddHellAvengerLevelData();
		AddUndeadDogLevelData();
		AddTheInfernalLevelData();
		AddThreeEyeWalkerLevelData();
		AddBainLevelData();
		AddDarkPaganLevelData();
		AddFrostKingLevelData();
		AddSpiderMiniLevelData();
		AddWarlockLevelData();
		AddHellWhispererLevelData();
		AddSkeleton_SoldierLevelData();
		AddSkeleton_ArcherLevelData();
		AddMummyLevelData();
		AddSkeleton_Soldier_ChampionLevelData();
		AddSkeleton_Archer_ChampionLevelData();
		AddHellWhisperer_ChampionLevelData();
		AddMummy_ChampionLevelData();
		AddHellAvenger_ChampionLevelData();
		AddServantLevelData();
		AddFrostBolgLevelData();
		AddZombieLevelData();
		AddZombieArcherLevelData();
		AddZombieShamanLevelData();
		AddSpiderLevelData();
		AddFrostInfernalLevelData();
	}
}
