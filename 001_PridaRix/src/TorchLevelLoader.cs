/*
 * Loads the current level's scene additively and hands the async load to the loading manager;
 * without a JDConfig it disables itself and loads the start scene instead.
 */
using UnityEngine;

public class TorchLevelLoader : MonoBehaviour
{

	void Awake()
	{
		if (null == JDConfig.Instance)
		{
			this.enabled = false;
			
			Application.LoadLevel ("JawDropper_Start");
			return;
		}
	}

	// Use this for initialization
	void Start()
	{
		uint levelIndex = JDConfig.Instance._levelIndex;
		
		// In direct-test mode the scene name comes from JDConfig rather than the level table.
		if(true == JDConfig.Instance._testDirectEnterScene )
		{
			AsyncOperation async = Application.LoadLevelAdditiveAsync (JDConfig.Instance._sceneName);
			TorchLoadingManager.Instance.StartLoading (async);
		}
		else
		{
			string sceneName = TorchSceneLevelTable.Instance.GetSceneName(levelIndex);
			if( null != sceneName )
			{
				AsyncOperation async = Application.LoadLevelAdditiveAsync (sceneName);
				TorchLoadingManager.Instance.StartLoading (async);
			}
			else
			{
				TorchLogger.LogError(string.Format("{0}: Not implemented scene !! - levelIndex {1}", this.GetType().ToString(), levelIndex));
			}
		}
	}
}
