/*
 * Stores each race's player skill definitions, authored in the inspector, and hands them out
 * either as the table's own objects or as copies. Each Skill bundles a melee context of combo
 * steps, a projectile context with optional projectile combo steps, and a charge context. Each
 * level's Clone calls the Clone of the level below it, so a copy gets fresh combo, hit-window and
 * projectile-combo objects, while clips, prefabs, sound arrays and blur-event arrays stay shared.
 * One instance is reached through Instance, which finds or creates the component; Awake keeps it
 * across scene loads and initialises the skill level table.
 */
using UnityEngine;

public class TorchPCSkillTable : MonoBehaviour
{
	#region Skill_Data_Structure
	
	[System.Serializable] 
	public enum WeaponUseCase
	{ 
		e_Left,
		e_Right,
		e_Both,
	}
	
	[System.Serializable] 
	public enum ChargeSkillType                    // <- Not pure logic skill but 실제 발사되는 타입 (공격력, fx변화 등)
	{ 
		e_None,
		e_Charge_Ing,                              // charge ready. spark fx(상태적)
		e_Charge_End,                              // charge end. chargeProgress imp. (비상태)
	}
	
	/// <summary>
	/// One hit window inside a combo step: the frame range in which hits are checked, the shape of
	/// the check, and what a hit triggers, such as freeze, trail, spawned effect, camera shake and
	/// attribute.
	/// </summary>
	[System.Serializable] 
	public class HitDetectContext
	{ 	
		public int	   		 _damage;                   // only melee skill
		public int			 _hitDetectMethodIdx;       // 0 : 통상 필드검사. 1 : 통상필드 + 발사체. 2 : 발사체
		public float		 _hitDetectRadii;           // 방식1, 2 관련옵션. _hitDetectMethodIdx가 1,2일때만 사용가능.
		public Vector3		 _hitDetectOffset = Vector3.zero;		// hit detect center offset(local)
		public float		 _hitFrameStart;              
		public float		 _hitFrameEnd;                
		public float		 _frameFreezingTime = 0.1f;	  // Default freezing time when hit frame
		public int			 _frameFreezingCount;		  // Freeze time count
		public WeaponUseCase 	 _currUsedWeapon;			  // player - default. 0:LeftWeapon, 1:RightWeapon, 2:Both(순차실행)
		public float		 _weaponTrailStartTime = -1f;  // minus : no effect for trail. 
		public float		 _weaponTrailEndTime = -1f;
		public Transform	 _hitEffect;				  // spawn effect start time = _hitFrameStart
		public Vector3		 _hitEffectSpawnOffset = Vector3.zero;  // Hit Effect Spawn Position To Behind
		public string		 _hitShakeCamPathName;		  // ShakeCamName
		public float		 _hitShakeCamDuration;		  // HitShake Cam Duration
		public TorchCharacterController.HitStatusAttr _applyAttr;	  // if magic skill or weapon haven't apply Attribute, Select attribute
		public bool				_applyRageComboCnt = true;
		
		/// <summary>
		/// Copies every field one by one into a new instance, so any field added to the class must
		/// also be added here, or clones will carry its default instead. Vector3 offsets copy by
		/// value, while _hitEffect and _hitShakeCamPathName are references shared with the source.
		/// </summary>
		public HitDetectContext Clone()
		{
			HitDetectContext pClone = new HitDetectContext();
			
			pClone._damage = _damage;
			pClone._hitDetectMethodIdx = _hitDetectMethodIdx;
			pClone._hitDetectRadii = _hitDetectRadii;
			pClone._hitDetectOffset    = _hitDetectOffset;
			
			// Hit Detects
			pClone._hitFrameStart = _hitFrameStart;
			pClone._hitFrameEnd = _hitFrameEnd;
			pClone._frameFreezingTime = _frameFreezingTime;
			pClone._frameFreezingCount = _frameFreezingCount;
			
			// Which use weapon, trail
			pClone._currUsedWeapon = _currUsedWeapon;
			pClone._weaponTrailStartTime = _weaponTrailStartTime;
			pClone._weaponTrailEndTime = _weaponTrailEndTime;
			pClone._hitEffect = _hitEffect;
			pClone._hitEffectSpawnOffset = _hitEffectSpawnOffset;
			
			// ShakeCam
			pClone._hitShakeCamPathName = _hitShakeCamPathName;
			pClone._hitShakeCamDuration = _hitShakeCamDuration;
			
			// Attribute
			pClone._applyAttr = _applyAttr;
			pClone._applyRageComboCnt = _applyRageComboCnt;
			
			return pClone;
		}
	}
	
	/// <summary>
	/// Not cloned on its own: ComboData.Clone assigns the whole _illusionContexts array by
	/// reference, so copies of a combo share these objects with the table.
	/// </summary>
	[System.Serializable] 
	public class Skill_Illusion
	{ 	
		// Show current anim, nodeName, local position.
		public int					  _illusionMeshIndex = -1;   // character mesh index to copy to illusion
		public float				  _fadeInStartTime = -1f;	// fading!
		public float				  _showTime = -1f;			// wait!
		public float				  _fadeOutEndTime = -1f;	// fading!
		[HideInInspector]
		public Vector3				  _illusionPos  = Vector3.zero;		// 잔상은 특정 bip에 spawn한다. (target node transform is changed if choice other character)
	}
	
	/// <summary>
	/// One step of a melee combo: the clip with its blend and cut timings, the hit windows in
	/// _hitDetects, and whether another attack or a move may cancel it once the attack output has
	/// ended. Its timing fields default to -1 rather than 0.
	/// </summary>
	[System.Serializable] 
	public class ComboData
	{ 	
		public int	   		 _maxAllowHitCountPerTarget = 1;
		public AnimationClip _anim;
		public float		 _blendInTime = -1f;       
		public float		 _nextFrameTime = -1f;      
		public float		 _manualCutOutTime = -1f;   
		public float		 _blendOutTime = -1f;
		public float		 _animPlaySpeed = 1f;
		public int			 _camShakeAnimIndex = -1;	
		public Transform	 _attackStartEffect;
		public HitDetectContext[] _hitDetects;
		public TorchCharacterController.ResistPriority 	  _resistPriority;     // Basically It is set in Initialize (can be changed forcely  hasnt resist!)
		public Skill_Illusion[]		 _illusionContexts;
		public bool					 _forceApplyRootMotion;			// off forced rootmotion.
		public TorchCharacterController.SoundData[] 	  _sounds;	// play default sound effect
		public TorchCharacterController.RadialBlurEvent[] _radialBlurEvents;
		public bool					 _isCancelable_ByOtherAttack;   // 공격출력 끝나고 다른 스킬(공격스킬)이 들어왔을때 bypass. false면 나와 다른스킬 못들어옴.
		public bool					 _isCancelable_ByMove;			// 공격출력 끝나고 이동가능. for unsync move
		
		/// <summary>
		/// Builds a copy whose _hitDetects is a new array of new HitDetectContext objects, so
		/// editing a copied hit window never touches the table. _illusionContexts, _sounds and
		/// _radialBlurEvents are assigned by reference, so those arrays and their elements stay
		/// shared.
		/// </summary>
		public ComboData	 Clone()
		{ 					
			ComboData pClone = new ComboData();
			pClone._anim = _anim;
			pClone._attackStartEffect = _attackStartEffect;
			pClone._blendInTime = _blendInTime;
			pClone._nextFrameTime = _nextFrameTime;
			pClone._manualCutOutTime = _manualCutOutTime;
			pClone._blendOutTime = _blendOutTime;
			pClone._animPlaySpeed = _animPlaySpeed;
			
			// hit detect
			pClone._hitDetects = (HitDetectContext[])_hitDetects.Clone();
			for (int ii = 0; ii < _hitDetects.Length; ++ii)
				pClone._hitDetects[ii] = _hitDetects[ii].Clone();
			
			pClone._camShakeAnimIndex = _camShakeAnimIndex;
			// _resistPriority goes through its own Clone instead of plain assignment, unlike the
			// other TorchCharacterController-typed fields below.
			pClone._resistPriority = _resistPriority.Clone();
			pClone._illusionContexts = _illusionContexts;
			pClone._forceApplyRootMotion = _forceApplyRootMotion;
			pClone._sounds = _sounds;
			pClone._radialBlurEvents = _radialBlurEvents;
			pClone._isCancelable_ByOtherAttack = _isCancelable_ByOtherAttack;
			pClone._isCancelable_ByMove = _isCancelable_ByMove;
			pClone._maxAllowHitCountPerTarget = _maxAllowHitCountPerTarget;
			
			return pClone;
		}
	}
	
	/// <summary>
	/// The melee part of a skill: the combo steps in _combos plus targeting and root-motion
	/// options.
	/// </summary>
	[System.Serializable] 
	public class Skill_Melee
	{ 		
		public ComboData[]	 _combos;
		public bool			 _isRootMotion = true;
		public bool			 _isReqTarget = true;
		public float 		 _autoTargetAngle = 90f;
		public bool			 _isChasingTarget;			// Find near target. Set autoAngle => Update rotate
		
		/// <summary>
		/// Deep-copies every combo step through ComboData.Clone, using the same clone-then-replace
		/// pattern, and copies the four flags by value. _combos must be non-null.
		/// </summary>
		public Skill_Melee	 Clone()
		{
			Skill_Melee pClone = new Skill_Melee();
			pClone._combos = (ComboData[])_combos.Clone();
			for (int ii = 0; ii < _combos.Length; ++ii)
				pClone._combos[ii] = _combos[ii].Clone();
			
			pClone._isRootMotion = _isRootMotion;
			pClone._isReqTarget = _isReqTarget;
			pClone._autoTargetAngle = _autoTargetAngle;
			pClone._isChasingTarget = _isChasingTarget;
			return pClone;
		}
	}
	
	/// <summary>
	/// One entry of Skill_Projectile._projCombos. It carries its own clip, spawn timing and offset,
	/// damage and cancel flags, separate from the single-shot settings on Skill_Projectile.
	/// </summary>
	[System.Serializable] 
	public class ProjectileComboData
	{ 	
		public AnimationClip _anim;
		public float		 _animSpeed = 1f;
		public float		 _nextFrameTime = -1f;
		public float		 _manualBlendOutTime = -1f;		// -1 : animator time - 1.
		
		public Transform	 _prefab_Projectile;
		public float		 _spawnDelay;
		public Vector3		 _spawnOffset;
		public TorchCharacterController.ResistPriority 	 _resistPriority;
		public TorchCharacterController.SoundData[] 	 _sounds;	  // play default sound effect
		public TorchCharacterController.HitStatusAttr	 _applyAttr;
		public int			 _damage;
		public bool			 _isRootMotion = true;
		public bool			 _isCancelable_ByMove = true;
		public bool			 _isCancelable_ByOtherAttack = true;
		public int	   		 _maxAllowHitCountPerTarget = 1;
		
		/// <summary>
		/// Plain field-by-field copy. Only _resistPriority goes through a Clone call, while the
		/// clip, projectile prefab and _sounds array are shared with the source.
		/// </summary>
		public ProjectileComboData 	 Clone()
		{ 					
			ProjectileComboData pClone = new ProjectileComboData();
			pClone._anim = _anim;
			pClone._animSpeed = _animSpeed; 
			pClone._nextFrameTime = _nextFrameTime;
			pClone._manualBlendOutTime = _manualBlendOutTime;
			
			pClone._prefab_Projectile = _prefab_Projectile;
			pClone._spawnDelay = _spawnDelay;
			pClone._spawnOffset = _spawnOffset;
			pClone._resistPriority = _resistPriority.Clone();
			pClone._sounds   = _sounds;
			pClone._applyAttr = _applyAttr;
			pClone._damage = _damage;
			pClone._isRootMotion = _isRootMotion;
			pClone._isCancelable_ByMove = _isCancelable_ByMove;
			pClone._isCancelable_ByOtherAttack = _isCancelable_ByOtherAttack;
			pClone._maxAllowHitCountPerTarget = _maxAllowHitCountPerTarget;
			
			return pClone;
		}
	}
	
	/// <summary>
	/// The projectile part of a skill: prefabs for warm-up, casting and the projectile itself, the
	/// cast clip, the spawn delay and offset, and an optional list of projectile combo steps.
	/// </summary>
	[System.Serializable] 
	public class Skill_Projectile
	{ 	
		public int			 _weaponIndex;
		public Transform	 _prefab_WarmUp;
		public Transform	 _prefab_Casting;
		public Transform	 _prefab_CastingSub;		// ex) energy flow on weapon blade..
		public Transform	 _prefab_Projectile;
		public AnimationClip _anim;
		public float		 _animPlaySpeed = 1f;
		public float		 _spawnDelay;
		public float		 _manualBlendOutTime = -1f;		// -1 : animator time - 1.
		public Vector3		 _spawnOffset;
		public TorchCharacterController.ResistPriority 	 _resistPriority;
		public TorchCharacterController.SoundData[] 	 _sounds;	  // play default sound effect
		public TorchCharacterController.HitStatusAttr	 _applyAttr;
		public TorchCharacterController.RadialBlurEvent[] 	 _radialBlurEvents;
		public int			 _damage;
		public bool			 _hideWeapon = false;
		public bool			 _isRootMotion = true;
		public bool			 _isReqTarget = true;		// If have not select close target? Pass.
		public bool			 _isProjectileCombo;
		public TorchPCSkillTable.ProjectileComboData[] _projCombos;
		public int	   		 _maxAllowHitCountPerTarget = 1;		// Only Skill Projectile, Charging!
		
		/// <summary>
		/// Clones _resistPriority and rebuilds _projCombos from new ProjectileComboData objects, so
		/// _projCombos must be non-null even when _isProjectileCombo is false. The prefabs, the
		/// clip, _sounds and _radialBlurEvents are shared with the source.
		/// </summary>
		public Skill_Projectile	 Clone()
		{
			Skill_Projectile pClone = new Skill_Projectile();
			pClone._weaponIndex = _weaponIndex;
			pClone._prefab_WarmUp = _prefab_WarmUp;
			pClone._prefab_Casting = _prefab_Casting;
			pClone._prefab_CastingSub = _prefab_CastingSub;
			pClone._prefab_Projectile = _prefab_Projectile;
			pClone._animPlaySpeed = _animPlaySpeed;
			pClone._anim = _anim;
			pClone._spawnDelay = _spawnDelay;
			pClone._manualBlendOutTime = _manualBlendOutTime;
			pClone._spawnOffset = _spawnOffset;
			pClone._resistPriority = _resistPriority.Clone();
			pClone._sounds = _sounds;
			pClone._applyAttr = _applyAttr;
			pClone._damage  = _damage;
			pClone._hideWeapon = _hideWeapon;
			pClone._isRootMotion = _isRootMotion;
			pClone._isProjectileCombo = _isProjectileCombo;		
			
			pClone._projCombos = (ProjectileComboData[])_projCombos.Clone();
			for (int ii = 0; ii < _projCombos.Length; ++ii)
				pClone._projCombos[ii] = _projCombos[ii].Clone();

			pClone._isReqTarget = _isReqTarget;
			pClone._maxAllowHitCountPerTarget = _maxAllowHitCountPerTarget;
			pClone._radialBlurEvents = _radialBlurEvents;
			
			return pClone;
		}
	}
	
	/// <summary>
	/// Settings for a held charge: clips for charging and for its end, casting and sub-casting
	/// prefabs, prefabs spawned during charging and at the end with their delays and offsets, and
	/// oscillation parameters. The two _inst_ fields and _finalChargeRatio are hidden from the
	/// inspector.
	/// </summary>
	[System.Serializable] 
	public class SkillChargeContext
	{ 	
		public bool			 		   _isChargeSkill;
		public AnimationClip 		   _animCharging; 
		public AnimationClip 		   _animChargeEnd;
		public Transform	  		   _prefab_Projectile_Casting;					// can not select weapon index. fixed left shoulder position
		public int						  _weaponIndex_For_CastingSub;				// Sub Casting Weapon index. change preset's weapon mesh => weapon slots[0].instantiated. true
		public Transform	 		   _prefab_Projectile_CastingSub;				// ex) energy flow on weapon blade..
		[HideInInspector]
		public GameObject              _inst_Projectile_Casting;		
		[HideInInspector]
		public GameObject			   _inst_Projectile_CastingSub;				// ex) energy flow on weapon blade..
		public Transform	  		   _prefab_Projectile_Charging;   				//   shoulder -> reach to left weapon side (mag 0~1) gradient. controlled by speed change. if chargeratio is 1 then shoot this projectile.
		public float		 		   _spawnDelay_Charging;
		public Vector3		 		   _spawnOffset_Charging;
		public Transform	 		   _prefab_Projectile_ChargeEnd;		// ->left weapon side
		public float		 		   _spawnDelay_ChargeEnd;
		public Vector3		 		   _spawnOffset_ChargeEnd;
		public float				   _chargeStartDuration;
		public float			 	   _blendInTimeToChargeEnd;
		[HideInInspector]
		public float				   _finalChargeRatio = 1f;
		public Vector3				   _chargeOscillationMag = Vector3.zero;
		public float				   _chargeOscillationNumber;					// how many? 상체? 몸통? temporary fix variable name in sorce
		public float				   _chargeOscillationBlendOutNumber;			// blend out control
		public float				   _chargeOscillationBlendOutTime = 1f;			// cos oscila
		public int					   _chargeOscillationStep = 3;					// decrease step.
		
		/// <summary>
		/// Copies authored settings only. _inst_Projectile_Casting and _inst_Projectile_CastingSub
		/// are left null in the copy, so a cloned context starts with no casting objects of its
		/// own, while _finalChargeRatio is carried over.
		/// </summary>
		public SkillChargeContext 	Clone()
		{ 					
			SkillChargeContext pClone = new SkillChargeContext();
			pClone._isChargeSkill = _isChargeSkill;
			pClone._animCharging = _animCharging;
			pClone._animChargeEnd = _animChargeEnd;
			
			pClone._prefab_Projectile_Casting = _prefab_Projectile_Casting;
			pClone._weaponIndex_For_CastingSub = _weaponIndex_For_CastingSub;
			pClone._prefab_Projectile_CastingSub = _prefab_Projectile_CastingSub;

			pClone._prefab_Projectile_Charging = _prefab_Projectile_Charging;
			pClone._spawnDelay_Charging = _spawnDelay_Charging;
			pClone._spawnOffset_Charging = _spawnOffset_Charging;

			
			pClone._prefab_Projectile_ChargeEnd = _prefab_Projectile_ChargeEnd;
			pClone._spawnDelay_ChargeEnd = _spawnDelay_ChargeEnd;
			pClone._spawnOffset_ChargeEnd = _spawnOffset_ChargeEnd;

			pClone._chargeStartDuration = _chargeStartDuration;
			pClone._blendInTimeToChargeEnd = _blendInTimeToChargeEnd;
			pClone._finalChargeRatio = _finalChargeRatio;
			pClone._chargeOscillationMag = _chargeOscillationMag;
			pClone._chargeOscillationNumber = _chargeOscillationNumber;
			
			pClone._chargeOscillationBlendOutNumber = _chargeOscillationBlendOutNumber;
			pClone._chargeOscillationBlendOutTime = _chargeOscillationBlendOutTime;
			pClone._chargeOscillationStep = _chargeOscillationStep;
			return pClone;
		}
	}
	
	[System.Serializable] 
	public enum SkillCategory 
	{  
		e_Melee,
		e_Projectile,	
	}
	/// <summary>
	/// A full skill entry. _skillCategory names it melee or projectile, yet every entry holds both
	/// contexts plus the charge context, along with mana, cooldown, level, learned and equipped
	/// flags, and UI materials.
	/// </summary>
	[System.Serializable] 
	public class Skill
	{ 		
		public SkillCategory			    _skillCategory;            
		public Skill_Melee					_meleeContext;
		public Skill_Projectile				_projContext;
		public SkillChargeContext	        _chargeContext;
		public float			            _requiredMana;     		// for magik skill
		public float			            _coolTime;         		// sec
		public TorchCharacterController.SoundData[] _hitSounds;     // play when hit target
		public int							_level = 1;
		
		[HideInInspector]
		public float			            _currCoolTime;       
		public bool				            _equiped;						// 장착 무기!
		public bool				            _learned;
		
		[HideInInspector]
		public SkillLevelData               _levelData;
		public int				            _pvpPriority;
		public Material						_uiMat;
		public Material						_uiCooltimeMat;
		public bool							_isInvincible;				// True : 스킬 발동시 무적.
		public bool							_isHitPushResist;			// True : 스킬 발동시 피격 밀림 없음.
		public bool							_applyWeaponElemental = true;		// 무기 속성을 스킬 속성에 적용시킬것인가?
		
		/// <summary>
		/// Clones all three contexts, so every Skill in the table needs non-null melee, projectile
		/// and charge contexts even if its category uses only one. _currCoolTime is reset to 0
		/// instead of copied, so a copy never inherits a running cooldown. _levelData, _hitSounds
		/// and the UI materials are assigned by reference.
		/// </summary>
		public Skill 	Clone()
		{ 					
			Skill pClone = new Skill();
			pClone._skillCategory = _skillCategory;
			pClone._meleeContext = _meleeContext.Clone();
			pClone._projContext = _projContext.Clone();
			pClone._chargeContext = _chargeContext.Clone();

			pClone._requiredMana = _requiredMana;
			pClone._coolTime = _coolTime;
			pClone._hitSounds = _hitSounds;
			pClone._currCoolTime = 0f;
			pClone._level = _level;
			
			pClone._equiped = _equiped;
			pClone._learned = _learned;
			pClone._levelData = _levelData;
			
			pClone._pvpPriority = _pvpPriority;
			pClone._uiMat = _uiMat;
			pClone._uiCooltimeMat = _uiCooltimeMat;
			pClone._isInvincible = _isInvincible;
			pClone._isHitPushResist = _isHitPushResist;
			pClone._applyWeaponElemental = _applyWeaponElemental;
			
			return pClone;
		}
	}
	
	/// <summary>
	/// Pairs a race with its skill list. The lookups below scan _pcSkills in order and use the
	/// first entry whose _raceID matches, so a duplicated race leaves the later entries
	/// unreachable.
	/// </summary>
	[System.Serializable] 
	public class PCSkill
	{ 		
		public TorchRaceContext.eRaceID _raceID;
		public Skill[] _skillList;					// This is regulated by TorchCharacterController
	}
	
	#endregion // << Skill_Data_Structure
	
	// ready for skills.
	public  PCSkill[] _pcSkills;

	// Singleton
	static TorchPCSkillTable _instance = null;
	
	/// <summary>
	/// Returns the cached component, searching the scene for one on first use. If none exists, it
	/// creates a GameObject, adds the component by type name and searches again to pick it up.
	/// Awake also writes _instance, so a scene table that wakes first becomes the instance without
	/// any search.
	/// </summary>
	public static TorchPCSkillTable Instance 
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(TorchPCSkillTable)) as TorchPCSkillTable;
	     
				if (_instance == null)                       // hasnt scene object.
				{
					GameObject pDefaults = new GameObject();
					pDefaults.AddComponent("TorchPCSkillTable");
					pDefaults.name = "PCSkillTable";
					
					_instance = FindObjectOfType(typeof(TorchPCSkillTable)) as TorchPCSkillTable;
				}               
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Returns an independent copy of a race's skills: a new array whose slots are replaced with
	/// Skill.Clone results, so per-character changes such as cooldowns or learned flags stay out of
	/// the table. An unknown race logs an error and returns null, so callers must check the result.
	/// </summary>
	public Skill[] CloneSkillList(TorchRaceContext.eRaceID raceId)
	{
		foreach (PCSkill skill in _pcSkills)
		{
			if (skill._raceID == raceId)
			{
				Skill[] pClone = (Skill[])skill._skillList.Clone();
				for (int ii = 0; ii < skill._skillList.Length; ++ii)
					pClone[ii] = skill._skillList[ii].Clone();
				return pClone;
			}
		}	
		
		TorchLogger.LogError("invalid raceID:" + raceId.ToString());
		return null;
	}
	
	/// <summary>
	/// Unlike CloneSkillList, returns the table's own array, so any write through the result
	/// changes the shared data for every later caller. An unknown race logs an error and returns
	/// null.
	/// </summary>
	public Skill[] GetSkillList(TorchRaceContext.eRaceID raceId)
	{
		foreach (PCSkill skill in _pcSkills)
		{
			if (skill._raceID == raceId)
				return skill._skillList;
		}	
		
		TorchLogger.LogError("invalid raceID:" + raceId.ToString());
		return null;
	}
	
	/// <summary>
	/// Returns the table's own Skill object, not a copy. An out-of-range index breaks out of the
	/// loop into the same error-and-null path as an unknown race. For example, with 3 skills, index
	/// 3 fails the 3 &gt;= 3 test and returns null, while index 2 returns the last entry.
	/// </summary>
	public Skill GetSkill(TorchRaceContext.eRaceID raceId, int skillIndex)
	{
		foreach (PCSkill pcSkill in _pcSkills)
		{
			if (pcSkill._raceID == raceId)
			{
				if (skillIndex < 0 || skillIndex >= pcSkill._skillList.Length)
					break;
				
				return pcSkill._skillList[skillIndex];
			}
		}	
		
		TorchLogger.LogError("invalid skill index:" + skillIndex.ToString() + " raceID:" + raceId.ToString());
		return null;
	}
	
	/// <summary>
	/// Claims the singleton slot unconditionally, so a second table that wakes later replaces the
	/// first as Instance. Both the GameObject and the component are kept across scene loads.
	/// </summary>
	void Awake()
	{
		_instance = this;
		DontDestroyOnLoad(transform.gameObject);
		DontDestroyOnLoad(this);
	
		TorchSkillLevelTable.Init();
	}	
}
