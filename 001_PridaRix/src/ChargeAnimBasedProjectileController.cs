/*
 * Drives a charge-attack effect whose sub-effects appear while the owner charges and fire when the
 * charge ends. Start hides every projectile under the sub-effects, finds the owner from the first
 * projectile and schedules destruction after _lifeTime. While the owner stays in e_Charge_Ing, one
 * coroutine spawns each context after its delay. When LateUpdate sees e_Charge_End, it stores the
 * charge ratio and starts two coroutines: one plays fire animations and enables projectiles, the
 * other shakes the camera. The per-context _spawned, _fired and _camShaked flags are the state
 * these coroutines share.
 */
using UnityEngine;
using System.Collections;

public class ChargeAnimBasedProjectileController : MonoBehaviour
{
	public float _lifeTime					= 1;
	
	[System.Serializable]
	public class ChargeAnimBaseContext
	{
		public Transform[]	_subAnimEffects;
		
		public float			_spawnDelay;
		public AnimationClip	_spawnAnim;				// progress anim
		[HideInInspector]
		public bool				_spawned;
		
		public float			_fireDelay;
		public AnimationClip	_fireAnim;				// fire anim
		[HideInInspector]
		public bool				_fired;
		
		public string			_fireCamShakeName;
		public float			_fireCamShakeDelay;
		public float			_fireCamShakeDuration;
		[HideInInspector]
		public bool				_camShaked;
	}
	public ChargeAnimBaseContext[]	_subEffectContexts;
	
	protected bool 					_isChargeFired;
	protected float					_finalChargeRatio;
	
	protected IsometricCameraController 	_camController;
	private TorchCharacterController 	_ownerController;
	
	void Start ()
	{
		// The object is destroyed after _lifeTime whatever state the charge is in.
		Destroy(transform.gameObject, _lifeTime);
		
		Transform targetParent = null;
		
		for( int i = 0; i < _subEffectContexts.Length; ++i )
		{			
			for( int j = 0; j < _subEffectContexts[i]._subAnimEffects.Length; ++j )
			{
				ProjectileUpdater[] projectiles = _subEffectContexts[i]._subAnimEffects[j].GetComponentsInChildren< ProjectileUpdater >();
				foreach( ProjectileUpdater projectile in projectiles )
				{
					// If no projectile is found, the owner stays null: spawning stops on its first
					// frame and LateUpdate does nothing.
					if( null == targetParent ) 
						targetParent = projectile.GetOwner();
					projectile.gameObject.SetActiveRecursively(false);
				}
			}
		}
		
		_camController = Camera.main.GetComponent< IsometricCameraController >();
		if( null != targetParent ) _ownerController = targetParent.GetComponent< TorchCharacterController >();
		
		StartCoroutine("Process_SpawnSubEffects");
	}
	
	/// <summary>
	/// Particles are cleared before any replay, so a reactivated effect starts empty; projectiles
	/// get _finalChargeRatio only when enabled, so it must be set before firing.
	/// </summary>
	private void SetActiveProjectile( Transform subEffect, bool active )
	{
		// enable or disable projectiles
		ProjectileUpdater[] projectiles = subEffect.GetComponentsInChildren< ProjectileUpdater >();
		foreach( ProjectileUpdater projectile in projectiles )
		{
			projectile.enabled = active;
			if( active ) projectile.UpdateChargeDamageRatio( _finalChargeRatio );
		}
		
		ParticleAlphaFader[] fader = subEffect.GetComponentsInChildren< ParticleAlphaFader >();
		foreach( ParticleAlphaFader alpha in fader )
			alpha.enabled = active;
		
		ParticleSystem[] particles = subEffect.GetComponentsInChildren< ParticleSystem >();
		foreach( ParticleSystem particle in particles )
		{
			particle.Clear( true );
			if( active ) particle.Play( true );
		}
	}
		
	// camera shake when fire attack
	private IEnumerator Process_ChargeFireCamShake()
	{		
		// Started at charge end, so shake delays count from release: a delay of 0.2 shakes about
		// 0.2 s later, once that context has fired.
		float accumTime = 0.0f;
		while( _subEffectContexts.Length > 0 )
		{
			for( int i = 0; i < _subEffectContexts.Length; ++i )
			{
				if( !_subEffectContexts[i]._camShaked
					&& _subEffectContexts[i]._fired
					&& accumTime >= _subEffectContexts[i]._fireCamShakeDelay )
				{
					_camController.ShakeCamera_iTweenPath( _subEffectContexts[i]._fireCamShakeName, _subEffectContexts[i]._fireCamShakeDuration, 0.0f );
					_subEffectContexts[i]._camShaked = true;
				}
			}
			yield return null;
			accumTime += Time.deltaTime;
		}
	}
	
	// spawn sub effects while charging
	private IEnumerator Process_SpawnSubEffects()
	{		
		float accumTime = 0.0f;
		while( _subEffectContexts.Length > 0 )
		{
			// Checked every frame, so a charge that ends early leaves later contexts unspawned,
			// and unspawned contexts are never fired.
			if( null == _ownerController										// if destroyed character
				|| !_ownerController.IsAttackState()							// or not attack state
				|| _ownerController.GetCurrChargeSkillType() != TorchPCSkillTable.ChargeSkillType.e_Charge_Ing )	// or ended charging
				yield break; 
		
			bool isRemained = false;
			for( int i = 0; i < _subEffectContexts.Length; ++i )
			{
				// With spawn delays 0 and 0.5, the first context appears on the first frame and
				// the second after half a second of charging.
				if( accumTime >= _subEffectContexts[i]._spawnDelay )
				{
					if( !_subEffectContexts[i]._spawned )
					{
						_subEffectContexts[i]._spawned = true;
					
						for( int j = 0; j < _subEffectContexts[i]._subAnimEffects.Length; ++j )
						{
							Transform subEffect = _subEffectContexts[i]._subAnimEffects[j];
					
							subEffect.gameObject.SetActiveRecursively( true );
							subEffect.animation.Play( _subEffectContexts[i]._spawnAnim.name );
							// Projectiles, alpha faders and particles stay off during the spawn
							// animation; only the fire step turns them on.
							SetActiveProjectile( subEffect, false );
						}
					}
				} 
				
				if( !_subEffectContexts[i]._spawned ) isRemained = true;
			}
			
			// Ends once every context has spawned.
			if( !isRemained ) 
				yield break; 
						
			yield return null;
			accumTime += Time.deltaTime;
		}
	}
	
	private IEnumerator Process_ChargeFireSubEffects()
	{		
		float accumTime = 0.0f;
		
		while( _subEffectContexts.Length > 0 )
		{
			bool isRemained = false;
			for( int i = 0; i < _subEffectContexts.Length; ++i )
			{	
				if( accumTime >= _subEffectContexts[i]._fireDelay )
				{	
					if( !_subEffectContexts[i]._fired
						&& _subEffectContexts[i]._spawned )
					{
						_subEffectContexts[i]._fired = true;
						
						for( int j = 0; j < _subEffectContexts[i]._subAnimEffects.Length; ++j )
						{
							Transform subEffect = _subEffectContexts[i]._subAnimEffects[j];
					
							// Stopping first cuts off the spawn animation before the fire
							// animation plays.
							subEffect.animation.Stop();
							subEffect.animation.Play( _subEffectContexts[i]._fireAnim.name );
							SetActiveProjectile( subEffect, true );
						}
					}
				}
				
				if( !_subEffectContexts[i]._fired ) isRemained = true;
			}
			
			if( !isRemained ) yield break; 
						
			yield return null;
			accumTime += Time.deltaTime;
		}
	}
	
	void LateUpdate ()
	{
		if( null != _ownerController )
		{
			if( TorchPCSkillTable.ChargeSkillType.e_Charge_End == _ownerController.GetCurrChargeSkillType() )
			{
				if( !_isChargeFired )
				{
					TorchPCLocalController localController = _ownerController as TorchPCLocalController;
					// Only a local controller supplies the ratio; otherwise _finalChargeRatio
					// keeps its default of 0.
					if( null != localController ) _finalChargeRatio = localController.GetCurrChargeRatio();
									
					StartCoroutine("Process_ChargeFireSubEffects");
					StartCoroutine("Process_ChargeFireCamShake");
					
					// Keeps the fire coroutines from starting again on later frames while the
					// state stays e_Charge_End.
					_isChargeFired = true;
				}
			}
			else if( TorchPCSkillTable.ChargeSkillType.e_None == _ownerController.GetCurrChargeSkillType() )
			{
				// Returning to e_None removes the effect at once and shows the owner's weapons
				// again.
				Destroy( transform.gameObject, 0.0f );
				_ownerController.ShowWeapons( true );
			}
		}
	}
}
