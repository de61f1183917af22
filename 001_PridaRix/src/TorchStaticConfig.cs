/*
 * Shared static settings, such as a game scene name and starting level index.
 */
using UnityEngine;

public class TorchStaticConfig
{
	public static bool	_startFromGameScene = false;
	public static bool	_startFromGameSceneOK;
	
	public static string _gameSceneName;
	public static uint	_startLevelIndex;
	
	public static bool	IS_360				= false;
}
