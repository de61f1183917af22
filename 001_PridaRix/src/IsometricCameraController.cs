/*
 * Keeps the camera at a spherical offset from a target and looks at the target every LateUpdate.
 * SetTarget must be called first, because LateUpdate does nothing without a target and the
 * coroutines read _target.position. Coroutines run a cinematic look-at, a sine oscillation shake,
 * a path-driven shake and an animation-driven shake. Each one sets a flag while it runs: the
 * oscillation and look-at flags make LateUpdate return early so the coroutine moves the camera
 * itself. The two shake flags make LateUpdate recompute the base position and then add the offset
 * of a helper transform.
 */
using UnityEngine;
using System.Collections;

public class IsometricCameraController : MonoBehaviour 
{
	/// <summary>
	/// One full turn in radians, used to turn a normalized time into sine cycles.
	/// </summary>
	const float PIx2 = Mathf.PI*2;
	Transform _target;
	float scrollMoveAmount = 0;
	float lastf0f1Dist = 0;
	
	public Transform	camShakeObj_iTweenPath;
	public Transform	camShakeObj_MaxCamera;
	
	bool				isShakingCamera_iTweenPath = false;
	bool				isShakingCamera_MaxCamera = false;
	bool				_isOscillation = false;
	bool				_isLookingAtDestTarget = false;
	bool				_isLookAtRequested = false;
	
	Quaternion 			_camRotation;
	// Camera's spherical coord
	public float 		_sphericalFrontAngle = 45.0f;	// base(XZ-plane)'s angle from Positive X-Axis
	public float 		_sphericalUpAngle = 45.0f;	// base(XZ-plane)'s angle from vector Up
	//
	public Vector3		_cameraFocusOffset = Vector3.up;
	
	public float 		minDistance = 1.5f;
	public float 		maxDistance = 12;
	public float 		distance = 8;
	public float		distance_Closer = 15;
	
	public float		_currSphericalUpAngle = 45.0f;
	public float		_currDistance = 15f;
	Vector3				_oscillationMag = Vector3.zero;
	/// <summary>
	/// A negative value means no blend-out has been requested. StopShakeCamera_Oscillation sets a
	/// positive value, and that ends the step loop early.
	/// </summary>
	float				_oscillationBlendOutTime = -1f;
	float				_oscillationBlendOutNumber = 3f;
	
	/// <summary>
	/// Sets the background to the fog colour, activates and initializes the first UI camera's root
	/// controller, then applies the saved action-camera setting.
	/// </summary>
	public void SetGameCamera()
	{
		Camera.mainCamera.backgroundColor = RenderSettings.fogColor;
		Transform go = UIManager.instance.uiCameras[0].camera.transform;
        go.gameObject.SetActiveRecursively(true);
		UIRootController uiRootController = go.GetComponent<UIRootController>();
        if (null != uiRootController)
        {
            uiRootController.Initialize();
        }
		
		ChangeCameraMode(PridaRix.ZensaDexData.Settings_ActionCamera);
	}

	/// <summary>
	/// The action camera uses fixed values for the angle and distance. Otherwise the inspector
	/// values _sphericalUpAngle and distance are copied into the current values that
	/// UpdateCameraPos reads.
	/// </summary>
	public void ChangeCameraMode(bool isActionCamera)
	{
		if (isActionCamera) 
        {
            _currSphericalUpAngle = 57f;
            _currDistance = 12f;
        } else {
            _currSphericalUpAngle = _sphericalUpAngle;
            _currDistance = distance;
        }
	}
	
	/// <summary>
	/// Places the camera at once instead of waiting for the next LateUpdate; lookAtTarget must not
	/// be null.
	/// </summary>
	public void SetTarget(Transform lookAtTarget)
	{
		_target = lookAtTarget;
		UpdateCameraPos(_target.position);
	}
	
	public void LookAtDestination(Transform destTarget, float initialDelay, float interpDuration, float stayDuration)
	{
		// Ignores new requests while one is waiting out its delay or running, so two look-at
		// coroutines never compete for the rotation.
		if (_isLookingAtDestTarget || _isLookAtRequested) return;
		_isLookAtRequested = true;
		StartCoroutine(Process_LookAtDestTarget(destTarget, initialDelay, interpDuration, stayDuration));
	}
	
	IEnumerator Process_LookAtDestTarget(Transform destTarget, float initialDelay, float interpDuration, float stayDuration)
	{
		if (initialDelay > 0)
		{
			yield return new WaitForSeconds(initialDelay);
		}
		
		// The flag is set only after the delay. Until then LateUpdate keeps following the target;
		// after it, LateUpdate returns early and this coroutine owns the rotation.
		_isLookingAtDestTarget = true;
		float accumTime = 0;
		
		Vector3 posDestTarget = destTarget.position + _cameraFocusOffset;
		Vector3 currVector = Vector3.zero;
		
		// The ratio goes from 0 up to about 1. With interpDuration 0.5 and 0.1 s frames, it takes
		// the values 0, 0.2, 0.4, 0.6, 0.8, 1.0. The camera only rotates here and does not move.
		while (accumTime <= interpDuration)
		{
			float ratio = accumTime/interpDuration;
			
			currVector = Vector3.Lerp(_target.position + _cameraFocusOffset, posDestTarget, ratio);
			transform.LookAt(currVector);
			
			yield return null;
			accumTime += Time.deltaTime;
		}
		
		if (stayDuration > 0)
		{
			yield return new WaitForSeconds(stayDuration);
		}
		
		accumTime = 0;
		while (accumTime <= interpDuration)
		{
			float ratio = accumTime/interpDuration;
			
			currVector = Vector3.Lerp(posDestTarget, _target.position + _cameraFocusOffset, ratio);
			transform.LookAt(currVector);
			
			yield return null;
			accumTime += Time.deltaTime;
		}
		
		// 원래 있던 자리로 이동한다.
		Quaternion camRotation = Quaternion.Euler(0.0f, _sphericalFrontAngle, 0.0f) * Quaternion.Euler(_currSphericalUpAngle, 0.0f, 0.0f);
		// This computes the same position as UpdateCameraPos, so the cinematic ends exactly where
		// normal following resumes.
		Vector3 camDir = camRotation * Vector3.up;
		Vector3 targetPos = _target.position + _cameraFocusOffset + (_currDistance * camDir);
		
		Vector3 originalPos = transform.position;
		// The camera moves back to its follow position over a fixed five frames, whatever the
		// frame rate.
		float totalStep = 5f;
		
		for (int i=1; i<=totalStep; ++i)
		{
			yield return null;
			
			// For i = 1 to 5 the ratio is 0.2, 0.4, 0.6, 0.8 and 1.0, so the last frame lands
			// exactly on targetPos.
			float ratio = ((float)i/totalStep);
			
			transform.position = Vector3.Lerp(originalPos, targetPos, ratio);
			transform.LookAt(Vector3.Lerp(currVector, _target.position + _cameraFocusOffset, ratio));
		}
		
		_isLookingAtDestTarget = false;
		_isLookAtRequested = false;
	}
	
	/// <summary>
	/// Rotating Vector3.up by the up angle about X and then by the front angle about Y gives the
	/// direction from the focus point to the camera. For example, up 45 and distance 15 put the
	/// camera about 10.6 units above the focus and 10.6 units out along the horizontal.
	/// </summary>
	void UpdateCameraPos(Vector3 targetPos)
	{
		Quaternion camRotation = Quaternion.Euler(0.0f, _sphericalFrontAngle, 0.0f) * Quaternion.Euler(_currSphericalUpAngle, 0.0f, 0.0f);
		Vector3 camDir = camRotation * Vector3.up;

		transform.position = targetPos + _cameraFocusOffset + (_currDistance * camDir);
		transform.LookAt(targetPos + _cameraFocusOffset);
	}
	
	#region - MonoBehaviour Implementation
	void Awake()
	{
	}
	
	void Update() 
	{
	}
	
	
	/// <summary>
	/// Ignored while an oscillation is already running. A non-positive delay starts it on the next
	/// frame.
	/// </summary>
	public void ShakeCamera_Oscillation(Vector3 mag, float oscillations, float duration, float delay, 
										int step, bool isShakingPos)
	{
		if (_isOscillation) return;
		isShakingPos = true;
		StartCoroutine(Process_CamShake_Oscillation(mag, oscillations, duration, delay, step, isShakingPos));
	}
	
	/// <summary>
	/// Only takes effect while the step loop is running: a positive blendOutTime stops the loop and
	/// starts a fading oscillation of blendOutOscillation cycles.
	/// </summary>
	public void StopShakeCamera_Oscillation(float blendOutOscillation, float blendOutTime)
	{
		_oscillationBlendOutNumber = blendOutOscillation;
		_oscillationBlendOutTime = blendOutTime;
	}
	
	IEnumerator Process_CamShake_Oscillation(Vector3 mag, float oscillations, float duration, float delay, 
											 int step, bool isShakingPos)
	{
		if (delay > 0)
		{
			yield return new WaitForSeconds(delay);
		}
		
		_isOscillation = true;
		// Clears any stop request made before this shake began, so an old request cannot cut the
		// new shake short.
		_oscillationBlendOutTime = -1;
		
		float factor = 1;
		Vector3 pos = Vector3.zero;
		
		// The shake ramps up in equal steps. For example, with step 3, duration 1.5 and mag
		// (0,0.3,0), each step lasts 0.5 s and step i uses i/3 of mag, so the amplitude goes 0.1,
		// 0.2, 0.3.
		float reciprocal = 1f/step;
		Vector3 stepVec = reciprocal * mag;
		float stepDuration = reciprocal * duration;
		float stepOscillation = reciprocal * oscillations;
		
		float accumTime = 0f;
		
		int i = 1;
		for (; i<=step; ++i)
		{
			float currStep = i;
			Vector3 currStepVec = currStep * stepVec;
			
			// accumTime is not reset between steps, so each step runs until the total elapsed time
			// reaches i times the step duration.
			while (accumTime < (currStep * stepDuration) && _oscillationBlendOutTime < 0)
			{
				// Because the phase is based on total elapsed time, the frequency rises with each
				// step along with the amplitude.
				factor = Mathf.Sin((accumTime / duration) * PIx2 * (currStep * stepOscillation));
				
				// Each frame first resets the camera to its base pose, so the offset below does
				// not build up over frames.
				UpdateCameraPos(_target.position);
				
				if (isShakingPos)
				{
					transform.position += factor * currStepVec;
				}
				else
				{
					transform.Rotate(factor * currStepVec, Space.Self);
				}
				
				yield return null;
				accumTime += Time.deltaTime;
			}
			
			// A stop request leaves the step loop; i then holds the step that was interrupted, and
			// the blend-out below uses it.
			if (_oscillationBlendOutTime > 0f) 
			{
				break;
			}
		}
		
		// This phase runs only when a stop request ended the shake; a shake that finishes all its
		// steps ends with no blend-out.
		if (_oscillationBlendOutTime > 0f) 
		{
			accumTime = 0;
			
			float originalRatio = 1.8f * ((float)i/step);	// 1.8f is original mag for test.
			
			while (accumTime < _oscillationBlendOutTime)
			{
				float timeRatio = _oscillationBlendOutTime - accumTime;
				float lastRatio = originalRatio * timeRatio;
				
				factor = lastRatio * Mathf.Sin((accumTime / _oscillationBlendOutTime) * PIx2 * _oscillationBlendOutNumber);
				
				UpdateCameraPos(_target.position);
				
				if (isShakingPos)
				{
					transform.position += factor * mag;
				}
				else
				{
					transform.Rotate(factor * mag, Space.Self);
				}
				
				yield return null;
				accumTime += Time.deltaTime;
			}
		}
		
		// Both fields are reset so LateUpdate takes control again and a new shake can start.
		_isOscillation = false;
		_oscillationBlendOutTime = -1;
	}
	
	public bool IsCameraShaking()
	{
		return (isShakingCamera_iTweenPath || isShakingCamera_MaxCamera || _isOscillation);
	}
	
	public bool IsInCinematicMode()
	{
		return _isLookingAtDestTarget;
	}
	
	public void ShakeCamera_iTweenPath(string pathName, float duration, float delay)
	{
		// A path shake does not start while any shake, including an oscillation, is active.
		if (IsCameraShaking()) return;
		StartCoroutine(Process_iTweenPathCamShake(pathName, duration, delay));
	}
	
	public void ShakeCamera_MaxCamera(int animIndex, float speed, float duration = 0.0f)
	{
		if (isShakingCamera_MaxCamera) return;
		
		if (isShakingCamera_iTweenPath) 	// It has lowest priority.
		{
			isShakingCamera_iTweenPath = false;
		}
		
		StartCoroutine(Process_MaxCameraCamShake(animIndex, speed, duration));
	}
	
	/// <summary>
	/// Plays the clip at position animIndex in the helper's Animation component and waits for it to
	/// end. If no clip has that index, the loop ends without playing, and the animation is stopped
	/// at once.
	/// </summary>
	IEnumerator Process_MaxCameraCamShake(int animIndex, float animSpeed, float duration)
	{
		int index = 0;
		isShakingCamera_MaxCamera = true;
		camShakeObj_MaxCamera.position = Vector3.zero;
		camShakeObj_MaxCamera.rotation = Quaternion.identity;
		
		foreach (AnimationState animState in camShakeObj_MaxCamera.animation)
		{
			if (index == animIndex)
			{
				camShakeObj_MaxCamera.animation[animState.name].speed = animSpeed;
				camShakeObj_MaxCamera.animation.Play(animState.name);
				
				// With no duration given, it waits for one playback at the given speed; for
				// example, a 2 s clip at speed 0.5 waits 4 s.
				yield return new WaitForSeconds(duration <= 0 ? animState.length/animSpeed : duration);
				break;
			}
			++index;
		}
		
		camShakeObj_MaxCamera.animation.Stop();
		isShakingCamera_MaxCamera = false;
	}
	
	IEnumerator Process_iTweenPathCamShake(string shakePath, float duration, float initialDelay)
	{
		isShakingCamera_iTweenPath = true;	// override MaxCamera shaking
		
		// Each path point's x is a normalized time from 0 to 1, and its y is the offset along the
		// camera's up direction at that time.
		Vector3[] camShakePaths = iTweenPath.GetPath(shakePath);
		float accumTime = 0;
		
		if (initialDelay > 0)
		{
			yield return new WaitForSeconds(initialDelay);
		}
		
		// Checking the flag each frame lets ShakeCamera_MaxCamera end this shake early by clearing
		// it.
		while (accumTime < duration && isShakingCamera_iTweenPath)
		{
			float normalizedTime = accumTime / duration;
			
			for (int i=0; i<(camShakePaths.Length - 1); ++i)
			{
				float startTime = camShakePaths[i].x;
				float endTime = camShakePaths[i+1].x;
				float timeDuration = endTime - startTime;
				
				// Finds the segment that contains the current time. For example, points at x 0 and
				// 0.5 with y 0 and 1 give an offset of 0.5 when the normalized time is 0.25.
				if (normalizedTime >= startTime && normalizedTime <= endTime)
				{
					camShakeObj_iTweenPath.position = Mathf.Lerp(camShakePaths[i].y, camShakePaths[i+1].y, 
															((normalizedTime - startTime)/timeDuration)) 
															* transform.TransformDirection(Vector3.up);
							
					break;
				}
			}
			yield return null;
			accumTime += Time.deltaTime;
		}
		
		isShakingCamera_iTweenPath = false;
	}
	#endregion
	
	/// <summary>
	/// Runs after other updates so the camera follows the target's final position for the frame.
	/// </summary>
	void LateUpdate()
	{
		if (!_target) 
			return;
		
		// 사방으로 흔들리고 있다면 override한다.
		if (_isOscillation) return;
		/// Initial fake position of Camera by Cinematic
		if (_isLookingAtDestTarget) return;
		
		//camera shake Logic			
		if (isShakingCamera_iTweenPath)
		{
			UpdateCameraPos(_target.position);
			
			transform.position += camShakeObj_iTweenPath.position;
		}
		else if (isShakingCamera_MaxCamera)
		{
			UpdateCameraPos(_target.position);
			
			// The helper's local offset is rotated into the camera's orientation before it is
			// added, so an animated sideways shake stays sideways on screen.
			transform.position += transform.rotation * camShakeObj_MaxCamera.position;
		}
		else
		{
			scrollMoveAmount = 0f;
			
			UpdateCameraPos(_target.position);
		}
	}
}
