/*
 * Holds the shared state of a skill projectile, such as owner, damage, hit attributes, charge
 * ratio and cast origin, along with a default per-frame behaviour. Initialize copies the cast data
 * and maps the charge percentage to a damage multiplier. setHitStatusAttr swaps in an elemental
 * attribute for the local player's flagged skills when offline. LateUpdate either steers toward
 * _target or keeps the object on the owner's socket.
 */
using UnityEngine;

public class ProjectileBase : MonoBehaviour {
	protected Transform _Owner;
	protected Transform _Socket;
	protected Transform _target;
	public bool _chaseTarget;
	protected uint _skillIndex;
	protected uint _comboIndex;
	protected int _damage = 50;
	protected TorchCharacterController.HitStatusAttr _applyAttr;
	protected bool _bChaseFinished = false;
	public float _chaseThresholdCos = 0.17f;	// about 80 degrees
	protected bool _critical;
	/// <summary>
	/// The owner's position and yaw at Initialize, used later as the hit origin instead of the
	/// projectile's own transform.
	/// </summary>
	protected Vector3 _skillStartPos;
	protected float _skillStartRotY;
	protected bool _isChargeAttack;
	protected float _chargePct = 1.0f;
	protected float _chargeDamageMultiplier = 1.0f;
	protected float _speedModifier = 1.0f;

	public virtual void Initialize(int damage, Transform owner, Transform target, uint skillIndex, uint comboIndex,
	                                TorchCharacterController.HitStatusAttr attr, Transform socket, bool critical, bool isChargeAttack, float chargePct,
	                               float speedModififer	)	{
		_damage = damage;
		_Owner = owner;
		_target = target;
		_Socket = socket;
		_skillIndex = skillIndex;
		_comboIndex = comboIndex;
		setHitStatusAttr(owner, skillIndex, attr);
		_bChaseFinished = false;
		_critical = critical;
		_skillStartPos = owner.position;
		_skillStartRotY = owner.rotation.eulerAngles.y;
		_isChargeAttack = isChargeAttack;
		_chargePct = chargePct;
		_speedModifier = speedModififer;
		// Charge tiers: up to 0.33 gives 0.1, up to 0.66 gives 0.6, and anything higher gives full
		// damage, so a charge of 0.5 maps to 0.6.
		if(chargePct <= 0.33f)
		{
			_chargeDamageMultiplier = 0.1f;
		}
		else if(chargePct <= 0.66f)
		{
			_chargeDamageMultiplier = 0.6f;
		}
		else
		{
			_chargeDamageMultiplier = 1.0f;
		}
	}

	protected void setHitStatusAttr(Transform owner, uint skillIndex, TorchCharacterController.HitStatusAttr attr)
	{
		// A null attr leaves _applyAttr as it was.
		if(attr != null)
		{
			_applyAttr = attr;
			Transform localPC = ObjectManager.Instance.GetLocalPC();
			// The elemental conversion applies only offline, only to the local PC's own
			// projectiles, and only with an in-range skill index whose entry sets
			// _applyWeaponElemental.
			if(Network.Instance._offlineMode && localPC == owner)
			{
				TorchPCLocalController pcController = localPC.GetComponent<TorchPCLocalController>();
				if(skillIndex < pcController._skillList.Length)
				{
					TorchPCSkillTable.Skill localPlayerSkill = pcController._skillList[skillIndex];
					if(null != localPlayerSkill && localPlayerSkill._applyWeaponElemental)
					{
						_applyAttr = TorchPCLocalController.ApplyElementalAttack(attr);
					}
				}
			}
		}
	}

	public void UpdateChargeDamageRatio(float ratio)
	{
		// Replaces the tier picked in Initialize with any ratio.
		_chargeDamageMultiplier = ratio;
	}

	public Vector3 SkillStartPos
	{
		get
		{
			return _skillStartPos;
		}
	}
	public float SkillStartRotY
	{
		get
		{
			return _skillStartRotY;
		}
	}
	public Transform GetOwner()
	{
		return _Owner;
	}
	// Update is called once per frame
	void LateUpdate () {
		// Steers at most 0.5 degrees per frame while the target stays inside the cone in front.
		// Once the target leaves the cone, chasing ends for good and the socket branch takes over.
		if(_chaseTarget && _target && !_bChaseFinished)
		{
			Vector3 lookDir = _target.transform.position - transform.position;
			lookDir.y = 0;	// make same height temporary
			if( Vector3.Dot(transform.forward, lookDir.normalized) > _chaseThresholdCos )
			{
				// chase the target
				transform.rotation = Quaternion.RotateTowards(transform.rotation,Quaternion.LookRotation(lookDir), 0.5f);
			}
			else
			{
				_bChaseFinished = true;
			}
		}
		else
		{
			// With a socket, the projectile follows it and the owner's rotation, and it is
			// destroyed as soon as the owner leaves its attack state.
			if(null != _Socket)
			{
				TorchCharacterController ownerController = _Owner.GetComponent<TorchCharacterController>();
				if( null != ownerController )
				{
					if(ownerController.IsAttackState() == false)
					{
						Destroy(gameObject);
						return;
					}
					transform.position = _Socket.position;
					transform.rotation = _Owner.rotation;
				}
			}
		}
	}
}
