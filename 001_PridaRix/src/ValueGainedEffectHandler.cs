/*
 * Moves a gained-value effect from its world position toward the spot where a UI element appears
 * on screen, then reports completion and removes itself. SetUITarget starts the flight after the
 * given delay, and the trail child is switched off on anything but high quality.
 */
using UnityEngine;
using System.Collections;

public class ValueGainedEffectHandler : MonoBehaviour {
	public Transform _trailRoot;
	private void Awake() {
		if (_trailRoot != null) {
			if (!TorchQualitySetting.Instance.IsHighQuality()) {
				_trailRoot.gameObject.SetActiveRecursively(false);
			}
		}
	}
	public void SetUITarget(Transform uiCtrl, float duration, float delay) {
		StartCoroutine(UpdateTrail(uiCtrl, duration, delay));
	}

	IEnumerator UpdateTrail(Transform targetCtrl, float duration, float delay) {
		yield return new WaitForSeconds(delay);
		float accumTime = 0f;
		
		float lookAtDist = 0f;
		Vector3 screenPos = Vector3.zero;
		Vector3 targetPos = Vector3.zero;
		Vector3 currPos = Vector3.zero;
		Vector3 intialPos = transform.position;
		IsometricCameraController camController = Camera.mainCamera.GetComponent<IsometricCameraController>();
		if( camController != null )
		{
			lookAtDist = camController.distance;
		}
		while(accumTime <= duration) {
			// The UI element is projected to screen with the first UI camera, and a main-camera
			// ray through that point gives the world spot at the camera's distance. This is
			// recomputed every frame so it follows camera movement; lookAtDist stays 0 without an
			// IsometricCameraController.
			screenPos = UIManager.instance.uiCameras[0].camera.WorldToScreenPoint(targetCtrl.position);
			Ray ray = Camera.mainCamera.ScreenPointToRay(screenPos);
			targetPos = ray.GetPoint(lookAtDist);
			// A cubic ease-in on each axis makes the effect start slowly and speed up, and the
			// ratio is clamped to 1 at the end.
			float ratio = Mathf.Min(1f, accumTime / duration);
			currPos.x = TorchEaseFunctions.easeInCubic(intialPos.x, targetPos.x, ratio);
			currPos.y = TorchEaseFunctions.easeInCubic(intialPos.y, targetPos.y, ratio);
			currPos.z = TorchEaseFunctions.easeInCubic(intialPos.z, targetPos.z, ratio);
			transform.position = currPos;
			yield return null;
			accumTime += Time.deltaTime;
		}
		// Signals TimeAttackContext once the flight ends, before destroying the object.
		TimeAttackContext.Instance.OnFinishTimeGainEffect();
		Destroy(transform.gameObject, 0f);
	}
}
