/*
 * Runs a mob character on top of TorchCharacterController. It covers per-level stats, a state
 * machine (spawn, idle, chase, attack, hit, warp, phase transition, death), attack selection, hit
 * and damage resolution, and chase movement with pathfinding and network sync. Most states are
 * coroutines started by name. Entering one stops the coroutines it conflicts with and calls
 * ResetAIAttackState or ResetAIHitState. Update and LateUpdate read aiState every frame to steer,
 * move, rotate, apply root motion and snap to the floor. Offline, Update picks attacks itself on a
 * decision interval. Online, attacks arrive through AttackTarget, and IsOwnedByLocalPC decides
 * which client sends move and position sync messages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TorchMobAIController : TorchCharacterController {
	/// <summary>
	/// One timed melee hit test inside an attack. When the attack clip reaches detectTime,
	/// Process_AIStateAttack may spawn hitDetectEffect at hitDetector, then ProcessHitDetect
	/// damages each opposing character in a sphere of hitRadii around hitDetector.
	/// </summary>
	[System.Serializable]
	public class HitDetectContext {
		/// <summary>
		/// Measured in attack-clip time, not seconds: the wait is (detectTime - current clip time)
		/// / clip speed. For example, 0.6 with the clip at 0.15 and speed 1.5 waits 0.3 s. Entries
		/// run in array order, and an entry whose time has already passed fires right after the
		/// previous one.
		/// </summary>
		public float detectTime;
		/// <summary>
		/// Percentage of the mob's _attack passed to CalcAttack. Offline, 150 with _attack 200
		/// gives 300 damage; online CalcAttack returns 0.
		/// </summary>
		public int hitDamage;
		public Transform hitDetector;
		public Transform hitDetectEffect;
		/// <summary>
		/// Below 0.01 the entry only sets rotation and camera shake and skips the overlap test.
		/// </summary>
		public float hitRadii;
		public TorchCharacterController.HitStatusAttr applyAttr;
		/// <summary>
		/// ProcessHitDetect reads Length on this string, so it is expected to be non-null; an empty
		/// string means no shake.
		/// </summary>
		public string camShakeName;
		public float camShakeDuration;
		public float camShakeDelay;
		/// <summary>
		/// Copied into _allowRotationWhenAttack when this hit fires, so it decides whether Update
		/// keeps turning toward the target for the rest of the attack.
		/// </summary>
		public bool allowAttackRotation;
	}

	/// <summary>
	/// One projectile launched during a ranged attack at spawnTime. spawnTime is clip time divided
	/// by clip speed, like HitDetectContext.detectTime. ProcessProjDetector instantiates
	/// projectilePrefab and initializes every ProjectileBase found in it.
	/// </summary>
	[System.Serializable]
	public class ProjectileSpawnContext {
		public float spawnTime;
		/// <summary>
		/// When true and the attack created a start effect, the projectile spawns at that effect's
		/// position instead of at parent.
		/// </summary>
		public bool isContinuedFromAttackStartEffect;
		/// <summary>
		/// Offset in the mob's local frame: it is rotated by the mob's rotation before being added
		/// to the spawn point.
		/// </summary>
		public Vector3 spawnOffset = Vector3.zero;
		public Transform projectilePrefab;
		/// <summary>
		/// Spawn anchor when not continuing from the start effect. For Projectile_Attached it is
		/// also handed to the projectile as the transform to attach to; other types hand null.
		/// </summary>
		public Transform parent;
		public TorchCharacterController.HitStatusAttr applyAttr;
		public string camShakeName;
		public float camShakeDuration;
		public float camShakeDelay;
		public int damage;
		public bool allowAttackRotation;
	}

	/// <summary>
	/// Chooses how Process_AIStateAttack resolves an attack: Melee and Summon run hitDetects,
	/// Projectile and Projectile_Attached run projDetectors. Only Projectile entries, plus entries
	/// flagged forceRangeAttack, count as ranged when Start builds _rangeAttacks.
	/// </summary>
	public enum AIAttackType
	{
		Melee,
		Projectile,
		Projectile_Attached,
		Summon,
		Num_Of_AIAttackTypes
	}

	/// <summary>
	/// Inspector definition of one attack. Attacks are addressed by a flat skill index,
	/// normalAttacks first and then specialAttacks. With three normal attacks, index 3 is
	/// specialAttacks[0].
	/// </summary>
	[System.Serializable]
	public class AttackContext {
		/// <summary>
		/// Used offline only: after the attack ends, the mob waits a random 0.3x to 1.5x of this
		/// before going idle, so 2 gives 0.6 to 3 s. LoadMobDataByLevel multiplies it by the
		/// level's attackDelayRate.
		/// </summary>
		public float attackDelay = 2f;
		public AnimationClip attackAnim;
		/// <summary>
		/// Clip speed for the attack. Every wait in Process_AIStateAttack divides clip time by the
		/// clip speed, so raising it shortens the whole attack, hit timings included. Scaled per
		/// level by attackSpeedRate.
		/// </summary>
		public float attackAnimPlayRate;
		/// <summary>
		/// Clip-time length of the blend back to idle; 0.01 or less falls back to 0.2. It is also
		/// subtracted from the wait before that blend starts.
		/// </summary>
		public float attackAnimFadeOutTime;
		public bool isRootMotion;
		/// <summary>
		/// When false and a target exists, ApplyRootMotion only moves the mob if it stays outside
		/// both colliders' combined extents and still faces the target. A lunge therefore stops at
		/// the target instead of passing through it.
		/// </summary>
		public bool forceApplyRootMotion = true;
		public Transform attackStartEffect;
		public Transform attackStartEffectParent;
		public AIAttackType attackType;
		/// <summary>
		/// Makes a non-Projectile attack count as ranged in _rangeAttacks and
		/// selectAvailableRangeSkill.
		/// </summary>
		public bool forceRangeAttack;
		public HitDetectContext[] hitDetects;
		public ProjectileSpawnContext[] projDetectors;
		public TorchCharacterController.SoundData attackSound;
		public TorchCharacterController.ResistPriority resistPriority;
		/// <summary>
		/// Seeds _allowRotationWhenAttack when the attack starts; each hit or projectile entry then
		/// overwrites it with its own allowAttackRotation.
		/// </summary>
		public bool allowRotationUntilAttack;

		/// <summary>
		/// A value above 0.01 calls the strategy's StartNotiForPowerfulAttack and waits this many
		/// seconds before the attack clip plays; the default -1 skips this.
		/// </summary>
		public float preDelayForAttackNoti = -1f;
		
		/// <summary>
		/// Range band in world units, compared squared in checkTargetInSkillRange. A maxDist of
		/// zero means melee reach, that is, within _minDistToTarget.
		/// </summary>
		public float minDist;
		public float maxDist;

		public SoundData[] hitSounds;
	}

	/// <summary>
	/// One spawner hierarchy a summoner fires; SummonMobs calls SpawnMobs on every TorchMobSpawner
	/// under _summonSpawner.
	/// </summary>
	[System.Serializable]
	public class SummonSpawnerContext {
		public Transform _summonSpawner;
		/// <summary>
		/// Without _repeatSummon, the spawner is skipped once _isSummoned has been set by a first
		/// summon.
		/// </summary>
		public bool _repeatSummon = false;
		[HideInInspector]
		public bool _isSummoned = false;
	}

	/// <summary>
	/// Timing and threshold for the background loop in Process_AIStateSummon. Clear restores the
	/// defaults, and the negative interval makes any later start of the loop exit at once.
	/// </summary>
	[System.Serializable]
	public class SummonContext {
		public SummonContext() {
		}
		/// <summary>
		/// Seconds between counts of living mobs; a negative value disables the summon loop
		/// entirely.
		/// </summary>
		public float _summonCheckInterval = -1f;
		/// <summary>
		/// Extra wait after each summon, skipped when zero or less.
		/// </summary>
		public float _summonCoolTime = 0f;
		/// <summary>
		/// A summon fires when the count of other living mobs is at or below this. With the default
		/// -1 only the guaranteed first summon happens, because a count is never negative.
		/// </summary>
		public int _summonThresMobCnt = -1;
		public SummonSpawnerContext[] _summonSpawnerContexts = null;

		public void Clear() {
			_summonCheckInterval = -1f;
			_summonCoolTime = 0f;
			_summonThresMobCnt = -1;
			_summonSpawnerContexts = null;
		}
	}

	/// <summary>
	/// Per-phase animations. Entering a phase plays _phaseTransAnim once and swaps the idle and run
	/// clips in _animContext for good. Index 0 is never entered, because a transition needs an
	/// index above _currPhaseIndex, which starts at 0.
	/// </summary>
	[System.Serializable]
	public class PhaseTransContext
	{
		public AnimationClip _phaseTransAnim;
		public float _phaseTransAnimSpeed = 1f;
		public AnimationClip _phaseIdleAnim;
		public AnimationClip _phaseMoveAnim;
		public float _phaseMoveAnimSpeed = 1f;
	}

	/// <summary>
	/// Decision parameters. Probabilities are compared with 0.01 * Random.Range(0, 100), which
	/// gives 0.00 to 0.99 in steps of 0.01. A value of 0.3 with a strict &lt; test passes 30 of the
	/// 100 values, and 1 always passes. LoadMobDataByLevel overwrites most of these from the level
	/// table.
	/// </summary>
	[System.Serializable]
	public class AIContext {
		public float prob_RangeAttack = 0f;
		public float prob_AttackSpecial = 0f;

		/// <summary>
		/// Seconds between offline attack decisions in Update. Right after a blocked hit it drops
		/// to 1% of itself, so 2 s becomes 0.02 s.
		/// </summary>
		public float decisionInterval = 2f;
		public float aiSightDist = 7f;
		/// <summary>
		/// Normal attacks fail when the roll is above this value, so the test is &lt;=: 0.5 passes
		/// 51 of the 100 roll values.
		/// </summary>
		public float prob_AttackActive = 0.5f;
		/// <summary>
		/// Offline chance that CalcDamage zeroes an incoming hit and starts the block timer.
		/// </summary>
		public float prob_BlockAttack = 0.05f;
		/// <summary>
		/// Chance per decision for DoWarpMove, which is only tried when neither a melee nor a
		/// ranged attack started.
		/// </summary>
		public float prob_Warp = 0f;

		public AttackContext[] normalAttacks;
		public AttackContext[] specialAttacks;
		/// <summary>
		/// Used twice: a warp triggers only when the target is closer than this, and it places the
		/// mob this far from the target.
		/// </summary>
		public float _warpDistFromPC;
		public float _warpDuration = 1f;
		/// <summary>
		/// Chosen by DoWarpMove and consumed by Process_Warp when it teleports.
		/// </summary>
		[HideInInspector]
		public Vector3 _warpTargetPos;
		/// <summary>
		/// True from the start of Process_Warp until ResetWarpState. While set, Update and
		/// LateUpdate do nothing, hit reactions and pushes are skipped, and Update_ChaseDecision
		/// refuses to chase.
		/// </summary>
		[HideInInspector]
		public bool _isWarping = false;

		public bool _deathDissolve = true;
		/// <summary>
		/// Seconds of the dissolve fade after the death animation, or a plain wait when dissolve is
		/// off or quality is not high.
		/// </summary>
		public float _deathDissolveTime = 2.5f;
		/// <summary>
		/// A negative value means the combat distance comes from both colliders; zero or more
		/// overrides it. ChangeMinDistToTarget swaps it for a while.
		/// </summary>
		public float _customMinDistToTarget = -1f;

		public PhaseTransContext[] phaseContexts_;
		/// <summary>
		/// Only increases: StartPhaseTransit and SyncPhaseTrans ignore any index that is not
		/// greater.
		/// </summary>
		[HideInInspector]
		public int _currPhaseIndex;

		/// <summary>
		/// When true, KillSummonOwningMobs returns early, so this mob's death neither cancels its
		/// summon spawners nor kills their mobs.
		/// </summary>
		public bool _isSummoner;
	}

	[System.Serializable]
	public class AIDefenceModeContext {
		public float _getAgroProbInCalmState = 0.3f;
		public float _getAgroProbInUpsetState = 0.7f;
		public float _upsetStateDuration = 5f;
	}

	/// <summary>
	/// Current AI state. Update, LateUpdate, GetResistPriority and ResetAIAttackState branch on it,
	/// and each state coroutine sets it on entry.
	/// </summary>
	public AIState aiState;
	/// <summary>
	/// The attack being executed. It is also the object passed to the spawn trigger's
	/// AddMobAttacker and RemoveMobAttacker, so both calls see the same key.
	/// </summary>
	[HideInInspector]
	public AttackContext _currAttackContext;
	public AIContext aiContext;
	[HideInInspector]
	public SummonContext summonContext;
	/// <summary>
	/// Air-hit flag from the last server hit notification. Process_AIStateHit uses it to link an
	/// air combo when the attacker is not the local PC.
	/// </summary>
	protected bool _isNetRecvAirState;
	public AIDefenceModeContext _defenceModeContext;
	public Transform _spawnEffect;
	public Transform _moveEffect;
	public float _armor;
	public float _chanceToHit;
	public float _timeEaredWhenKill;
	private float _lastDecisionTime;
	private float _moveSpeed;
	private bool _allowRotationWhenAttack;
	/// <summary>
	/// Set by offline CalcDamage on a block and cleared by the next hit that is not blocked. While
	/// set, Update advances _currAttackBlockTime, and hits within _attackBlockDuration (0.3 s) of
	/// the block also deal 0.
	/// </summary>
	protected bool _isLastAttackBlocked;
	protected float _currAttackBlockTime;
	/// <summary>
	/// Optional hook component. Most state changes notify it, and several hit paths let it veto
	/// processing by returning false.
	/// </summary>
	private TorchAIStrategy _aiStrategy;
	/// <summary>
	/// Seconds since the last path request, compared against _pathFindingThreshold.
	/// </summary>
	private float _currPathFindingAccum;
	/// <summary>
	/// True while Update follows _foundPath waypoints instead of moving straight.
	/// </summary>
	private bool _isMoveAlongPath;
	/// <summary>
	/// Set while a path request is queued, so UpdatePathFinding does not request again until
	/// ProcessPathFinding runs.
	/// </summary>
	private bool _isReqPathFinding;
	protected Seeker _pathFinderLogic;
	private Pathfinding.Path _foundPath;
	private Transform _currTarget;
	/// <summary>
	/// Flattened vector to the target, recomputed by Update in every state except AckEnemy_Hit.
	/// During chase Update adds a sideways bias, which makes it about 1.22 times longer. Attack
	/// range checks run on this biased length, because Update picks the attack right after adding
	/// the bias.
	/// </summary>
	private Vector3 _currTargetDir;
	/// <summary>
	/// Combat distance set by EngageTarget and ChangeMinDistToTarget. Chase stops moving inside it,
	/// and checkTargetInSkillRange fails while it is 0.
	/// </summary>
	private float _minDistToTarget;
	/// <summary>
	/// 0 chases straight, 1 veers left, 2 veers right; see EngageTarget and Update.
	/// </summary>
	private int _chaseDirBiasIdx;
	private bool _isEngagedTarget;
	[HideInInspector]
	public Transform _defaultTarget;
	public AudioClip _rageSoundClip;
	public string _spawnCamShakeName;
	public float _spawnCamshakeDelayTime;
	public AudioClip[] _deadSoundClips;
	public string _deadCamShakeName;
	public float _deadCamshakeDelayTime;
	public string _footstepCamShakeName;
	public float _footstepCamshakeProb;
	/// <summary>
	/// Projectile or forceRangeAttack entries from both lists, built once in Start.
	/// </summary>
	protected AttackContext[] _rangeAttacks;
	private bool _isCurrAttackCritical;
	private bool _isRunningInChaseState;
	public AnimationClip[] _extraHitKnockdownAnims;
	public AnimationClip[] _extraDieAnims;
	[HideInInspector]
	public TorchTrigger _mobSpawnTrigger;
	[HideInInspector]
	public TorchMobSpawner _mobSpawner;
	private int _level;
	[HideInInspector]
	public int _attack;
	public int _gainedExpWhenKill = 50;
	protected float _attackBlockDuration = 0.3f;
	public Vector3 _uiDamageDisplayPos = Vector3.zero;
	/// <summary>
	/// Minimum seconds between path requests while movement is blocked.
	/// </summary>
	private float _pathFindingThreshold = 0.2f;
	/// <summary>
	/// Index into _foundPath.vectorPath; -1 when there is no path.
	/// </summary>
	private int _currWayPointIndex = -1;
	public float _spawnCamshakeDuration = 2f;
	public float _deadCamshakeDuration = 2f;
	public List<TorchItemDef.ItemDropGroup> listItemDropGroups = new List<TorchItemDef.ItemDropGroup>();
	public float _footstepCamshakeDuration = 0.3f;
	/// <summary>
	/// Destination for AckEnemy_SyncAfterAction; ClearSyncMove resets it to the current position.
	/// </summary>
	private Vector3 _syncPos = Vector3.zero;
	/// <summary>
	/// Pre-attack wait used by Process_AIStateAttack. The default equals the 0.15 s idle blend, and
	/// AttackTarget never sets it lower.
	/// </summary>
	private float _preAttackDelay = 0.15f;
		
	/// <summary>
	/// Base values per object type, shared by all instances and recorded by the first Awake of each
	/// type.
	/// </summary>
	private static Dictionary<TorchRaceContext.eRaceID, ProtoMobContext> _protoObjs = new Dictionary<TorchRaceContext.eRaceID, ProtoMobContext>();
	/// <summary>
	/// Update treats AckEnemy_Chase_Run and AckEnemy_Attack as the states that need a live target,
	/// and calls LostTarget when the target is null in either.
	/// </summary>
	public enum AIState
	{
		Spawning,
		Idle,
		AckEnemy_Chase_Run,
		AckEnemy_Attack,
		AckEnemy_IdleAfterAttack,
		AckEnemy_Summon_Idle,
		AckEnemy_Summon_Flee,
		AckEnemy_Summon_Casting,
		AckEnemy_Hit,
		AckEnemy_Stunned,
		AckEnemy_SyncAfterAction,
		PhaseTrans,
		Dead_Normal,
		Dead_Flying,
		Num_Of_AIStates
	}

	/// <summary>
	/// Snapshot of the values that level scaling multiplies in place: run speed, run clip rate,
	/// rotate speed, decision interval and each attack's play rate and delay. The constructor
	/// copies them from a controller before any Level is set. ToMobController writes them back, so
	/// each Recycle starts scaling from the same base.
	/// </summary>
	private	class ProtoMobContext {
		TorchCharacterController.AnimContext _animContext 	= new TorchCharacterController.AnimContext();
		AIContext 							 _aiContext		= new AIContext();

		public ProtoMobContext(TorchMobAIController controller) {
			_animContext.runSpeed = controller._animContext.runSpeed;
			_animContext.runAnimPlayRate = controller._animContext.runAnimPlayRate;
			_animContext.rotateSpeed = controller._animContext.rotateSpeed;

			_aiContext.decisionInterval = controller.aiContext.decisionInterval;

			//normal attack
			_aiContext.normalAttacks = new TorchMobAIController.AttackContext[controller.aiContext.normalAttacks.Length];
			_aiContext.specialAttacks = new TorchMobAIController.AttackContext[controller.aiContext.specialAttacks.Length];

			for (int i = 0; i < controller.aiContext.normalAttacks.Length; ++i) {
				_aiContext.normalAttacks[i] = new TorchMobAIController.AttackContext();
				_aiContext.normalAttacks[i].attackAnimPlayRate = controller.aiContext.normalAttacks[i].attackAnimPlayRate;
				_aiContext.normalAttacks[i].attackDelay = controller.aiContext.normalAttacks[i].attackDelay;
			}
			//special attack
			for (int i = 0; i < controller.aiContext.specialAttacks.Length; ++i) {
				_aiContext.specialAttacks[i] = new TorchMobAIController.AttackContext();
				_aiContext.specialAttacks[i].attackAnimPlayRate = controller.aiContext.specialAttacks[i].attackAnimPlayRate;
				_aiContext.specialAttacks[i].attackDelay = controller.aiContext.specialAttacks[i].attackDelay;
			}
		}

		public void ToMobController(TorchMobAIController controller) {
			controller._animContext.runSpeed = _animContext.runSpeed;
			controller._animContext.runAnimPlayRate = _animContext.runAnimPlayRate;
			controller._animContext.rotateSpeed = _animContext.rotateSpeed;

			controller.aiContext.decisionInterval = _aiContext.decisionInterval;

			
			for (int i = 0; i < _aiContext.normalAttacks.Length; ++i) {
				controller.aiContext.normalAttacks[i].attackAnimPlayRate = _aiContext.normalAttacks[i].attackAnimPlayRate;
				controller.aiContext.normalAttacks[i].attackDelay = _aiContext.normalAttacks[i].attackDelay;
			}
			//special attack
			for (int i = 0; i < controller.aiContext.specialAttacks.Length; ++i) {
				controller.aiContext.specialAttacks[i].attackAnimPlayRate = _aiContext.specialAttacks[i].attackAnimPlayRate;
				controller.aiContext.specialAttacks[i].attackDelay = _aiContext.specialAttacks[i].attackDelay;
			}
		}
	}

	/// <summary>
	/// Decided only by the object name containing "_Champion"; passed to AddKillCount.
	/// </summary>
	public bool _isChampion {
		get {
			return transform.name.Contains("_Champion");
		}
	}

	/// <summary>
	/// True for a fixed set of five race IDs; passed to AddKillCount.
	/// </summary>
	public bool _isBoss {
		get {
			switch(GetObjectType()) {
			case TorchRaceContext.eRaceID.e_TheInfernal:
			case TorchRaceContext.eRaceID.e_DarkPagan:
			case TorchRaceContext.eRaceID.e_Warlock:
			case TorchRaceContext.eRaceID.e_KingServant:
			case TorchRaceContext.eRaceID.e_FrostKing:
				return true;

			default:
				return false;
			}
		}
	}

	/// <summary>
	/// Applies once per life: the setter only acts while _level is 0, which Awake and Recycle
	/// reset, and then loads the table row. A missing row throws. Later writes are ignored, so the
	/// multiplicative speed and delay scaling cannot stack within one life.
	/// </summary>
	public int Level {
		get { return _level; }
		set { 
			if (_level == 0) {
				_level = value;
				if (LoadMobDataByLevel() == false) {
					throw new System.Exception();
				}
			}
		}
	}

	/// <summary>
	/// The prototype is recorded before any Level is set, so it holds unscaled inspector values. On
	/// low quality the move and spawn effects are detached and destroyed; otherwise the spawn
	/// effect is only deactivated until ShowSpawnEffect enables it.
	/// </summary>
	protected override void Awake() {
		base.Awake();

		_level = 0;

		if (_protoObjs.ContainsKey(_objectType) == false) {
			ProtoMobContext newContext = new ProtoMobContext(this);
			_protoObjs.Add(_objectType, newContext);
		}

		if (TorchQualitySetting.Instance.GetCurrSetting() == TorchQualitySetting.QualitySetting.e_LowQuality) {
			if (null != _moveEffect) {
				_moveEffect.parent = null;
				Object.Destroy(_moveEffect.gameObject, 0f);
				_moveEffect = null;
			}
			if (null != _spawnEffect) {
                _spawnEffect.parent = null;
                Object.Destroy(_spawnEffect.gameObject, 0f);
                _spawnEffect = null;
			}
		}
		else if (null != _spawnEffect) {
			_spawnEffect.gameObject.active = false;
		}
	}
		
	public void SetMobSpawnInfo(TorchTrigger spawnTrigger, TorchMobSpawner mobSpawner) {
		_mobSpawner = mobSpawner;
		_mobSpawnTrigger = spawnTrigger;
	}

	/// <summary>
	/// Replaces the target without starting chase or recomputing _minDistToTarget, unlike
	/// EngageTarget. Null clears the target, and Update then calls LostTarget if the mob is chasing
	/// or attacking.
	/// </summary>
	public void SetTargetForcely(Transform target) {
		_currTarget = target;
		if (null != _currTarget) {
			_currTargetDir = target.position - transform.position;
			_currTargetDir.y = 0f;
		}
	}

	/// <summary>
	/// Writes the table row for this type and level into combat stats. Attack speed, attack delay
	/// and move speed are multiplied into the current values rather than assigned. The decision
	/// interval gets a random 0.8 to 1.2 factor, so 2 s becomes anything from 1.6 to 2.4 s per mob.
	/// </summary>
	private bool LoadMobDataByLevel() {
		MobLevelData levelData = TorchMobLevelTable.Instance.GetLevelData(GetObjectType(), _level);
		if (null == levelData) {
			TorchLogger.LogError(string.Format("[ERROR] cannot find mob/level data - {0}, {1}", GetObjectType(), _level));
			return false;
		}

		//전투스텟
		_attack 			= levelData.attack;

		if (JDConfig.Instance.IsBossRaid()) {
		} else {
			_currHP 			= _MaxHP		= levelData.hp;
		}
		_gainedExpWhenKill	= levelData.gainExp;

		ApplyAttackSpeedAndDelayRate(levelData.attackSpeedRate, levelData.attackDelayRate);
		ApplyMoveSpeed(levelData.moveSpeed);

		_criticalProb				= levelData.critProb;

		aiContext.prob_AttackActive = levelData.attackProb;
		aiContext.prob_RangeAttack 	= levelData.rangeAttackProb;
		aiContext.prob_AttackSpecial = levelData.specialAttackProb;
		aiContext.decisionInterval	= Random.Range(0.8f, 1.2f) * levelData.decisionInterval;

		_chanceToHit 		= levelData.chanceToHit;
		_armor 				= levelData.armor;
		_timeEaredWhenKill	= levelData.timeEarned;

		aiContext.prob_BlockAttack		= levelData.blockProb;

		return true;
	}

	/// <summary>
	/// Builds _rangeAttacks and adds sound events to each attack clip. It then snaps the mob onto
	/// the floor and starts the summon loop plus either the spawn or the idle state.
	/// </summary>
	protected override void Start () {
		base.Start();
	
		_pathFinderLogic = transform.GetComponent<Seeker>();
		if (null == _pathFinderLogic) {
			DebugConsole.LogWarning("can`t perform pathfinding you should attach pathFiner in AI");
		}

		List<AttackContext> ranged = new List<AttackContext>();

		foreach (AttackContext atkCtx in aiContext.normalAttacks) {
			if (atkCtx.attackType == AIAttackType.Projectile || atkCtx.forceRangeAttack) {
				ranged.Add(atkCtx);
			}
		}

		foreach (AttackContext atkCtx in aiContext.specialAttacks) {
			if (atkCtx.attackType == AIAttackType.Projectile || atkCtx.forceRangeAttack) {
				ranged.Add(atkCtx);
			}
		}

		_rangeAttacks = ranged.ToArray();

		SetTeamID(TorchCharacterController.TeamID.e_Mob);

		for(int i = 0; i < aiContext.normalAttacks.Length; ++i){
			AttackContext atkCtx = aiContext.normalAttacks[i];

			// The event fires at attackSound.playTime and passes the attack's array index, which
			// OnPlayNormalAttackSound uses to look up its clip.
			AnimationEvent animationEvt = new AnimationEvent();
			animationEvt.functionName = "OnPlayNormalAttackSound";
			animationEvt.time = atkCtx.attackSound.playTime;
			animationEvt.intParameter = i;
			
			atkCtx.attackAnim.AddEvent(animationEvt);
		}

		for (int i = 0; i < aiContext.specialAttacks.Length; ++i) {
			AttackContext atkCtx = aiContext.specialAttacks[i];

			AnimationEvent animationEvt = new AnimationEvent();
			animationEvt.functionName = "OnPlaySpecialAttackSound";
			animationEvt.time = atkCtx.attackSound.playTime;
			animationEvt.intParameter = i;

			atkCtx.attackAnim.AddEvent(animationEvt);
		}

		
		// Only the height changes: the mob keeps its x and z and is lowered or raised onto the
		// floor hit point.
		RaycastHit floorHitInfo;
		if (GetFloor(out floorHitInfo)) {
			_floorConfirmationPos = transform.position;
			_floorConfirmationPos.y = floorHitInfo.point.y;
			transform.position = _floorConfirmationPos;
		}
		
		_aiStrategy = transform.GetComponent<TorchAIStrategy>();
		ClearSyncMove();
		// The summon loop starts when there is no strategy component or the strategy allows
		// summoning without an animation. It exits at once if _summonCheckInterval is negative.
		if ((null == _aiStrategy || _aiStrategy._enableSummonWithoutAnim) == true) {
			StartCoroutine("Process_AIStateSummon");	
		}
		
		if (null != _animContext.spawnAnim) {
			StartCoroutine("Process_AIStateSpawn");
		}else {
			StartCoroutine("Process_AIStateIdle");
		}
	}

	/// <summary>
	/// Reinitializes a pooled mob. It clears target and attack state and restores the original
	/// materials, which warp and death dissolve replace. It restores the prototype values and
	/// resets _level so the next Level write reloads stats, then repeats Start's floor snap and
	/// state start-up.
	/// </summary>
	public override void Recycle() {
		base.Recycle();

		_currTarget = null;
		_isEngagedTarget = false;

		ResetAIAttackState();
		for (int i = 0; i < _skinnedMeshes.Length; ++i) {
			if (null == _skinnedMeshes[i])
				continue;
			_skinnedMeshes[i].renderer.material = _skinnedMeshMaterials[i];
		}
		
		_pathFinderLogic = transform.GetComponent<Seeker>();
		
		_aiStrategy 	 = transform.GetComponent<TorchAIStrategy>();

		ProtoMobContext context = null;
		if (_protoObjs.TryGetValue(_objectType, out context)) {
			context.ToMobController(this);
		}

		_level = 0;
		
		RaycastHit floorHitInfo;
		if (GetFloor(out floorHitInfo)) {
			_floorConfirmationPos = transform.position;
			_floorConfirmationPos.y = floorHitInfo.point.y;
			transform.position = _floorConfirmationPos;
		}


		ClearSyncMove();
		if ((null == _aiStrategy || _aiStrategy._enableSummonWithoutAnim) == true) {
			StartCoroutine("Process_AIStateSummon");
		}

		if (null != _animContext.spawnAnim) {
			StartCoroutine("Process_AIStateSpawn");
		}else {
			StartCoroutine("Process_AIStateIdle");
		}
	}

	public bool IsEngagedWithTaget() {
		return _isEngagedTarget;
	}

	/// <summary>
	/// For mobs with a spawn animation, re-enables the collider and switches to renderer-based
	/// culling once spawning ends. The shadow is then shown only on high quality.
	/// </summary>
	private void DoAfterSpawnAnimation() {
		if (null != _animContext.spawnAnim) {
			transform.collider.enabled = true;
			animation.cullingType = AnimationCullingType.BasedOnRenderers;
		}

		if (null == _charShadow)
			return;
		_charShadow.gameObject.SetActiveRecursively(TorchQualitySetting.Instance.IsHighQuality());
	}

	/// <summary>
	/// Plays the spawn clip with meshes hidden for the first 0.1 s of blending, waits out the rest,
	/// then hands over to idle. Chase, hit and Kill stop it by name.
	/// </summary>
	private IEnumerator Process_AIStateSpawn() {
		aiState = AIState.Spawning;
		_charState = eCharState.e_Idle;
		_moveSpeed = 0f;
		ShowSpawnEffect(true);

		if (null != _animContext.spawnAnim) {
			string spawnAnimName = _animContext.spawnAnim.name;
			animation[spawnAnimName].time = 0f;
			animation[spawnAnimName].speed = _animContext.spawnAnimPlayRate;

			showAllSkinnedMeshes(false);
			float blendInTime = 0.1f;
			animation.CrossFade(spawnAnimName, blendInTime, PlayMode.StopAll);
			yield return new WaitForSeconds(blendInTime);
			showAllSkinnedMeshes(true);

			// Clip time left after the blend, in seconds: length 2.1 at rate 1 gives 2.0. A
			// camera-shake delay of 0.5 then waits 0.5, shakes, and waits 1.5; delays outside the
			// duration skip the shake.
			float spawnStateDuration = (_animContext.spawnAnim.length - blendInTime) / _animContext.spawnAnimPlayRate;

			float spawnCameShakeDelayTime = _spawnCamshakeDelayTime / _animContext.spawnAnimPlayRate;
			if (spawnCameShakeDelayTime > 0f && spawnCameShakeDelayTime < spawnStateDuration) {
				yield return new WaitForSeconds(spawnCameShakeDelayTime);
				_camController.ShakeCamera_iTweenPath(_spawnCamShakeName, _spawnCamshakeDuration / _animContext.spawnAnimPlayRate, 0f);
				yield return new WaitForSeconds(spawnStateDuration - spawnCameShakeDelayTime);
			}
			else {
				yield return new WaitForSeconds(spawnStateDuration);
			}
			
			DoAfterSpawnAnimation();
		}

		ShowSpawnEffect(false);
		StartCoroutine("Process_AIStateIdle");
	}

	/// <summary>
	/// Toggles emission only; the move effect object stays active.
	/// </summary>
	private void ShowMoveEffect(bool bEmit){
		if (null != _moveEffect) {
			ParticleEmitter[] particleEmitters = _moveEffect.GetComponentsInChildren<ParticleEmitter>(); 
			foreach (ParticleEmitter e in particleEmitters) {
				e.emit = bEmit;
			}
		}
	}

	/// <summary>
	/// Activates or deactivates the whole spawn effect hierarchy and sets emission to match.
	/// </summary>
	private void ShowSpawnEffect(bool bEmit){
		if (null != _spawnEffect) {
			_spawnEffect.gameObject.SetActiveRecursively(bEmit);
			 ParticleEmitter[] particleEmitters = _spawnEffect.GetComponentsInChildren<ParticleEmitter>(); 
			foreach (ParticleEmitter e in particleEmitters) {
				e.emit = bEmit;
			}
		}
	}

	/// <summary>
	/// Cross-fades the idle clip again after each clip length for as long as aiState stays Idle.
	/// Other states stop it by name or change aiState, and the loop ends at its next check.
	/// </summary>
	private IEnumerator Process_AIStateIdle() {
		aiState = AIState.Idle;
		_charState = eCharState.e_Idle;
		_moveSpeed = 0f;
		_applyRootMotion = false;
		_isEasingOutRootMotion = false;

		do {
			animation.CrossFade(_animContext.idleAnim.name, 0.1f);
			yield return new WaitForSeconds(animation[_animContext.idleAnim.name].length);
		} while (aiState == AIState.Idle);
	}

	/// <summary>
	/// Returns false until EngageTarget has set _minDistToTarget. With minDist 1 and maxDist 3, a
	/// squared distance of 4 passes (1 &lt;= 4 &lt;= 9). With maxDist 0 the upper bound becomes the
	/// combat distance, so _minDistToTarget 1.5 allows up to 2.25 squared.
	/// </summary>
	private bool checkTargetInSkillRange(AttackContext atkContext, float sqrTargetDist) {
		if (_minDistToTarget == 0f) {
			return false;
		}

		float attkMinDistSqr = atkContext.minDist * atkContext.minDist;
		float attkMaxDistSqr = atkContext.maxDist * atkContext.maxDist;
		if (sqrTargetDist >= attkMinDistSqr) {
			if (attkMaxDistSqr < 0.0001f) {
				if (sqrTargetDist <= _minDistToTarget * _minDistToTarget) {
					return true;
				}
			}
			if (sqrTargetDist <= attkMaxDistSqr) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Offsets tried in order after rotating them by the target's rotation: behind the target
	/// first, then its left, right and front.
	/// </summary>
	private static Vector3[] warpDirs = new Vector3[]{Vector3.back, Vector3.left, Vector3.right, Vector3.forward};

	/// <summary>
	/// Succeeds only when the warp roll passes, a target exists closer than _warpDistFromPC, and a
	/// candidate point has both a clear line from the mob and a floor. It then starts Process_Warp
	/// and returns true, and Update stops normal processing while the warp runs.
	/// </summary>
	public bool DoWarpMove() {
		float rand = 0.01f * Random.Range(0, 100);
		if (rand >= aiContext.prob_Warp) {
			return false;
		}

		if (null == _currTarget || _currTargetDir.sqrMagnitude >= aiContext._warpDistFromPC*aiContext._warpDistFromPC) {
			return false;
		}

		
		RaycastHit hitInfo;
		Vector3 targetPos = Vector3.zero;
		bool bFoundTarget = false;
		for (int i = 0; i < warpDirs.Length; ++i) {
			targetPos = _currTarget.position + aiContext._warpDistFromPC * (_currTarget.rotation * warpDirs[i]);
			
			Vector3 pathDir = targetPos - transform.position;
			pathDir.y = 0f;

			// A background or obstacle hit on the straight line to the candidate rejects it,
			// because the mob would visually pass through a wall.
			if (Physics.Raycast(transform.position, pathDir.normalized, out hitInfo, pathDir.magnitude, bgObjLayerMask | bgVerticalCollisionLayerMask | bgDynamicObstacleLayerMask)) {
				continue;
			}
			if (GetFloor(targetPos, out hitInfo)) {
				aiContext._warpTargetPos = targetPos;
				bFoundTarget = true;
				break;
			}
		}

		if (bFoundTarget == false) {
			return false;
		}

		StartCoroutine("Process_Warp");
		return true;
	}

	/// <summary>
	/// After the base update, shows the mob HP bar for damage or zero change unless the mob is
	/// warping. The bar is not shown for the FrostKing in a boss raid.
	/// </summary>
	public override void ChangeHp(Transform attacker, int hpDelta, bool bCritical, int resultHp) {
		base.ChangeHp(attacker, hpDelta, bCritical, resultHp);
		if (hpDelta <= 0 && null != _uiController && aiContext._isWarping == false) {
			if (JDConfig.Instance.IsBossRaid() && _objectType == TorchRaceContext.eRaceID.e_FrostKing) {
			}
			else {
				_uiController.ShowMobHP(transform);
			}
		}
	}

	/// <summary>
	/// Cancels chase, attack and hit, then swaps each mesh to the dissolve material while keeping
	/// its texture and colour. It fades _SliceAmount up to at most 0.7 over _warpDuration,
	/// teleports, faces the target, and fades from 1 down to 0 over the same time. With
	/// _warpDuration 1 the warp takes about 2 s.
	/// </summary>
	private IEnumerator Process_Warp() {
		StopCoroutine("Process_AIStateChase");
		StopCoroutine("Process_AIStateAttack");
		ResetAIAttackState();

		StopCoroutine("Process_AIStateHit");
		ResetAIHitState();
		aiContext._isWarping = true;
		
		_charState = eCharState.e_Idle;
		animation.CrossFade(_animContext.idleAnim.name, 0.1f, PlayMode.StopAll);

		if (null != _aiStrategy) {
			_aiStrategy.StartWarp();
		}
		for (int i = 0; i < _skinnedMeshes.Length; ++i) {
			if (null == _skinnedMeshes[i])
				continue;

			Texture mainTex = _skinnedMeshes[i].renderer.material.mainTexture;
			Color mainColor = _skinnedMeshes[i].renderer.material.GetColor("_Color");
			_skinnedMeshes[i].renderer.material = TorchGlobalPrefabs.Instance._deathDissolveMat;
			_skinnedMeshes[i].renderer.material.mainTexture = mainTex;
			_skinnedMeshes[i].renderer.material.SetColor("_Color", mainColor);
		}

		float accumTime = 0f;
		while (accumTime < aiContext._warpDuration) {
			for (int i = 0; i < _skinnedMeshes.Length; ++i) {
				if (null == _skinnedMeshes[i])
					continue;
				_skinnedMeshes[i].renderer.material.SetFloat("_SliceAmount", Mathf.Min(0.7f, (accumTime) / aiContext._warpDuration));
			}
			yield return null;
			accumTime += Time.deltaTime;
		}
		
		transform.position = aiContext._warpTargetPos;

		Vector3 targetDir = _currTarget.position - transform.position;
		targetDir.y = 0f;
		transform.rotation = Quaternion.LookRotation(targetDir);

		float fadeOutDuration = 0.5f;
		accumTime = 0f;
		while (accumTime < aiContext._warpDuration) {
			for (int i = 0; i < _skinnedMeshes.Length; ++i) {
				if (null == _skinnedMeshes[i])
					continue;
				_skinnedMeshes[i].renderer.material.SetFloat("_SliceAmount", 1f - (accumTime) / aiContext._warpDuration);
			}
			yield return null;
			accumTime += Time.deltaTime;
		}

		ResetWarpState();
	}

	/// <summary>
	/// Also called from PlayCharDeath, whether or not a warp is running; it notifies the strategy,
	/// restores the original materials and clears _isWarping.
	/// </summary>
	private void ResetWarpState() {
		if (null != _aiStrategy) {
			_aiStrategy.EndWarp();
		}
		for (int i = 0; i < _skinnedMeshes.Length; ++i) {
			if (null == _skinnedMeshes[i])
				continue;
			_skinnedMeshes[i].renderer.material = _skinnedMeshMaterials[i];
		}
		aiContext._isWarping = false;
	}	

	/// <summary>
	/// Starts the first ranged attack in range whose trigger allows it, with a fresh critical roll.
	/// </summary>
	public bool DoRangeAttack() {
		if (null == _currTarget) {
			return false;
		}

		float sqrDistToTarget = _currTargetDir.sqrMagnitude;
		AttackContext selectedAttack = selectAvailableRangeSkill(sqrDistToTarget);

		if (null != selectedAttack) {
			// The spawn trigger can veto the attack through IsFlockingAttackable and is told of
			// running attacks through AddMobAttacker and RemoveMobAttacker. Mobs without a trigger
			// always proceed.
			bool bCanAttackWithFlocking = (null == _mobSpawnTrigger || _mobSpawnTrigger.IsFlockingAttackable(selectedAttack) == true);
			if (bCanAttackWithFlocking) {
				_isCurrAttackCritical = getRandomCritical();
				StartCoroutine("Process_AIStateAttack", selectedAttack);
				return true;
			}
		}

		return false;
	}

	private bool FindAnotherLocationForRangeAttack(ref Vector3 foundLocation) {
		if (_rangeAttacks.Length == 0)
			return false;

		float targetDist = _rangeAttacks[0].minDist + _rangeAttacks[0].maxDist;
		float dist = _rangeAttacks[0].maxDist;
		float dist2 = _rangeAttacks[0].minDist - _currTargetDir.magnitude;
		return true;
	}

	/// <summary>
	/// Tries a special attack first, then a normal one. Selection only checks range, so either list
	/// may also yield projectile attacks.
	/// </summary>
	public bool DoMeleeAttack() {
		if (aiContext.specialAttacks.Length == 0 && aiContext.normalAttacks.Length == 0) {
			return false;
		}

		if (null == _currTarget) {
			TorchLogger.LogWarning("DoMeleeAttack: no main target !!");
			return false;
		}

		float sqrDistToTarget = _currTargetDir.sqrMagnitude;
		if (!doSpecialMeleeAttack(sqrDistToTarget)) {
			return doNormalMeleeAttack(sqrDistToTarget);
		}
		
		return true;
	}

	private bool doSpecialMeleeAttack(float sqrTargetDist) {
		if (aiContext.specialAttacks.Length == 0) {
			return false;
		}

		float rand = 0.01f * Random.Range(0, 100);
		// Special attacks use a strict < test, so prob_AttackSpecial 0.3 passes rolls 0.00 to
		// 0.29.
		if (rand < aiContext.prob_AttackSpecial) {
			AttackContext selectedAttack = selectAvailableSkillRandomly(aiContext.specialAttacks, sqrTargetDist);
			if (null != selectedAttack) {
				bool bCanAttackWithFlocking = (null == _mobSpawnTrigger || _mobSpawnTrigger.IsFlockingAttackable(selectedAttack) == true);
				if (bCanAttackWithFlocking) {
					_isCurrAttackCritical = getRandomCritical();
					StartCoroutine("Process_AIStateAttack", selectedAttack);
					return true;
				}
			}
		}
		return false;
	}

	private bool doNormalMeleeAttack(float sqrTargetDist) {
		if (aiContext.normalAttacks.Length == 0) {
			return false;
		}

		float rand = 0.01f * Random.Range(0, 100);
		if (rand > aiContext.prob_AttackActive) {
			return false;
		}

		AttackContext selectedAttack = selectAvailableSkillRandomly(aiContext.normalAttacks, sqrTargetDist);
		if (null != selectedAttack) {
			bool bCanAttackWithFlocking = (null == _mobSpawnTrigger || _mobSpawnTrigger.IsFlockingAttackable(selectedAttack) == true);
			if (bCanAttackWithFlocking) {
				_isCurrAttackCritical = getRandomCritical();
				StartCoroutine("Process_AIStateAttack", selectedAttack);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A special roll picks the special list; otherwise a second roll against prob_AttackActive
	/// must pass. It then takes the first ranged entry in range in array order, not a random one.
	/// </summary>
	private AttackContext selectAvailableRangeSkill(float sqrTargetDist) {
		AttackContext selectedAttack = null;
		float rand = 0.01f * Random.Range(0, 100);
		bool useSpecialAttack = rand < aiContext.prob_AttackSpecial;
		if (!useSpecialAttack) {
			rand = 0.01f * Random.Range(0, 100);
			if (rand > aiContext.prob_AttackActive) {
				return selectedAttack;
			}
		}

		AttackContext[] availableAttacks = useSpecialAttack ? aiContext.specialAttacks : aiContext.normalAttacks;

		foreach (AttackContext atkCtx in availableAttacks) {
			if (atkCtx.attackType == AIAttackType.Projectile || atkCtx.forceRangeAttack) {
				if (checkTargetInSkillRange(atkCtx, sqrTargetDist)) {
					selectedAttack = atkCtx;
					break;
				}
			}
		}
		return selectedAttack;
	}
	// 스킬 랜덤셀렉
	private AttackContext selectAvailableSkillRandomly(AttackContext[] attacks, float sqrTargetDist) {
		AttackContext selectedAttack = null;
		foreach (AttackContext atkCtx in attacks) {
			if (checkTargetInSkillRange(atkCtx, sqrTargetDist)) {
				if (null == selectedAttack) {
					selectedAttack = atkCtx;
				}
				else if (Random.Range(0, 100) < 50) {
					selectedAttack = atkCtx;
				}
			}
		}
		return selectedAttack;
	}

	/// <summary>
	/// Only reports whether a chase may start: true in Idle or AckEnemy_Summon_Idle while not
	/// warping.
	/// </summary>
	public bool Update_ChaseDecision(Transform target) {
		if (aiState == AIState.Idle || aiState == AIState.AckEnemy_Summon_Idle) {
			return (false == aiContext._isWarping);
		}
		return false;
	}

	/// <summary>
	/// Sets the target, recomputes the combat distance and chase bias, and starts the chase
	/// coroutine, which cancels any idle or attack in progress.
	/// </summary>
	public void EngageTarget(Transform target, int targetingIdx) {
		bool bCurrTargetChanged = (_currTarget != target);
		_currTarget = target;
		_currTargetDir = _currTarget.transform.position - transform.position;
		_currTargetDir.y = 0f;
		_isEngagedTarget = true;
		_chaseDirBiasIdx = targetingIdx % 3;

		// Offline the chase side follows targetingIdx mod 3, so index 4 gives 1 and veers left;
		// online it is always 0, a straight chase.
		if (Network.Instance._offlineMode) {
			_chaseDirBiasIdx = targetingIdx % 3;
		}
		else {
			_chaseDirBiasIdx = 0;
		}
		
		//aggro로 인한타깃 바뀌었는데 거리 갱신안하는 문제때문에 늘 갱신 ㅠㅠ
		if (aiContext._customMinDistToTarget < 0f) {
			// Combat distance is both colliders' z extents plus 0.1, so extents 0.5 and 0.6 give
			// 1.2.
			_minDistToTarget = _currTarget.collider.bounds.extents.z + transform.collider.bounds.extents.z + 0.1f;
		}
		else {
			_minDistToTarget = aiContext._customMinDistToTarget;
		}
		
		StartCoroutine("Process_AIStateChase");
	}

	/// <summary>
	/// Polls every _summonCheckInterval seconds for the mob's whole life; PlayCharDeath stops it by
	/// name.
	/// </summary>
	private IEnumerator Process_AIStateSummon() 
	{
		if (summonContext._summonCheckInterval < 0f) {
			yield break;
		}

		bool isFirstSummon = false;

		while(true) {
			float accumTime = 0f;
			while (true) {
				accumTime += Time.deltaTime;
				if (accumTime > summonContext._summonCheckInterval) {
					break;
				}
				yield return null;
			}

			int aliveMobCount = 0;
			// Counts every object-table entry with a TorchMobAIController that is not dead, except
			// this one, so all living mobs count and not only summoned ones.
			foreach (DictionaryEntry entry in ObjectManager.Instance.GetObjectTable()) {
				Transform mob = entry.Value as Transform;
				if (mob == transform) continue;

				TorchMobAIController aiController = mob.GetComponent<TorchMobAIController>();
				if (null != aiController && aiController.GetCharState() != eCharState.e_Dead) {
					aliveMobCount++;
				}
			}

			// The first pass always summons; later passes summon only when the living count is at
			// or below the threshold. With threshold 3 and 2 others alive, it summons.
			if (summonContext._summonThresMobCnt >= aliveMobCount || !isFirstSummon) {
				SummonMobs();
				isFirstSummon = true;
				if (summonContext._summonCoolTime > 0f) {
					yield return new WaitForSeconds(summonContext._summonCoolTime);
				}
			}
		}
	}

	/// <summary>
	/// Fires every spawner under each eligible context, passing this mob's spawn trigger, and then
	/// marks the context as summoned.
	/// </summary>
	public void SummonMobs()
	{
		if (summonContext._summonSpawnerContexts == null) return;

		foreach (SummonSpawnerContext spawnerContext in summonContext._summonSpawnerContexts) {
			if (true == spawnerContext._repeatSummon || false == spawnerContext._isSummoned) {
				if (null != spawnerContext._summonSpawner) {
					TorchMobSpawner[] mobSpawners = spawnerContext._summonSpawner.GetComponentsInChildren<TorchMobSpawner>();
					foreach (TorchMobSpawner mobSpawner in mobSpawners) {
						if (JDConfig.Instance.IsUnlimitTower()) {
							TorchLevelConfig config = ProtoLevelSceneHandler.Instance._levelConfig;
							int tileCount = config._triggerQueueList.Length;
							
							if ((TimeAttackContext.Instance.TowerLevel - tileCount) > 0) {
								// In the unlimited tower the spawn level rises by (TowerLevel /
								// tile count) * _incMobLevel with integer division. With
								// TowerLevel 25 and 10 tiles that is 2 * _incMobLevel, applied
								// only when TowerLevel exceeds the tile count.
								mobSpawner._spawnContext._mobLevel += (TimeAttackContext.Instance.TowerLevel / tileCount) * mobSpawner._spawnContext._incMobLevel;
							}
						}
						mobSpawner.SpawnMobs(null != _mobSpawnTrigger ? _mobSpawnTrigger.transform : null, true);
					}
				}
				spawnerContext._isSummoned = true;
			}
		}
	}

	/// <summary>
	/// Overrides the custom combat distance for duration seconds, then restores the earlier value
	/// and recomputes _minDistToTarget from it. The override itself reaches _minDistToTarget only
	/// through a later EngageTarget.
	/// </summary>
	public void ChangeMinDistToTarget(float minDist, float duration) {
		StartCoroutine(Process_ChangeMinDistToTarget(minDist, duration));
	}

	private IEnumerator Process_ChangeMinDistToTarget(float minDist, float duration) {
		float prevDist = aiContext._customMinDistToTarget;
		aiContext._customMinDistToTarget = minDist;
		yield return new WaitForSeconds(duration);
		aiContext._customMinDistToTarget = prevDist;
		if (aiContext._customMinDistToTarget < 0f) {
			if (null != _currTarget) {
				_minDistToTarget = _currTarget.collider.bounds.extents.z + transform.collider.bounds.extents.z + 0.1f;
			}
		}
		else {
			_minDistToTarget = aiContext._customMinDistToTarget;
		}
	}

	/// <summary>
	/// Counterpart of the AddMobAttacker call made when an attack begins; it is called at the
	/// attack's normal end and from ResetAIAttackState.
	/// </summary>
	public void DecreaseMobFlockingCount() {
		if (null != _mobSpawnTrigger) {
			_mobSpawnTrigger.RemoveMobAttacker(_currAttackContext);
		}
	}

	/// <summary>
	/// Acts only while aiState is still AckEnemy_Attack, so callers invoke it unconditionally
	/// before switching state. It undoes the attack's setup: root motion, the trigger's attacker
	/// entry, the strategy's attack, skill effects and the attack clip.
	/// </summary>
	private void ResetAIAttackState() 
	{
		if (aiState == AIState.AckEnemy_Attack) {
			_applyRootMotion = false;
			_isEasingOutRootMotion = false;
			DecreaseMobFlockingCount();
			if (null != _aiStrategy) {
				_aiStrategy.CancelAttack(_currTarget);
			}
			DestroySkillEffect();
			animation.CrossFade(_animContext.idleAnim.name, 0f, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// Handles animation only: movement and attack decisions happen in Update while aiState is
	/// AckEnemy_Chase_Run. Online it first waits for a knockdown to finish and then ends the hit
	/// state.
	/// </summary>
	private IEnumerator Process_AIStateChase() {
		if (null != _animContext.spawnAnim) {
			StopCoroutine("Process_AIStateSpawn");
			DoAfterSpawnAnimation();
		}

		StopCoroutine("Process_AIStateIdle");
		StopCoroutine("Process_AIStateAttack");
		ResetAIAttackState();

		if (Network.Instance._offlineMode == false) {
			while (IsKnockdowned()) {
				yield return null;
			}
			
			StopCoroutine("Process_AIStateHit");
			ResetAIHitState();
		}

		aiState = AIState.AckEnemy_Chase_Run;
		_charState = eCharState.e_Move_Running;
		
		while (true) {
			float sqrDistToTarget = _currTargetDir.sqrMagnitude;
			float sqrCombatDist = _minDistToTarget * _minDistToTarget;
			// Inside combat range the mob shows idle and rechecks every 0.3 s; Update stops the
			// movement itself.
			if (sqrDistToTarget < sqrCombatDist) {
				_isRunningInChaseState = false;
				_moveSpeed = 0f;
				animation.CrossFade(_animContext.idleAnim.name, 0.1f, PlayMode.StopAll);
				yield return new WaitForSeconds(0.3f);
			}
			else {
				_isRunningInChaseState = true;

				string chaseAnimName = _animContext.runAnim.name;
				// The run clip speed follows _affect_SpeedModifier, so slows also slow the
				// animation.
				animation[chaseAnimName].speed = _animContext.runAnimPlayRate * _affect_SpeedModifier;
				
				animation.CrossFade(chaseAnimName, 0.1f, PlayMode.StopAll);

				// Online the loop re-evaluates at least every 0.4 s, instead of once per full run
				// cycle.
				if (Network.Instance._offlineMode) {
					yield return new WaitForSeconds(
						animation[chaseAnimName].length / animation[chaseAnimName].speed);
				}
				else {
					yield return new WaitForSeconds(
						Mathf.Min(0.4f, animation[chaseAnimName].length / animation[chaseAnimName].speed));
				}
			}
		}
	}

	/// <summary>
	/// Maps the flat index back to a list. With 3 normal and 2 special attacks, 4 returns
	/// specialAttacks[1] and 5 or more returns null.
	/// </summary>
	public AttackContext GetAttackContextBySkillIndex(uint skillIndex) {
		AttackContext[] context;
		int idx = 0;
		if (skillIndex < aiContext.normalAttacks.Length) {
			context = aiContext.normalAttacks;
			idx = (int)skillIndex;
		}
		else if (skillIndex < aiContext.normalAttacks.Length + aiContext.specialAttacks.Length) {
			context = aiContext.specialAttacks;
			idx = (int)(skillIndex - aiContext.normalAttacks.Length);
		}
		else {
			return null;
		}
		return context[idx];
	}

	/// <summary>
	/// Any index at or beyond normalAttacks.Length counts as special, even past the end of
	/// specialAttacks.
	/// </summary>
	public bool IsSpecialAttack(uint skillIndex) {
		if (skillIndex < aiContext.normalAttacks.Length) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Inverse of GetAttackContextBySkillIndex, matched by reference. A context in neither list
	/// maps to 0.
	/// </summary>
	private uint getSkillIndexByAttackContext(AttackContext atkContext) {
		uint idx = 0;
		foreach (AttackContext atkCtx in aiContext.normalAttacks) {
			if (atkCtx == atkContext) {
				return idx;
			}
			++idx;
		}

		foreach (AttackContext atkCtx in aiContext.specialAttacks) {
			if (atkCtx == atkContext) {
				return idx;
			}
			++idx;
		}

		return 0;
	}

	/// <summary>
	/// Uses &lt;=, so _criticalProb 0.1 passes rolls 0.00 to 0.10, which is 11 of 100 values.
	/// </summary>
	private bool getRandomCritical() {
		float rand = 0.01f * Random.Range(0, 100);
		return (rand <= _criticalProb ? true : false);
	}

	/// <summary>
	/// Runs one attack from wind-up to recovery: the pre-attack wait, state and trigger
	/// bookkeeping, an optional warning, the attack clip, timed hit tests or projectiles, the fade
	/// to idle, and offline the attack delay. Chase, hit, warp, phase transition, Kill and
	/// AttackTarget stop it by name; ResetAIAttackState cleans up after that.
	/// </summary>
	private IEnumerator Process_AIStateAttack(AttackContext atkContext) {
		float preAttackDelay = _preAttackDelay;
		bool networkMode =  (false == Network.Instance._offlineMode);
		// Online the mob may still close in during the wait. The wait ends as soon as the target
		// is inside combat range, or when _preAttackDelay runs out, which shortens the later wait
		// to 0.05.
		if (networkMode) {
			while (true) {
				yield return null;
				float sqrDistToTarget = _currTargetDir.sqrMagnitude;
				float sqrCombatDist = _minDistToTarget * _minDistToTarget;
				if (sqrDistToTarget < sqrCombatDist) {
					break;
				}
				preAttackDelay -= Time.deltaTime;
				if (preAttackDelay <= 0.01f) {
					preAttackDelay = 0.05f;
					break;
				}
			}
		}

		

		// 이 몬스터가 소환사인데, 소환할 몬스터가 없으면 패스
		if (atkContext.attackType == AIAttackType.Summon) {
			if (summonContext._summonSpawnerContexts == null ||
				summonContext._summonSpawnerContexts.Length <= 0) {
				yield break;
			}
		}
		
		// Idle and chase are stopped only after the wait, so the chase keeps running during the
		// online approach window.
		StopCoroutine("Process_AIStateIdle");
		StopCoroutine("Process_AIStateChase");

		_moveSpeed = 0f;
		
		aiState = AIState.AckEnemy_Attack;

		_currAttackContext = atkContext;
		// Flat index reported with every hit and projectile of this attack.
		uint skillIndex = getSkillIndexByAttackContext(atkContext);
		if (atkContext.attackType == AIAttackType.Melee || atkContext.attackType == AIAttackType.Summon) {
			_charState = eCharState.e_SkillAttack_Melee;
		}
		else {
			_charState = eCharState.e_SkillAttack_Projectile;
		}

		if (null != _mobSpawnTrigger) {
			_mobSpawnTrigger.AddMobAttacker(_currAttackContext);
		}

		// The idle blend lasts at most 0.15 s, and any extra pre-delay is waited afterwards:
		// _preAttackDelay 0.4 gives a 0.15 s blend and then 0.25 s more.
		float blendingTime = Mathf.Min(0.15f, preAttackDelay);
		animation.CrossFade(_animContext.idleAnim.name, blendingTime, PlayMode.StopAll);
		if (blendingTime > 0f) {
			yield return new WaitForSeconds(blendingTime);
		}

		float delay = preAttackDelay - 0.15f;
		if (delay > 0.01f) {
			yield return new WaitForSeconds(delay);
		}
		
		string attackAnimName = atkContext.attackAnim.name;

		_applyRootMotion = atkContext.isRootMotion;
		_allowRotationWhenAttack = atkContext.allowRotationUntilAttack;
		
		if (atkContext.preDelayForAttackNoti > 0.01f) {
			if (null != _aiStrategy) {
				_aiStrategy.StartNotiForPowerfulAttack(_currTarget, atkContext);
			}
			yield return new WaitForSeconds(atkContext.preDelayForAttackNoti);
		}

		// Layer 1 makes the attack clip override the idle clip on layer 0.
		animation[attackAnimName].layer = 1;
		animation[attackAnimName].speed = atkContext.attackAnimPlayRate;
		animation.CrossFade(attackAnimName, 0.15f);
		if (null != _aiStrategy) {
			_aiStrategy.StartAttack(_currTarget, atkContext);
		}
		

		// Turns toward the target once: by one frame of rotateSpeed when rotation is allowed,
		// because Update keeps turning afterwards, otherwise by a single snap of up to 45 degrees.
		_currTargetDir = _currTarget.transform.position - transform.position;
		_currTargetDir.y = 0f;
		
		if (_currTargetDir.sqrMagnitude > 0.01f) {
			transform.rotation = Quaternion.RotateTowards(transform.rotation, 
			                                              Quaternion.LookRotation(_currTargetDir), 
			                                              _allowRotationWhenAttack ? _animContext.rotateSpeed * Time.deltaTime : 45f);
		}
		
		Transform atkStartEffect = null;
		if (null != atkContext.attackStartEffect) {
			Transform parent = atkContext.attackStartEffectParent;
			// With a parent, the prefab's own position and rotation become local offsets under
			// that parent. Without one, its localPosition is added in world space and the effect
			// is parented to the mob.
			if (null != parent) {
				atkStartEffect = Instantiate(atkContext.attackStartEffect
											, parent.position
											, parent.rotation) as Transform;
				atkStartEffect.parent = parent;
				atkStartEffect.localPosition = atkContext.attackStartEffect.position;
				atkStartEffect.localRotation = atkContext.attackStartEffect.rotation;
			}
			else {
				atkStartEffect = Instantiate(atkContext.attackStartEffect
				                                 , transform.position + atkContext.attackStartEffect.localPosition		// apply offset for effect
				                                    , transform.rotation * atkContext.attackStartEffect.localRotation) as Transform;
				atkStartEffect.parent = transform;
			}
		}

		if (atkContext.attackType == AIAttackType.Melee || atkContext.attackType == AIAttackType.Summon) {
			for (int i = 0; i < atkContext.hitDetects.Length; ++i) {
                // Waits are relative to where the clip is now, so each entry's wait counts only
                // the time since the previous entry fired.
                float sleepTime = (atkContext.hitDetects[i].detectTime - animation[attackAnimName].time) / animation[attackAnimName].speed;
                if (sleepTime > 0f) {
					yield return new WaitForSeconds(sleepTime);
				}

				
				if (null != atkContext.hitDetects[i].hitDetectEffect) {
					Transform effect = Instantiate(atkContext.hitDetects[i].hitDetectEffect, atkContext.hitDetects[i].hitDetector.position, transform.rotation) as Transform;
					if (null != effect) {
						// A FollowParent script on the effect, if present, is pointed at this mob.
						FollowParent followScript = effect.GetComponent<FollowParent>();
						if (null != followScript) {
							followScript._parent = transform;
						}
					}
				}
				ProcessHitDetect(skillIndex, atkContext.hitDetects[i], _isCurrAttackCritical);
			}
		}
		else if (atkContext.attackType == AIAttackType.Projectile_Attached 
         		|| atkContext.attackType == AIAttackType.Projectile) {
			for (int i = 0; i < atkContext.projDetectors.Length; ++i) {
                float sleepTime = (atkContext.projDetectors[i].spawnTime - animation[attackAnimName].time) / animation[attackAnimName].speed;
                if (sleepTime > 0f) {
					yield return new WaitForSeconds(sleepTime);
				}

				ProcessProjDetector(skillIndex, atkContext.projDetectors[i], atkContext.attackType, _isCurrAttackCritical, atkStartEffect);
			}
		}
		else {
			DebugConsole.LogWarning("invalid ai\tattackType" + atkContext.attackType.ToString());
		}

		// With a fade setting of 0 and clip speed 1 the fade is 0.2 s. If the clip has 0.8 s left,
		// the mob waits 0.6 s and then blends over 0.2 s.
		float fadeOutTime = ((atkContext.attackAnimFadeOutTime > 0.01f) ? atkContext.attackAnimFadeOutTime : 0.2f) / animation[attackAnimName].speed;
		float remainedTime = (animation[attackAnimName].length - animation[attackAnimName].time) / animation[attackAnimName].speed - fadeOutTime;
		if (remainedTime > 0f) {
			yield return new WaitForSeconds(remainedTime);
		}

		
		DecreaseMobFlockingCount();
		if (null != _aiStrategy) {
			_aiStrategy.EndAttack(_currTarget, atkContext);
		}

		_applyRootMotion = false;
		_isEasingOutRootMotion = atkContext.isRootMotion;

		// The owning client broadcasts the final position, because root motion may have moved the
		// mob during the attack.
		if (IsOwnedByLocalPC()) {
			Network.Instance.SendSyncPosRotReq(GetObjectId(), transform.position, transform.rotation, true);
		}
		aiState = AIState.AckEnemy_IdleAfterAttack;
		animation.CrossFade(_animContext.idleAnim.name, fadeOutTime, PlayMode.StopAll);
		yield return new WaitForSeconds(fadeOutTime);

		_isEasingOutRootMotion = false;
		animation[attackAnimName].weight = 0f;

		// Offline the next decision waits a random share of attackDelay; online the server drives
		// the pacing, so the mob goes idle at once.
		if (Network.Instance._offlineMode) {
			float attackDelay = atkContext.attackDelay;
			yield return new WaitForSeconds(Random.Range(0.3f*attackDelay, 1.5f*attackDelay));
			StartCoroutine("Process_AIStateIdle");
		}
		else {
			StartCoroutine("Process_AIStateIdle");
		}
	}

	/// <summary>
	/// Damages every character in the sphere that is not knocked down and not on this mob's team,
	/// calling CalcAttack once per target.
	/// </summary>
	private void ProcessHitDetect(uint skillIndex, HitDetectContext hit_ctx, bool critical) {
		_allowRotationWhenAttack = hit_ctx.allowAttackRotation;

		if (null != _camController && hit_ctx.camShakeName.Length > 0) {
			_camController.ShakeCamera_iTweenPath(hit_ctx.camShakeName, hit_ctx.camShakeDuration, hit_ctx.camShakeDelay);
		}
		
		if (hit_ctx.hitRadii < 0.01f) {
			return;
		}
		
		Collider[] hits = Physics.OverlapSphere(hit_ctx.hitDetector.position, hit_ctx.hitRadii, charLayerMask);
		foreach (Collider c in hits) {
			TorchCharacterController target = c.transform.GetComponent<TorchCharacterController>();
			if (!target || target.IsKnockdowned() || target.GetTeamID() == _teamID) {
				continue;
			}

			int damage = CalcAttack(hit_ctx.hitDamage);
			target.ProcessHit_Local(transform, skillIndex, 0, 0, damage, hit_ctx.applyAttr, false, critical, transform.position, transform.rotation.eulerAngles.y);
		}
	}

	/// <summary>
	/// Spawns the projectile and initializes each ProjectileBase in it with damage, owner, current
	/// target, skill index and critical flag. Only Projectile_Attached passes an attach parent.
	/// </summary>
	private void ProcessProjDetector(uint skillIndex, ProjectileSpawnContext proj_ctx, AIAttackType attackType, bool critical, Transform atkStartEffect) {
		_allowRotationWhenAttack = proj_ctx.allowAttackRotation;

		if (null != _camController && proj_ctx.camShakeName.Length > 0) {
			_camController.ShakeCamera_iTweenPath(proj_ctx.camShakeName, proj_ctx.camShakeDuration, proj_ctx.camShakeDelay);
		}
		
		Transform projObj = null;
		if (null != proj_ctx.projectilePrefab) {
			if (null != atkStartEffect && proj_ctx.isContinuedFromAttackStartEffect) {
				projObj = Instantiate(proj_ctx.projectilePrefab, atkStartEffect.position + transform.rotation * proj_ctx.spawnOffset, transform.rotation) as Transform;
			}
			else {
				projObj = Instantiate(proj_ctx.projectilePrefab, proj_ctx.parent.transform.position + transform.rotation * proj_ctx.spawnOffset, transform.rotation) as Transform;
			}
		}
		
		if (null == projObj) {
			return;
		}
		
		ProjectileBase[] projFX = projObj.GetComponentsInChildren<ProjectileBase>();
		foreach (ProjectileBase pFX in projFX) {
			pFX.Initialize(proj_ctx.damage, transform, _currTarget, skillIndex, 0, proj_ctx.applyAttr, 
			               (attackType == AIAttackType.Projectile_Attached ? proj_ctx.parent : null)
							, critical, false, 1f, 1f);
		}
	}

	/// <summary>
	/// Footsteps shake the camera with probability _footstepCamshakeProb, for example 0.25 for one
	/// step in four on average.
	/// </summary>
	protected override void OnFootStepEvt(int footIndex) {
		base.OnFootStepEvt(footIndex);

		if(_footstepCamShakeName != null)
		{
			if ((Random.Range(0.0f, 1.0f) < _footstepCamshakeProb) && (null != _camController))
			{
				_camController.ShakeCamera_iTweenPath(_footstepCamShakeName, _footstepCamshakeDuration, 0f);
			}
		}
	}

	/// <summary>
	/// Receives the animation events added in Start; attackIdx is the index into normalAttacks.
	/// </summary>
	private void OnPlayNormalAttackSound(int attackIdx) {
		PlaySound(aiContext.normalAttacks[attackIdx].attackSound.clipToPlay, 0.6f);
	}

	private void OnPlaySpecialAttackSound(int attackIdx) {
		PlaySound(aiContext.specialAttacks[attackIdx].attackSound.clipToPlay, 0.6f);
	}

	/// <summary>
	/// Scales kill experience by level difference (attacker minus mob). With _gainedExpWhenKill 50
	/// and the attacker 2 levels higher, the result is (int)(50 * 0.8 + 0.5) = 40. A difference of
	/// 6 or more gives 0, and a max-level attacker gets 0.
	/// </summary>
	private int CalcGainedExp(int attackerLevel) {
		int gainedExp = 0;
		if(attackerLevel == PridaRix.JDLevelUpTable.GetMaxLevel()) return 0;//최대레벨일 경우 화면전환이 느려서 에러가남 최대레벨의 경우 경험치 계산안함
		int levelDiff = attackerLevel - _level;
		if (levelDiff <= -3) {
			gainedExp = (int)(_gainedExpWhenKill * 1.2f + 0.5f);
		}
		else if (levelDiff == -2) {
			// A mob 2 levels above the attacker scales by the inherited _RAGE_MODE_SPEEDMODIFIER.
			gainedExp = (int)(_gainedExpWhenKill * _RAGE_MODE_SPEEDMODIFIER + 0.5f);
		}
		else if (levelDiff == -1) {
			gainedExp = (int)(_gainedExpWhenKill + 0.5f);
		}
		else if (levelDiff == 0) {
			gainedExp = _gainedExpWhenKill;
		}
		else if (levelDiff == 1) {
			gainedExp = (int)(_gainedExpWhenKill * 0.9f + 0.5f);
		}
		else if (levelDiff == 2) {
			gainedExp = (int)(_gainedExpWhenKill * 0.8f + 0.5f);
		}
		else if (levelDiff == 3) {
			gainedExp = (int)(_gainedExpWhenKill * 0.7f + 0.5f);
		}
		else if (levelDiff == 4) {
			gainedExp = (int)(_gainedExpWhenKill * 0.5f + 0.5f);
		}
		else if (levelDiff == 5) {
			gainedExp = (int)(_gainedExpWhenKill * 0.05f + 0.5f);
		}
		return gainedExp;
	}

	/// <summary>
	/// When a mob that is not flagged _isSummoner dies to a real attacker, this cancels each summon
	/// spawner found directly on _summonSpawner. It then kills every mob whose _mobSpawner is that
	/// spawner.
	/// </summary>
	private void KillSummonOwningMobs(Transform attacker, Vector3 attackPos)
	{
		if (null == attacker) return;
		if (aiContext._isSummoner) return;
		if (summonContext._summonSpawnerContexts == null || summonContext._summonSpawnerContexts.Length == 0) return;

		foreach (SummonSpawnerContext spawnContext in summonContext._summonSpawnerContexts) {
			if (null == spawnContext._summonSpawner) continue;
			TorchMobSpawner spawner = spawnContext._summonSpawner.GetComponent<TorchMobSpawner>();
			if (null != spawner) {
				spawner.CancelMobSpawn();
			}
			
			foreach(DictionaryEntry pair in ObjectManager.Instance.GetObjectTable())
			{	
				Transform mob = pair.Value as Transform;
				TorchMobAIController aiController = mob.GetComponent<TorchMobAIController>();
				if ((null != aiController) && (aiController._mobSpawner == spawner)) {
					aiController.Kill(attacker, attackPos);
				}
			}
		}			
	}

	/// <summary>
	/// Stops every state coroutine, cleans up attack and hit state, and restores mesh colours. It
	/// kills summoned mobs and awards experience, kill count and time, then hands over to
	/// PlayCharDeath.
	/// </summary>
	public override void Kill (Transform attacker, Vector3 attackPos)
	{
		base.Kill (attacker, attackPos);
		
		StopCoroutine("Process_AIStateSpawn");
		StopCoroutine("Process_AIStateIdle");
		StopCoroutine("Process_AIStateChase");
		StopCoroutine("Process_AIStateAttack");
		ResetAIAttackState();

		StopCoroutine("Process_AIStateHit");
		ResetAIHitState();
		
		ShowMoveEffect(false);

		KillSummonOwningMobs(attacker, attackPos);

		for (int i = 0; i < _skinnedMeshes.Length; ++i) {
			if (null == _skinnedMeshes[i])
				continue;
			_skinnedMeshes[i].renderer.material.color = _skinnedMeshColors[i];
		}

		
		if (null != _aiStrategy) {
			_aiStrategy.NotifyKillStart(attacker, attackPos);
		}

		TorchPCLocalController pcController = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
	
		if (null != pcController) {
			
			// Experience is awarded only in single normal and single time-attack modes, and goes
			// to the local PC whoever landed the kill.
			if (JDConfig.Instance.IsSingleNormal() || JDConfig.Instance.IsSingleTimeAttack()) {
				int gainedExp				= CalcGainedExp(pcController.Level) + (int)PridaRix.ZensaDexData.AddXP;
				_uiController.ShowGainedExp(transform, gainedExp);
				pcController.UpdateExp(gainedExp);
			}

			// Kill counts and time-attack time are awarded only when the local PC landed the
			// killing blow.
			if (attacker == ObjectManager.Instance.GetLocalPC()) {
				pcController.AddKillCount(GetObjectType(), _isChampion, _isBoss);

				if (JDConfig.Instance.IsTimeAttack()) {
					float gainedTime = TimeAttackContext.Instance.GetGainedTimePerMob();
					if (null != _uiController) {
						_uiController.ShowGainedTime(transform, (int)(gainedTime + 0.5f));
					}

					TimeAttackContext.Instance.ExtendTimeLimitBy(gainedTime, collider.bounds.center);
				}
			}
		}

		StartCoroutine("PlayCharDeath", attackPos);
	}

	/// <summary>
	/// Combines the mob's base resist priority with an attack's priority, taking the higher of each
	/// value. The attack is the one named by hitSkillIndex, or the current attack when the index is
	/// -1 and the mob is attacking.
	/// </summary>
	public override ResistPriority GetResistPriority(int hitSkillIndex) {
		ResistPriority rPriority = new ResistPriority(_resistPriority._hitStateResistPriority, _resistPriority._pushResistPriority);
		if (hitSkillIndex != -1) {
			AttackContext atkContext = GetAttackContextBySkillIndex((uint)hitSkillIndex);
			if (null == atkContext)
				return rPriority;

			rPriority._pushResistPriority 		= Mathf.Max(rPriority._pushResistPriority, atkContext.resistPriority._pushResistPriority);
			rPriority._hitStateResistPriority 	= Mathf.Max(rPriority._hitStateResistPriority, atkContext.resistPriority._hitStateResistPriority);
		}
		else if (aiState == AIState.AckEnemy_Attack && null != _currAttackContext) {
			rPriority._pushResistPriority 		= Mathf.Max(rPriority._pushResistPriority, _currAttackContext.resistPriority._pushResistPriority);
			rPriority._hitStateResistPriority 	= Mathf.Max(rPriority._hitStateResistPriority, _currAttackContext.resistPriority._hitStateResistPriority);
		}
		
		return rPriority;
	}

	/// <summary>
	/// Sets the sync destination to the current position.
	/// </summary>
	protected override void ClearSyncMove() {
		_syncPos = transform.position;
	}

	/// <summary>
	/// Applies the visual and movement reaction to a hit. It first lets CalcResist adjust the
	/// hit-state and push flags and lets the strategy veto. It then chooses death, a flash only, a
	/// full hit state or a light reaction, and starts pushback and elemental effects.
	/// </summary>
	public override void HitEffect(Transform attacker, int hitSkillIndex, HitStatusAttr attr, float pushRotation
		, bool applyLocalHitResponse, bool applyNetSyncResponse) {
		Vector3 attackPos = attacker.position;

		bool isGotoHitState 	= attr.isGotoHitState;
		bool isPushedBack		= (attr.pushBackDuration > 0.01f);
		CalcResist(attacker, hitSkillIndex, attr, ref isGotoHitState, ref isPushedBack);
		
		if (null != _aiStrategy && _aiStrategy.ProcessHit_StatusAttr(attr) == false) {
			return;
		}
		
		// HP at or below zero kills the mob here, before any hit state or push starts.
		if ((int)_currHP <= 0) {
			StopCoroutine("UpdateCharHitColor");
			StartCoroutine("UpdateCharHitColor", attr);
			StopCoroutine("WaitForHitEffectEnd");
			StartCoroutine("WaitForHitEffectEnd");
			Kill(attacker, attackPos);
			return;
		}

		// An air push is one with a pushBackDist below -0.1, or one linked to a custom hit
		// detector.
		bool isPushedBack_air = ((isPushedBack && attr.pushBackDist < -0.1f) || attr.isLinkToCustomHitDetector);
		 
		// A mob lying knocked down takes no new reaction from ground hits, only the hit flash, and
		// nothing at all while blocking.
		if (_charState == eCharState.e_Hit_Knockdowned && _knockdownStandUp == false && isPushedBack_air == false) {
			if (_isLastAttackBlocked == false) {
				StopCoroutine("UpdateCharHitColor");
				StartCoroutine("UpdateCharHitColor", attr);
				StopCoroutine("WaitForHitEffectEnd");
				StartCoroutine("WaitForHitEffectEnd");
			}
			return;
		}
		

		if (false == _isLastAttackBlocked && false == aiContext._isWarping) {
			StopCoroutine("UpdateCharHitColor");
			StartCoroutine("UpdateCharHitColor", attr);
			StopCoroutine("WaitForHitEffectEnd");
			StartCoroutine("WaitForHitEffectEnd");
		
			// A hit during stand-up does not restart the hit state; it gets the light
			// Process_HitReaction.
			bool justStandUp = (_charState == eCharState.e_Hit_Knockdowned && _knockdownStandUp == true);
			if (isGotoHitState && justStandUp == false) {
				
				StopCoroutine("Process_AIStateIdle");
				StopCoroutine("Process_AIStateChase");
				StopCoroutine("Process_AIStateAttack");
				ResetAIAttackState();

				StopCoroutine("Process_AIStateHit");
				// Faces the attacker: the mob is turned 180 degrees from the push direction.
				transform.rotation = Quaternion.Euler(0f, 180f + pushRotation, 0f);				
				StartCoroutine("Process_AIStateHit", attr);
			}
			else if (null != attacker) {
				StartCoroutine(Process_HitReaction(false));
			}
		}

		bool isKnocked = IsKnockdowned();
		// A normal push needs the mob upright, not warping and not already being pushed. The
		// second branch lets negative-distance (air) pushes through even when knocked down or
		// already pushed.
		if (isKnocked == false && isPushedBack && (false == aiContext._isWarping) && (false == _isPushedByHit)) {
			TorchCharacterController attackerController = attacker.GetComponent<TorchCharacterController>();
			if (null != attackerController) {
				StopCoroutine("Process_PushByHit");
				_pushBackList.Clear();

				uint attackerId = attackerController.GetObjectId();
				PushBackContext pushContext = new PushBackContext(attackerId, pushRotation, attr.pushBackDist, attr.pushBackDuration, transform);
				if (false == _pushBackList.ContainsKey(attackerId)) {
					_pushBackList.Add(attackerId, pushContext);
				}
				StartCoroutine("Process_PushByHit", attacker);
			}
		} else if(attr.pushBackDist < -0.01f && isPushedBack && (false == aiContext._isWarping)) {
				TorchCharacterController attackerController = attacker.GetComponent<TorchCharacterController>();
				
				if (null != attackerController) 
				{
					StopCoroutine("Process_PushByHit");
					_pushBackList.Clear();
					
					uint attackerId = attackerController.GetObjectId();
					PushBackContext pushContext = new PushBackContext(attackerId, pushRotation, attr.pushBackDist, attr.pushBackDuration, transform);
					if (false == _pushBackList.ContainsKey(attackerId)) 
					{
						_pushBackList.Add(attackerId, pushContext);
					}
					StartCoroutine("Process_PushByHit", attacker);
				}
		}

		
		
		// Elemental effects start only on unblocked hits whose attribute has an element and asks
		// to start it.
		if (false == _isLastAttackBlocked && attr._elementalType != TorchElementalonManager.HittedEffect.eNone && attr._isStartElemental) {
			SetElementalAttr(attacker, attr);
		}
	}

	/// <summary>
	/// Offline, the elemental tick damage is the attacker's CalcAttack of the effect value rounded;
	/// online it is 0. The base class then applies the element.
	/// </summary>
	protected override bool SetElementalAttr(Transform attacker, HitStatusAttr attr) {
		if (null == attacker)
			return false;
		
		TorchCharacterController attackerController = attacker.GetComponent<TorchCharacterController>();
		if (null == attackerController)
			return false;

		if (Network.Instance._offlineMode) {
			_elementalAttackerContext.damage = attackerController.CalcAttack((int)(attr._elementalContext._elementalAffectVal + 0.5f));
		}
		else {
			_elementalAttackerContext.damage = 0;
		}

		_elementalAttackerContext.attr = attr;
		
		return base.SetElementalAttr(attacker, attr);
	}

	/// <summary>
	/// Chooses and plays the hit clip for the attribute: air launch, linked air hit, knockdown or
	/// standing. It stretches the clip to cover any hit lock and blends back to idle. The strategy
	/// is told when the hit state ends.
	/// </summary>
	private IEnumerator Process_AIStateHit(HitStatusAttr attr)  {
		bool isKnockdowned 	= attr.isKnockdowned;
		bool isGotoAirHit	= attr.isGotoAirHitState;
		// Without a standing hit clip, a non-knockdown hit goes straight back to idle. Without a
		// knockdown clip, a knockdown hit is treated as a standing hit.
		if (isKnockdowned == false && null == _animContext.hit_standingAnim) {
			StartCoroutine("Process_AIStateIdle");
			yield break;
		}
		else if (isKnockdowned && null == _animContext.hit_knockdownAnim) {
			isKnockdowned = false;
		}

		StopCoroutine("Process_AIStateSpawn");
		ResetSpawnState();
		
		_moveSpeed = 0f;
		aiState = AIState.AckEnemy_Hit;

		float hitAnimSpeed = 1f;
		_knockdownStandUp = false;

		string hitAnimName = null;
		
		// Launches into the air only from the ground and only when a flying clip exists. Root
		// motion is off for the launch.
		if (isGotoAirHit && IsAirHitState() == false && (null != _animContext.hit_flyingAnim)) {
			_charState 		= eCharState.e_Hit_Flying;
			hitAnimName 	= _animContext.hit_flyingAnim.name;
			hitAnimSpeed	= _animContext.hitFlyAnimPlayRate;

			if (Network.Instance._offlineMode) {
				// Offline, consecutive multi-hits from the local PC vary the launch speed:
				// multi-hit index 4 gives 4 % 3 = 1, which is factor 0.8.
				float[] multiHitSpeedMultToNextHitMotion = new float[] {1f, 0.8f, 0.9f};
				if (null != _currAttacker) {
					TorchPCLocalController localPCController = _currAttacker.GetComponent<TorchPCLocalController>();
					if (null != localPCController) {
						int multiHitIndex = localPCController.GetCurrentMultiHitIndex();
						if (multiHitIndex >= 0) {
							hitAnimSpeed *= multiHitSpeedMultToNextHitMotion[multiHitIndex % 3];
						}
					}
				}
			}
			
			_applyRootMotion = false;
		}
		else {
			bool bLinkedWithAirHit = false;
			// A hit links to the air combo when the local PC lands it before the current air clip
			// leaves its hittable interval. For other attackers the server's air flag decides.
			if (IsAirHitState()) {
				if (_currAttacker == ObjectManager.Instance.GetLocalPC()) {
					if (_charState == eCharState.e_Hit_Flying) {
						float currAnimTime = animation[_animContext.hit_flyingAnim.name].time;
						if (currAnimTime < _animContext._hitFlyHittableInterval._end)
							bLinkedWithAirHit = true;
					}
					else if (_charState == eCharState.e_Hit_Air) {
						float currAnimTime = animation[_animContext.hit_airAnim.name].time;
						if (currAnimTime < _animContext._hitAirHittableInterval._end)
							bLinkedWithAirHit = true;
					}
				}
				else {
					bLinkedWithAirHit = _isNetRecvAirState;
				}
				_applyRootMotion = true;
			}
			else {
				_applyRootMotion = isKnockdowned;
			}

			if (bLinkedWithAirHit) {
				_charState 		= (isKnockdowned ? eCharState.e_Hit_AirKnockback : eCharState.e_Hit_Air);
				hitAnimName 	= (isKnockdowned ? _animContext.hit_airknockbackAnim.name : _animContext.hit_airAnim.name);
				hitAnimSpeed	= (isKnockdowned ? _animContext.hitAirKnockbackAnimPlayRate : _animContext.hitAirAnimPlayRate);
			}
			else {
				_charState 		= (isKnockdowned ? eCharState.e_Hit_Knockdowned : eCharState.e_Hit_Standing);
				hitAnimName 	= (isKnockdowned ? _animContext.hit_knockdownAnim.name : _animContext.hit_standingAnim.name);
				hitAnimSpeed	= (isKnockdowned ? _animContext.hit_knockdownAnimPlayRate : _animContext.hit_standingAnimPlayRate);
			}
		}
		
		AnimationState hitAnimState = animation[hitAnimName];
		// About 30% of ground knockdowns use a random extra knockdown clip instead.
		if (isKnockdowned && false == isGotoAirHit && _extraHitKnockdownAnims.Length > 0 
			&& Random.Range(0f, 1f) > 0.7f) {
			hitAnimState = animation[_extraHitKnockdownAnims[Random.Range(0, _extraHitKnockdownAnims.Length)].name];
		}
		
		hitAnimState.layer 	= 1;
		hitAnimState.time 	= 0f;
		hitAnimState.speed 	= (hitAnimSpeed == 0 ? 1f : hitAnimSpeed);

		// Spreads hit speeds by object id so grouped mobs don't react in sync: id 13 gives 13 % 6
		// = 1, which is factor 0.9, and the range is 0.8 to 1.3.
		float animSpeedSpreadRate = 0.8f + _objectId % 6 * 0.1f;
		hitAnimState.speed *= animSpeedSpreadRate;
		float saveHitAnimSpeed = hitAnimState.speed;
		float blendOutTime = 0.25f;
		float hitPlayLength = hitAnimState.length - blendOutTime;

		animation.CrossFade(hitAnimState.name, 0.1f, PlayMode.StopAll);

		_hitStateLockDuration = attr.hitLockDuration;
		_isHitLinkedToCustomHitDetector = attr.isLinkToCustomHitDetector;
		_hitLinkLockEndTime = attr.linkEndAttackAnimTime;
		// A lock longer than the playable length slows the clip to fill it. A 1.25 s clip has 1.0
		// s playable; at speed 1 with a 2 s lock the ratio is 2, the speed 0.5 and the wait 2 s.
		if (_hitStateLockDuration > 0f && _hitStateLockDuration > hitPlayLength) {
			float ratio = _hitStateLockDuration / hitPlayLength;
			hitAnimState.speed = hitAnimState.speed/ratio;
			yield return new WaitForSeconds(hitPlayLength / hitAnimState.speed);
			hitAnimState.speed = saveHitAnimSpeed;
		}
		else {
			yield return new WaitForSeconds(hitPlayLength / hitAnimState.speed);
		}
		
		// Marks the knocked-down mob as standing up during the blend back to idle, which HitEffect
		// checks.
		_knockdownStandUp = isKnockdowned;

		if (IsOwnedByLocalPC()) {
			Network.Instance.SendSyncPosRotReq(GetObjectId(), transform.position, transform.rotation, true);
		}
		

		// The 0.25 s blend is clip time, so it is divided by the hit clip's current speed.
		float adjustedBlendOutTime = blendOutTime / hitAnimState.speed;
		animation[_animContext.idleAnim.name].time = 0f;
		animation.CrossFade(_animContext.idleAnim.name, adjustedBlendOutTime, PlayMode.StopAll);
		yield return new WaitForSeconds(adjustedBlendOutTime);
		hitAnimState.weight = 0f;
		_applyRootMotion = false;
		_hitStateLockDuration = 0f;
		_isHitLinkedToCustomHitDetector = false;
		if (null != _aiStrategy) {
			_aiStrategy.EndHitState(attr);
		}
		_knockdownStandUp = false;

		StartCoroutine("Process_AIStateIdle");
	}

	/// <summary>
	/// Processes a hit from a non-character object. The push direction runs from the attacker to
	/// the mob, and skill index 0 is sent. Online the hit is reported, and HitEffect runs with
	/// index -1 so GetResistPriority uses only base values.
	/// </summary>
	public override bool ProcessHit_Local_ByObj(Transform attacker, int damage, HitStatusAttr applyAttr) {
		Vector3 pushDir = transform.position - attacker.position;
		pushDir.y = 0f;
		Quaternion pushRot = Quaternion.LookRotation(pushDir);
		
		if (base.ProcessHit_Local(attacker, 0, 0, 0, damage, applyAttr, false, false, attacker.position, pushRot.eulerAngles.y) == false) {
			return false;
		}
		
		if (Network.Instance._offlineMode == false) {
			
			Network.Instance.SendHitReq(attacker.GetComponent<TorchCharacterController>(), this
				, 0, 0, 0, pushRot.eulerAngles.y, false, 1f, Vector3.zero, 0, false, true, true);
		}
		
		HitEffect(attacker, -1, applyAttr, pushRot.eulerAngles.y, false, false);
		return true;
	}

	/// <summary>
	/// Offline only. It first checks the block window, then a fresh block roll, then armor
	/// reduction: damage 100 with armor 25 becomes (int)(100 * 100 / 150 + 0.5) = 67. Critical hits
	/// are then scaled, by the PC critical multiplier for the local PC or by 2 for other attackers.
	/// </summary>
	protected override void CalcDamage(Transform attacker, ref int damage, ref bool isCritical, HitStatusAttr attr) {
		if (false == Network.Instance._offlineMode) {
			return;
		}
		
		if (_isLastAttackBlocked && _currAttackBlockTime < _attackBlockDuration) {
			damage = 0;
			return;
		}

		float rand = 0.01f * Random.Range(0, 100);
		if (rand < aiContext.prob_BlockAttack) {
			damage = 0;
			_isLastAttackBlocked = true;
			_currAttackBlockTime = 0;
			return;
		}
		_isLastAttackBlocked = false;
		
		// calc damage reduction (armor)
		damage = (int)(damage * 100.0f / (100.0f + 2 * _armor) + 0.5f);
		
		if (damage < 0) {
			damage = 0;
		}

		if (ObjectManager.Instance.GetLocalPC() == attacker) {
			if (isCritical) {
				damage = (int)(damage * PridaRix.ZensaDexData.CritDmg + 0.1f);
			}
			TorchPCLocalController attackerController = attacker.GetComponent<TorchPCLocalController>();
			// The local PC's rage mode multiplies damage by its rage damage rate after the
			// critical scaling.
			if(attackerController.IsRageMode()){
				damage = (int)(damage * attackerController.GetRageDmgRate() + 0.1f);
			}
		}
		else {
			//Mob
			if (isCritical) {
				damage *= 2;
			}
			
		}
	}

	/// <summary>
	/// Offline, damage is _attack times skillPer percent, truncated: _attack 200 and 150 gives 300.
	/// Online it returns 0, since damage comes from the server.
	/// </summary>
	public override int CalcAttack(int skillPer) {
		if (Network.Instance._offlineMode) {
			float per = skillPer / 100f;
			int damage = (int)(_attack * per);
			return damage;
		}
		return 0;
	}

	/// <summary>
	/// Ends an interrupted spawn: shows the meshes, finishes the collider and shadow setup, and
	/// turns the spawn effect off.
	/// </summary>
	private void ResetSpawnState() {
		showAllSkinnedMeshes(true);
		DoAfterSpawnAnimation();
		ShowSpawnEffect(false);
	}

	/// <summary>
	/// Lets the strategy and then the base class reject the hit. Without an attacker, the mob dies
	/// offline at zero HP. For the local PC it adds camera shake, the online hit report and the hit
	/// sound. HitEffect runs only for PC attackers.
	/// </summary>
	public 	override bool ProcessHit_Local(Transform attacker, uint skillIndex, uint comboIndex, uint hitDetectIndex, int damage
				, HitStatusAttr applyAttr, bool isProjectile, bool isCritical
				, Vector3 skillStartPos, float skillStartRotY) {
		if (null != _aiStrategy && _aiStrategy.ProcessHit_Local(attacker, skillIndex, comboIndex, hitDetectIndex, damage, applyAttr
                                                                                    , isProjectile, isCritical, skillStartPos, skillStartRotY) == false) {
			return false;
		}

		if (base.ProcessHit_Local(attacker, skillIndex, comboIndex, hitDetectIndex, damage, applyAttr, isProjectile, isCritical, skillStartPos, skillStartRotY) == false) {
			return false;
		}

		if (null == attacker) {
			if (Network.Instance._offlineMode && (int)_currHP <= 0) {
				Kill(null, transform.position + transform.forward);
			}
			return false;
		}


		TorchPCLocalController local = attacker.GetComponent<TorchPCLocalController>();
		if (null != local) {
		
			// The shake fires for rage-mode hits or the third combo step (index 2) of skill 0,
			// never for a Berserker attacker.
			bool showCamShake = ((local.IsRageMode() ||
				skillIndex == 0 && comboIndex == 2) &&
				local.GetObjectType() != TorchRaceContext.eRaceID.e_Berserker);
			if (showCamShake) {
				if (null != _camController) {
					_camController.ShakeCamera_iTweenPath("Critical", 0.45f, 0f);
				}
			}
			
			if (Network.Instance._offlineMode == false) {
				float hitPowerRatio = 1f;
				// A charge skill reports its final charge ratio as the hit power; otherwise the
				// power is 1.
				if (skillIndex != uint.MaxValue && local._skillList[skillIndex]._chargeContext._isChargeSkill) {
					hitPowerRatio = local._skillList[skillIndex]._chargeContext._finalChargeRatio;
				}
				
				bool	bIsLinkedWithAirAttack	= applyAttr.isGotoAirHitState || IsAirComboHittable();

				Network.Instance.SendHitReq(local, this
				                        , skillIndex, comboIndex, hitDetectIndex
				                        , skillStartRotY, isCritical, hitPowerRatio, Vector3.zero, 0, bIsLinkedWithAirAttack, true, true);
			}

			int multiIndex = local.GetCurrentMultiHitIndex();
			// The hit sound plays only for the first three multi-hit steps of unblocked hits.
			if (multiIndex < 3 && _isLastAttackBlocked == false) {
				PlayHitSound(attacker, (int)skillIndex, multiIndex);
			}
		}

		TorchPCSimulatedController simulated = attacker.GetComponent<TorchPCSimulatedController>();
		if (null != local || null != simulated) {
			HitEffect(attacker, (int)skillIndex, applyAttr, skillStartRotY, false, false);
		}
		return true;
	}

	/// <summary>
	/// Records the server's air-hit flag for the next Process_AIStateHit, after the strategy has
	/// had a chance to veto.
	/// </summary>
	public override bool ProcessHit_Simulated(Transform attacker, Vector3 attackPos, uint skillIndex, uint comboIndex, uint hitDetectIndex
                                              , obritia.Game.DamageNoti.TargetInfo targetInfo) {
		Vector3 targetPos = Network.ToVector(targetInfo.pos);
		Vector3 resultPos = Network.ToVector(targetInfo.resultPos);
		
		if (null != _aiStrategy && _aiStrategy.ProcessHit_Simulated(attacker, attackPos, skillIndex, comboIndex, hitDetectIndex, targetInfo) == false) {
			return false;
		}

		_isNetRecvAirState = targetInfo.isAirHit;

		return base.ProcessHit_Simulated(attacker, attackPos, skillIndex, comboIndex, hitDetectIndex, targetInfo);
	}

	/// <summary>
	/// Layer 20 and ClampForever hold the last death pose over every other clip until the mob is
	/// destroyed.
	/// </summary>
	private void PlayDeathAnim(string animName) {
		animation[animName].layer = 20;
		animation[animName].wrapMode = WrapMode.ClampForever;
		animation.CrossFade(animName, 0.1f, PlayMode.StopAll);
	}

	public void ClearItemDropList() {
		listItemDropGroups.Clear();
	}
	
	/// <summary>
	/// Appends groups to the drop list that PlayCharDeath drops on the ground; null is ignored.
	/// </summary>
	public void AddItemDropList(TorchItemDef.ItemDropGroup[] itemDrops) {
		if (itemDrops == null) {
			return;
		}

		foreach (TorchItemDef.ItemDropGroup group in itemDrops) {
			listItemDropGroups.Add(group);
		}
	}

	/// <summary>
	/// Clears combat links, hides UI, stops summon and warp, plays sounds and drops items. It then
	/// runs a flying or standing death clip, fades or waits out _deathDissolveTime, and destroys
	/// the character after stopping every coroutine.
	/// </summary>
	private IEnumerator PlayCharDeath(Vector3 attackerPos) {
		_charState = eCharState.e_Dead;
		
		_currTarget = null;
		_isPushedByHit = false;

		TurnOffElementalEffects();
		StopAllElementalAffects();

		TorchPCLocalController pcController = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
		// If the local PC was targeting this mob, it picks a new automatic target.
		if (null != pcController && pcController.GetMainTarget() == transform) {
			pcController.SetAutoTarget();
		}
		
		if (null != _blockEffect) {
			_blockEffect.gameObject.SetActiveRecursively(false);
		}
		_uiController.HideMobHP(transform);

		StopCoroutine("Process_AIStateSummon");
		StopCoroutine("Process_Warp");
		ResetWarpState();
		summonContext.Clear();

		if (_deadSoundClips.Length > 0) {
			PlaySound(_deadSoundClips[Random.Range(0, _deadSoundClips.Length)], 1f);
		}

		if (listItemDropGroups.Count > 0) {
			TorchItemManager.Instance.DropItemToGround(listItemDropGroups.ToArray(),
													   transform.position, 
			                                           Mathf.Max(transform.collider.bounds.size.z, 1.8f),
			                                           transform.rotation,
			                                           60f);
		}
		
		float deadAnimBlendOutTime = _animContext.deadAnimBlendOutTime;

		float deathDelaySec = aiContext._deathDissolveTime;
		
		// The flying death needs a flying clip and a mob that is not knocked down.
		bool bDeadWithFly = (null != _animContext.dead_FlyAnim && (IsKnockdowned() == false));

		string deadAnimName;

		if (bDeadWithFly) {
			aiState = AIState.Dead_Flying;
			Vector3 attackDir = transform.position - attackerPos;
			attackDir.y = 0f;
			// Faces the attacker so that a backward flying clip carries the body away from it.
			transform.rotation = Quaternion.LookRotation(-attackDir);

			// About 25% of flying deaths use a random extra death clip instead.
			if (_extraDieAnims.Length > 0 && Random.Range(0f, 1f) > 0.75f) {
				deadAnimName = _extraDieAnims[Random.Range(0, _extraDieAnims.Length)].name;
			} else {
				deadAnimName = _animContext.dead_FlyAnim.name;
			}
			_applyRootMotion = true;
			animation[deadAnimName].speed = _animContext.deadAnimPlayRate;
			PlayDeathAnim(deadAnimName);
			float duration = (animation[deadAnimName].length - deadAnimBlendOutTime) / _animContext.deadAnimPlayRate;
			if (duration > 0f) {
				yield return new WaitForSeconds(duration);
			}
			
			_applyRootMotion = false;
			_isEasingOutRootMotion = true;
		}
		else {
			aiState = AIState.Dead_Normal;

			deadAnimName = _animContext.dead_standingAnim.name;
			animation[deadAnimName].speed = _animContext.deadAnimPlayRate;
			PlayDeathAnim(deadAnimName);
			float deadStateDuration = (animation[deadAnimName].length - deadAnimBlendOutTime) / _animContext.deadAnimPlayRate;
			if (_deadCamshakeDelayTime > 0f && _deadCamshakeDelayTime < deadStateDuration) {
				yield return new WaitForSeconds(_deadCamshakeDelayTime);
				_camController.ShakeCamera_iTweenPath(_deadCamShakeName, _deadCamshakeDuration, 0f);
				yield return new WaitForSeconds(deadStateDuration - _deadCamshakeDelayTime);
			}
			else {
				yield return new WaitForSeconds(deadStateDuration);
			}
		}
			
		
		// The dissolve fades _SliceAmount from 0 to 1 over _deathDissolveTime, keeping each mesh's
		// texture and colour.
		if (aiContext._deathDissolve && TorchQualitySetting.Instance.IsHighQuality()) {
			for (int i = 0; i < _skinnedMeshes.Length; ++i) {
				if (null == _skinnedMeshes[i])
					continue;
				
				Texture mainTex = _skinnedMeshes[i].renderer.material.mainTexture;
				Color mainColor = _skinnedMeshes[i].renderer.material.GetColor("_Color");
				_skinnedMeshes[i].renderer.material = TorchGlobalPrefabs.Instance._deathDissolveMat;
				_skinnedMeshes[i].renderer.material.mainTexture = mainTex;
				_skinnedMeshes[i].renderer.material.SetColor("_Color", mainColor);
			}

			float accumTime = 0f;
			while (accumTime < deathDelaySec) {
				for (int i = 0; i < _skinnedMeshes.Length; ++i) {
					if (null == _skinnedMeshes[i])
						continue;
					_skinnedMeshes[i].renderer.material.SetFloat("_SliceAmount", accumTime / deathDelaySec);
				}
				yield return null;
				accumTime += Time.deltaTime;
			}
		}
		else {
			yield return new WaitForSeconds(deathDelaySec);
		}

		if (null != _aiStrategy) {
			_aiStrategy.NotifyKillEnd();
		}
		
		turnOffAllInGameEffects();
		StopAllCoroutines();
		
		DestroyChar(transform, 0f);
	}

	/// <summary>
	/// Online entry point for a server-chosen attack. The pre-delay is clamped to at least 0.15, so
	/// 0.05 becomes 0.15, and any running attack is replaced.
	/// </summary>
	public void AttackTarget(uint skillIndex, bool critical, float preAttackDelay) {
		_isCurrAttackCritical = critical;
		_preAttackDelay = preAttackDelay;
		if (_preAttackDelay < 0.15f) {
			_preAttackDelay = 0.15f;
		}

		StopCoroutine("Process_AIStateAttack");
		StartCoroutine("Process_AIStateAttack", GetAttackContextBySkillIndex(skillIndex));
	}

	/// <summary>
	/// The local client owns this mob when the mob targets the local PC. It also owns it as room
	/// host when the mob has no target or targets a non-PC character.
	/// </summary>
	public bool IsOwnedByLocalPC() {
		
		if (_currTarget == ObjectManager.Instance.GetLocalPC()) {
			return true;
		}

		if (null == _currTarget && Network.Instance._roomContext.hostObjectId_ == ObjectManager.Instance.GetLocalPCObjectId()) {
			return true;
		}
		
		if (null != _currTarget && Network.Instance._roomContext.hostObjectId_ == ObjectManager.Instance.GetLocalPCObjectId()) {
			TorchCharacterController controller = _currTarget.GetComponent<TorchCharacterController>();
			if (null != controller) {
				if (false == controller._isPC) {
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Advances along _foundPath for one frame and returns true while it moved the mob, so Update
	/// skips direct movement. Stopping the chase, reaching the last waypoint or getting a clear
	/// line to the target drops the path.
	/// </summary>
	private bool UpdateChaseThruPath() {
		if (null == _pathFinderLogic || _isMoveAlongPath == false) {
			return false;
		}

		if (_isRunningInChaseState == false || _moveSpeed < 0.01f) {
			_foundPath = null;
			_currWayPointIndex = -1;
			_currPathFindingAccum = 0f;
			_isMoveAlongPath = false;
			if (IsOwnedByLocalPC()) {
				Network.Instance.SendSyncPosRotReq(GetObjectId(), transform.position, transform.rotation, false);
			}
			return false;
		}
		
		Vector3 nextWayPoint = _foundPath.vectorPath[_currWayPointIndex];
		float moveDistance = _moveSpeed * Time.deltaTime;
		Vector3 toNextWaypoint = nextWayPoint - transform.position;
		toNextWaypoint.y = 0f;
		Vector3 toNextWaypointAfterMove = nextWayPoint - (transform.position + moveDistance * transform.forward);
		toNextWaypointAfterMove.y = 0f;

		// A waypoint counts as reached within 0.03 * speed, which is 0.15 at speed 5. It also
		// counts when the next step would pass the waypoint, making the two vectors point in
		// opposite directions.
		float DIST_THRES_TO_WAY_POINT = 0.03f * _moveSpeed;
		if (toNextWaypoint.sqrMagnitude < DIST_THRES_TO_WAY_POINT*DIST_THRES_TO_WAY_POINT 
			|| Vector3.Dot(toNextWaypoint, toNextWaypointAfterMove) < -0.97f) {   	// 이동해도 dist thres에 들어가지 못할 경우

			++_currWayPointIndex;
			if (_currWayPointIndex == _foundPath.vectorPath.Length) {
				_currPathFindingAccum = 0f;
				_isMoveAlongPath = false;
				return false;
			}
			Vector3 nextNextWayPoint = _foundPath.vectorPath[_currWayPointIndex];

			Vector3 toNextNextWayPoint = nextNextWayPoint - transform.position;
			toNextNextWayPoint.y = 0f;
			
			transform.rotation = Quaternion.RotateTowards(transform.rotation, 
			                                              Quaternion.LookRotation(toNextNextWayPoint),
			                                              900f * Time.deltaTime);

			RaycastHit hitInfo;
			// A clear ray along the chase direction means direct movement works again, so the path
			// is dropped and position is synced. Otherwise the owner sends a move to the next
			// waypoint.
			if (false == Physics.Raycast(transform.position + 0.1f * Vector3.up, _currTargetDir,
			                             out hitInfo, _currTargetDir.magnitude,
			                             	 bgObjLayerMask | bgVerticalCollisionLayerMask | bgDynamicObstacleLayerMask)) {
				_foundPath = null;
				_currWayPointIndex = -1;
				_currPathFindingAccum = 0f;
				_isMoveAlongPath = false;
				if (IsOwnedByLocalPC()) {
					Network.Instance.SendSyncPosRotReq(GetObjectId(), transform.position, transform.rotation, false);
				}
				return false;
			}
			else {
				if (IsOwnedByLocalPC()) {
					Network.Instance.SendMoveReq(transform.position, _foundPath.vectorPath[_currWayPointIndex], _moveSpeed, GetObjectId());
				}
			}
		}
		else {
			transform.rotation = Quaternion.RotateTowards(transform.rotation, 
			                                              Quaternion.LookRotation(toNextWaypoint), 
			                                              900f * Time.deltaTime);
			transform.Translate(moveDistance * Vector3.forward);
		}

		return true;
	}

	/// <summary>
	/// Restarts the wait: the mob walks to syncVec once any hit or attack state has ended.
	/// </summary>
	public void SetActionEndSyncPos(Vector3 syncVec) {
		StopCoroutine("Process_ActionEndSync");
		StartCoroutine("Process_ActionEndSync", syncVec);
	}

	private IEnumerator Process_ActionEndSync(Vector3 targetPos) {
		while (IsHitState() || IsAttackState()) {
			yield return null;
		}
		aiState = AIState.AckEnemy_SyncAfterAction;
		_syncPos = targetPos;
	}

	/// <summary>
	/// Online, the owner sends a position sync every 30th frame while moving.
	/// </summary>
	private void updateMoveSync(float moveDelta) {
		if (Network.Instance._offlineMode)
			return;

		if ((Time.frameCount) % 30 == 0) {
			if (IsOwnedByLocalPC()) {
				Network.Instance.SendSyncPosRotReq(GetObjectId(), transform.position, transform.rotation, false);
			}
		}
	}

	/// <summary>
	/// Skips paused, dead and warping mobs. It then runs the block timer, target loss, pushback,
	/// sync walking, rotation toward the target, and chase movement with offline attack decisions.
	/// </summary>
	private void Update() {
		if (Time.timeScale < 0.01f) {
			return;
		}
		if (_charState == eCharState.e_Dead)
			return;

		if (aiContext._isWarping) {
			return;
		}

		if (_isLastAttackBlocked) {
			_currAttackBlockTime += Time.deltaTime;
		}

		if (aiState == AIState.AckEnemy_Chase_Run || aiState == AIState.AckEnemy_Attack) {
			if (null == _currTarget) {
				LostTarget();
				return;
			}
		}

		if (_isPushedByHit) {
			return;
		}
		
		
		// Walks toward the sync destination until within 1 unit, turning instantly, then returns
		// to Idle.
		if (aiState == AIState.AckEnemy_SyncAfterAction) {
			_currTargetDir = _syncPos - transform.position;
			_currTargetDir.y = 0f;
			if (_currTargetDir.sqrMagnitude > 1f) {
				transform.rotation = Quaternion.LookRotation(_currTargetDir);
				_moveSpeed = _moveSpeedFactor * _affect_SpeedModifier * _animContext.runSpeed;
				float moveDelta = _affect_SpeedModifier * _animContext.runSpeed * Time.deltaTime;
				if (animation[_animContext.runAnim.name].weight < 0.1f) {
					animation[_animContext.runAnim.name].speed = _animContext.runAnimPlayRate * _affect_SpeedModifier;
					animation.CrossFade(_animContext.runAnim.name, 0f, PlayMode.StopAll);
				}
				UpdateMove(moveDelta);
				return;
			}
			else {
				animation.CrossFade(_animContext.idleAnim.name, 0.1f);
				aiState = AIState.Idle;
			}
		}

		bool isChasing = (aiState == AIState.AckEnemy_Chase_Run); 
		

		if (null != _currTarget && aiState != AIState.AckEnemy_Hit) {
			_currTargetDir 		= _currTarget.transform.position - transform.position;
			_currTargetDir.y 	= 0f;

			if (isChasing) {
				Vector3 bias = Vector3.zero;
				// The sideways offset is 0.7 times the target distance, so a target 10 away is
				// aimed at a point 7 to the side, about 35 degrees off the straight line.
				if (_chaseDirBiasIdx == 1) { // move to left
					bias = Vector3.Cross(_currTargetDir, Vector3.up).normalized;
				}
				else if (_chaseDirBiasIdx == 2) { // move to right
					bias = Vector3.Cross(Vector3.up, _currTargetDir).normalized;
				}

				bias.y = 0f;
				_currTargetDir += 0.7f * _currTargetDir.magnitude * bias;
			}

			if (_currTargetDir.sqrMagnitude > 0.0001f) {
				bool canRotateAlways = false;
				// During an attack, rotation follows _allowRotationWhenAttack; otherwise only
				// cancelable states and idle-after-attack turn.
				if (aiState == AIState.AckEnemy_Attack) {
					if (_allowRotationWhenAttack) {
						canRotateAlways = true;
					}
				}
				else if (IsCancelableState() || aiState == AIState.AckEnemy_IdleAfterAttack) {
					canRotateAlways = true;
				}

				if (canRotateAlways) {
					float rotDelta = _animContext.rotateSpeed * Time.deltaTime;
					if (rotDelta > 0.0001f) {
						transform.rotation = Quaternion.RotateTowards(transform.rotation, 
						                                              Quaternion.LookRotation(_currTargetDir), 
						                                              _animContext.rotateSpeed * Time.deltaTime);
					}
				}
			}
		}

		if (isChasing) {
			// Eases the speed toward runSpeed at the speedSmoothing rate, then scales by the move
			// factor and the speed modifier.
			_moveSpeed = _moveSpeedFactor * _affect_SpeedModifier * Mathf.Lerp(_moveSpeed, _animContext.runSpeed, _animContext.speedSmoothing * Time.deltaTime);
			if (UpdateChaseThruPath()) {
				return;
			}

			if (Network.Instance._offlineMode) {
				if (_currTargetDir.sqrMagnitude < _minDistToTarget * _minDistToTarget) {
					_moveSpeed = 0f;
					animation.CrossFade(_animContext.idleAnim.name, 0.1f);
				}

				// Offline the mob decides at most once per interval, trying melee, then ranged,
				// then warp; the first that starts ends the running.
				float decisionInterval = _isLastAttackBlocked? 0.01f * aiContext.decisionInterval : aiContext.decisionInterval;
				if ((Time.time - _lastDecisionTime) >= decisionInterval) {
					_lastDecisionTime = Time.time;
					
					if (DoMeleeAttack()) {
						_isRunningInChaseState = false;
					}
					else if (DoRangeAttack()) {
						_isRunningInChaseState = false;
					}
					else if (DoWarpMove()) {
						_isRunningInChaseState = false;
					}
				}
			}
			
			if (_isRunningInChaseState && _moveSpeed > 0.01f) {
				float moveDelta = _moveSpeed * Time.deltaTime;
				UpdateMove(moveDelta);
				if (animation[_animContext.runAnim.name].weight < 0.1f) {
					animation.CrossFade(_animContext.runAnim.name, 0.1f);
				}
			}
		}
		else {
			_isMoveAlongPath 	= false;
		}
	}

	/// <summary>
	/// Moves forward when a ray the length of the step plus the collider's z extent is clear.
	/// Otherwise it asks for a path instead of moving.
	/// </summary>
	private void UpdateMove(float moveDelta) {
		RaycastHit hitInfo;
		if (false == Physics.Raycast(transform.position + 0.1f * Vector3.up, transform.forward,
		                             out hitInfo, moveDelta + transform.collider.bounds.extents.z,
		                             	 bgObjLayerMask | bgVerticalCollisionLayerMask | bgDynamicObstacleLayerMask)) {
			transform.Translate(moveDelta * Vector3.forward);
			updateMoveSync(moveDelta);
		}
		else {
			UpdatePathFinding();
		}
	}

	/// <summary>
	/// Stores the path, but only the owning client starts following it and sends the first
	/// waypoint; an error clears it.
	/// </summary>
	public void OnPathComplete(Pathfinding.Path p) {
		if (p.error) {
			_foundPath = null;
			_currWayPointIndex = -1;
			return;
		}
		_foundPath = p;
		if (_foundPath.vectorPath.Length > 0 && IsOwnedByLocalPC()) {
			Network.Instance.SendMoveReq(transform.position, _foundPath.vectorPath[0], _moveSpeed, GetObjectId());
			_isMoveAlongPath = true;
			_currWayPointIndex = 0;
		}
	}

	/// <summary>
	/// Called when the queued request is served. It clears the pending flag and restarts the 0.2 s
	/// throttle before asking Seeker for a path to the target.
	/// </summary>
	public void ProcessPathFinding() {
		_isReqPathFinding = false;
		_currPathFindingAccum = 0f;
		
		if (null != _currTarget) {
			_pathFinderLogic.StartPath(transform.position, _currTarget.transform.position, OnPathComplete);
		}
	}

	/// <summary>
	/// Requests at most one path per 0.2 s of blocked movement and none while one is pending.
	/// </summary>
	private void UpdatePathFinding() {
		_currPathFindingAccum += Time.deltaTime;
		if (null == _pathFinderLogic || _currPathFindingAccum < _pathFindingThreshold || _isReqPathFinding) {
			return;
		}

		TorchAIManager_Single.Instance.RequestPathFinding(GetObjectId());
		_isReqPathFinding = true;
	}

	/// <summary>
	/// Applies a local move and reverts to _prevPos if a ray along the move, plus the collider
	/// extent, hits background. _prevPos is updated by LateUpdate's floor snap.
	/// </summary>
	private void MoveWithCollisionCheck(Vector3 movement) {
		transform.Translate(movement, Space.Self);

		Vector3 pathDir = transform.position - _prevPos;
		pathDir.y = 0f;

		RaycastHit hitInfo;
		if (Physics.Raycast(_prevPos, pathDir.normalized, out hitInfo, 
		                    pathDir.magnitude + transform.collider.bounds.extents.z,
		                    	bgObjLayerMask | bgVerticalCollisionLayerMask | bgDynamicObstacleLayerMask)) {
			transform.position = _prevPos;
		}
	}

	/// <summary>
	/// Applies the root-motion delta. Unless forced, it only moves when the mob stays outside both
	/// colliders' combined extents and keeps the target ahead, so the mob stops at the target
	/// rather than passing it.
	/// </summary>
	private void ApplyRootMotion(bool forceApplyRootMotion) {
		_rootMotionComputer.ComputeRootMotion();
		Vector3 rootMotion = _rootMotionComputer.deltaPosition;

		if (null != _currTarget && false == forceApplyRootMotion) {
			TorchCharacterController target = _currTarget.GetComponent<TorchCharacterController>();
			Vector3 afterTargetDir = _currTarget.position 
									- (transform.position + transform.rotation * rootMotion);
			afterTargetDir.y = 0f;
			float distToTarget = _currTarget.collider.bounds.extents.z + base.collider.bounds.extents.z;
			if (afterTargetDir.sqrMagnitude >= distToTarget*distToTarget && Vector3.Dot(transform.forward, afterTargetDir) > 0f) {
				MoveWithCollisionCheck(rootMotion);
			}
		}
		else {
			MoveWithCollisionCheck(rootMotion);
		}
	}

	/// <summary>
	/// Applies root motion or, while easing out, zeroes the pelvis offset. While chasing, being
	/// pushed or applying root motion, it snaps onto the floor, or reverts to the last good
	/// position when there is no floor and no path.
	/// </summary>
	private void LateUpdate() {
		if (Time.timeScale < 0.01f) {
			return;
		}
		if (aiContext._isWarping) {
			return;
		}
		bool rootMotionApplied = false;
		if (_applyRootMotion) {
			if (null != _rootMotionComputer) {
				rootMotionApplied = true;

				bool forceApplyRootMotion = true;
				if (aiState == AIState.AckEnemy_Attack) {
					forceApplyRootMotion = _currAttackContext.forceApplyRootMotion;
				}
				ApplyRootMotion(forceApplyRootMotion);
			}
		}
		else if (null != _rootMotionComputer && _isEasingOutRootMotion) {
			Vector3 pelvisPos = _rootMotionComputer.pelvis.localPosition;
			pelvisPos.x = 0f;
			pelvisPos.z = 0f;
			_rootMotionComputer.pelvis.localPosition = pelvisPos;
		}

		UpdateHitLinkedPos();

		if (_isHitLinkedToCustomHitDetector) {
			_currPathFindingAccum = 0f;
			_isMoveAlongPath = false;
			return;
		}

		if (aiState == AIState.AckEnemy_Chase_Run
			|| _isPushedByHit
			|| rootMotionApplied) {
			RaycastHit hitInfo;
			if (GetFloor(out hitInfo)) {
				_floorConfirmationPos.x = transform.position.x;
				_floorConfirmationPos.y = hitInfo.point.y;
				_floorConfirmationPos.z = transform.position.z;
				transform.position = _floorConfirmationPos;
				_prevPos = _floorConfirmationPos;
			}
			else if (_isMoveAlongPath == false) {
				transform.position = _prevPos;
				_isMoveAlongPath = false;
			}
		}
	}

	/// <summary>
	/// Returns 0 when there is no target or the target has no character controller.
	/// </summary>
	public uint GetTargetObjectId() {
		if (null != _currTarget) {
			TorchCharacterController controller = _currTarget.GetComponent<TorchCharacterController>();
			if (null != controller) {
				return controller.GetObjectId();
			}
		}
		return 0;
	}

	/// <summary>
	/// Clears the hit-state flags that Process_AIStateHit leaves set when it is stopped early.
	/// </summary>
	private void ResetAIHitState() {
		_applyRootMotion 				= false;
		_knockdownStandUp 				= false;
		_hitStateLockDuration 			= 0f;
		_isHitLinkedToCustomHitDetector = false;
	}

	/// <summary>
	/// Drops the target, stops chase, attack and hit with their cleanup, and returns to idle.
	/// </summary>
	public void LostTarget() {
		_currTarget = null;

		StopCoroutine("Process_AIStateChase");
		StopCoroutine("Process_AIStateAttack");
		ResetAIAttackState();

		StopCoroutine("Process_AIStateHit");
		ResetAIHitState();
		StartCoroutine("Process_AIStateIdle");
	}

	/// <summary>
	/// Multiplies into every attack's current values, so repeated calls compound; Recycle restores
	/// the base values from the prototype.
	/// </summary>
	public void ApplyAttackSpeedAndDelayRate(float attackSpeedRate, float attackDelayRate) {

		foreach (AttackContext atkContext in aiContext.normalAttacks) {
			atkContext.attackAnimPlayRate *= attackSpeedRate;
			atkContext.attackDelay *= attackDelayRate;
		}
		
		foreach (AttackContext atkContext in aiContext.specialAttacks) {
			atkContext.attackAnimPlayRate *= attackSpeedRate;
			atkContext.attackDelay *= attackDelayRate;
		}
	}

	/// <summary>
	/// Keeps the run clip matched to the new speed: runSpeed 4 at rate 1 changed to 6 gives ratio
	/// 1.5 and rate 1.5.
	/// </summary>
	public void ApplyMoveSpeed(float moveSpeed) {
		float moveAnimRatio = moveSpeed / _animContext.runSpeed;
		_animContext.runSpeed = moveSpeed;
		_animContext.runAnimPlayRate *= moveAnimRatio;
	}

	/* PhaseTransition (begin) */

	public void StartPhaseTransit(int phaseIndex) {
		if (aiContext._currPhaseIndex >= phaseIndex) {
			TorchLogger.LogError(string.Format("invalid phase transit index. curr{0}, recv{1}", aiContext._currPhaseIndex, phaseIndex));
			return;
		}

		StopCoroutine("Process_AIPhaseTrans");
		StartCoroutine("Process_AIPhaseTrans", phaseIndex);
	}

	/// <summary>
	/// Jumps to a higher phase silently, swapping the idle and run clips without playing the
	/// transition clip.
	/// </summary>
	public void SyncPhaseTrans(int phaseIndex) {
		if (aiContext._currPhaseIndex >= phaseIndex) {
			return;
		}
		aiContext._currPhaseIndex = phaseIndex;

		PhaseTransContext ctx = aiContext.phaseContexts_[phaseIndex];
		_animContext.idleAnim = ctx._phaseIdleAnim;
		_animContext.runAnim = ctx._phaseMoveAnim;
	}

	/// <summary>
	/// Cancels idle, chase, attack and hit, switches to the phase's clips, and plays the transition
	/// clip with root motion. It blends to the new idle over the clip's last 0.2 s and then returns
	/// to idle.
	/// </summary>
	private IEnumerator Process_AIPhaseTrans(int phaseIndex) {
		StopCoroutine("Process_AIStateIdle");
		StopCoroutine("Process_AIStateChase");
		StopCoroutine("Process_AIStateAttack");
		ResetAIAttackState();
		
		StopCoroutine("Process_AIStateHit");
		ResetAIHitState();

		if (phaseIndex >= aiContext.phaseContexts_.Length) {
			TorchLogger.LogError(string.Format("the length of phase context{0} is smaller than phaseindex: {1}", aiContext.phaseContexts_.Length, phaseIndex));
			yield break;
		}
		
		aiState 					= AIState.PhaseTrans;
		aiContext._currPhaseIndex	= phaseIndex;
		PhaseTransContext ctx = aiContext.phaseContexts_[phaseIndex];

		_animContext.idleAnim = ctx._phaseIdleAnim;
		_animContext.runAnim = ctx._phaseMoveAnim;

		if (null != _aiStrategy) {
			_aiStrategy.StartPhaseTrans(ctx);
		}
		
		_applyRootMotion	= true;
		animation[ctx._phaseTransAnim.name].layer 		= 1;
		animation.CrossFade(ctx._phaseTransAnim.name, 0.1f, PlayMode.StopAll);
		float blendOutTime = 0.2f;
		yield return new WaitForSeconds(ctx._phaseTransAnim.length - blendOutTime);
		if (null != _aiStrategy) {
			_aiStrategy.EndPhaseTrans();
		}

		animation[_animContext.idleAnim.name].time = 0f;
		// Returns the transition clip to layer 0 so it no longer overrides the new idle.
		animation[ctx._phaseTransAnim.name].layer   = 0;
		animation.CrossFade(_animContext.idleAnim.name, blendOutTime, PlayMode.StopAll);
		yield return new WaitForSeconds(blendOutTime);
		
		_applyRootMotion    = false;

		StartCoroutine("Process_AIStateIdle");
	}

	/* PhaseTransition (end) */
}
