/*
 * Runs a timed area explosion. Initialize stores the owner and damage, starts repeated sphere
 * checks and schedules destruction after _lifeTime. Start plays the explosion clip, clamped at its
 * last frame, and triggers a camera radial blur. Each target is hit at most once per explosion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class SelfExplosionHandler : MonoBehaviour
{
	public float		_lifeTime;

	public float		_hitDetectDuration;

	public float		_hitDetectRadii = 1f;

	public TorchCharacterController.HitStatusAttr		_applyAttr;

	public AnimationClip		_explosionAnim;

	public float				_explosionAnimSpeed = 1f;

	int						_explosionDamage;

	Transform				_owner;

	/// <summary>
	/// Targets already hit; a collider found again in a later check is skipped.
	/// </summary>
	List<Transform>			_targetList = new List<Transform>();

	public void Initialize(Transform owner, int explosionDamage)
	{
		_explosionDamage = explosionDamage;
		_owner = owner;

		StartCoroutine("Process_Explosion");

		Destroy(transform.gameObject, _lifeTime);
	}
	
	void Start()
	{
		Animation anim = transform.GetComponentInChildren<Animation>();
		AnimationState state = anim[_explosionAnim.name];
		state.wrapMode = WrapMode.ClampForever;
		state.speed = _explosionAnimSpeed;
		anim.CrossFade(_explosionAnim.name, 0.0f);

		MobileRadialBlur radialBlur = Camera.mainCamera.GetComponent<MobileRadialBlur>();
		if (null != radialBlur)
		{
			radialBlur.StartRadialBlur(0.80f, transform, Vector3.zero, 9f, 1f);
		}
	}
	
	IEnumerator Process_Explosion()
	{
		_targetList.Clear();

		float accumTime = 0f;
		// Checks run every 0.3 s, so a _hitDetectDuration of 1 gives checks at 0, 0.3, 0.6 and
		// 0.9.
		float hitDetectInterval = 0.3f;


		TorchCharacterController ownerController = _owner.GetComponent<TorchCharacterController>();

		while (accumTime < _hitDetectDuration)
		{
			Collider[] targetColliders = Physics.OverlapSphere(transform.position, _hitDetectRadii, TorchCharacterController.charLayerMask);

			foreach (Collider target in targetColliders)
			{
				bool isHitDetected = false;
				for (int i = 0; i < _targetList.Count; ++i)
				{
					if (target.transform == _targetList[i])
					{
						isHitDetected = true;
						break;
					}
				}

				if (isHitDetected)
					continue;

				TorchCharacterController controller = target.transform.GetComponent<TorchCharacterController>();
				if (null != controller && controller.GetCharState() != TorchCharacterController.eCharState.e_Dead)
				{
					// Allies are skipped without being recorded, so they are checked again on
					// every pass.
					if( ownerController.GetTeamID() == controller.GetTeamID()	)
					{
						continue;
					}
					// Skill and combo indices are zero, and the hit origin and facing come from
					// the explosion rather than the owner.
					controller.ProcessHit_Local(_owner, 0, 0, 0, _explosionDamage, _applyAttr, true, false, transform.position, transform.eulerAngles.y);
					_targetList.Add(target.transform);
				}
				
			}

			yield return new WaitForSeconds(hitDetectInterval);
			
			// Time advances by the fixed interval rather than by the real elapsed wait.
			accumTime += hitDetectInterval;
		}
	}

}
