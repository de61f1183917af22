/*
 * A gate that opens and closes by animation and switches its box colliders to match. Open and
 * Close check _isOpened and start Process_Gate, which waits for any running animation, plays the
 * gate's chosen sound and records the new state. Process_WhenApproached polls a transform's
 * distance every 0.4 s and opens or closes the gate once that transform meets the condition.
 */
using UnityEngine;
using System.Collections;

public class GateBehaviour : MonoBehaviour {

	public AnimationClip		_gateOpenClip;
	public AnimationClip		_gateCloseClip;

	[System.Serializable]
	public class GateSoundContext
	{
		public AudioClip	_openSound;
		public AudioClip	_closeSound;
	};

	public GateSoundContext[]	_gateSounds;

	public bool					_isOpened = false;
	private bool				_isAnimPlaying = false;

	private int					_soundUsingIndex = -1;

	void Awake () 
	{
		// Replays the state set in the inspector, so the gate starts in its configured pose and
		// collision.
		StartCoroutine("Process_Gate", _isOpened);

		if(_gateSounds.Length > 0)
			_soundUsingIndex = Random.Range(0, _gateSounds.Length);
	}

	private void PlayGateSound(bool isOpen)
	{
		if(_soundUsingIndex == -1)
			return;

		AudioManager.Instance.Play3DSound(isOpen ? _gateSounds[_soundUsingIndex]._openSound : _gateSounds[_soundUsingIndex]._closeSound, transform.position, 1f, UnityEngine.Random.Range(0.98f, 1.02f));

		return;
	}

	/// <summary>
	/// Colliders are enabled before a close animation starts, so the gate blocks at once, but
	/// disabled only after an open animation ends; colliders on the X-ray layer stay enabled.
	/// _isAnimPlaying makes a second request wait for the current animation.
	/// </summary>
	protected IEnumerator Process_Gate(bool isOpen)
	{
		while(_isAnimPlaying == true)
			yield return null;

		PlayGateSound(isOpen);

		if(isOpen == false)
		{
			Collider[] colliders = transform.GetComponentsInChildren<BoxCollider>();
			foreach(Collider collider in colliders)
			{
				collider.enabled = true;
			}
		}

		_isOpened = isOpen;
		_isAnimPlaying = true;

		AnimationClip clipToPlay = isOpen ? _gateOpenClip : _gateCloseClip;
		animation.cullingType = AnimationCullingType.AlwaysAnimate;
		animation.Play(clipToPlay.name);

		yield return new WaitForSeconds(clipToPlay.length);

		if(isOpen == true)
		{
			Collider[] colliders = transform.GetComponentsInChildren<BoxCollider>();
			foreach(Collider collider in colliders)
			{
				if(collider.gameObject.layer != TorchCharacterController.bgXRayCollisionLayer)
					collider.enabled = false;
			}
		}

		_isAnimPlaying = false;
	}

	public void Open(Transform[] openEffects = null)
	{
		if(_isOpened)
			return;

		if(null != openEffects)
		{
			foreach(Transform effect in openEffects)
			{
				effect.gameObject.SetActiveRecursively(true);

				ParticleEmitter[] particles = effect.GetComponentsInChildren<ParticleEmitter>();
				foreach(ParticleEmitter par in particles)
					par.Emit();
			}
		}

		StartCoroutine("Process_Gate", true);
	}

	public void Process_WhenApproached(Transform approacher, float threshold, bool open, Transform[] effects = null)
	{
		StartCoroutine(Process_CheckApproach(approacher, threshold, open, effects));
	}

	IEnumerator Process_CheckApproach(Transform approacher, float threshold, bool open, Transform[] effects)
	{
		while(true)
		{
			// The height difference is dropped, so only horizontal distance counts.
			Vector3 distToGate = approacher.position - transform.position;
			distToGate.y = 0f;

			if(open == true)
			{
				if(distToGate.sqrMagnitude < (threshold * threshold))
					break;
			}
			else
			{
				// Closing waits until the approacher is at least the threshold away and behind the
				// gate, where the dot with the gate's forward is negative.
				if((distToGate.sqrMagnitude >= (threshold * threshold)) && (0f > Vector3.Dot(transform.forward, distToGate)))
					break;
			}

			yield return new WaitForSeconds(0.4f);
		}

		if(open)
			Open(effects);
		else
			Close();
	}

	public void Close()
	{
		if(_isOpened == false)
			return;

		StartCoroutine("Process_Gate", false);
	}
}
