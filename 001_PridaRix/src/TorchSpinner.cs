/*
 * Shows or hides a busy spinner in front of the first UI camera, creating a manager object on
 * first use of Instance.
 */
using UnityEngine;

public class TorchSpinner : MonoBehaviour
{
	static GameObject			_spinnerPrefab;
	static GameObject			_spinnerObj;
	static SpriteAnimHandler	_anim;

	static TorchSpinner _instance = null;
	public static TorchSpinner Instance { get { 
		if ( _instance == null ) {
			_instance = FindObjectOfType( typeof( TorchSpinner ) ) as TorchSpinner;
			if ( _instance == null ) {
				// create game object
				GameObject obj = new GameObject();
				obj.AddComponent( "TorchSpinner" );
				obj.name = "Spinner";
				
				_instance = FindObjectOfType( typeof( TorchSpinner ) ) as TorchSpinner;
			}
		}
		
		return _instance;
	}}
	
	// Use this for initialization
	void Awake()
	{
		_instance =	this;
	}

	public void ShowSpinner( bool isShow = true )
	{
		// The prefab and spinner object are static, created on the first call and reused
		// afterwards.
		if ( null == _spinnerObj ) {
			if ( null == _spinnerPrefab ) {
				_spinnerPrefab = Resources.Load( "UI_Spinner" ) as GameObject;
			}
			
			_spinnerObj					= Instantiate( _spinnerPrefab ) as GameObject;
		}
		
		// Only showing reparents the spinner, placing it 1 unit in front of the camera; hiding
		// leaves it where it is.
		if ( isShow ) {
			_spinnerObj.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
			_spinnerObj.transform.localRotation = Quaternion.identity;
			_spinnerObj.transform.localPosition = Vector3.forward * 1f;
		}
		_spinnerObj.SetActiveRecursively( isShow );

	}
}
