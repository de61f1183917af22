using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using obritia.Game;

// another player in online play: moved and animated from the network messages.
// hp/mp and damage come from the server (HpChangeNoti, DamageNoti).
public class TorchPCSimulatedController : TorchCharacterController
{
	[HideInInspector]
	public CharacterTotalInfo			_info;
	[HideInInspector]
	public int							_level;
	[HideInInspector]
	public TorchPCSkillTable.Skill[]	_skillList;
	// damage notified before the hit frame of the current melee combo is reached
	public Queue<DamageNoti>			_queueDamageNoties		= new Queue<DamageNoti>();

	public Transform					_levelUpEffectPrefab;

	private Vector3						_moveDestPos			= Vector3.zero;
	private bool						_isMoving				= false;

	private int							_currSkillIndex			= 0;
	private uint						_currComboIndex			= 0;
	private float						_currChargeRatio		= 0f;
	private bool						_isBeforeMeleeHitFrame	= false;

	private bool						_isRageMode				= false;
	private TorchItemDef.ItemData		_curBuffBall			= null;
	private float						_curBuffBallElapsedTime	= 0f;

	//------------------------------------------------------------------
	protected override void Awake()
	{
		base.Awake();

		_isPC = true;
		_moveDestPos = transform.position;
	}

	//------------------------------------------------------------------
	protected override void Start()
	{
		base.Start();

		_isPC = true;

		InitSkillList();

		if( !IsDeadReserved() && null != _animContext.idleAnim )
			animation.Play( _animContext.idleAnim.name );
	}

	//------------------------------------------------------------------
	void InitSkillList()
	{
		if( null == TorchPCSkillTable.Instance )
			return;

		_skillList = TorchPCSkillTable.Instance.CloneSkillList( _objectType );
		if( null == _skillList || null == _info || null == _info.skills )
			return;

		foreach( var skillInfo in _info.skills )
		{
			if( skillInfo.skillIndex >= _skillList.Length || null == _skillList[skillInfo.skillIndex] )
				continue;

			TorchPCSkillTable.Skill skill = _skillList[skillInfo.skillIndex];
			skill._level = (int)skillInfo.skillLevel;

			SkillLevelData levelData = TorchSkillLevelTable.GetSkillLevelData( _objectType, skillInfo.skillIndex, skillInfo.skillLevel );
			if( null != levelData )
				skill._levelData = levelData;
		}
	}

	//------------------------------------------------------------------
	void Update()
	{
		UpdateItemAbnormal();

		if( IsDeadReserved() || _charState == eCharState.e_Dead )
			return;

		if( !_isMoving || !IsCancelableState() )
			return;

		Vector3 moveDir = _moveDestPos - transform.position;
		moveDir.y = 0f;

		float moveDelta = _animContext.runSpeed * _affect_SpeedModifier * _boostSkill_SpeedModifier * _moveSpeedFactor * Time.deltaTime;

		if( moveDir.sqrMagnitude < sqr_MaxSyncDistThreshold || moveDir.sqrMagnitude <= moveDelta * moveDelta )
		{
			Vector3 destPos = _moveDestPos;
			destPos.y = transform.position.y;
			transform.position = destPos;
			SetOnFloor();

			stopMove();
			return;
		}

		if( _charState != eCharState.e_Move_Running )
			startMove();

		transform.position = transform.position + moveDir.normalized * moveDelta;
		transform.rotation = Quaternion.RotateTowards( transform.rotation, Quaternion.LookRotation( moveDir ), _animContext.rotateSpeed * Time.deltaTime );
		SetOnFloor();
	}

	//------------------------------------------------------------------
	void startMove()
	{
		_charState = eCharState.e_Move_Running;

		if( null == _animContext.runAnim )
			return;

		animation[_animContext.runAnim.name].speed = _animContext.runAnimPlayRate * _affect_SpeedModifier * _boostSkill_SpeedModifier;
		animation.CrossFade( _animContext.runAnim.name, 0.1f, PlayMode.StopAll );
	}

	//------------------------------------------------------------------
	void stopMove()
	{
		_isMoving = false;

		if( _charState != eCharState.e_Move_Running )
			return;

		_charState = eCharState.e_Idle;
		if( null != _animContext.idleAnim )
			animation.CrossFade( _animContext.idleAnim.name, 0.15f, PlayMode.StopAll );
	}

	//------------------------------------------------------------------
	// MoveNoti: run to the destination
	public void MoveChar_Simulated( Vector3 destPos )
	{
		_moveDestPos = destPos;
		_isMoving = true;
	}

	//------------------------------------------------------------------
	// SyncPosNoti, resurrection: stand at the position
	public void SetMove( Vector3 pos )
	{
		transform.position = pos;
		SetOnFloor();

		_moveDestPos = transform.position;
		stopMove();
	}

	//------------------------------------------------------------------
	// SkillReq of the other player
	public void Skill_Simulated( Vector3 pos, Transform target, Vector3 targetPos, float rotY, int skillIndex, uint comboIndex, float chargeRatio )
	{
		if( null == _skillList || skillIndex < 0 || skillIndex >= _skillList.Length || null == _skillList[skillIndex] )
			return;

		StopCoroutine( "Process_Skill_Simulated" );
		FlushQueuedDamageNoties();

		_isMoving = false;
		ZeroOutMoveAnimWeights();

		transform.position = pos;
		SetOnFloor();
		_moveDestPos = transform.position;
		transform.rotation = Quaternion.Euler( 0f, rotY, 0f );

		_mainTarget			= target;
		_currSkillIndex		= skillIndex;
		_currComboIndex		= comboIndex;
		_currChargeRatio	= chargeRatio;

		StartCoroutine( "Process_Skill_Simulated" );
	}

	//------------------------------------------------------------------
	IEnumerator Process_Skill_Simulated()
	{
		TorchPCSkillTable.Skill skill = _skillList[_currSkillIndex];

		AnimationClip clip = null;
		float animSpeed = 1f;
		float hitFrameStart = -1f;
		Transform projectilePrefab = null;
		float spawnDelay = 0f;
		Vector3 spawnOffset = Vector3.zero;
		int damage = 0;
		HitStatusAttr applyAttr = null;

		if( skill._skillCategory == TorchPCSkillTable.SkillCategory.e_Melee )
		{
			if( null == skill._meleeContext || null == skill._meleeContext._combos || _currComboIndex >= skill._meleeContext._combos.Length )
				yield break;

			TorchPCSkillTable.ComboData combo = skill._meleeContext._combos[_currComboIndex];
			clip = combo._anim;
			animSpeed = combo._animPlaySpeed;
			if( null != combo._hitDetects && combo._hitDetects.Length > 0 )
				hitFrameStart = combo._hitDetects[0]._hitFrameStart;

			_charState = eCharState.e_SkillAttack_Melee;
		}
		else
		{
			TorchPCSkillTable.Skill_Projectile projCtx = skill._projContext;
			if( null == projCtx )
				yield break;

			if( projCtx._isProjectileCombo && null != projCtx._projCombos && _currComboIndex < projCtx._projCombos.Length )
			{
				TorchPCSkillTable.ProjectileComboData projCombo = projCtx._projCombos[_currComboIndex];
				clip				= projCombo._anim;
				animSpeed			= projCombo._animSpeed;
				projectilePrefab	= projCombo._prefab_Projectile;
				spawnDelay			= projCombo._spawnDelay;
				spawnOffset			= projCombo._spawnOffset;
				damage				= projCombo._damage;
				applyAttr			= projCombo._applyAttr;
			}
			else
			{
				clip				= projCtx._anim;
				animSpeed			= projCtx._animPlaySpeed;
				projectilePrefab	= projCtx._prefab_Projectile;
				spawnDelay			= projCtx._spawnDelay;
				spawnOffset			= projCtx._spawnOffset;
				damage				= projCtx._damage;
				applyAttr			= projCtx._applyAttr;
			}

			_charState = eCharState.e_SkillAttack_Projectile;
		}

		if( null == clip )
		{
			_charState = eCharState.e_Idle;
			yield break;
		}

		animSpeed *= _affect_SpeedModifier * _boostSkill_SpeedModifier;
		if( animSpeed <= 0f )
			animSpeed = 1f;

		_currAttackAnimName = clip.name;
		AnimationState attackState = animation[clip.name];
		attackState.layer = 1;
		attackState.time = 0f;
		attackState.speed = animSpeed;
		animation.CrossFade( clip.name, 0.1f, PlayMode.StopAll );

		if( _charState == eCharState.e_SkillAttack_Melee )
		{
			// damage notified before this time waits in _queueDamageNoties
			_isBeforeMeleeHitFrame = true;
			if( hitFrameStart > 0f )
				yield return new WaitForSeconds( hitFrameStart / animSpeed );
			_isBeforeMeleeHitFrame = false;

			FlushQueuedDamageNoties();
		}
		else
		{
			if( spawnDelay > 0f )
				yield return new WaitForSeconds( spawnDelay / animSpeed );

			SpawnProjectile( skill, projectilePrefab, spawnOffset, damage, applyAttr, animSpeed );
		}

		float remainedTime = ( attackState.length - attackState.time ) / animSpeed - 0.15f;
		if( remainedTime > 0f )
			yield return new WaitForSeconds( remainedTime );

		EndSkill();
	}

	//------------------------------------------------------------------
	void SpawnProjectile( TorchPCSkillTable.Skill skill, Transform prefab, Vector3 spawnOffset, int damage, HitStatusAttr applyAttr, float animSpeed )
	{
		if( null == prefab )
			return;

		Transform effectParent = ( 0 == skill._projContext._weaponIndex ) ? _leftWeapon : _rightWeapon;
		if( null == effectParent )
			effectParent = transform;

		Transform projectile = Instantiate( prefab, effectParent.position + ( transform.rotation * spawnOffset ), transform.rotation ) as Transform;
		if( null == projectile )
			return;

		ProjectileBase[] projectileScripts = projectile.GetComponentsInChildren<ProjectileBase>();
		foreach( ProjectileBase script in projectileScripts )
		{
			script.Initialize( damage, transform, _mainTarget, (uint)_currSkillIndex, _currComboIndex, applyAttr, null, false,
							   _currChargeRatio > 0f, _currChargeRatio, animSpeed );
		}
	}

	//------------------------------------------------------------------
	void EndSkill()
	{
		_isBeforeMeleeHitFrame = false;
		FlushQueuedDamageNoties();

		if( !string.IsNullOrEmpty( _currAttackAnimName ) )
			animation[_currAttackAnimName].layer = 0;

		if( IsDeadReserved() )
			return;

		_charState = eCharState.e_Idle;
		if( null != _animContext.idleAnim )
			animation.CrossFade( _animContext.idleAnim.name, 0.15f, PlayMode.StopAll );

		Vector3 toDest = _moveDestPos - transform.position;
		toDest.y = 0f;
		_isMoving = toDest.sqrMagnitude >= sqr_MaxSyncDistThreshold;
	}

	//------------------------------------------------------------------
	// SkillEndReq of the other player
	public void SkillEnd_Simulated( Vector3 pos, float rotY )
	{
		StopCoroutine( "Process_Skill_Simulated" );

		transform.position = pos;
		SetOnFloor();
		_moveDestPos = transform.position;
		transform.rotation = Quaternion.Euler( 0f, rotY, 0f );

		EndSkill();
	}

	//------------------------------------------------------------------
	// true while the melee combo runs and its hit frame is not reached yet
	public bool IsStartedPreMeleeHitDetect( int skillIndex, int comboIndex )
	{
		return _charState == eCharState.e_SkillAttack_Melee
			&& _isBeforeMeleeHitFrame
			&& _currSkillIndex == skillIndex
			&& (int)_currComboIndex == comboIndex;
	}

	//------------------------------------------------------------------
	void FlushQueuedDamageNoties()
	{
		while( _queueDamageNoties.Count > 0 )
		{
			DamageNoti noti = _queueDamageNoties.Dequeue();
			Vector3 attackPos = Network.ToVector( noti.attackPos );

			foreach( var target in noti.targets )
			{
				Transform targetObj = ObjectManager.Instance.FindObject( target.objectId );
				if( null == targetObj )
					continue;

				TorchCharacterController controller = targetObj.GetComponent<TorchCharacterController>();
				if( null != controller )
					controller.ProcessHit_Simulated( transform, attackPos, noti.skillIndex, noti.comboIndex, noti.hitDetectIndex, target );
			}
		}
	}

	//------------------------------------------------------------------
	// hit by the local player: the server decides the damage and tells everyone (DamageNoti)
	public override bool ProcessHit_Local( Transform attacker, uint skillIndex, uint comboIndex, uint hitDetectIndex, int damage,
		HitStatusAttr applyAttr, bool isProjectile = false, bool isCritical = false, Vector3 skillStartPos = new Vector3(), float skillStartRotY = 0 )
	{
		if( !base.ProcessHit_Local( attacker, skillIndex, comboIndex, hitDetectIndex, damage, applyAttr, isProjectile, isCritical, skillStartPos, skillStartRotY ) )
			return false;

		TorchPCLocalController local = attacker.GetComponent<TorchPCLocalController>();
		if( null != local && !Network.Instance._offlineMode )
			Network.Instance.SendHitReq( local, this, skillIndex, comboIndex, hitDetectIndex, skillStartRotY, isCritical );
		return true;
	}

	//------------------------------------------------------------------
	public override void Kill( Transform attacker, Vector3 attackPos )
	{
		StopCoroutine( "Process_Skill_Simulated" );
		_isBeforeMeleeHitFrame = false;
		FlushQueuedDamageNoties();

		base.Kill( attacker, attackPos );

		_isMoving = false;
		_charState = eCharState.e_Dead;
		RemoveItemAbnormal();

		if( null == _animContext.dead_standingAnim )
			return;

		string deadAnim = _animContext.dead_standingAnim.name;
		animation[deadAnim].layer = 30;
		animation[deadAnim].speed = _animContext.deadAnimPlayRate;
		animation[deadAnim].time = 0f;
		animation[deadAnim].wrapMode = WrapMode.ClampForever;
		animation.CrossFade( deadAnim, 0.1f, PlayMode.StopAll );
	}

	//------------------------------------------------------------------
	public override void Resurrect( int resultHp, int resultMp )
	{
		base.Resurrect( resultHp, resultMp );

		_moveDestPos = transform.position;
		_isMoving = false;

		if( null != _animContext.dead_standingAnim )
			animation[_animContext.dead_standingAnim.name].layer = 0;
		if( null != _animContext.idleAnim )
			animation.CrossFade( _animContext.idleAnim.name, 0.1f, PlayMode.StopAll );

		if( !JDConfig.Instance.IsUnlimitTower() )
			StartCoroutine( Process_ShowInvincible( true, 3f ) );
	}

	//------------------------------------------------------------------
	public void LevelUpEffect()
	{
		if( null == _levelUpEffectPrefab )
			return;

		Transform levelEffect = Instantiate( _levelUpEffectPrefab, transform.position, transform.rotation ) as Transform;
		levelEffect.parent = transform;
		levelEffect.localPosition = 0.1f * Vector3.up;
	}

	//------------------------------------------------------------------
	public void SetActivate_RageMode( bool apply )
	{
		_isRageMode = apply;

		if( _isRageMode )
			SetSpeedModifier( _RAGE_MODE_SPEEDMODIFIER );
		else
			ResetSpeedModifier();

		ShowRageEffect( _isRageMode );
	}

	//------------------------------------------------------------------
	// pvp buff balls
	public override void UseItem( TorchItemDef.ItemData itemData, float elapsedTime )
	{
		switch( itemData.id )
		{
		case TorchItemDef.ItemType.HealthBall:
		case TorchItemDef.ItemType.ManaBall:
			return;
		}

		if( null != _curBuffBall )
			RemoveItemAbnormal();

		switch( itemData.id )
		{
		case TorchItemDef.ItemType.PowerBall:
			SetActivate_RageMode( true );
			break;

		case TorchItemDef.ItemType.ArmorBall:
			Show_PVPEffect( PVPEffectIndex.e_DefenseUp, true );
			break;

		case TorchItemDef.ItemType.SpeedBall:
			_moveSpeedFactor = ( 100 + itemData.unionValueMin ) / 100.0f;
			break;

		case TorchItemDef.ItemType.CoolBall:
			Show_PVPEffect( PVPEffectIndex.e_PowerUp, true );
			break;

		default:
			return;
		}

		_curBuffBall = itemData;
		_curBuffBallElapsedTime = elapsedTime;
	}

	//------------------------------------------------------------------
	public void RemoveItemAbnormal()
	{
		if( null == _curBuffBall )
			return;

		switch( _curBuffBall.id )
		{
		case TorchItemDef.ItemType.PowerBall:
			SetActivate_RageMode( false );
			break;

		case TorchItemDef.ItemType.ArmorBall:
			Show_PVPEffect( PVPEffectIndex.e_DefenseUp, false );
			break;

		case TorchItemDef.ItemType.SpeedBall:
			_moveSpeedFactor = 1f;
			break;

		case TorchItemDef.ItemType.CoolBall:
			Show_PVPEffect( PVPEffectIndex.e_PowerUp, false );
			break;
		}

		_curBuffBall = null;
		_curBuffBallElapsedTime = 0f;
	}

	//------------------------------------------------------------------
	void UpdateItemAbnormal()
	{
		if( null == _curBuffBall )
			return;

		_curBuffBallElapsedTime += Time.deltaTime;
		if( _curBuffBallElapsedTime > _curBuffBall.duration )
			RemoveItemAbnormal();
	}
}
