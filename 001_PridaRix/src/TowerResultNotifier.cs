/*
 * When a level ends, stops the countdown and, unless the local player is already marked to die,
 * opens the result menu one second later from a prefab loaded once into a static, placed at the
 * first UI camera's origin.
 */
using UnityEngine;
using System.Collections;

public class TowerResultNotifier : MonoBehaviour
{
	private static GameObject _uiResultMenuPrefab	= null;

	void Start()
	{
		if ( null == _uiResultMenuPrefab )
		{
			_uiResultMenuPrefab = Resources.Load( "UI_TowerResultMenu" ) as GameObject;
		}
	}

	public void OnTriggered( object triggerObject )
	{
		// The timer stops even when the popup is skipped, so the remaining time stays frozen.
		TimeAttackContext.Instance.StopTimer();

		TorchPCLocalController torchLocalPC	= ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
		if ( null != torchLocalPC
		     && true == torchLocalPC.IsDeadReserved() )
		{
			return;
		}

		StartCoroutine( "Process_PopupResult" );
	}

	IEnumerator Process_PopupResult()
	{
		yield return new WaitForSeconds(1.0f);

		GameObject resultMenu	= Instantiate( _uiResultMenuPrefab ) as GameObject;
		resultMenu.transform.parent			= UIManager.instance.uiCameras[0].camera.transform;
		resultMenu.transform.localPosition	= Vector3.zero;
		resultMenu.transform.localRotation	= Quaternion.identity;
	}
}
