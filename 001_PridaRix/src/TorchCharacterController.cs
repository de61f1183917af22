using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using obritia.Game;

// base of every character in a level: local PC, simulated PCs, mobs, bg objects and defence objects.
// keeps identity, team, hp/mp, the character state, hit reactions, elemental affects and speed modifiers.
public class TorchCharacterController : MonoBehaviour
{
	//------------------------------------------------------------------
	// nested types
	//------------------------------------------------------------------
	public enum eCharState
	{
		e_Idle,
		e_Move_Running,
		e_SkillAttack_Melee,
		e_SkillAttack_Projectile,
		e_Hit_Standing,
		e_Hit_KnockedDown,
		e_Hit_Knockdowned			= e_Hit_KnockedDown,
		e_Hit_Air,
		e_Hit_AirKnockDown,
		e_Hit_AirKnockback			= e_Hit_AirKnockDown,
		e_Hit_Flying,
		e_Stunned,
		e_Dead,
	}

	public enum TeamID
	{
		e_NONE,
		e_NoTeam					= e_NONE,
		e_SingleTeam,
		e_Mob,
		e_BgObject,
		e_RedTeam,
		Red							= e_RedTeam,
		e_BlueTeam,
		Blue						= e_BlueTeam,
	}

	public enum ElementalType
	{
		Elemental_None,
		Elemental_Fire,
		Elemental_Poison,
		Elemental_Ice,
	}

	public enum PVPEffectIndex
	{
		e_PowerUp,
		e_DefenseUp,
	}

	public delegate void OnCharDestroyed( Transform deadChar );

	[System.Serializable]
	public class ElementalContext
	{
		public float	_elementalDuration;
		public float	_elementalAffectInterval;
		public float	_elementalAffectVal;
	}

	[System.Serializable]
	public class HitStatusAttr
	{
		public bool		isGotoHitState;
		public bool		isKnockdowned;
		public bool		isGotoAirHitState;
		public bool		isLinkToCustomHitDetector;
		public float	linkEndAttackAnimTime;
		public float	hitLockDuration;
		public float	pushBackDist;				// < 0 : pull to the attacker
		public float	pushBackDuration;
		public float	slowDuration;
		public bool		isStunned;
		public float	stunDuration;
		public int		idxEffect1					= -1;
		public int		idxEffect2					= -1;
		public ElementalType	_elementalType		= ElementalType.Elemental_None;
		public ElementalContext	_elementalContext	= new ElementalContext();
		[HideInInspector]
		public bool		_isStartElemental;

		public void CopyTo( HitStatusAttr dst )
		{
			dst.isGotoHitState				= isGotoHitState;
			dst.isKnockdowned				= isKnockdowned;
			dst.isGotoAirHitState			= isGotoAirHitState;
			dst.isLinkToCustomHitDetector	= isLinkToCustomHitDetector;
			dst.linkEndAttackAnimTime		= linkEndAttackAnimTime;
			dst.hitLockDuration				= hitLockDuration;
			dst.pushBackDist				= pushBackDist;
			dst.pushBackDuration			= pushBackDuration;
			dst.slowDuration				= slowDuration;
			dst.isStunned					= isStunned;
			dst.stunDuration				= stunDuration;
			dst.idxEffect1					= idxEffect1;
			dst.idxEffect2					= idxEffect2;
			dst._elementalType				= _elementalType;
			dst._elementalContext			= new ElementalContext();
			if( null != _elementalContext )
			{
				dst._elementalContext._elementalDuration		= _elementalContext._elementalDuration;
				dst._elementalContext._elementalAffectInterval	= _elementalContext._elementalAffectInterval;
				dst._elementalContext._elementalAffectVal		= _elementalContext._elementalAffectVal;
			}
			dst._isStartElemental			= _isStartElemental;
		}
	}

	// higher priority resists the hit state / the push of a weaker attack
	[System.Serializable]
	public class ResistPriority
	{
		public static readonly ResistPriority zero = new ResistPriority( 0, 0 );

		public int		_hitStateResistPriority;
		public int		_pushResistPriority;

		public ResistPriority()
		{
		}

		public ResistPriority( int hitStateResistPriority, int pushResistPriority )
		{
			_hitStateResistPriority = hitStateResistPriority;
			_pushResistPriority = pushResistPriority;
		}

		public ResistPriority Clone()
		{
			return new ResistPriority( _hitStateResistPriority, _pushResistPriority );
		}
	}

	[System.Serializable]
	public class HittableInterval
	{
		public float	_end;
	}

	[System.Serializable]
	public class AnimContext
	{
		public AnimationClip	idleAnim;
		public AnimationClip	runAnim;
		public AnimationClip	runToIdleAnim;
		public AnimationClip	spawnAnim;
		public AnimationClip	hit_standingAnim;
		public AnimationClip	hit_knockdownAnim;
		public AnimationClip	hit_airAnim;
		public AnimationClip	hit_airknockbackAnim;
		public AnimationClip	hit_flyingAnim;
		public AnimationClip	dead_standingAnim;
		public AnimationClip	dead_FlyAnim;

		public float			runSpeed					= 6f;
		public float			runAnimPlayRate				= 1f;
		public float			rotateSpeed					= 720f;
		public float			speedSmoothing				= 10f;
		public float			spawnAnimPlayRate			= 1f;
		public float			hit_standingAnimPlayRate	= 1f;
		public float			hit_knockdownAnimPlayRate	= 1f;
		public float			hitAirAnimPlayRate			= 1f;
		public float			hitAirKnockbackAnimPlayRate	= 1f;
		public float			hitFlyAnimPlayRate			= 1f;
		public float			deadAnimPlayRate			= 1f;
		public float			deadAnimBlendOutTime		= 0.2f;

		public HittableInterval	_hitAirHittableInterval		= new HittableInterval();
		public HittableInterval	_hitFlyHittableInterval		= new HittableInterval();
	}

	[System.Serializable]
	public class SoundData
	{
		public AudioClip	clipToPlay;
		public float		playTime;
		public float		volumeMultiplier	= 1f;
		public float		offsetTime;
	}

	[System.Serializable]
	public class RadialBlurEvent
	{
		public float		startTime;
		public float		duration;
		public Vector3		centerOffset;
		public float		sampleDist;
		public float		sampleStrength;
	}

	public class PushBackContext
	{
		public uint			_attackerId;
		public float		_pushRotation;
		public float		_pushDist;
		public float		_pushDuration;
		public Transform	_victim;

		public PushBackContext( uint attackerId, float pushRotation, float pushDist, float pushDuration, Transform victim )
		{
			_attackerId		= attackerId;
			_pushRotation	= pushRotation;
			_pushDist		= pushDist;
			_pushDuration	= pushDuration;
			_victim			= victim;
		}
	}

	public class ElementalAttackerContext
	{
		public int				damage;
		public HitStatusAttr	attr;
	}

	//------------------------------------------------------------------
	// layers
	//------------------------------------------------------------------
	public const int charMobLayer						= 8;
	public const int charPCLayer						= 9;
	public const int charInteractiveObjLayer			= 10;
	public const int bgLayer							= 11;
	public const int bgObjLayer							= 12;
	public const int bgVericalCollisionLayer			= 13;
	public const int bgDynamicObstacleLayer				= 14;
	public const int pcCheckVerticalCollisionLayer		= 15;
	public const int uiInteractiveLayer					= 16;
	public const int bgXRayCollisionLayer				= 17;
	public const int weaponLayer						= 18;

	public const int charMobLayerMask					= 1 << charMobLayer;
	public const int charPCLayerMask					= 1 << charPCLayer;
	public const int charLayerMask						= charMobLayerMask | charPCLayerMask | (1 << charInteractiveObjLayer);
	public const int bgLayerMask						= 1 << bgLayer;
	public const int bgObjLayerMask						= 1 << bgObjLayer;
	public const int bgVerticalCollisionLayerMask		= 1 << bgVericalCollisionLayer;
	public const int bgDynamicObstacleLayerMask			= 1 << bgDynamicObstacleLayer;
	public const int pcCheckVerticalCollisionLayerMask	= 1 << pcCheckVerticalCollisionLayer;
	public const int uiInteractiveLayerMask				= 1 << uiInteractiveLayer;
	public const int weaponLayerMask					= 1 << weaponLayer;

	//------------------------------------------------------------------
	// constants
	//------------------------------------------------------------------
	public const int	MAX_TARGET_COUNT				= 15;
	public const float	_RAGE_MODE_SPEEDMODIFIER		= 1.1f;
	public const float	sqr_MaxSyncDistThreshold		= 0.2f * 0.2f;
	public static readonly Color _elementalPoisonColor	= new Color( 0.3f, 0.9f, 0.2f, 1f );
	public static readonly Color _elementalFireColor	= new Color( 1f, 0.4f, 0.1f, 1f );
	public static readonly Color _elementalIceColor		= new Color( 0.4f, 0.6f, 1f, 1f );
	static readonly Color _hitColor						= new Color( 1f, 0.5f, 0.5f, 1f );
	const float			_hitColorDuration				= 0.15f;
	const float			_floorRayHeight					= 2f;
	const float			_floorRayLength					= 10f;

	//------------------------------------------------------------------
	// identity, status
	//------------------------------------------------------------------
	public TorchRaceContext.eRaceID		_objectType;
	[HideInInspector]
	public uint							_objectId;
	public TeamID						_teamID				= TeamID.e_NONE;
	[HideInInspector]
	public bool							_isPC;
	[HideInInspector]
	public string						_OwnerNetId			= string.Empty;
	[HideInInspector]
	public eCharState					_charState			= eCharState.e_Idle;
	[HideInInspector]
	public float						_currHP;
	public float						_MaxHP				= 100f;
	[HideInInspector]
	public float						_currMana;
	public float						_MaxMana			= 100f;
	[HideInInspector]
	public float						_criticalProb;
	public AnimContext					_animContext		= new AnimContext();
	public ResistPriority				_resistPriority		= new ResistPriority();

	//------------------------------------------------------------------
	// references
	//------------------------------------------------------------------
	[HideInInspector]
	public IsometricCameraController	_camController;
	[HideInInspector]
	public UIRootController				_uiController;
	[HideInInspector]
	public RootMotionComputer			_rootMotionComputer;
	[HideInInspector]
	public Transform					_mainTarget;
	[HideInInspector]
	public Transform					_currAttacker;
	public Transform					_customHitDetector;
	public Transform					_leftWeapon;
	public Transform					_rightWeapon;
	public Transform					_leftWeaponSocket;
	public Transform					_blockEffect;
	public Transform					_charShadow;
	public Transform					_rageEffect;
	public Transform[]					_pvpEffects;			// by PVPEffectIndex
	public Transform[]					_weaponElementalEffects;	// Fire, Poison, Ice
	public Transform[]					_weaponEnchantEffects;	// by enchant level
	public Transform[]					_hitEffects;
	public AudioClip[]					_footStepSounds;

	//------------------------------------------------------------------
	// motion
	//------------------------------------------------------------------
	[HideInInspector]
	public bool							_applyRootMotion;
	[HideInInspector]
	public bool							_isEasingOutRootMotion;
	[HideInInspector]
	public Vector3						_prevPos;
	[HideInInspector]
	public Vector3						_floorConfirmationPos;
	[HideInInspector]
	public float						_affect_SpeedModifier		= 1f;
	[HideInInspector]
	public float						_boostSkill_SpeedModifier	= 1f;
	[HideInInspector]
	public float						_moveSpeedFactor			= 1f;

	//------------------------------------------------------------------
	// combat
	//------------------------------------------------------------------
	[HideInInspector]
	public TorchPCSkillTable.ChargeSkillType	_currChargeSkillType	= TorchPCSkillTable.ChargeSkillType.e_None;
	[HideInInspector]
	public string						_currAttackAnimName;
	[HideInInspector]
	public float						_hitStateLockDuration;
	[HideInInspector]
	public bool							_isHitLinkedToCustomHitDetector;
	[HideInInspector]
	public float						_hitLinkLockEndTime;
	[HideInInspector]
	public bool							_isPushedByHit;
	public Dictionary<uint, PushBackContext>	_pushBackList		= new Dictionary<uint, PushBackContext>();
	[HideInInspector]
	public bool							_isWaitForRingOut;
	[HideInInspector]
	public Quaternion					_ringOutRot					= Quaternion.identity;
	[HideInInspector]
	public bool							_isPushResistTarget;
	[HideInInspector]
	public bool							_knockdownStandUp;
	[HideInInspector]
	public bool							_isResurrectInvincible;
	[HideInInspector]
	public bool							_isUpdatingElementalHitColor;
	public ElementalAttackerContext		_elementalAttackerContext	= new ElementalAttackerContext();
	[HideInInspector]
	public TorchItemDef.ItemData.OptionName	_currWeaponElementalOption	= TorchItemDef.ItemData.OptionName.ADD_CRIT_PER;

	//------------------------------------------------------------------
	// visuals
	//------------------------------------------------------------------
	[HideInInspector]
	public int							_currHitEffectIdx1			= 0;
	[HideInInspector]
	public int							_currHitEffectIdx2			= -1;
	[HideInInspector]
	public SkinnedMeshRenderer[]		_skinnedMeshes				= new SkinnedMeshRenderer[0];
	[HideInInspector]
	public Material[]					_skinnedMeshMaterials		= new Material[0];
	[HideInInspector]
	public Color[]						_skinnedMeshColors			= new Color[0];

	//------------------------------------------------------------------
	// lifetime
	//------------------------------------------------------------------
	public event OnCharDestroyed		EvtCharDestroy;
	private OnCharDestroyed				_onCharDestroyed;
	protected bool						_isDeadReserved;
	private bool						_isIced;

	//------------------------------------------------------------------
	// MonoBehaviour
	//------------------------------------------------------------------
	protected virtual void Awake()
	{
		CollectAllSkinnedMeshes();

		_rootMotionComputer = GetComponent<RootMotionComputer>();
		_prevPos = transform.position;
		_floorConfirmationPos = transform.position;
	}

	protected virtual void Start()
	{
		if( null != UIManager.instance && null != UIManager.instance.uiCameras && UIManager.instance.uiCameras.Length > 0 )
		{
			Camera uiCam = UIManager.instance.uiCameras[0].camera;
			if( null != uiCam )
				_uiController = uiCam.GetComponent<UIRootController>();
		}

		if( null == _uiController )
			TorchLogger.LogWarning( "UIRootController is required in UICamera" );

		if( null != Camera.mainCamera )
			_camController = Camera.mainCamera.transform.GetComponent<IsometricCameraController>();

		// not set by InitStatus before: full
		if( !_isDeadReserved )
		{
			if( _currHP <= 0f )
				_currHP = _MaxHP;
			if( _currMana <= 0f )
				_currMana = _MaxMana;

			_charState = eCharState.e_Idle;
		}

		_prevPos = transform.position;
	}

	//------------------------------------------------------------------
	// identity, team
	//------------------------------------------------------------------
	public uint GetObjectId()							{ return _objectId; }
	public void SetObjectId( uint objectId )			{ _objectId = objectId; }
	public TorchRaceContext.eRaceID GetObjectType()		{ return _objectType; }
	public void SetObjectType( TorchRaceContext.eRaceID objectType ) { _objectType = objectType; }
	public TeamID GetTeamID()							{ return _teamID; }
	public void SetTeamID( TeamID teamID )				{ _teamID = teamID; }

	public bool IsLocalPCTeam()
	{
		if( null == ObjectManager.Instance )
			return false;

		Transform localPC = ObjectManager.Instance.GetLocalPC();
		if( null == localPC )
			return false;

		TorchCharacterController localCtrl = localPC.GetComponent<TorchCharacterController>();
		return ( null != localCtrl && localCtrl._teamID == _teamID );
	}

	//------------------------------------------------------------------
	// status
	//------------------------------------------------------------------
	// 0 means the default (max) value
	public void InitStatus( uint hp, uint mp )
	{
		_isDeadReserved	= false;
		_currHP			= ( hp > 0 ) ? hp : _MaxHP;
		_currMana		= ( mp > 0 ) ? mp : _MaxMana;
		_charState		= eCharState.e_Idle;
	}

	public void SetMaxHpMp( uint maxHp, uint maxMp )
	{
		_MaxHP		= maxHp;
		_MaxMana	= maxMp;
	}

	public virtual void ChangeHp( Transform attacker, int hpDelta, bool bCritical, int resultHp )
	{
		if( resultHp < 0 )
			_currHP = Mathf.Clamp( _currHP + hpDelta, 0f, Mathf.Max( _MaxHP, _currHP ) );
		else
			_currHP = resultHp;

		if( hpDelta < 0 && null != _uiController )
		{
			Color hitColor = _isPC ? Color.red : ( bCritical ? Color.yellow : Color.white );
			_uiController.ShowHitDamage( transform, -hpDelta, hitColor, bCritical, false, false );
		}
	}

	public virtual void ChangeMp( int mpDelta, int resultMp )
	{
		if( resultMp < 0 )
			_currMana = Mathf.Clamp( _currMana + mpDelta, 0f, Mathf.Max( _MaxMana, _currMana ) );
		else
			_currMana = resultMp;
	}

	public virtual void AddHP( float hp )
	{
		_currHP = Mathf.Clamp( _currHP + hp, 0f, _MaxHP );
	}

	public virtual void AddMana( float mana )
	{
		_currMana = Mathf.Clamp( _currMana + mana, 0f, _MaxMana );
	}

	//------------------------------------------------------------------
	// state queries
	//------------------------------------------------------------------
	public eCharState GetCharState() { return _charState; }

	public bool IsAttackState()
	{
		return _charState == eCharState.e_SkillAttack_Melee || _charState == eCharState.e_SkillAttack_Projectile;
	}

	public bool IsHitState()
	{
		switch( _charState )
		{
			case eCharState.e_Hit_Standing:
			case eCharState.e_Hit_KnockedDown:
			case eCharState.e_Hit_Air:
			case eCharState.e_Hit_AirKnockDown:
			case eCharState.e_Hit_Flying:
			case eCharState.e_Stunned:
				return true;
		}
		return false;
	}

	public bool IsMovingState()
	{
		return _charState == eCharState.e_Move_Running;
	}

	public bool IsCancelableState()
	{
		return _charState == eCharState.e_Idle || _charState == eCharState.e_Move_Running;
	}

	public bool IsKnockdowned()
	{
		return _charState == eCharState.e_Hit_KnockedDown || _charState == eCharState.e_Hit_AirKnockDown;
	}

	public bool IsAirHitState()
	{
		return _charState == eCharState.e_Hit_Air || _charState == eCharState.e_Hit_AirKnockDown || _charState == eCharState.e_Hit_Flying;
	}

	// still inside the window where an air combo can link
	public bool IsAirComboHittable()
	{
		AnimationState hitState = null;
		float hittableEnd = 0f;

		if( _charState == eCharState.e_Hit_Flying && null != _animContext.hit_flyingAnim )
		{
			hitState = animation[_animContext.hit_flyingAnim.name];
			hittableEnd = _animContext._hitFlyHittableInterval._end;
		}
		else if( _charState == eCharState.e_Hit_Air && null != _animContext.hit_airAnim )
		{
			hitState = animation[_animContext.hit_airAnim.name];
			hittableEnd = _animContext._hitAirHittableInterval._end;
		}

		return ( null != hitState && hitState.time < hittableEnd );
	}

	// from Kill to Resurrect
	public bool IsDeadReserved()
	{
		return _isDeadReserved;
	}

	public virtual bool IsTargetable()
	{
		return _charState != eCharState.e_Dead && !_isDeadReserved;
	}

	public bool IsValidLocalAttackTarget( TorchCharacterController attacker )
	{
		if( !IsTargetable() )
			return false;

		return ( null == attacker || attacker.GetTeamID() != _teamID );
	}

	public virtual bool IsInvincibleAttackState( bool checkUltimateSkill = false )
	{
		return false;
	}

	public virtual int GetCurrAttackSkillIndex()
	{
		return -1;
	}

	public virtual float GetAttackSpeedRate()
	{
		return 1f;
	}

	public TorchPCSkillTable.ChargeSkillType GetCurrChargeSkillType()
	{
		return _currChargeSkillType;
	}

	public Transform GetMainTarget()
	{
		return _mainTarget;
	}

	public virtual ResistPriority GetResistPriority( int hitSkillIndex = -1 )
	{
		return _resistPriority.Clone();
	}

	//------------------------------------------------------------------
	// hit
	//------------------------------------------------------------------
	public virtual int CalcAttack( int skillDamagePerc )
	{
		return 0;
	}

	protected virtual void CalcDamage( Transform attacker, ref int damage, ref bool isCritical, HitStatusAttr attr )
	{
		if( damage < 0 )
			damage = 0;
	}

	// the victim resists the hit state / the push when its priority is above the attack's
	public virtual void CalcResist( Transform attacker, int hitSkillIndex, HitStatusAttr attr, ref bool isGotoHitState, ref bool isPushBack )
	{
		if( null == attacker )
			return;

		TorchCharacterController attackerCtrl = attacker.GetComponent<TorchCharacterController>();
		if( null == attackerCtrl )
			return;

		ResistPriority attackPriority = attackerCtrl.GetResistPriority( hitSkillIndex );
		ResistPriority myPriority = GetResistPriority();

		if( myPriority._hitStateResistPriority > attackPriority._hitStateResistPriority )
			isGotoHitState = false;

		if( myPriority._pushResistPriority > attackPriority._pushResistPriority )
			isPushBack = false;
	}

	public virtual bool ProcessHit_Local( Transform attacker,
										 uint skillIndex,
										 uint comboIndex,
										 uint hitDetectIndex,
										 int damage,
										 HitStatusAttr applyAttr,
										 bool isProjectile = false,
										 bool isCritical = false,
										 Vector3 skillStartPos = new Vector3(),
										 float skillStartRotY = 0 )
	{
		if( _charState == eCharState.e_Dead || _isDeadReserved || _isResurrectInvincible )
			return false;

		CalcDamage( attacker, ref damage, ref isCritical, applyAttr );

		// online, the server sends the hp change
		if( Network.Instance._offlineMode )
			ChangeHp( attacker, -damage, isCritical, -1 );

		_currAttacker = attacker;

		return true;
	}

	public virtual bool ProcessHit_Local_ByObj( Transform attacker, int damage, HitStatusAttr applyAttr )
	{
		Vector3 pushDir = transform.position - attacker.position;
		pushDir.y = 0f;
		float pushRotY = ( pushDir.sqrMagnitude > 0.0001f ) ? Quaternion.LookRotation( pushDir ).eulerAngles.y : transform.eulerAngles.y;

		if( false == ProcessHit_Local( attacker, 0, 0, 0, damage, applyAttr, false, false, attacker.position, pushRotY ) )
			return false;

		HitEffect( attacker, -1, applyAttr, pushRotY, false, false );
		return true;
	}

	// a hit decided by the server
	public virtual bool ProcessHit_Simulated( Transform attacker, Vector3 attackPos, uint skillIndex, uint comboIndex, uint hitDetectIndex, DamageNoti.TargetInfo targetInfo )
	{
		if( _isDeadReserved )
			return false;

		_currAttacker = attacker;

		ChangeHp( attacker, targetInfo.hpDelta, targetInfo.critical, (int)targetInfo.resultHp );

		HitStatusAttr attr = new HitStatusAttr();
		HitStatusAttr skillAttr = FindAttackAttr( attacker, skillIndex, comboIndex, hitDetectIndex );
		if( null != skillAttr )
			skillAttr.CopyTo( attr );

		attr.isGotoHitState = targetInfo.gotoHitState;
		if( !targetInfo.pushed )
			attr.pushBackDuration = 0f;

		attr._isStartElemental = ( 0 != targetInfo.elementalType );
		if( attr._isStartElemental )
		{
			attr._elementalType = (ElementalType)targetInfo.elementalType;
			attr._elementalContext._elementalDuration = targetInfo.elementalDuration10 / 10f;
			attr._elementalContext._elementalAffectInterval = targetInfo.elementalInterval10 / 10f;
			attr._elementalContext._elementalAffectVal = targetInfo.elementalValue100 / 100f;
		}

		Vector3 pushDir = transform.position - attackPos;
		pushDir.y = 0f;
		float pushRotY = ( pushDir.sqrMagnitude > 0.0001f ) ? Quaternion.LookRotation( pushDir ).eulerAngles.y : transform.eulerAngles.y;

		HitEffect( attacker, (int)skillIndex, attr, pushRotY, false, true );

		if( targetInfo.dead && !_isDeadReserved )
			Kill( attacker, attackPos );

		return true;
	}

	// the attribute of the attacker's skill (mob attack context or pc skill combo)
	HitStatusAttr FindAttackAttr( Transform attacker, uint skillIndex, uint comboIndex, uint hitDetectIndex )
	{
		if( null == attacker )
			return null;

		TorchMobAIController mob = attacker.GetComponent<TorchMobAIController>();
		if( null != mob )
		{
			TorchMobAIController.AttackContext atkCtx = mob.GetAttackContextBySkillIndex( skillIndex );
			if( null == atkCtx )
				return null;
			if( null != atkCtx.hitDetects && hitDetectIndex < atkCtx.hitDetects.Length )
				return atkCtx.hitDetects[hitDetectIndex].applyAttr;
			if( null != atkCtx.projDetectors && hitDetectIndex < atkCtx.projDetectors.Length )
				return atkCtx.projDetectors[hitDetectIndex].applyAttr;
			return null;
		}

		TorchPCSkillTable.Skill[] skills = null;
		TorchPCLocalController localPC = attacker.GetComponent<TorchPCLocalController>();
		if( null != localPC )
			skills = localPC._skillList;
		TorchPCSimulatedController simPC = attacker.GetComponent<TorchPCSimulatedController>();
		if( null != simPC )
			skills = simPC._skillList;

		if( null == skills || skillIndex >= skills.Length || null == skills[skillIndex] )
			return null;

		TorchPCSkillTable.Skill skill = skills[skillIndex];
		if( skill._skillCategory == TorchPCSkillTable.SkillCategory.e_Melee )
		{
			if( null == skill._meleeContext || null == skill._meleeContext._combos || comboIndex >= skill._meleeContext._combos.Length )
				return null;
			TorchPCSkillTable.ComboData combo = skill._meleeContext._combos[comboIndex];
			if( null == combo || null == combo._hitDetects || hitDetectIndex >= combo._hitDetects.Length )
				return null;
			return combo._hitDetects[hitDetectIndex]._applyAttr;
		}

		if( null == skill._projContext )
			return null;
		if( null != skill._projContext._projCombos && comboIndex < skill._projContext._projCombos.Length && null != skill._projContext._projCombos[comboIndex] )
			return skill._projContext._projCombos[comboIndex]._applyAttr;
		return skill._projContext._applyAttr;
	}

	public virtual void HitEffect( Transform attacker, int hitSkillIndex, HitStatusAttr attr, float pushRotation, bool applyLocalHitResponse = false, bool applyNetSyncResponse = false )
	{
		if( _isDeadReserved )
			return;

		if( null == attr )
			attr = new HitStatusAttr();

		Vector3 attackPos = ( null != attacker ) ? attacker.position : transform.position;

		bool isGotoHitState = attr.isGotoHitState;
		bool isPushBack = attr.pushBackDuration > 0.01f;
		CalcResist( attacker, hitSkillIndex, attr, ref isGotoHitState, ref isPushBack );

		StopCoroutine( "UpdateCharHitColor" );
		StartCoroutine( "UpdateCharHitColor", attr );
		StopCoroutine( "WaitForHitEffectEnd" );
		StartCoroutine( "WaitForHitEffectEnd" );

		if( (int)_currHP <= 0 && !_isWaitForRingOut )
		{
			Kill( attacker, attackPos );
			return;
		}

		if( isGotoHitState && !IsKnockdowned() )
		{
			if( attr.isKnockdowned )
				transform.rotation = Quaternion.Euler( 0f, 180f + pushRotation, 0f );

			StopCoroutine( "Process_CharHit" );
			StartCoroutine( "Process_CharHit", attr );
		}
		else if( null != attacker )
		{
			StartCoroutine( Process_HitReaction( false ) );
		}

		bool goToPushBack = ( !IsKnockdowned() && isPushBack && !_isPushedByHit ) || ( attr.pushBackDist < -0.01f && isPushBack );
		if( goToPushBack && null != attacker )
		{
			TorchCharacterController attackerCtrl = attacker.GetComponent<TorchCharacterController>();
			if( null != attackerCtrl )
			{
				StopCoroutine( "Process_PushByHit" );
				_pushBackList.Clear();

				uint who = attackerCtrl.GetObjectId();
				_pushBackList[who] = new PushBackContext( who, pushRotation, attr.pushBackDist, attr.pushBackDuration, transform );
				StartCoroutine( "Process_PushByHit", attacker );
			}
		}

		if( attr._elementalType != ElementalType.Elemental_None && attr._isStartElemental )
			SetElementalAttr( attacker, attr );
	}

	// hit animation of a character without its own hit state machine
	protected IEnumerator Process_CharHit( HitStatusAttr attr )
	{
		AnimationClip hitClip = null;
		float hitAnimSpeed = 1f;
		eCharState hitState;

		if( attr.isGotoAirHitState && null != _animContext.hit_flyingAnim )
		{
			hitState = eCharState.e_Hit_Flying;
			hitClip = _animContext.hit_flyingAnim;
			hitAnimSpeed = _animContext.hitFlyAnimPlayRate;
		}
		else if( attr.isKnockdowned && null != _animContext.hit_knockdownAnim )
		{
			hitState = eCharState.e_Hit_KnockedDown;
			hitClip = _animContext.hit_knockdownAnim;
			hitAnimSpeed = _animContext.hit_knockdownAnimPlayRate;
		}
		else
		{
			hitState = eCharState.e_Hit_Standing;
			hitClip = _animContext.hit_standingAnim;
			hitAnimSpeed = _animContext.hit_standingAnimPlayRate;
		}

		if( null == hitClip )
			yield break;

		_charState = hitState;
		_hitStateLockDuration = attr.hitLockDuration;
		_isHitLinkedToCustomHitDetector = attr.isLinkToCustomHitDetector;
		_hitLinkLockEndTime = attr.linkEndAttackAnimTime;

		AnimationState hitAnimState = animation[hitClip.name];
		hitAnimState.layer = 1;
		hitAnimState.time = 0f;
		hitAnimState.speed = ( hitAnimSpeed <= 0f ) ? 1f : hitAnimSpeed;
		animation.CrossFade( hitClip.name, 0.1f, PlayMode.StopAll );

		float blendOutTime = 0.2f;
		float playTime = Mathf.Max( hitAnimState.length - blendOutTime, _hitStateLockDuration * hitAnimState.speed );
		yield return new WaitForSeconds( playTime / hitAnimState.speed );

		_hitStateLockDuration = 0f;
		_isHitLinkedToCustomHitDetector = false;
		hitAnimState.layer = 0;

		if( _isDeadReserved )
			yield break;

		if( null != _animContext.idleAnim )
			animation.CrossFade( _animContext.idleAnim.name, blendOutTime, PlayMode.StopAll );

		_charState = eCharState.e_Idle;
	}

	// a hit that does not change the state
	protected IEnumerator Process_HitReaction( bool isBlocking )
	{
		if( isBlocking && null != _blockEffect )
		{
			_blockEffect.gameObject.SetActiveRecursively( true );
			yield return new WaitForSeconds( 0.3f );
			_blockEffect.gameObject.SetActiveRecursively( false );
		}
	}

	protected IEnumerator Process_PushByHit( Transform attacker )
	{
		PushBackContext pushCtx = null;
		foreach( PushBackContext ctx in _pushBackList.Values )
		{
			pushCtx = ctx;
			break;
		}

		if( null == pushCtx || pushCtx._pushDuration <= 0f )
			yield break;

		_isPushedByHit = true;

		Vector3 pushDir = Quaternion.Euler( 0f, pushCtx._pushRotation, 0f ) * Vector3.forward;
		float pushDist = pushCtx._pushDist;
		// pull back to the attacker: never farther than the attacker
		if( pushDist < 0f && null != attacker )
		{
			Vector3 toAttacker = attacker.position - transform.position;
			toAttacker.y = 0f;
			pushDist = -Mathf.Min( -pushDist, toAttacker.magnitude );
		}

		CharacterController charCtrl = GetComponent<CharacterController>();
		float accumTime = 0f;
		float movedDist = 0f;
		int blockMask = bgObjLayerMask | bgVerticalCollisionLayerMask | bgDynamicObstacleLayerMask;

		while( accumTime < pushCtx._pushDuration )
		{
			yield return null;
			accumTime += Time.deltaTime;

			float targetDist = pushDist * Mathf.Min( 1f, accumTime / pushCtx._pushDuration );
			Vector3 movement = pushDir * ( targetDist - movedDist );
			movedDist = targetDist;

			if( movement.sqrMagnitude < 0.000001f )
				continue;

			RaycastHit hitInfo;
			if( Physics.Raycast( transform.position + 0.5f * Vector3.up, movement.normalized, out hitInfo, movement.magnitude, blockMask ) )
				break;

			if( null != charCtrl && charCtrl.enabled )
				charCtrl.Move( movement );
			else
				transform.position = transform.position + movement;

			SetOnFloor();
		}

		_isPushedByHit = false;
		_pushBackList.Clear();
	}

	// keep a victim linked to the custom hit detector of its attacker until the link time passes
	public void UpdateHitLinkedPos()
	{
		if( !_isHitLinkedToCustomHitDetector || null == _currAttacker )
			return;

		TorchCharacterController attackerCtrl = _currAttacker.GetComponent<TorchCharacterController>();
		if( null == attackerCtrl || null == attackerCtrl._customHitDetector )
			return;

		if( !string.IsNullOrEmpty( attackerCtrl._currAttackAnimName ) )
		{
			AnimationState attackState = attackerCtrl.animation[attackerCtrl._currAttackAnimName];
			if( null == attackState || attackState.time > _hitLinkLockEndTime || !attackerCtrl.IsAttackState() )
			{
				_isHitLinkedToCustomHitDetector = false;
				return;
			}
		}

		Vector3 linkedPos = attackerCtrl._customHitDetector.position;
		linkedPos.y = transform.position.y;
		transform.position = linkedPos;
	}

	//------------------------------------------------------------------
	// death, resurrect
	//------------------------------------------------------------------
	public virtual void Kill( Transform attacker, Vector3 attackPos )
	{
		_isDeadReserved = true;
		_isPushedByHit = false;
		_isHitLinkedToCustomHitDetector = false;

		StopAllElementalAffects();
	}

	public virtual void Resurrect( int resultHp, int resultMp )
	{
		_isDeadReserved = false;
		_charState = eCharState.e_Idle;
		_currHP = resultHp;
		_currMana = resultMp;
		_applyRootMotion = false;

		TurnOffElementalEffects();
		SetCharColor( Color.white );
		RestoreCharColor();
	}

	// fires OnCharDestroyed and tells the other characters
	public void DestroyChar( Transform deadChar, float delay )
	{
		if( delay > 0f )
			StartCoroutine( Process_DestroyChar( deadChar, delay ) );
		else
			NotifyCharDestroyed( deadChar );
	}

	protected IEnumerator Process_DestroyChar( Transform deadChar, float delay )
	{
		yield return new WaitForSeconds( delay );

		NotifyCharDestroyed( deadChar );
	}

	void NotifyCharDestroyed( Transform deadChar )
	{
		if( null != ObjectManager.Instance )
		{
			List<TorchCharacterController> others = new List<TorchCharacterController>();
			foreach( DictionaryEntry entry in ObjectManager.Instance.GetObjectTable() )
			{
				Transform obj = entry.Value as Transform;
				if( null == obj || obj == deadChar )
					continue;

				TorchCharacterController ctrl = obj.GetComponent<TorchCharacterController>();
				if( null != ctrl )
					others.Add( ctrl );
			}

			foreach( TorchCharacterController ctrl in others )
				ctrl.OnDestoryChar( deadChar );
		}

		if( null != _onCharDestroyed )
			_onCharDestroyed( deadChar );

		if( null != EvtCharDestroy )
			EvtCharDestroy( deadChar );
	}

	public virtual void OnDestoryChar( Transform deadChar )
	{
		if( _mainTarget == deadChar )
			_mainTarget = null;

		if( _currAttacker == deadChar )
			_currAttacker = null;
	}

	public void SetOnDestroy( OnCharDestroyed onDestroyed )
	{
		_onCharDestroyed = onDestroyed;
	}

	// before the object goes back to its pool or is destroyed
	public void OnPreDestroy()
	{
		StopAllElementalAffects();
		TurnOffElementalEffects();
		turnOffAllInGameEffects();
		StopAllCoroutines();
	}

	// reuse from the pool
	public virtual void Recycle()
	{
		_isDeadReserved					= false;
		_charState						= eCharState.e_Idle;
		_currHP							= _MaxHP;
		_currMana						= _MaxMana;
		_mainTarget						= null;
		_currAttacker					= null;
		_applyRootMotion				= false;
		_isEasingOutRootMotion			= false;
		_isPushedByHit					= false;
		_isHitLinkedToCustomHitDetector	= false;
		_hitStateLockDuration			= 0f;
		_knockdownStandUp				= false;
		_isWaitForRingOut				= false;
		_pushBackList.Clear();

		ResetSpeedModifier();
		ResetSpeedBoostBySkill();
		showAllSkinnedMeshes( true );

		if( null != collider )
			collider.enabled = true;
	}

	protected virtual void ClearSyncMove()
	{
	}

	//------------------------------------------------------------------
	// floor
	//------------------------------------------------------------------
	public bool GetFloor( out RaycastHit hitInfo )
	{
		return GetFloor( transform.position, out hitInfo );
	}

	public bool GetFloor( Vector3 pos, out RaycastHit hitInfo )
	{
		return Physics.Raycast( pos + _floorRayHeight * Vector3.up, Vector3.down, out hitInfo, _floorRayLength, bgLayerMask );
	}

	public bool SetOnFloor()
	{
		RaycastHit hitInfo;
		if( !GetFloor( out hitInfo ) )
			return false;

		Vector3 pos = transform.position;
		pos.y = hitInfo.point.y;
		transform.position = pos;

		_floorConfirmationPos = pos;
		_prevPos = pos;
		return true;
	}

	//------------------------------------------------------------------
	// speed
	//------------------------------------------------------------------
	public void SetSpeedModifier( float speedModifier )
	{
		_affect_SpeedModifier = speedModifier;
	}

	public void ResetSpeedModifier()
	{
		_affect_SpeedModifier = 1f;
	}

	public void SetSpeedBoostBySkill( float speedModifier )
	{
		_boostSkill_SpeedModifier = speedModifier;
	}

	public void ResetSpeedBoostBySkill()
	{
		_boostSkill_SpeedModifier = 1f;
	}

	public float GetSpeedBoostBySkill()
	{
		return _boostSkill_SpeedModifier;
	}

	//------------------------------------------------------------------
	// elemental
	//------------------------------------------------------------------
	protected virtual bool SetElementalAttr( Transform attacker, HitStatusAttr attr )
	{
		_elementalAttackerContext.attr = attr;

		switch( attr._elementalType )
		{
			case ElementalType.Elemental_Fire:
			case ElementalType.Elemental_Poison:
				StopCoroutine( "Process_ElementalDamage" );
				StartCoroutine( "Process_ElementalDamage", attacker );
				return true;

			case ElementalType.Elemental_Ice:
				SetElemental_Ice( attr );
				return true;
		}

		return false;
	}

	// fire, poison: damage per interval during the duration
	protected IEnumerator Process_ElementalDamage( Transform attacker )
	{
		HitStatusAttr startAttr = _elementalAttackerContext.attr;
		if( null == startAttr )
			yield break;

		HitStatusAttr tickAttr = new HitStatusAttr();
		startAttr.CopyTo( tickAttr );
		tickAttr._isStartElemental = false;
		tickAttr.isGotoHitState = false;
		tickAttr.isKnockdowned = false;
		tickAttr.isGotoAirHitState = false;
		tickAttr.pushBackDuration = 0f;

		Color elementalColor = ( startAttr._elementalType == ElementalType.Elemental_Poison ) ? _elementalPoisonColor : _elementalFireColor;
		_isUpdatingElementalHitColor = true;
		SetCharColor( elementalColor );

		float interval = Mathf.Max( 0.1f, tickAttr._elementalContext._elementalAffectInterval );
		float remainTime = tickAttr._elementalContext._elementalDuration;

		while( remainTime > 0.01f )
		{
			yield return new WaitForSeconds( interval );
			remainTime -= interval;

			if( _isDeadReserved || _charState == eCharState.e_Dead )
				break;

			if( Network.Instance._offlineMode )
			{
				int damage = _elementalAttackerContext.damage;
				bool isCritical = false;
				CalcDamage( attacker, ref damage, ref isCritical, tickAttr );
				ChangeHp( attacker, -damage, false, -1 );

				if( (int)_currHP <= 0 )
				{
					Kill( attacker, ( null != attacker ) ? attacker.position : transform.position );
					break;
				}
			}
		}

		_isUpdatingElementalHitColor = false;
		RestoreCharColor();
	}

	public virtual void SetElemental_Ice( HitStatusAttr attr )
	{
		StopCoroutine( "Process_ElementalIce" );
		StartCoroutine( "Process_ElementalIce", attr );
	}

	// ice: slows down during the duration
	protected IEnumerator Process_ElementalIce( HitStatusAttr attr )
	{
		_isIced = true;
		_isUpdatingElementalHitColor = true;
		SetCharColor( _elementalIceColor );
		SetSpeedModifier( 1f - Mathf.Clamp( attr._elementalContext._elementalAffectVal, 0f, 0.9f ) );

		yield return new WaitForSeconds( attr._elementalContext._elementalDuration );

		ResetSpeedModifier();
		_isIced = false;
		_isUpdatingElementalHitColor = false;
		RestoreCharColor();
	}

	public void StopAllElementalAffects()
	{
		StopCoroutine( "Process_ElementalDamage" );
		StopCoroutine( "Process_ElementalIce" );

		if( _isIced )
		{
			ResetSpeedModifier();
			_isIced = false;
		}
	}

	public void TurnOffElementalEffects()
	{
		_isUpdatingElementalHitColor = false;
		RestoreCharColor();
	}

	//------------------------------------------------------------------
	// colors, meshes
	//------------------------------------------------------------------
	public void CollectAllSkinnedMeshes()
	{
		_skinnedMeshes = GetComponentsInChildren<SkinnedMeshRenderer>();
		_skinnedMeshMaterials = new Material[_skinnedMeshes.Length];
		_skinnedMeshColors = new Color[_skinnedMeshes.Length];

		for( int i = 0; i < _skinnedMeshes.Length; ++i )
		{
			Material mat = _skinnedMeshes[i].renderer.material;
			_skinnedMeshMaterials[i] = mat;
			_skinnedMeshColors[i] = ( null != mat ) ? mat.color : Color.white;
		}
	}

	public void showAllSkinnedMeshes( bool show )
	{
		for( int i = 0; i < _skinnedMeshes.Length; ++i )
		{
			if( null != _skinnedMeshes[i] )
				_skinnedMeshes[i].renderer.enabled = show;
		}
	}

	public void SetCharColor( Color color )
	{
		for( int i = 0; i < _skinnedMeshes.Length; ++i )
		{
			if( null == _skinnedMeshes[i] || null == _skinnedMeshes[i].renderer.material )
				continue;
			_skinnedMeshes[i].renderer.material.color = color;
		}
	}

	void RestoreCharColor()
	{
		for( int i = 0; i < _skinnedMeshes.Length; ++i )
		{
			if( null == _skinnedMeshes[i] || null == _skinnedMeshes[i].renderer.material )
				continue;
			_skinnedMeshes[i].renderer.material.color = _skinnedMeshColors[i];
		}
	}

	protected IEnumerator UpdateCharHitColor( HitStatusAttr attr )
	{
		if( _isUpdatingElementalHitColor )
			yield break;

		SetCharColor( _hitColor );
		yield return new WaitForSeconds( _hitColorDuration );

		if( !_isUpdatingElementalHitColor )
			RestoreCharColor();
	}

	// shows the selected hit effects for a moment
	protected IEnumerator WaitForHitEffectEnd()
	{
		if( null == _hitEffects || _hitEffects.Length == 0 )
			yield break;

		Transform effect1 = ( _currHitEffectIdx1 >= 0 && _currHitEffectIdx1 < _hitEffects.Length ) ? _hitEffects[_currHitEffectIdx1] : null;
		Transform effect2 = ( _currHitEffectIdx2 >= 0 && _currHitEffectIdx2 < _hitEffects.Length ) ? _hitEffects[_currHitEffectIdx2] : null;

		if( null != effect1 )
			effect1.gameObject.SetActiveRecursively( true );
		if( null != effect2 )
			effect2.gameObject.SetActiveRecursively( true );

		yield return new WaitForSeconds( 0.3f );

		if( null != effect1 )
			effect1.gameObject.SetActiveRecursively( false );
		if( null != effect2 )
			effect2.gameObject.SetActiveRecursively( false );
	}

	// invincible (and blinking) for a while, e.g. after resurrection
	protected IEnumerator Process_ShowInvincible( bool show, float duration )
	{
		_isResurrectInvincible = true;

		float accumTime = 0f;
		bool visible = true;
		while( accumTime < duration )
		{
			if( show )
			{
				visible = !visible;
				showAllSkinnedMeshes( visible );
			}
			yield return new WaitForSeconds( 0.1f );
			accumTime += 0.1f;
		}

		showAllSkinnedMeshes( true );
		_isResurrectInvincible = false;
	}

	//------------------------------------------------------------------
	// weapons, effects
	//------------------------------------------------------------------
	public void ShowWeapons( bool show )
	{
		if( null != _leftWeapon )
			_leftWeapon.gameObject.SetActiveRecursively( show );
		if( null != _rightWeapon )
			_rightWeapon.gameObject.SetActiveRecursively( show );
	}

	public virtual void ShowWeaponEffect( bool isInvenOrShop )
	{
		if( _currWeaponElementalOption == TorchItemDef.ItemData.OptionName.FIRE_RESIST )
			DisplayWeaponElemental( ElementalType.Elemental_Fire, isInvenOrShop );
		else if( _currWeaponElementalOption == TorchItemDef.ItemData.OptionName.POISON_RESIST )
			DisplayWeaponElemental( ElementalType.Elemental_Poison, isInvenOrShop );
		else if( _currWeaponElementalOption == TorchItemDef.ItemData.OptionName.ICE_RESIST )
			DisplayWeaponElemental( ElementalType.Elemental_Ice, isInvenOrShop );
		else
			DisplayWeaponElemental( ElementalType.Elemental_None, false );
	}

	// _weaponElementalEffects: Fire, Poison, Ice
	public void DisplayWeaponElemental( ElementalType type, bool isUI )
	{
		if( null == _weaponElementalEffects )
			return;

		for( int i = 0; i < _weaponElementalEffects.Length; ++i )
		{
			if( null == _weaponElementalEffects[i] )
				continue;
			_weaponElementalEffects[i].gameObject.SetActiveRecursively( (int)type == i + 1 );
		}
	}

	// _weaponEnchantEffects: one per enchant level from 1
	public void DisplayWeaponEnchant( TorchItemDef.ItemData.Grade grade, int enchantLevel )
	{
		if( null == _weaponEnchantEffects )
			return;

		int showIndex = Mathf.Min( enchantLevel, _weaponEnchantEffects.Length ) - 1;
		for( int i = 0; i < _weaponEnchantEffects.Length; ++i )
		{
			if( null == _weaponEnchantEffects[i] )
				continue;
			_weaponEnchantEffects[i].gameObject.SetActiveRecursively( i == showIndex );
		}
	}

	public void ShowRageEffect( bool show )
	{
		if( null != _rageEffect )
			_rageEffect.gameObject.SetActiveRecursively( show );
	}

	public void Show_PVPEffect( PVPEffectIndex index, bool show )
	{
		if( null == _pvpEffects || (int)index >= _pvpEffects.Length || null == _pvpEffects[(int)index] )
			return;
		_pvpEffects[(int)index].gameObject.SetActiveRecursively( show );
	}

	public void turnOffAllInGameEffects()
	{
		ShowRageEffect( false );

		if( null != _pvpEffects )
		{
			foreach( Transform effect in _pvpEffects )
			{
				if( null != effect )
					effect.gameObject.SetActiveRecursively( false );
			}
		}

		if( null != _hitEffects )
		{
			foreach( Transform effect in _hitEffects )
			{
				if( null != effect )
					effect.gameObject.SetActiveRecursively( false );
			}
		}

		if( null != _blockEffect )
			_blockEffect.gameObject.SetActiveRecursively( false );
	}

	// removes the skill effects instantiated under this character
	public void DestroySkillEffect()
	{
		List<Transform> effects = new List<Transform>();
		for( int i = 0; i < transform.childCount; ++i )
		{
			Transform child = transform.GetChild( i );
			if( child.name.EndsWith( "(Clone)" ) && null == child.GetComponent<TorchItemBehaviour>() )
				effects.Add( child );
		}

		foreach( Transform effect in effects )
		{
			effect.parent = null;
			Destroy( effect.gameObject );
		}
	}

	public void ZeroOutMoveAnimWeights()
	{
		if( null != _animContext.runAnim )
			animation[_animContext.runAnim.name].weight = 0f;
		if( null != _animContext.runToIdleAnim )
			animation[_animContext.runToIdleAnim.name].weight = 0f;
	}

	//------------------------------------------------------------------
	// items
	//------------------------------------------------------------------
	public virtual void UseItem( TorchItemDef.ItemData itemData, float elapsedTime )
	{
	}

	public virtual void Update_ItemUI( TorchItemDef.ItemType itemId, int itemCount, bool isUsed )
	{
	}

	//------------------------------------------------------------------
	// sound
	//------------------------------------------------------------------
	public void PlaySound( AudioClip clip, float volumeScale = 1f )
	{
		if( null == clip || null == AudioManager.Instance )
			return;

		AudioManager.Instance.Play3DSound( clip, transform.position, volumeScale, UnityEngine.Random.Range( 0.98f, 1.02f ), 0f );
	}

	// hit sound of the attacker's skill
	public void PlayHitSound( Transform attacker, int skillIndex, int multiHitIndex )
	{
		if( null == attacker || skillIndex < 0 )
			return;

		TorchPCLocalController pc = attacker.GetComponent<TorchPCLocalController>();
		if( null == pc || null == pc._skillList || skillIndex >= pc._skillList.Length || null == pc._skillList[skillIndex] )
			return;

		SoundData[] hitSounds = pc._skillList[skillIndex]._hitSounds;
		if( null == hitSounds || hitSounds.Length == 0 )
			return;

		SoundData sound = hitSounds[Mathf.Max( 0, multiHitIndex ) % hitSounds.Length];
		if( null != sound )
			PlaySound( sound.clipToPlay, sound.volumeMultiplier );
	}

	protected virtual void OnFootStepEvt( int footIndex )
	{
		if( null == _footStepSounds || _footStepSounds.Length == 0 )
			return;

		PlaySound( _footStepSounds[Mathf.Abs( footIndex ) % _footStepSounds.Length], 0.5f );
	}
}
