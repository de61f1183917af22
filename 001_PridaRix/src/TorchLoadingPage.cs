/*
 * Loading screen that fills a progress bar from an AsyncOperation and destroys itself once the
 * operation is done.
 */
using UnityEngine;

public class TorchLoadingPage : MonoBehaviour
{
	public UIButton		_bar;
	public SpriteText		_text;
	AsyncOperation		_op;
	Transform			_uiCamera		= null;
	
	void Awake()
	{
		DontDestroyOnLoad( transform.gameObject );
		DontDestroyOnLoad( this );
		gameObject.SetActiveRecursively( false );
	}
	
	public void Show( string tip )
	{
		// Parenting briefly to the UI camera places the page 2 units in front of it; unparenting
		// then keeps that world pose while the page survives scene loads.
		_uiCamera = UIManager.instance.uiCameras[0].camera.transform;
		transform.parent = _uiCamera;
		transform.localRotation = Quaternion.identity;
		transform.localPosition = Vector3.forward * 2f;
		transform.parent		= null;

		_bar.TruncateRight( 0 );
		
		// random tip
		_text.Text = tip;
		gameObject.SetActiveRecursively( true );
	}
	
	public void Monitor( AsyncOperation op )
	{
		_op = op;
	}
	
	void HideLoadingPage()
	{
		gameObject.SetActiveRecursively( false );
		Object.Destroy( gameObject );
	}

	void Update()
	{
		if ( _op == null ) {
			return;
		}
		
		// Places the page in front of the UI camera once one exists, if it has not been placed
		// yet.
		if ( _uiCamera == null && UIManager.instance != null && UIManager.instance.uiCameras.Length > 0 && UIManager.instance.uiCameras[0].camera != null ) {
			_uiCamera = UIManager.instance.uiCameras[0].camera.transform;

			transform.parent = _uiCamera;
			transform.localRotation = Quaternion.identity;
			transform.localPosition = Vector3.forward * 2f;
			transform.parent		= null;
		}
		
		_bar.TruncateRight( _op.progress );
		if ( _op.isDone ) {
			HideLoadingPage();
		}
	}
}
