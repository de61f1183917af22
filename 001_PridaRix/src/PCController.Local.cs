/*
 * Sets up the locally controlled player character and its scene when a level starts. Awake hides
 * the illusion meshes and indicators and keeps the inspector rage-mode values. Start then builds
 * the input, potion, rage, joystick and status UI, sets lights, bloom and high-end objects by
 * quality setting, and loads skill data. It also applies save-data modifiers to the kept rage
 * values, tells the network that loading finished in PVP, time attack and boss raid, and sets
 * Inited. If the CharacterController component is missing, Start stops early and Inited stays
 * false. Process_ShowHelp pauses game time while the first-play help dialog exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PridaRix;
using obritia.Game;

// PC must have 'CharacterController.cs' component
public partial class TorchPCLocalController : TorchCharacterController
{
	public bool								_isJoystickMoveMode = true;
	private Vector3							_moveDirection = Vector3.zero;
	private Vector3							_moveDestPos = Vector3.zero;

	/// <summary>
	/// Start lowers this to 0.01 seconds in offline mode, so a held touch turns into continuous
	/// movement almost at once.
	/// </summary>
	public float							_intervalForContinuousMoveCheck = 0.55f; // 터치가 Down 상태가 된 후 이 시간 경과 후에도 Up 되지 않은 상태면 Continous Moving 상태 
	/// <summary>
	/// Sets the slot count of both melee victim arrays below, 15 entries each.
	/// </summary>
	private const int						MAX_TARGET_COUNT = 15;
	[HideInInspector]
	public CharacterTotalInfo				_info;

	public Transform						_moveDestIndicator;
	private float							_moveSpeed;
	private bool							_isMoveToIdleTransit;
	private Vector3							_targetDirection;
	private Vector3							_moveAmount;
	private CharacterController 			_charController;
	private Ray								_ray = new Ray();

	private bool							_isTouchStarted;
	private float							_currAccumForContinuosMove;
	private bool							_isJoystickInputEnabled;
	private Vector3							_joystickForwardDir = Vector3.zero;
	private Vector3							_joystickRightDir = Vector3.zero;
	private Vector2							_joystickFingerDownPos = Vector2.zero;
	/// <summary>
	/// Filled in Start with the full width and height of the UI camera view in world units; for
	/// example, orthographicSize 1 and aspect 1.5 give y = 2 and x = 3.
	/// </summary>
	private Vector2							_uiCamOrthographicSize = Vector2.zero;
	private int								_joystickFingerId = -1;
	private Vector2							_joystickImageSize = Vector2.zero;
	private Vector2							_joystickDirImageSize = Vector2.zero;
	private float							_moveSyncInterval = 0.5f;
	private float							_moveSyncIntervalPVP = 0.2f;
	private Vector3							_moveinputDirVec = Vector3.zero;
	private Vector2							_touchStartPos = Vector2.zero;
	private Transform						_targetPicked;
	private bool							_bTouchForPickingStart;
	private int								_currentMultiHitIndex = -1;

	// objects array
	public Transform[]						_illusionMeshes;
	public AudioClip[]						_damageSounds;
	public AudioClip[]						_dieSounds;

	// Weapon Trail
	public MeleeWeaponTrail					_leftWeaponTrail;
	public MeleeWeaponTrail					_rightWeaponTrail;

	// FX
	public Transform						_mainTargetIndicator;
	public Transform						_blockKnockdownEffectPrefab;
	private Transform						_blockKnockdownEffectParent;

	// STATUS
	private const int						ULTIMATE_SKILL_GROUPINDEX = (4);
	private Vector3							_targetDirVec;				// target direction
	private Quaternion						_toTargetDirRot;
	public int								_prevRageSleepMultiplier = 0;
	/// <summary>
	/// Start overwrites this inspector value with the copy kept in Awake minus
	/// ZensaDexData.DecRageReqCount, so edits made before Start do not last.
	/// </summary>
	public int								_rageModeEnterReqComboCnt = 24;
	public float							_rageModeDuration = 7.0f;
	/// <summary>
	/// Copies taken in Awake so that Start always adjusts from the inspector values and not from
	/// values changed earlier.
	/// </summary>
	private int								_saveInitialRageModeEnerReqComboCnt = 0;
	private float							_saveInitialRageModeDuration = 0f;
	private float							_lastRageAttackTime = 0.0f;
	private float							_lastHitTime = 0.0f;
	private int								_rageModeCurrComboCnt = 0;
	private float							_rageModeCurrAccumTime = 0.0f;
	public float							_rageSleepCheckTime = 10.0f; 
	public float							_rageSleepInterval = 0.5f;
	public int								_rageSleepMinusCnt = 1;
	private int								_maxRageComboCnt = 0;
	private bool							_isRageMode = false;
	private UIButton						_uiRageGauge;
	private SpriteAnimHandler				_uiRageGaugeFullAni;
	private SimpleSprite					_uiRageBgSprite;
	private SimpleSprite					_uiRageCombo_1;
	private SimpleSprite					_uiRageCombo_10;
	private SimpleSprite					_uiRageCombo_100;
	private Vector3							_uiRageCombo_1_LocalPos = Vector3.zero;
	private Vector3							_uiRageCombo_10_LocalPos = Vector3.zero;
	private Vector3							_uiRageCombo_100_LocalPos = Vector3.zero;
	private string 							_illusionAnimName;
	private Queue<TorchPCSkillTable.Skill_Illusion> _queueIllusions = new Queue<TorchPCSkillTable.Skill_Illusion>();
	
	//------------------------------------------------------------------
	public Transform		_assetGPUPreloader;

	private Transform		currAttacker		= null;
	private float			_hurtFlickerAccum	= 0;
	private float			_hurtFlickerInterval = 1.0f;
	private int				_hurtThresholdHP	= 0;
	private bool			_isChampionHitHurtFlicker = false;
	private Transform		_pcHurtUI			= null;

	// UI 관련 데이터 
	// Hp Mp Potion
	private Transform		_pcHPBarUI			= null;
	private Transform		_pcManaBarUI		= null;
	private Transform		_uiHPPotion			= null;
	private Transform		_uiMPPotion			= null;
	private SpriteText		_uiHPPotionCool		= null;
	private SpriteText		_uiMPPotionCool		= null;
	private float			_coolTimePotionUse	= 20.0f;
	private float			_currHPPotionCoolTime = 0.0f;
	private float			_currMPPotionCoolTime = 0.0f;

	private JoystickController _uiJoystickController = null;

	// Level / Exp
	private UIButton		_uiExpGauge			= null;
	private SpriteText		_uiCurrLevelText	= null;
	private bool			_inited				= false;
	/// <summary>
	/// Holds ten digit textures loaded as num_combo0 to num_combo9, so the list index equals the
	/// digit shown.
	/// </summary>
	private List<Texture2D> _uiComboCntTextures = new List<Texture2D>();
	/// <summary>
	/// A value of -1 means no skill is selected; GetCurrChargeRatio checks for it before indexing
	/// _skillList.
	/// </summary>
	private int				_selectedSkillIndex = -1;
	private Vector3			_projSkillTargetPos = Vector3.zero;
	private int				_skillInputIndex	= -1;
	private Vector3			_comboStartDir		= Vector3.zero;
	private int				_currMeleeComboInputIndex = -1;
	private int				_currMeleeComboIndex = -1;
	private int				_currProjectileComboInputIndex = -1;
	[HideInInspector]
	public	int				_currProjectileComboIndex	= -1;
	private Transform[]		_prevMeleeVictims	= new Transform[MAX_TARGET_COUNT];
	private Transform[]		_currMeleeVictims	= new Transform[MAX_TARGET_COUNT];
	public TorchPCSkillTable.Skill[] _skillList;
	private POINTER_INFO.INPUT_EVENT _prevInputEvt;
	private List<Transform>	_currHitDetects		= new List<Transform>();

	protected float			 _hpmpBarMat_LeftOffset = 0.24f;
	protected float			 _hpmpBarMat_RightOffset = 0.09f;
	protected float			 _expBarMat_LeftOffset = 0.295f;
	protected float			 _expBarMat_RightOffset = 0.09f;
	protected float			 _rageBarMat_LeftOffset  = 0.15f;
	protected float			 _rageBarMat_RightOffset = 0.31f;

	/// <summary>
	/// Slot i-1 holds the button named UI_SkillBtn_i; a slot stays null when that object is not
	/// found in the scene.
	/// </summary>
	private UIButton[]		 _skillBtns = new UIButton[5];
	private bool			 _isNeedToContinueNextCombo				= false;
	private bool			 _isAcceptableMoveInputInCombo			= false;
	private bool			 _isProjectileFired						= false;
	private bool			 _isNeedToContinueCharge				= false;
	private bool			 _isBlocking							= false;
	private UIButton		 _chargeGauge							= null;
	private float			 _charGaugeBarMat_TopOffset				= 0.1679f;
	private float			 _charGaugeBarMat_BottomOffset			= 0.07f;
	public Transform		_levelUpEffectPrefab;

	// regeneration 
	public float			 manaRegenRate							= 150.0f;
	private float			 _lastMoveSendTime						= 0.0f;
	private float			 _notUpdatedMana						= 0.0f;

	private bool			 _moveStucked							= false;
	private bool			 _isMoveAdjusting						= false;
	private Hashtable		 _owningItems							= new Hashtable();
	private TorchItemDef.ItemData		 _curBuffBall				= null;
	private float			 _curBuffBallElapsedTime				= 0f;
	private bool			 _isDeadAnimPlayed						= false;
	private bool			 _isDeadAnimPlayedRingOut				= false;

	private PCHitArg				_pcHitArg					= new PCHitArg();
	private ControllerColliderHit	_colliderHit				= new ControllerColliderHit();
	public GameResult				_gameResult					= new GameResult();
	
	//------------------------------------------------------------------

	public bool Inited { get { return _inited; } }
	
	//------------------------------------------------------------------
	public int		Exp				{ get { return (int)ZensaDexData.Exp; } }
	public int		Level			{ get { return (int)ZensaDexData.Level; } }

	//------------------------------------------------------------------
	protected override void Awake( )
	{
		// The base class Awake runs first; after it the illusion meshes are hidden, and Start
		// turns them on only briefly for the GPU preloader.
		base.Awake();

		// Illusion Mesh
		for( int i=0; i<_illusionMeshes.Length; ++i )
			_illusionMeshes[i].gameObject.active = false;

		// Start runs this cleanup again, so a listener added to the main camera between Awake and
		// Start is removed as well.
		removeAudioListenerAttachedToMainCamera();
		disableTargetIndicator( );
		disableMoveDestPosMarker( );
		SetDirArrowTarget(null);

		// RingOut 조건이 24인 경우에 clearImmortalObject 과정에서 
		// 디버그 로그에 Stack trace가 발생하기 때문에 초기값을 보관했다가 
		// 로딩이 끝난 후에 다시 적용하도록 함.
		_saveInitialRageModeEnerReqComboCnt = _rageModeEnterReqComboCnt;
		// Example: an inspector value of 24 with a DecRageReqCount of 4 becomes 20 in Start, and
		// the duration grows by AddRageDuration in the same way.
		_saveInitialRageModeDuration = _rageModeDuration;
	}
	//------------------------------------------------------------------
	public bool IsRageMode( )
	{
		return _isRageMode;
	}
	//------------------------------------------------------------------
	public float GetCurrChargeRatio( )
	{
		// Stays 0 unless all three checks in the next line pass.
		float ret = 0f;

		// The -1 check comes before the array access, so short-circuit evaluation keeps _skillList
		// from being indexed with -1.
		if( IsAttackState( ) && _selectedSkillIndex != -1 && _skillList[_selectedSkillIndex]._chargeContext._isChargeSkill )
		{
			ret = _skillList[_selectedSkillIndex]._chargeContext._finalChargeRatio;
		}

		return ret;
	}
	//------------------------------------------------------------------
	public float GetRageDmgRate( )
	{
		// Rate is 1.5 plus 0.01 for each combo at or past the entry count; with a requirement of
		// 24, combo 24 gives 1.51 and combo 30 gives 1.57, while combo 0 would give 1.27.
		int additionalCnt = _rageModeCurrComboCnt - _rageModeEnterReqComboCnt + 1;
		return 1.5f + additionalCnt*0.01f;
	}
	//------------------------------------------------------------------
	private void OnLevelWasLoaded( int level )
	{
		// Unity calls this after a scene loads; bloom on the main camera is turned off only in the
		// two named scenes.
		if( UnityEngine.Application.loadedLevelName == "JawDropper_Menu" ||
			UnityEngine.Application.loadedLevelName == "JawDropper_Start" )
		{
			MobileBloom bloom = UnityEngine.Camera.mainCamera.GetComponent<MobileBloom>();
			if( null != bloom )
			{
				bloom.SetActivateBloom( false );
			}
		}
	}
	//------------------------------------------------------------------
	private void removeAudioListenerAttachedToMainCamera()
	{
		// The component is looked up by its type name string, and nothing happens when none is
		// attached.
		Component component = Camera.mainCamera.GetComponent( "AudioListener" );
		if( null != component )
		{
			Object.Destroy( component );
		}
	}
	//------------------------------------------------------------------
	private void disableTargetIndicator()
	{
		_mainTargetIndicator.gameObject.active = false;
	}
	//------------------------------------------------------------------
	private void disableMoveDestPosMarker()
	{
		// Resets the marker under its current parent and stops its particle emitter.
		_moveDestIndicator.localPosition = Vector3.zero;
		_moveDestIndicator.particleEmitter.enabled = false;
	}
	//------------------------------------------------------------------
	private void detachMoveDestPosMarker()
	{
		// Start calls this right after the reset, so the marker is first placed at the character
		// and then left in world space.
		_moveDestIndicator.parent = null;
	}
	//------------------------------------------------------------------
	private void SetDirArrowTarget( Transform target )
	{
	}
	//------------------------------------------------------------------
	private void replaceInputUIBtns()
	{
		GameObject uiObj = null;
		// Only the assassin, archer and berserker races load a button prefab; any other race
		// leaves uiObj null and no buttons are created.
		switch( _objectType )
		{
			case TorchRaceContext.eRaceID.e_Assassin:	uiObj = Resources.Load( "UI_Assassin_InputBtns" ) as GameObject; break;
			case TorchRaceContext.eRaceID.e_Archer:		uiObj = Resources.Load( "UI_Archer_InputBtns" ) as GameObject; break;
			case TorchRaceContext.eRaceID.e_Berserker:	uiObj = Resources.Load( "UI_Berserker_InputBtns" ) as GameObject; break;
		}

		if( null != uiObj )
		{
			GameObject newObj = Object.Instantiate( uiObj, Vector3.forward, Quaternion.identity ) as GameObject;
			// The copy is parented to the UI controller with identity rotation and local position
			// one unit forward.
			newObj.transform.parent = _uiController.transform;
			newObj.transform.localRotation = Quaternion.identity;
			newObj.transform.localPosition = Vector3.forward;

			// Only direct children are visited, and each one that has an EZScreenPlacement is
			// placed on screen together with its children.
			for( int i=0; i<newObj.transform.childCount; ++i )
			{
				Transform child = newObj.transform.GetChild(i);
				EZScreenPlacement comp = child.GetComponent<EZScreenPlacement>();
				if( null != comp )
				{
					comp.PositionOnScreenRecursively();					
				}
			}			
		}
	}
	//------------------------------------------------------------------
	private void showHpMpPotionPanel()
	{
		// Each lookup is cached in a field, and any lookup that fails returns at once, leaving the
		// later potion setup undone.
		Transform parent = _uiController.transform.FindChild( "UI_PotionPanel" );
		if( null == parent )
		{
			TorchLogger.LogError( "Cannot find ui potion panel" );
			return;
		}

		// HP
		if( null == _uiHPPotion )
		{
			 _uiHPPotion = parent.FindChild( "UI_Potion_HP" );
			if( null == _uiHPPotion )
			{
				DebugConsole.LogWarning( "Can`t Find UI HPPotion" );
				return;
			}
		}

		if( null == _uiHPPotionCool )
		{
			 _uiHPPotionCool	= UnityUtil.FindChild(_uiHPPotion, "HPPotion_Cool").GetComponent<SpriteText>();
			if( null == _uiHPPotionCool )
			{
				DebugConsole.LogWarning( "Can`t Find UI HPPotion CoolTime Text" );
				return;
			}
			// The cooldown text starts hidden.
			_uiHPPotionCool.gameObject.SetActiveRecursively(false);
		}

		// MP
		if( null == _uiMPPotion )
		{
			_uiMPPotion = parent.FindChild( "UI_Potion_MP" );
			if( null == _uiMPPotion )
			{
				DebugConsole.LogWarning( "Can`t Find UI MPPotion" );
				return;
			}
		}

		if( null == _uiMPPotionCool )
		{
			 _uiMPPotionCool	= UnityUtil.FindChild(_uiMPPotion, "MPPotion_Cool").GetComponent<SpriteText>();
			if( null == _uiMPPotionCool )
			{
				DebugConsole.LogWarning( "Can`t Find UI MPPotion CoolTime Text" );
				return;
			}
			_uiMPPotionCool.gameObject.SetActiveRecursively(false);
		}

		// 설정값에 의해서 포션을 활성화/비활성화 처리함.
		if( JDConfig.Instance.IsPVP() ||
			JDConfig.Instance.IsUnlimitTower() || 
			JDConfig.Instance.IsBossRaid() )
		{
			// Potions are hidden in PVP, unlimited tower and boss raid, and shown in all other
			// modes.
			_uiHPPotion.gameObject.SetActiveRecursively(false);
			_uiMPPotion.gameObject.SetActiveRecursively(false);
		}
		else
		{
			_uiHPPotion.gameObject.SetActiveRecursively(true);
			_uiMPPotion.gameObject.SetActiveRecursively(true);

			// 포션 아이콘의 기능을 Script로 처리해줌.
			UIButton btnHPPotion = _uiHPPotion.GetComponent<UIButton>();
			if( null != btnHPPotion )
			{
				// The button calls the method by its name string, so renaming UsePotion_HP breaks
				// this link without a compile error.
				btnHPPotion.scriptWithMethodToInvoke = this;
				btnHPPotion.methodToInvoke = "UsePotion_HP";

				// 20초의 쿨타임이 발생하면 dectivate 되어서 이전 쿨타임의 남은 시간을 보여줄 수가 없기 때문에.
				// 무조건 활성화 해줌
				btnHPPotion.spriteText.gameObject.active = true;

				// 저장된 아이템 갯수와 아이콘 갯수 연동 
				JDSaveData_v1.PerItemInfo itemInfo = ZensaDexData.GetSelCharItem(TorchItemDef.ItemType.HealthPotion_Small);
				// A missing item record shows as a count of 0.
				uint itemCnt = itemInfo == null ? 0 : itemInfo.stackCount;

				btnHPPotion.Text = itemCnt.ToString();
			}

			UIButton btnMPPotion = _uiMPPotion.GetComponent<UIButton>();
			if( null != btnMPPotion )
			{
				btnMPPotion.scriptWithMethodToInvoke = this;
				// Bound by name in the same way as the HP potion button.
				btnMPPotion.methodToInvoke = "UsePotion_MP";
				
				// 20초의 쿨타임이 발생하면 dectivate 되어서 이전 쿨타임의 남은 시간을 보여줄 수가 없기 때문에.
				// 무조건 활성화 해줌
				btnMPPotion.spriteText.gameObject.active = true;

				// 저장된 아이템 갯수와 아이콘 갯수 연동 
				JDSaveData_v1.PerItemInfo itemInfo = ZensaDexData.GetSelCharItem(TorchItemDef.ItemType.ManaPotion_Small);
				uint itemCnt = itemInfo == null ? 0 : itemInfo.stackCount;

				btnMPPotion.Text = itemCnt.ToString();
			}
		}
	}
	//------------------------------------------------------------------
	private void showRageGaugeCountUI()
	{
		// The gauge lookup is cached, so later calls reuse the button found the first time.
		Transform RageBgParent = _uiController.transform.FindChild( "UI_RageGaugeBg" );
		if( null == _uiRageGauge )
		{
			Transform gaugeTrans = UnityUtil.FindChild( RageBgParent, "UI_RageGauge" );
			if( null != gaugeTrans )
				_uiRageGauge = gaugeTrans.GetComponent<UIButton>();
		}

		// PVP일때는 Rage게이지가 표시되지 않도록 한다.
		if( JDConfig.Instance.IsPVP() )
		{
			// In PVP the whole rage background is hidden; in other modes the gauge is emptied to
			// zero and hidden, but the background stays.
			RageBgParent.gameObject.SetActiveRecursively(false);
		}
		else
		{
			_uiRageGauge.TruncateRight( 0.0f );
			_uiRageGauge.gameObject.SetActiveRecursively(false);
		}

		// GameObject.Find only finds active objects, and this object is turned off right after it
		// is found.
		GameObject GaugeFullAni = GameObject.Find( "UI_RageGauge_FullAni" );
		if( null != GaugeFullAni )
		{
			_uiRageGaugeFullAni = GaugeFullAni.GetComponent<SpriteAnimHandler>();
			GaugeFullAni.active = false;
		}

		GameObject comboRoot = GameObject.Find( "UI_RageComboRoot" );
		if( null != comboRoot )
		{
			// Sprites are matched by exact name; the ones, tens and hundreds digit sprites also
			// keep their starting local positions.
			SimpleSprite[] sprties = comboRoot.GetComponentsInChildren<SimpleSprite>();
			for( int i=0; i<sprties.Length; ++i )
			{
				SimpleSprite sprite = sprties[i];
				if( sprite.transform.name == "RageComboBg" )
				{
					_uiRageBgSprite = sprite;
				}
				else if( sprite.transform.name == "RageCombo_1" )
				{
					_uiRageCombo_1 = sprite;
					_uiRageCombo_1_LocalPos = sprite.transform.localPosition;
				}
				else if( sprite.transform.name == "RageCombo_10" )
				{
					_uiRageCombo_10 = sprite;
					_uiRageCombo_10_LocalPos = sprite.transform.localPosition;
				}
				else if( sprite.transform.name == "RageCombo_100" )
				{
					_uiRageCombo_100 = sprite;
					_uiRageCombo_100_LocalPos = sprite.transform.localPosition;
				}
			}

			// The combo display starts hidden once its sprites are cached.
			comboRoot.SetActiveRecursively( false );
		}

		// 숫자 이미지 로딩
		if( null == _uiComboCntTextures || _uiComboCntTextures.Count == 0 )
		{
			// Loads digits only while the list is empty, so repeated calls do not add duplicates.
			for( int i=0; i<10; ++ i )
			{
				Texture2D tex = Resources.Load( "num_combo" + i.ToString() ) as Texture2D;
				_uiComboCntTextures.Add( tex );
			}
		}
	}
	//------------------------------------------------------------------
    private void showGoldGemScorePanel()
    {
        // In PVP the gold and gem panel is hidden, if it exists, and the death match display is
        // shown; in other modes the death match display is hidden.
        if( JDConfig.Instance.IsPVP() )
        {            
            // Pvp 모드인 경우 GoldGem 패널 비활성화 처리
            if( null != GoldGemBPController.Instance)
            {
                GoldGemBPController.Instance.gameObject.SetActiveRecursively( false );
            }
            DeathMatchContext.Instance.Show( true );
        }
        else
        {
            DeathMatchContext.Instance.Show( false );
        }
    }


	//------------------------------------------------------------------
	protected override void Start()
	{
		// Each weapon trail is set up only if one is assigned in the inspector.
		if( null != _leftWeaponTrail )
		{
			_leftWeaponTrail.Initialize();
		}

		if( null != _rightWeaponTrail )
		{
			_rightWeaponTrail.Initialize();
		}

		// Set before base.Start so the base setup sees this character as the player.
		_isPC = true;
		// The first move direction is the character's forward axis in world space.
		_moveDirection = transform.TransformDirection( Vector3.forward );
		
		_charController = GetComponent< CharacterController >( );
		// Returning here skips base.Start, all UI setup and the Inited flag.
		if( !_charController )
		{
			DebugConsole.LogError( "can`t find character controller component" );
			return; 
		}

		removeAudioListenerAttachedToMainCamera();
		disableTargetIndicator( );
		disableMoveDestPosMarker( );
		// Unlike Awake, Start also takes the move marker off the character.
		detachMoveDestPosMarker( );
		SetDirArrowTarget(null);
		ShowWeaponEffect( false );

		// The base Start runs after the player-specific reset and before any UI lookup below.
		base.Start();

		replaceInputUIBtns();

		_camController.SetGameCamera();

		// A character with no team gets the single-player team.
		if( _teamID == TorchCharacterController.TeamID.e_NONE )
		{
			_teamID = TorchCharacterController.TeamID.e_SingleTeam;
		}

		_camController.SetTarget( transform );
		
		// Registers this transform as a target for the single-player AI manager.
		TorchAIManager_Single.Instance.AddAITarget( transform );

		// UI
		// 스킬버튼
		string btnName = "UI_SkillBtn_";
		// Buttons 1 to 5 get empty text and this component's input delegate; only button 5 is
		// searched for a charge gauge child.
		for( int i=1; i<=5; ++i )
		{
			GameObject skillObj = GameObject.Find( btnName + i.ToString() );
			if( skillObj )
			{
				UIButton comp = skillObj.GetComponent<UIButton>();
				_skillBtns[i-1] = comp;
				comp.Text = string.Empty;
				comp.AddInputDelegate( this.OnDelegateSkillBtn );

				if( i == 5 )
				{
					Transform gaugeTrans = skillObj.transform.FindChild( "UI_ChargeGauge" );
					if( null != gaugeTrans )
						_chargeGauge = gaugeTrans.GetComponent<UIButton>();
				}
			}
		}

		// Hp/Mp 포션
		showHpMpPotionPanel();

        // 게임 모드별 GoldGem/Score UI 설정
        showGoldGemScorePanel();

		// Pause 버튼
		_uiController._btnPause.gameObject.SetActiveRecursively( true );
        
		// Level/Exp/Rank 표시
		initExpLevelStatus();

		// Hurt UI;		
		GameObject PCHurtObj = GameObject.Find( "UI_PCHurt" );
		// A missing hurt overlay only logs a warning, and _pcHurtUI stays null.
		if( null == PCHurtObj )
		{
			DebugConsole.LogWarning( "Can`t find GameObject : UI_PCHurt" );			
		}
		else
		{
			_pcHurtUI = PCHurtObj.transform;
			_pcHurtUI.gameObject.active = false;
		}

		// HiBar
		GameObject hpBarObj = GameObject.Find( "UI_HPBar" );
		if( null == hpBarObj )
		{
			DebugConsole.LogWarning( "Can`t find GameObject : UI_HPBar" );
		}
		else
		{
			_pcHPBarUI = hpBarObj.transform;
		}

		// MiBar
		GameObject manaBarObj = GameObject.Find( "UI_ManaBar" );
		if( null == manaBarObj )
		{
			DebugConsole.LogWarning( "Can`t find GameObject : UI_ManaBar" );
		}
		else
		{
			_pcManaBarUI = manaBarObj.transform;
		}
	  
		// init charater Lv , exp
		InitHpMpByLevel( );
		
		// AutoTarget Btn
		GameObject autoTargetObj = GameObject.Find( "UI_AutoTarget" );
		if( null == autoTargetObj )
		{
			DebugConsole.LogWarning( "Can`t Find UI AutoTargetBtn" );
		}
		else
		{
			Transform autoTargetBtnTrans = autoTargetObj.transform;
			UIButton btnAutoTarget = autoTargetBtnTrans.GetComponent<UIButton>();
			if( null != btnAutoTarget )
			{
				// The auto-target button calls SetAutoTarget by its name string.
				btnAutoTarget.scriptWithMethodToInvoke = this;
				btnAutoTarget.methodToInvoke = "SetAutoTarget";
			}
		}

		// JoyStick
		GameObject joystickObj = GameObject.Find( "UI_JoyStick" );
		Transform joystickTrans = null != joystickObj ? joystickObj.transform : null;
		if( null == joystickTrans )
		{
			DebugConsole.LogWarning( "Can`t Find UI Joystick Object" );
		}
		else
		{
			_uiJoystickController = joystickTrans.GetComponent<JoystickController>();
			// Keeps the joystick base and direction image sizes from the joystick component.
			_joystickImageSize = _uiJoystickController.GetJoystickSize();
			_joystickDirImageSize = _uiJoystickController.GetJoystickDirSize();

			// Ortho leftbottom이 y -0.5, x: aspect * -0.5 
			// Ortho righttop이 y 0.5, x : aspect * 0.5
			Camera uiCam = UIManager.instance.uiCameras[0].camera;
			// An orthographic camera's size is half the view height, so it is doubled, and the
			// width is that height times the aspect ratio.
			_uiCamOrthographicSize.y = 2.0f * uiCam.orthographicSize;
			_uiCamOrthographicSize.x = uiCam.aspect * _uiCamOrthographicSize.y;
		}

		// Rage Gauge
		showRageGaugeCountUI();

		if( Network.Instance._offlineMode ) 
			_intervalForContinuousMoveCheck = 0.01f;

		// Only the archer race starts the auto-target coroutine, which is started by its name
		// string.
		if( _objectType == TorchRaceContext.eRaceID.e_Archer )
			StartCoroutine( "Process_SetAutoTarget" );

		// NOTE:: Lighting 값 설정 
		TorchQualitySetting.Quality currentQualitySetting =	TorchQualitySetting.Instance.GetCurrSetting();

		TorchLightSetting lightSetting = ProtoLevelSceneHandler.Instance._lightSetting;
		Light curPropLight = gameObject.GetComponentInChildren<Light>();
		// Pixel lighting is used only at VeryHigh quality and only when the level's light setting
		// allows it.
		bool uselightPixelQuality = (currentQualitySetting == TorchQualitySetting.Quality.VeryHigh) && ( lightSetting._allowPixelLightForVeryHigh );

		// 캐릭터 붙어있는 Spot 라이트
		if( null != curPropLight )
		{
			// 맵마다 다른 Light 설정이 가능하다.
			curPropLight.renderMode = uselightPixelQuality ? LightRenderMode.ForcePixel : LightRenderMode.ForceVertex;
			curPropLight.intensity = uselightPixelQuality ? lightSetting._bgSpotPixelLightIntensity : lightSetting._bgSpotLightIntensity;
			curPropLight.range = uselightPixelQuality ? lightSetting._bgSpotPixelLightLightRange : lightSetting._bgSpotLightRange;
			curPropLight.color = lightSetting._bgSpotLightColor;

			// Performance Quality가 낮음이면 저사양 라이트 값 사용
			if( currentQualitySetting == TorchQualitySetting.Quality.Low )
			{
				// Low quality always turns the light on with the low-end values; other qualities
				// turn it on only when intensity and range both exceed 0.01.
				curPropLight.enabled = true;
				curPropLight.intensity = lightSetting._lowEndLightIntensity;
				curPropLight.range = lightSetting._lowEndLightRange;
			}
			else
				curPropLight.enabled = ( curPropLight.intensity > 0.01f ) && ( curPropLight.range > 0.01f );
		}

		// Directional 라이팅 
		Light[] directionalLights = UnityEngine.Camera.mainCamera.GetComponentsInChildren<Light>();
		// Lights under the main camera named BgDir_Light are treated as background light, and all
		// others as character light.
		for( int i=0; i<directionalLights.Length; ++i )
		{
			Light curLight = directionalLights[i];

			// 배경에서 오는 방향성 빛
			if( curLight.transform.name == "BgDir_Light" )
			{
				curLight.renderMode = LightRenderMode.ForceVertex;
				curLight.color = lightSetting._bgFarDirLightColor;
				curLight.intensity = lightSetting._bgFarDirLightIntensity;
				// Background directional light is off at Low quality.
				curLight.enabled = !( currentQualitySetting == TorchQualitySetting.Quality.Low );
			}
			// 캐릭터 방향성 빛 
			else
			{
				curLight.renderMode = LightRenderMode.ForceVertex; 
				bool itemFind = false;

				if( null != lightSetting._charClassLightSetting && lightSetting._charClassLightSetting.Length > 0 )
				{
					// The first class entry whose race matches this character sets color and
					// intensity; with no match the general character values are used.
					foreach( TorchLightSetting.CharClassLightSetting iterLightSetting in lightSetting._charClassLightSetting )
					{
						if( iterLightSetting._charClass == _objectType )
						{
							curLight.color = iterLightSetting._dirLightColor;
							curLight.intensity = iterLightSetting._dirLightIntensity;
							itemFind = true;
							break;
						}
					}
				}

				if( !itemFind )
				{
					curLight.color = lightSetting._charDirLightColor;
					curLight.intensity = lightSetting._charDirLightIntensity;
				}

				// At Low quality a near-zero character light is raised to 0.5 so the character is
				// not left unlit.
				if( currentQualitySetting == TorchQualitySetting.Quality.Low && curLight.intensity < 0.01f )
					curLight.intensity = 0.5f;
			}
		}

		// RangeObjUpdater. 
		TorchPCRangeBasedObjUpdater rangeBasedUpdater = gameObject.GetComponent<TorchPCRangeBasedObjUpdater>();
		if( null != rangeBasedUpdater )
		{
			// The range-based updater starts only if that component is on this object.
			rangeBasedUpdater.StartRangeUpdate();
		}

		// Bloom 
		MobileBloom bloom = UnityEngine.Camera.mainCamera.GetComponent<MobileBloom>();
		if( null != bloom )
		{
			bloom.intensity = lightSetting._bloomIntensity;
			bloom.threshhold = lightSetting._bloomThreshold;
			// Bloom is turned on only when the level's bloom intensity exceeds 0.01.
			bloom.SetActivateBloom( lightSetting._bloomIntensity > 0.01f ? true : false );
		}


		// HighQuality 전용 3D Object 삭제
		GameObject highEndEffectObj = GameObject.FindGameObjectWithTag( "pc_env_effect" );

		// Above Low quality the GPU preloader runs and the high-end effect follows the character;
		// at Low quality the high-end objects are destroyed.
		if( currentQualitySetting != TorchQualitySetting.Quality.Low )
		{
			if( null != _assetGPUPreloader )
			{
				// Illusion meshes are active only while the preloader runs and are hidden again
				// right after it.
				for( int i=0; i<_illusionMeshes.Length; ++i )
					_illusionMeshes[i].gameObject.active = true;

				_assetGPUPreloader.gameObject.active = true;

				AssetGPUPreLoader preLoader = _assetGPUPreloader.GetComponent<AssetGPUPreLoader>();
				if( null != preLoader )
				{
					preLoader.PreLoadObject( gameObject );
				}

				for( int i=0; i<_illusionMeshes.Length; ++i )
					_illusionMeshes[i].gameObject.active = false;
			}

			//------------------------------------------------------------------
			// HighEnd Effect 적용( Special Chacter ) 
			// 분신던지기 등 특정 스킬에서 Appea 됨.
			//------------------------------------------------------------------
			if( null != highEndEffectObj )
			{
				FollowParent followParent = highEndEffectObj.GetComponent<FollowParent>();
				if( null != followParent )
				{
					// The high-end effect is made to follow this character.
					followParent._parent = transform;
				}
			}
		}
		else
		{
			// Every object tagged highEndDeco is destroyed at once.
			GameObject[] highEndDecoObjs = GameObject.FindGameObjectsWithTag( "highEndDeco" );
			foreach( GameObject obj in highEndDecoObjs )
			{
				GameObject.Destroy( obj, 0.0f );
			}

			if( null != highEndEffectObj )
			{
				GameObject.Destroy( highEndEffectObj, 0.0f );
			}			
		}

		// Skill Data Init
		InitSkillList( );
		// Runs after the skill list is built, then the mana bar is updated and the attack speed
		// rate is applied.
		UpdateUI_Mana( );
		ApplyAttackSpeedRate();

		// GameResult Reset
		ResetGameResult();

		// init Rage Mode Status
		_rageModeEnterReqComboCnt = _saveInitialRageModeEnerReqComboCnt - ZensaDexData.DecRageReqCount;
		// Applies the save-data modifiers to the values kept in Awake; for example, 24 with
		// DecRageReqCount 4 gives 20 combos.
		_rageModeDuration = _saveInitialRageModeDuration + ZensaDexData.AddRageDuration;

		// set Idle Animation
		animation.Play( _animContext.idleAnim.name ); 

		// Load Complete Response
		if( JDConfig.Instance.IsPVP() || 
			JDConfig.Instance.IsTimeAttack() ||
			JDConfig.Instance.IsBossRaid() )
		{
			// PVP, time attack and boss raid tell the server that loading finished; PVP also
			// starts three seconds of invincibility.
			Network.Instance.SendLoadSceneCompleteReq();

			if( JDConfig.Instance.IsPVP() )
			{
				StartCoroutine( Process_ShowInvincible( true, 3f ) );
			}
		}

		// Set before the help coroutine or start message, so Inited is true while the help dialog
		// is open.
		_inited = true;

		// 최초 튜토리얼이 아직 플레이 되지 않은 경우
		if( ZensaDexData.GetTutorialPhase() == ZensaDexData.TutorialPhase.e_SinglePlay )
		{
			// On the single-play tutorial phase the tutorial advances and help is shown, and the
			// start message waits until the dialog closes; otherwise it is queued now.
			ZensaDexData.AdvanceTutorial();
			StartCoroutine( "Process_ShowHelp" );
		}
		else
		{
			TorchTitleMessage.Instance.Queue( TorchStringTable.Instance.GetString("game_start", true), 
				TorchTitleMessage.BackColor.e_Blue, 1.5f, false );
		}

		// Back button 설정 
		UIManager.instance.SetTopMostCtrl( null, new UIManager.OnTopMostCtrlChanged( OnClickBackButton ) );

		// charge skill button gauge default hide
		ShowChargeGaugeButton( 0f );

		// Runs last, after the high-end objects were destroyed and the resources loaded.
		Resources.UnloadUnusedAssets();
	}

	//------------------------------------------------------------------
	IEnumerator Process_ShowHelp()
	{
		// The wait runs on scaled time before the game is paused, so it still finishes.
		yield return new WaitForSeconds(0.8f);

		// With time scale 0, scaled-time waits stop, but yield return null below still resumes
		// each frame.
		Time.timeScale = 0.0f;

		// 도움말 보기
		GameObject helpPrefab = Resources.Load("Dialog_Help") as GameObject;
		GameObject dialogObj = UnityEngine.Object.Instantiate( helpPrefab ) as GameObject;
		dialogObj.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
		dialogObj.transform.localRotation = Quaternion.identity;
	 	
		// A destroyed Unity object compares equal to null, so the loop ends when the dialog is
		// closed and destroyed.
		while( null != dialogObj )
		{
			yield return null;
		}

		TorchTitleMessage.Instance.Queue( TorchStringTable.Instance.GetString("game_start", true), 
			TorchTitleMessage.BackColor.e_Blue, 1.5f, false );

		// Time scale is set to 1 and not to any value it had before the pause.
		Time.timeScale = 1.0f;
	}
}
