/*
 * Turns this object to face the main camera every frame; when _showDuration is positive, it
 * deactivates the object once that many seconds have passed since it was enabled.
 */
using UnityEngine;

public class FacingCameraAlwaysHandler : MonoBehaviour 
{
	public float 	_showDuration = -1;

	Vector3			_camDir;
	float			_currShowDuration;

	void OnEnable()
	{
		_currShowDuration = _showDuration;
	}

	
	// Update is called once per frame
	void Update () 
	{
		if (_showDuration > 0f && _currShowDuration <= 0f)
		{
			transform.gameObject.SetActiveRecursively(false);
		}
	
		_camDir = Camera.mainCamera.transform.position - transform.position;
		transform.rotation = Quaternion.LookRotation(_camDir);
		
		_currShowDuration -= Time.deltaTime;
	}
}
