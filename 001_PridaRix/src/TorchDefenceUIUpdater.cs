/*
 * Shows a short notice on the UI when triggered: Start caches the UI root controller from the
 * first UI camera in a static shared by every instance, and OnTriggered formats a localized string
 * with the configured arguments and shows it for two seconds.
 */
using UnityEngine;

public class TorchDefenceUIUpdater : MonoBehaviour
{
	protected static UIRootController _uiController	= null;


	public string _stringKey;
	public string[] _arguments;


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
		string	noticeString	= TorchStringTable.Instance.GetString( _stringKey, true );

		string	notice	= noticeString;
		if ( null != _arguments )
		{
			switch ( _arguments.Length )
			{
				case	0:	notice	= noticeString;	break;
				case	1:	notice	= string.Format( noticeString, _arguments[0] );	break;
				case	2:	notice	= string.Format( noticeString, _arguments[0], _arguments[1] );	break;
				// Arrays longer than three still format, but only the first three arguments are
				// passed on.
				default:	notice	= string.Format( noticeString, _arguments[0], _arguments[1], _arguments[2] );	break;
			}
		}

		_uiController.ShowNotice( notice, 2.0f, false );
	}
}
