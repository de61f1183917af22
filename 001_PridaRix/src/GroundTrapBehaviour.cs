/*
 * A ground trap that fires on a fixed cycle while enabled, either spawning an effect prefab or
 * playing an animation. After each activation it damages characters within a radius during a short
 * detection window. Enabling starts Process_ActivateTrap and disabling stops it. Each character is
 * hit at most once per activation, and damage scales with the current stage number.
 */
using UnityEngine;
using System.Collections;

public class GroundTrapBehaviour : MonoBehaviour {

	public enum TrapType
	{
		Trap_Effect,
		Trap_Animation,
	};

	public TrapType			_trapType = TrapType.Trap_Effect;

	public Transform		_trapActivateEffectPrefab;
	public AnimationClip	_trapActivateAnimClip;

	public AudioClip		_trapActivateSound;
	public TorchCharacterController.HitStatusAttr	_hitAttr;
	public bool				_hurtPCOnly = true;

	public float			_trapInitialDelay = 1f;
	public float			_trapActivateInterval = 5f;
	public int				_damageToDeal = 100;
	/// <summary>
	/// Multiplied by the transform's x scale at check time.
	/// </summary>
	public float			_damgeCheckRadius = 1f;
	/// <summary>
	/// Above 0.01, targets farther than this along the trap's forward axis are skipped, which gives
	/// a strip-shaped hit area; the -1 default turns the limit off.
	/// </summary>
	public float			_damageCheckProjDist = -1;
	public float			_trapHitDetectDuration = 1f;

	/// <summary>
	/// Characters already hit in the current activation; the list is cleared at each activation.
	/// </summary>
	private System.Collections.Generic.List<Transform> _listTrapVictims = new System.Collections.Generic.List<Transform>();

	void OnEnable()
	{
		StartCoroutine("Process_ActivateTrap");
	}

	void OnDisable()
	{
		StopCoroutine("Process_ActivateTrap");
	}

	IEnumerator Process_ActivateTrap()
	{
		// Each activation waits a full interval after this delay, so the first one fires at
		// _trapInitialDelay + _trapActivateInterval, which is 6 s with the defaults.
		if(_trapInitialDelay > 0f)
			yield return new WaitForSeconds(_trapInitialDelay);

		while(true)
		{
			yield return new WaitForSeconds(_trapActivateInterval);

			Renderer renderer = transform.GetComponentInChildren<Renderer>();

			Transform trapEffect = null;
			if(_trapType == TrapType.Trap_Effect)
			{
			if(null != _trapActivateEffectPrefab)
			{
				trapEffect = Instantiate(_trapActivateEffectPrefab, transform.position, transform.rotation) as Transform;
				}
			}
			else if(_trapType == TrapType.Trap_Animation)
			{
				if(null != _trapActivateAnimClip)
				{
					animation[_trapActivateAnimClip.name].time = 0f;
					animation.Play(_trapActivateAnimClip.name);
				}
			}

			if(null != _trapActivateSound)
				AudioManager.Instance.Play3DSound(_trapActivateSound, transform.position, UnityEngine.Random.Range(0.45f, 0.52f), UnityEngine.Random.Range(0.98f, 1.02f));

			_listTrapVictims.Clear();

			float accumTime = 0f;
			// With _hurtPCOnly set, only player characters are checked.
			int checkLayerMask = _hurtPCOnly ? TorchCharacterController.charPCLayerMask : TorchCharacterController.charLayerMask;
			while(accumTime < _trapHitDetectDuration)
			{
				// Runs every frame for _trapHitDetectDuration seconds, so a character who walks in
				// late in the window is still hit.
				Collider[] colliders = Physics.OverlapSphere(transform.position, _damgeCheckRadius * transform.localScale.x, checkLayerMask);
				foreach(Collider collider in colliders)
				{
					bool isDuplicateHitDetect = false;
					for(int i=0; i<_listTrapVictims.Count; i++)
					{
						if(	(null != _listTrapVictims[i]) && (_listTrapVictims[i] == collider.transform))
						{
							isDuplicateHitDetect = true;
							break;
						}
					}

					if(isDuplicateHitDetect)
						continue;

					Vector3 dirToTarget = (collider.transform.position - transform.position);
					dirToTarget.y = 0;

					if(_damageCheckProjDist > 0.01f)
					{
						Vector3 projDirToTarget = Vector3.Project(dirToTarget, transform.forward);
						if( projDirToTarget.sqrMagnitude > (_damageCheckProjDist * _damageCheckProjDist))
							continue;
					}

					TorchCharacterController charController = collider.transform.GetComponent<TorchCharacterController>();
					if(null != charController)
					{

						int currentStage = (int)JDConfig.Instance._stageNo;

						// Damage gains one _damageToDeal step per five stages and then a
						// stage-band multiplier. Stage 27 with 100 gives (5 + 1) * 100 = 600,
						// times 1.8 = 1080.
						float damage = ((currentStage / 5) + 1) * _damageToDeal;
						if(currentStage >= 15 && currentStage < 25)
						{
							// 15
							damage *= 1.25f;
						}
						else if(currentStage >= 25 && currentStage < 30)
						{
							// 25
							damage *= 1.8f;
						}
						else if(currentStage >= 30 && currentStage <= 40)
						{
							// 30
							damage *= 2.5f;
						}

						charController.ProcessHit_Local_ByObj(this.transform, (int)damage, _hitAttr);
						_listTrapVictims.Add(collider.transform);
					}
				}

				yield return null;

				accumTime += Time.deltaTime;
			}

			if(null != trapEffect)
			{
				// The spawned effect is destroyed 1 s after the detection window ends.
				Destroy(trapEffect.gameObject, 1f);
			}
		} 
	}
}
