/*
 * Plays a skill effect at the owner's attack speed. Initialize scales the clip speed and divides
 * the lifetime by the same factor, so a lifetime of 1.5 at speed 2 ends after 0.75 s. Start runs
 * the trail coroutine, and LateUpdate destroys the effect once the owner leaves its attack state.
 */
using UnityEngine;

public class AnimSpeedSyncEffectHandler : MonoBehaviour
{
	public  bool	   _applyTrail = true;
	public  float	   _lifeTime;
	public  float	   _trailStartTime;
	public  float	   _trailEndTime;
	private MeleeWeaponTrail	_weaponTrail;
	private TorchCharacterController _ownerController;
	private float		_speedScale = 1f;
	
	public void Initialize(TorchCharacterController ownerController, float speedScale)	// Alway call by attack skill start method before Start()
	{
		_ownerController = ownerController;
		_speedScale = speedScale;
		
		// Animation
		animation[animation.clip.name].speed = _speedScale;

		// Lifecheck
		float d = 1f/_speedScale;
		Destroy(gameObject, d * _lifeTime);
		
		if (_applyTrail == true)
		{
			// Weapon trail
			_weaponTrail = transform.GetComponentInChildren<MeleeWeaponTrail>();
			_weaponTrail.Initialize();
			_weaponTrail.Use = false;
		}
	}
	
	void Start()
	{
		if (_applyTrail == true)
			StartCoroutine("Process_WeaponTrail");
	}

	System.Collections.IEnumerator Process_WeaponTrail()
	{	
		// The second wait starts after the first, so _trailEndTime acts as a duration: with start
		// 0.2, end 0.5 and speed 2, the trail turns on at 0.1 s and off at 0.35 s.
		yield return new WaitForSeconds(_trailStartTime/_speedScale);
		_weaponTrail.Emit = true;
		_weaponTrail.Use = true;
		yield return new WaitForSeconds(_trailEndTime/_speedScale);
		_weaponTrail.Emit = false;
		_weaponTrail.Use = false;
	}
	
	void LateUpdate()
	{
		if (_ownerController != null && _ownerController.IsAttackState() == false)
			Destroy(gameObject, 0f);
	}
}
