/*
 * Fires a timed burst of projectiles for a skill. Each `ShotContext` fires once, when the
 * accumulated, speed-scaled time reaches its `_fireTime`. Shots spawn slightly offset from the
 * centre, with an optional fire effect, sound and camera radial blur. The updater destroys itself
 * when `_lifeTime` runs out, or half a second after the owner leaves the attack state.
 */
using System;
using System.Collections;
using obritia.Common;
using UnityEngine;

public class RapidShotSkillUpdater : ProjectileBase {
	#region MEMBERS
	
	[Serializable]
	public class ShotContext
	{
		public float _fireTime;
		public float _radialBlurDuration;
		public AudioClip _fireSound;
		
		/// <summary>
		/// Set at run time, so each shot fires at most once per updater.
		/// </summary>
		[HideInInspector] public bool _isFired;
	}
	public ShotContext[] _shotContexts;
	
	public float _lifeTime 			= 1f;
	public float _speed 			= 1f;
	
	public Transform _projectilePrefab;
	public Transform _projectileFirePrefab;
	
	/// <summary>
	/// The shot at index i is offset along entry i, so the first shot is centred and the next four
	/// go left, right, down and up.
	/// </summary>
	private Vector3[] spawnDirs = new Vector3[] {	Vector3.zero, 
													Vector3.left, 
													Vector3.right, 
													Vector3.down,
													Vector3.up};
	private MobileRadialBlur _radialBlur;
	private TorchCharacterController _ownerController;
	
	#endregion
	
	#region UTILITY_METHODS
	void Start()
	{
		_radialBlur = Camera.mainCamera.GetComponent<MobileRadialBlur>();
		StartCoroutine("FireProjectile");
	}
	
	public override void Initialize (int damage, Transform owner, Transform target, uint skillIndex, uint comboIndex, TorchCharacterController.HitStatusAttr attr, Transform socket, 
		bool critical, bool isChargeAttack, float chargePct, float speedModifier)
	{
		base.Initialize (damage, owner, target, skillIndex, comboIndex, attr, socket, critical,isChargeAttack, chargePct, speedModifier);
		
		if (null != owner)
		{
			_ownerController = owner.GetComponent<TorchCharacterController>();
		}
	}
	
	IEnumerator FireProjectile()
	{
		float accumTime = 0f;
		
		bool isHighQuality = TorchQualitySetting.Instance.IsHighQuality();
		
		while (accumTime < _lifeTime)
		{
			yield return null;
			// Time runs at the skill's speed. For example, with a modifier of 1.5 a 0.02 s frame
			// adds 0.03.
			accumTime += _speedModifier*Time.deltaTime;
			
			for (int i=0; i < _shotContexts.Length; i++)
			{
				ShotContext ctx = _shotContexts[i];
				if (accumTime >= ctx._fireTime && ctx._isFired == false)
				{
					if (isHighQuality)
					{
						Transform triggerEffect = Instantiate(_projectileFirePrefab, _ownerController._leftWeaponSocket.position, 
							transform.rotation) as Transform;	
					}
			
					// The offset is 0.15 units along the shot's direction, rotated into this
					// object's local frame.
					Transform proj = Instantiate(_projectilePrefab, transform.position+transform.rotation*(0.15f*spawnDirs[i]) ,transform.rotation) as Transform;
					if (null!=proj)
					{
						proj.GetComponent<ProjectileUpdater>().Initialize(_damage, _Owner, _target, _skillIndex, _comboIndex, _applyAttr, _Socket,_critical, _isChargeAttack, _chargePct, _speedModifier);
					}
					
					if (null!=ctx._fireSound)
					{
						AudioManager.Instance.Play3DSound(ctx._fireSound, transform.position, 1f, UnityEngine.Random.Range(0.98f, 1.02f), 0f);
					}
			
					if (isHighQuality && ctx._radialBlurDuration > 0.01f && _Owner == ObjectManager.Instance.GetLocalPC())
					{
						_radialBlur.StartRadialBlur(ctx._radialBlurDuration, transform, Vector3.zero, 4f, 0.1f);						
					}
					
					ctx._isFired = true;
					// Only one shot fires per frame, even when several are due; the rest fire on
					// later frames.
					break;
				}
			}
		}
		Destroy( transform.gameObject, 0f );
	}
	
	void LateUpdate()
	{
		if (null!=_ownerController &&
			_ownerController.IsAttackState() == false)
		{
			// The shots are cut short once the owner stops attacking, and the object lingers 0.5 s
			// before it is destroyed.
			StopCoroutine("FireProjectile");
			Destroy( transform.gameObject, 0.5f );
		}		
	}
	
	#endregion
}
