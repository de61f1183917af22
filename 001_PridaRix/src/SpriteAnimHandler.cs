/*
 * Plays a flipbook by stepping a material's texture scale and offset through a grid of tiles, and
 * can spin the object while it plays. StartAnim stops any running animation before starting the
 * texture coroutine, and disabling the object stops both coroutines. With looping off, the
 * animation ends after one pass and can deactivate the object.
 */
using UnityEngine;
using System.Collections;

public class SpriteAnimHandler : MonoBehaviour {	
	
	public int tilesX = 0;
	public int tilesY = 0;
	
	public float _loopDuration = 1;
	public bool _isLooping = true;
	public bool _autoStart = false;
	public bool _isRotate = false;
	public bool _hideEnd = false;

	[HideInInspector]
	public float duration = 0;
	
	bool _isPlaying = false;
	Vector2 currTextureOffset = Vector2.zero;

	void OnEnable() {
		if (_autoStart) {
			StartAnim(_loopDuration, _isLooping);
		}
	}

	void OnDisable() {
		StopAnim();
	}
	
	public void StartAnim(float loopDuration, bool isLooping = true) {
		StopAnim();
		_isLooping = isLooping;

		UpdateAnimSpeed(loopDuration);

	    // The texture coroutine runs up to its first wait before control returns here, so it has
	    // already set the playing flag that the rotation loop checks.
	    StartCoroutine("Animate_Texture");
		if (_isRotate) {
			StartCoroutine("Animate_Rotation");
		}
	}

	public void UpdateAnimSpeed(float loopDuration) {
		duration = loopDuration;
	}
	
	public void StopAnim() {
		StopCoroutine("Animate_Texture");
		StopCoroutine("Animate_Rotation");
		_isPlaying = false;
	}
	
	public bool IsPlaying() {
		return _isPlaying;
	}
	
	IEnumerator Animate_Texture() {
		_isPlaying = true;
		float stepOffsetX = 1.0f/tilesX;
		float stepOffsetY = 1.0f/tilesY;
		
		do {
			int currTileX = 0;
			// Frames start at the top row because the y offset grows upward. With 4x2 tiles, the
			// first frame uses offset (0, 0.5) and scale (0.25, 0.5).
			int currTileY = tilesY-1;
			
			transform.renderer.material.mainTextureScale = new Vector2(stepOffsetX, stepOffsetY);
			currTextureOffset.x = 0;
			currTextureOffset.y = currTileY * stepOffsetY;
			
			for (int i=0; i<(tilesX*tilesY); i++) {
				transform.renderer.material.mainTextureOffset = currTextureOffset;
				
				// Each frame waits the duration divided by the tile count. Eight tiles with a
				// duration of 1 give 0.125 s per frame, so one pass takes about 1 s.
				float animateStep = duration*stepOffsetX*stepOffsetY;
				yield return new WaitForSeconds(animateStep);
				
				if (currTileX == (tilesX-1)) {
					currTileX = 0;
					currTileY = Mathf.Max(currTileY-1, 0);
				} else {
					currTileX++;
				}
				currTextureOffset.x = currTileX*stepOffsetX;
				currTextureOffset.y = currTileY*stepOffsetY;
			}
			
		} while (_isLooping && (tilesX*tilesY) > 0);

		_isPlaying = false;
		if(_hideEnd) gameObject.SetActiveRecursively(false);
	}

	IEnumerator Animate_Rotation() {
		while(_isPlaying) {
			yield return null;
			// Turns 360 degrees per second, clockwise about the forward axis, until playing stops.
			float rotateStep = 360.0f*Time.deltaTime;
			transform.Rotate(Vector3.forward, -rotateStep);
		}
	}
}
