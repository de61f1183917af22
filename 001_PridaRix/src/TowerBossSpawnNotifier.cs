/*
 * Start caches the UI root controller from the first UI camera in a static shared by all instances
 * of this class, and OnTriggered queues a localized boss-spawn notice on the title-message banner
 * with a red background for one second.
 */
using UnityEngine;
using System.Collections;

public class TowerBossSpawnNotifier : MonoBehaviour
{
	protected static UIRootController _uiController	= null;


	void Start()
	{
		if ( null == UIManager.instance )
			return;

		if ( null == _uiController )
		{
			Camera uiCamera	= UIManager.instance.uiCameras[0].camera;
			if ( null == uiCamera )
			{
				TorchLogger.LogError("invalid ui camera setting");
				return;
			}

			_uiController	= uiCamera.GetComponent<UIRootController>();
		}
	}

	public void OnTriggered( object triggerObject )
	{
		string	notice	= TorchStringTable.Instance.GetString( "tower_boss_spawn", true );

		TorchTitleMessage.Instance.Queue( notice, TorchTitleMessage.BackColor.e_Red, 1.0f );
	}
}
