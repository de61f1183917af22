/*
 * When a level begins, announces its tower level on a blue title banner for two seconds and
 * restarts the shared countdown with this object's configured total and starting limits; Start
 * caches the UI root controller in a static shared by the class.
 */
using UnityEngine;
using System.Collections;

public class TowerLevelStartNotifier : MonoBehaviour
{
	protected static UIRootController _uiController	= null;


	public int	_totalTimeLimit		= 120;
	public int	_timeLimitAtStart	= 60;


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
		string	notice	= string.Format( TorchStringTable.Instance.GetString( "tower_level_start_a", true ), TimeAttackContext.Instance.TowerLevel );

		TorchTitleMessage.Instance.Queue( notice, TorchTitleMessage.BackColor.e_Blue, 2.0f );


		// Stopping first ends the previous level's countdown, so the new one runs alone from
		// _timeLimitAtStart.
		TimeAttackContext.Instance.StopTimer();
		TimeAttackContext.Instance.StartTimeAttack( _totalTimeLimit, _timeLimitAtStart );
	}
}
