/*
 * Loads the stage list from a CSV table into memory and looks stages up by their position or by
 * their stage index. Awake keeps the object across scene loads and runs Init, which rebuilds
 * _stages.
 */
using UnityEngine;
using System.Collections.Generic;

public class TorchSceneLevelTable : MonoBehaviour
{
	[System.Serializable]
	public class StageContext
	{
		public int			_stageIndex;
		public string		_sceneName;
		public obritia.Game.RoomType	_levelType;
	}
	
	public TextAsset			_stageTable;
	[HideInInspector]
	public List<StageContext>	_stages;
	
	static TorchSceneLevelTable _instance = null;
	public static TorchSceneLevelTable Instance { get {
		if ( _instance == null ) {
			_instance = FindObjectOfType( typeof( TorchSceneLevelTable ) ) as TorchSceneLevelTable;
			if ( _instance == null ) {
				return null;
			}
		}
		
		return _instance;
	}}
	
	void Awake()
	{
		_instance =	this;
		
		// for DontDestroyOnLoad(gameObject)
		DontDestroyOnLoad( transform.gameObject );
		DontDestroyOnLoad( this );
		Init();
	}
	
	public void Init()
	{
		_stages.Clear();
		PridaRix.CSVTableReader reader = new PridaRix.CSVTableReader( _stageTable.text );
		List<List<object>> table = reader.GetTable( "StageTable" );
		
		foreach( List<object> line in table ) {
			
			StageContext stage	= new StageContext();
			// Columns are stage order, stage index, scene name and room type as an integer.
			stage._stageIndex	= int.Parse( string.Format( "{0}", line[1] ) );
			stage._sceneName	= string.Format( "{0}", line[2] );
			stage._levelType	= (obritia.Game.RoomType)int.Parse( string.Format( "{0}", line[3] ) );
			
			int stageOrder		= int.Parse( string.Format( "{0}", line[0] ) );
			
			// Orders must run 1, 2, 3 without gaps; on the first mismatch the error is logged and
			// loading stops, keeping the rows read so far.
			if ( _stages.Count + 1 != stageOrder ) {
				TorchLogger.LogError( string.Format( "[ERROR] invalid data - stageIndex = {0}",
													stage._stageIndex
												) );
				return;
			}
			
			_stages.Add( stage );
		}
	}
	
	public StageContext GetStageContext( int stageOrder )
	{
		if ( stageOrder > _stages.Count ) {
			return null;
		}

		// Positions are one-based: stageOrder 1 returns _stages[0].
		return _stages[ stageOrder - 1 ];
	}
	
	public StageContext GetStageContextByStageIndex( uint stageIndex )
	{
		// Linear scan returning the first stage with a matching index, or null.
		foreach( StageContext stage in _stages ) {
			if ( stage._stageIndex == stageIndex ) {
				return stage;
			}
		}
		
		return null;
	}
	
	public string GetSceneName( uint stageIndex ) 
	{
		StageContext stage = GetStageContextByStageIndex( stageIndex );
		if ( stage == null ) {
			return null;
		}
		
		return stage._sceneName;
	}
}
