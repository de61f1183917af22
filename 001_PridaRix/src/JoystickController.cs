/*
 * Manages an on-screen joystick base and its direction knob, which are both hidden at start and
 * shown together by SetActive. It records half of each sprite's size for callers that place the
 * knob, and it tests whether a touch falls inside the joystick's screen region.
 */
using UnityEngine;

public class JoystickController : MonoBehaviour {
	public Transform _joystickDir = null;
	
	public Vector2 _normalizedInputArea = Vector2.one;
	
	Vector2 _joystickImageSize = Vector2.zero;
	Vector2 _joystickDirImageSize = Vector2.zero;
	
	void Awake() {
		SimpleSprite sprite = transform.GetComponent<SimpleSprite>();
		_joystickImageSize.x = 0.5f * sprite.width;
		_joystickImageSize.y = 0.5f * sprite.height;
		
		if (null != _joystickDir) {
			sprite = _joystickDir.GetComponent<SimpleSprite>();
			_joystickDirImageSize.x = 0.5f * sprite.width;
			_joystickDirImageSize.y = 0.5f * sprite.height;
		}
	}
	
	void Start() {
		transform.renderer.enabled = false;
		if (null != _joystickDir)
			_joystickDir.renderer.enabled = false;
	}
	
	/// <summary>
	/// The region runs from the screen origin up to the given fractions of screen size. With area
	/// (0.5, 0.5) on a 1280x720 screen, a point at (600, 300) normalizes to (0.47, 0.42) and is
	/// inside.
	/// </summary>
	public bool IsInJoystickInputArea(float inputPosX, float inputPosY) {
		float normalizedX = inputPosX/Screen.width;
		float normalizedY = inputPosY/Screen.height;
		
		if (normalizedX < _normalizedInputArea.x && normalizedY < _normalizedInputArea.y) {
			return true;
		}
		return false;
	}
	
	public Vector2 GetJoystickSize() {
		return _joystickImageSize;
	}

	public Vector2 GetJoystickDirSize() {
		return _joystickDirImageSize;
	}
	
	/// <summary>
	/// Returns early when already in the requested state, so the knob is re-centred at local (0, 0,
	/// 1) only on a real change.
	/// </summary>
	public void SetActive(bool bActive) {
		if (transform.renderer.enabled == bActive) {
			return;
		}
		transform.renderer.enabled = bActive;
		if (null != _joystickDir) {
			_joystickDir.renderer.enabled = bActive;
			_joystickDir.localPosition = new Vector3(0f, 0f, 1f);
		}
	}

}
