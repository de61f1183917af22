/*
 * A background object that the local player uses just by walking close to it. Update polls the
 * player's distance on a throttled timer and, within range, calls Use, reports the use to the
 * server and plays a random sound. Use and Regen flip _isUsed, play the opening clip forward or
 * backward, and hide or show the light and particles. Simulated_Use jumps straight to the opened
 * pose. Offline, a used object regenerates after _regenTimeInSec seconds.
 */
using UnityEngine;
using System.Collections;

public class BgObjBehaviour : TorchCharacterController {

	public AudioClip[]	_useSoundClips;
	public AnimationClip	_openingClip;
	public bool	_playOpenAnim = true;
	public int	_regenTimeInSec;

	protected bool	_isUsed;
	protected Transform	_localPC;

	/// <summary>
	/// Squared distance of 625, which is 25 units; beyond it the next check waits 3 s instead of
	/// 0.4 s.
	/// </summary>
	const float	maxSqrDistViewRange = 625f;
	private float	thresholdDist = 0f;
	private float	_checkTime = 0;

	protected override void Start() 
	{
		_openingClip.wrapMode = WrapMode.ClampForever;
		// The trigger distance is the larger horizontal collider extent plus 1. A 2 x 3 footprint
		// gives 4, which Update compares against a squared distance of 16.
		thresholdDist = Mathf.Max(transform.collider.bounds.size.x, transform.collider.bounds.size.z) + 1f;
	}

	void Update()
	{
		// A threshold under 0.01 turns off automatic use.
		if(thresholdDist < 0.01f)
			return;

		if(_isUsed)
			return;

		_checkTime -= Time.deltaTime;
		if(_checkTime > 0.01f)
			return;

		_localPC = ObjectManager.Instance.GetLocalPC();

		if(null != _localPC)
		{
			float sqrDist = (transform.position - _localPC.position).sqrMagnitude;
			if(sqrDist < (thresholdDist * thresholdDist))
			{
				if(this.Use(_localPC))
				{
					Network.Instance.SendUseObject(GetObjectId(), 0);

					if(_useSoundClips.Length > 0)
						PlaySound(_useSoundClips[UnityEngine.Random.Range (0, _useSoundClips.Length)], 1);
				}
			}
			else
			{
				_checkTime = (sqrDist > maxSqrDistViewRange) ? 3f : 0.4f;
			}
		}
		else
		{
			// With no local player yet, the next check comes in 4 s.
			_checkTime = 4f;
		}
	}

	IEnumerator RegenObject()
	{
		yield return new WaitForSeconds(_regenTimeInSec);

		this.Regen();
	}

	public virtual bool Use(Transform pcChar)
	{
		if(_isUsed)
			return false;

		_isUsed = true;

		if(_playOpenAnim)
		{
			animation[_openingClip.name].time = 0f;
			animation[_openingClip.name].speed = 1f;
			animation.Play(_openingClip.name);
		}

		showEffect(false);

		if(Network.Instance._offlineMode)
		{
			if(_regenTimeInSec > 0)
				StartCoroutine("RegenObject");
		}

		return true;
	}

	public bool IsUsed() { return _isUsed; }

	public virtual void Simulated_Use()
	{
		_isUsed = true;

		if(_playOpenAnim)
		{
			animation[_openingClip.name].speed = 1f;
			// Starts just before the clip's end, so the object shows as already open without
			// playing the whole animation.
			animation[_openingClip.name].time = animation[_openingClip.name].length - 0.01f;
			animation.Play(_openingClip.name);
		}

		showEffect(false);
	}

	public virtual void Regen()
	{
		if(_isUsed == false)
			return;

		_isUsed = false;

		if( _playOpenAnim )
		{
			// A negative speed from the clip's end plays the opening animation in reverse, which
			// closes the object.
			animation[_openingClip.name].speed = -1f;
			animation[_openingClip.name].time = animation[_openingClip.name].length;
			animation.Play(_openingClip.name);
		}

		showEffect(true);

		// 다음 번 리젠 받음..
		StartCoroutine("CheckForAutomaticUse");
	}

	void showEffect(bool show)
	{
		Light	light = transform.GetComponentInChildren<Light>();
		ParticleEmitter par = transform.GetComponentInChildren<ParticleEmitter>();
		ParticleRenderer par2 = transform.GetComponentInChildren<ParticleRenderer>();
		if(null != light) light.enabled = show;
		if(null != par)		par.enabled = show;
		if(null != par2)	par2.enabled = show;
	}
}
