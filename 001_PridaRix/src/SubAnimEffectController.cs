/*
 * Plays groups of pre-placed child effects after per-group delays and shakes the camera at
 * per-group times. The whole object is destroyed after _LifeTime. Awake first stretches each
 * group's ProjectileUpdater lifetimes and ParticleAlphaFader delays by the group delay, so effects
 * that start late also live and fade late. It then starts two coroutines that poll elapsed time
 * every frame.
 */
using UnityEngine;
using System.Collections;

public class SubAnimEffectController : MonoBehaviour
{
	/// <summary>
	/// One group of effects that share a start delay and a camera shake; the hidden flags mark a
	/// group as already played or shaken.
	/// </summary>
	[System.Serializable]
	public class SubAnimEffectContext
	{
		public Transform[]	_subAnimEffects;

		public float		_delay;

		[HideInInspector]
		public bool			_spawned;
		
		public string		_camShakeName;
		public float		_camShakeStartTime;
		public float		_camShakeDuration;

		[HideInInspector]
		public bool			_camShaked;
		
		public float		_subLifeTime = 3f;
	}

	public SubAnimEffectContext[]		_subEffectContexts;

	protected IsometricCameraController _camController;

	public float			_LifeTime = 1f;
	
	void Awake()
	{
		Destroy(transform.gameObject, _LifeTime);

		for (int i = 0; i < _subEffectContexts.Length; ++i)
		{
			// For example, a delay of 0.5 and a _subLifeTime of 3 give each updater a life of 3.5
			// s, counted from Awake.
			float sftLifeTime = _subEffectContexts[i]._delay + _subEffectContexts[i]._subLifeTime;

			for (int j = 0; j < _subEffectContexts[i]._subAnimEffects.Length; ++j)
			{
				ProjectileUpdater[] projectileUpdaters = _subEffectContexts[i]._subAnimEffects[j].GetComponentsInChildren<ProjectileUpdater>();

				foreach (ProjectileUpdater updater in projectileUpdaters)
				{
					updater.LifeTime = sftLifeTime;
				}

				ParticleAlphaFader[] alphaFaders = _subEffectContexts[i]._subAnimEffects[j].GetComponentsInChildren<ParticleAlphaFader>();

				foreach (ParticleAlphaFader fader in alphaFaders)
				{
					// The delay is added rather than set, so the fader's own delay is kept: 0.2
					// plus a group delay of 0.5 starts the fade at 0.7 s.
					fader._initialDelay += _subEffectContexts[i]._delay;
				}
			}


		}


		_camController = Camera.main.GetComponent<IsometricCameraController>();

		StartCoroutine("Process_DelayedSpawnSubEffects");
		StartCoroutine("Process_DelayedCamShake");


	}

	/// <summary>
	/// Loops until the object is destroyed; each group shakes once, on the first frame after its
	/// start time.
	/// </summary>
	IEnumerator Process_DelayedCamShake()
	{
		float accumTime = 0f;

		if(_subEffectContexts.Length > 0)
		{
			while(true)
			{
				for (int i = 0; i < _subEffectContexts.Length; ++i)
				{
					if (!_subEffectContexts[i]._camShaked && accumTime >= _subEffectContexts[i]._camShakeStartTime)
					{
						_camController.ShakeCamera_iTweenPath(_subEffectContexts[i]._camShakeName, _subEffectContexts[i]._camShakeDuration, 0f);
						_subEffectContexts[i]._camShaked = true;
					}
				}
			
				yield return null;
				accumTime += Time.deltaTime;
			}
		}
	}

	IEnumerator Process_DelayedSpawnSubEffects()
	{
		float accumTime = 0f;

		if(_subEffectContexts.Length > 0)
		{
			while(true)
			{
				// Tracks whether any group is still waiting, so the coroutine ends once every
				// group has played.
				bool isSpawnRemained = false;

				for (int i = 0; i < _subEffectContexts.Length; ++i)
				{
					if (accumTime >= _subEffectContexts[i]._delay && !_subEffectContexts[i]._spawned)
					{
						_subEffectContexts[i]._spawned = true;

						for (int j = 0; j < _subEffectContexts[i]._subAnimEffects.Length; ++j)
						{
							// Plays each effect's default animation clip.
							_subEffectContexts[i]._subAnimEffects[j].animation.Play();
						}
					}


					if (!_subEffectContexts[i]._spawned)
					{
						isSpawnRemained = true;
					}
				}

				if (!isSpawnRemained)
				{
					yield break;
				}

				yield return null;
				accumTime += Time.deltaTime;
			}
		}


	}
	
	
}
