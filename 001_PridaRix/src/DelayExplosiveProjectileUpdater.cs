/*
 * Flies a projectile straight ahead, sticks it to the first enemy character it touches, and after
 * a two-stage countdown turns it into an area hit. Initialize hooks a child TriggerDetector to
 * HandleCollision and scales the speed, and Start launches FireProjectile, which moves the object
 * each frame and can also raycast ahead. The first valid collision sets _attachTargetController
 * and _attachTargetObj. That stops the flight coroutine, makes LateUpdate pin the projectile to
 * the target, and starts Process_CountdownExplosion, which plays the countdown, damages everyone
 * in _explosionRadii and schedules destruction. If nothing is hit, FireProjectile destroys the
 * object when _lifeTime runs out.
 */
using UnityEngine;
using System.Collections;

public class DelayExplosiveProjectileUpdater : ProjectileBase {
	private TriggerDetector _triggerDetector;
	public float _lifeTime = 2.0f;
	public float _speed = 5f;

	/// <summary>
	/// Extra forward raycast window in seconds and reach in units; the -1 defaults keep that
	/// raycast off, because FireProjectile needs a positive length.
	/// </summary>
	public float _subAttachDetectDuration = -1.0f;
	public float _subAttachDetectLength = -1.0f;

	public string _hitCamShakeName;
	public float _hitCamShakeDuration = -1.0f;

	/// <summary>
	/// Read only as the delay before the object is destroyed after the explosion, which leaves time
	/// for the explosion effect to play.
	/// </summary>
	public float _explosionDelay = 2.0f;		// explosion delay
	/// <summary>
	/// The fuse is the sum of the slow and fast phases, so 1 + 1 gives two seconds from attach to
	/// explosion; a phase of 0 or less is skipped.
	/// </summary>
	public float _slowCountdownTime = 1.0f;		// slow countdonw
	public float _fastCountdownTime = 1.0f;		// fast countdown
	public float _explosionRadii = 3.5f;

	private TorchCharacterController _attachTargetController;	// attach target controller
	private Transform _attachTargetObj;	// attach target socket (pelvis)
	private IsometricCameraController _camController;

	public Transform _flyingEffect;		// effect of just flying
	public Transform _flyingProjectile;
	public Transform _explosionEffect;	// shock wave effect
	public ParticleSystem _slowCountdownEffect;
	public ParticleSystem _fastCountdownEffect;
	private bool _isApproachingToTarget;
	private bool _isHitBackward;
	private Quaternion _backRot = Quaternion.Euler(0,180,0);

	// Use this for initialization
	void Start () {
		_camController = Camera.mainCamera.transform.GetComponent<IsometricCameraController>();
		// The explosion effect stays hidden until Process_CountdownExplosion switches it on.
		if( _explosionEffect != null)
			_explosionEffect.gameObject.SetActiveRecursively(false);
		StartCoroutine("FireProjectile");
	}
	
	public override void Initialize(int damage, Transform owner, Transform target, uint skillIndex, uint comboIndex,
	                                TorchCharacterController.HitStatusAttr attr, Transform socket, bool critical, bool isChargeAttack, float chargePct, float speedModifier )
	{
		base.Initialize(damage, owner, target, skillIndex, comboIndex, attr, socket, critical, isChargeAttack, chargePct, speedModifier);
		
		// find child for checking detecting sphere
		_triggerDetector = transform.GetComponentInChildren<TriggerDetector>();
		// Without a detector, only the optional raycast in FireProjectile can trigger an attach.
		if( null == _triggerDetector )
		{
			DebugConsole.LogWarning("can`t detect projectile collision. attach TriggerDetector script in one of children");
		}
		else
		{
			_triggerDetector.EvtCollisionTrigger += HandleCollision;
		}
		
		// skill speed varies depending on local character`s attack speed
		TorchCharacterController pcController = _Owner.GetComponent<TorchCharacterController>();
		if( pcController != null )
		{
			// With a base speed of 5 and an attack speed rate of 1.2 this gives 6 units per
			// second; FireProjectile reads _speed every frame, so the scaled value is the one
			// used.
			_speed *= pcController.GetAttackSpeedRate();
		}
	}

	IEnumerator FireProjectile() {
		float moveDuration = _lifeTime;
		float accumTime = 0f;
		Vector3 originalPos = transform.position;
		Vector3 targetPos = originalPos + (_speed * moveDuration * transform.forward);
		Vector3 currPos = originalPos;
		// Each frame advances by _speed * deltaTime, so with speed 5 and a life of 2 the
		// projectile covers about 10 units before it is destroyed.
		while(accumTime < moveDuration) {
			yield return null;
			accumTime += Time.deltaTime;

			// Once attached, the coroutine ends without destroying the object; from then on
			// Process_CountdownExplosion owns its destruction.
			if( _attachTargetController != null )
			{
				yield break;
			}

			// update additional detect
			RaycastHit hit;			
			// During the first _subAttachDetectDuration seconds, a forward ray of
			// _subAttachDetectLength also feeds HandleCollision, which catches characters just
			// ahead of the projectile.
			if( accumTime <= _subAttachDetectDuration && _subAttachDetectLength > 0)
			{
				if (Physics.Raycast(transform.position, transform.forward, out hit, _subAttachDetectLength, TorchCharacterController.charLayerMask))
				{
					HandleCollision(hit.collider);
				}
			}
			transform.position += _speed * Time.deltaTime * transform.forward;
			moveDuration = _lifeTime;
		}
		// destroy projectile
		Destroy(transform.gameObject);
	}

	void LateUpdate() {
		// projectile is not moving anymore
		if( _attachTargetController != null )
		{			
			// The chase branch runs only while _isApproachingToTarget is true; otherwise the
			// projectile is pinned 0.25 units above the attach socket every frame, so it rides
			// along with the target during the countdown.
			if( _isApproachingToTarget )
			{
				if( _chaseTarget && !_bChaseFinished && _target != null )
				{
					Vector3 lookDir = _target.transform.position - transform.position;
					lookDir.y = 0;	// make same height temporary
					if( Vector3.Dot(transform.forward, lookDir.normalized) > this._chaseThresholdCos )
					{
						// chase the target
						transform.rotation = Quaternion.RotateTowards(transform.rotation,Quaternion.LookRotation(lookDir), 0.5f);
					}
					else
					{
						_bChaseFinished = true;
					}
				}
			}
			else
			{
				// attach it to target
				transform.position = _attachTargetObj.position +  0.25f * Vector3.up;
			}
		}
	}

	IEnumerator Process_CountdownExplosion()
	{
		_isApproachingToTarget = true;
		// True when the projectile and the target face the same way, meaning the target was struck
		// from behind.
		_isHitBackward = Vector3.Dot(transform.forward, _attachTargetController.transform.forward) > 0;

		Vector3 initialPos = transform.position;
		Vector3 currPos = initialPos;

		float accumTime = 0;
		float ratio = 0;

		// immediately cam shake
		_camController.ShakeCamera_iTweenPath(_hitCamShakeName, _hitCamShakeDuration,0);

		_isApproachingToTarget = false;		// arrived

		_flyingEffect.gameObject.SetActiveRecursively(false);
		// The slow and fast countdown effects run back to back, and each particle system is
		// cleared when its phase ends.
		if( 0 < _slowCountdownTime )
		{
			_slowCountdownEffect.Play(true);
			yield return new WaitForSeconds(_slowCountdownTime);
			_slowCountdownEffect.Clear(true);
		}
		if( 0 < _fastCountdownTime )
		{
			_fastCountdownEffect.Play(true);
			yield return new WaitForSeconds(_fastCountdownTime);
			_fastCountdownEffect.Clear(true);
		}
		// Hides the projectile body so that only the explosion stays visible.
		_flyingProjectile.gameObject.SetActiveRecursively(false);

		// explosion
		if( _explosionEffect != null)
		{
			_explosionEffect.gameObject.SetActiveRecursively(true);
			ParticleEmitter[] emitters = _explosionEffect.GetComponentsInChildren<ParticleEmitter>();
			foreach( ParticleEmitter emitter in emitters)
			{
				emitter.Emit();
			}
			// cam effect
			MobileRadialBlur radialBlurScript = Camera.mainCamera.GetComponent<MobileRadialBlur>();
			if ( radialBlurScript != null) {
				radialBlurScript.StartRadialBlur (0.55f,transform, Vector3.zero, 10f,1.0f);
			}
		}
		TorchCharacterController ownerController = _Owner.GetComponent<TorchCharacterController>();
		TorchPCLocalController pcController = ownerController as TorchPCLocalController;
		if( pcController != null )
		{
			// Plays a random hit sound from the owner's skill entry at the explosion point, with a
			// pitch varied by up to 2% either way.
			AudioManager.Instance.Play3DSound(pcController._skillList[_skillIndex]._hitSounds[Random.Range(0,pcController._skillList[_skillIndex]._hitSounds.Length)].clipToPlay,transform.position,1,Random.Range(0.98f,1.02f));
		}


		TorchCharacterController.eCharState charState = TorchCharacterController.eCharState.e_Idle;
		// The hit test is a sphere around the explosion point and does not depend on the attach
		// target: every character-layer collider within _explosionRadii counts.
		Collider[] targetColliders = Physics.OverlapSphere(transform.position,_explosionRadii, TorchCharacterController.charLayerMask);
		foreach(Collider target in targetColliders)
		{
			TorchCharacterController controller = target.transform.GetComponent<TorchCharacterController>();
			if (controller != null) {
				charState = controller.GetCharState();
				// Dead or knocked-down characters and teammates of the owner are skipped.
				if (charState == TorchCharacterController.eCharState.e_Dead || controller.IsKnockdowned()) {
					continue;
				}
				int damage = _damage;
				if( ownerController != null && ownerController.GetTeamID() == controller.GetTeamID())
				{
					continue;
				}
				// Only a local PC owner's attack stat scales the damage and earns rage on a
				// successful hit; other owners deal the raw _damage.
				if( pcController != null )
				{
					damage = pcController.CalcAttack(_damage);
				}
				if (controller.ProcessHit_Local(_Owner, _skillIndex, _comboIndex, 0, damage,
				                                _applyAttr, true, _critical, transform.position, transform.rotation.eulerAngles.y)) {
					if( pcController != null )
					{
						pcController.AddRageCount();
					}
				}
				// Cleared after the first character that reaches ProcessHit_Local, so at most one
				// target gets the critical flag.
				_critical = false;
			}
		}
		
		// destroy
		Destroy(transform.gameObject, _explosionDelay);
	}


	// collision handler
	void HandleCollision(Collider other) {
		// Ignores collisions before Initialize has set an owner, hits on the owner itself, and
		// anything after the first attach, so the countdown starts only once.
		if( null == _Owner )
			return;

		if ((other.gameObject.transform == _Owner))
			return;

		// it already attached, do events
		if( _attachTargetController != null )
		{
			return;
		}

		// check mob or PC
		if( other.gameObject.layer == TorchCharacterController.charMobLayer ||
		    other.gameObject.layer == TorchCharacterController.charPCLayer ||
		    other.gameObject.layer == TorchCharacterController.charInteractiveObjLayer )
		{
			// Only a mob, PC or interactive-object layer with a living controller from a different
			// team can become the attach target.
			TorchCharacterController targetController = other.transform.GetComponent<TorchCharacterController>();
			if( null != targetController && targetController.GetCharState() != TorchCharacterController.eCharState.e_Dead)
			{
				// check same team
				TorchCharacterController ownerController = _Owner.GetComponent<TorchCharacterController>();
				if( ownerController != null && ownerController.GetTeamID() == targetController.GetTeamID())
				{
					// ignore it
					return;
				}

				_attachTargetController = targetController;
				// catch root motion computer
				RootMotionComputer rootComp = other.transform.GetComponent<RootMotionComputer>();
				// Attaches to the pelvis bone when the target has a RootMotionComputer, and
				// otherwise to the collider's own transform.
				if( null != rootComp )
				{
					_attachTargetObj = rootComp.pelvis;
				}
				else
				{
					_attachTargetObj = other.transform;
				}
				
				StartCoroutine("Process_CountdownExplosion");
			}
		}
	}
}
