/*
 * Runs the menu scene as a stack of menu screens: Awake indexes the inspector-set menus by name,
 * and Start builds the starting stack from the menu name stored in JDConfig once login is
 * complete. ChangeMenu hides the current screen and pushes it onto _naviStack, or unwinds back to
 * a menu that is already open, while MenuBack destroys the top screen and shows the one below.
 * With an empty stack, a back request shows a shared exit dialog instead. The class also spawns,
 * places and dresses the local player character for the menu, inventory and character-select
 * screens, moving its layers between the world and UI cameras. It also starts scene loads into the
 * game and back, and shows gift and reward popups.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using obritia.Game;

#region SEARCH [ string offset = "7475A1" ]

/// <summary>
/// 메뉴 화면을 생성 파괴하는 스택형 구조
/// </summary>
public class MenuManager : MonoBehaviour
{
	private static MenuManager _instance = null;
	/// <summary>
	/// Looks the manager up in the scene on first access and caches it; returns null if no
	/// MenuManager exists, so callers must handle null.
	/// </summary>
	public static MenuManager Instance
	{
		get 
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(MenuManager)) as MenuManager;
				if (_instance == null)
				{
					return null;
				}
			}

			return _instance;
		}
	}

	/// <summary>
	/// One menu screen: its lookup name, the prefab (or the Resources path used to load it) and the
	/// live instance while the screen is open or stacked.
	/// </summary>
	[System.Serializable]
	public class MenuContext
	{
		public string		_menuName;
		public string       _prefabName;
		public GameObject   _prefab;
		/// <summary>
		/// Set at runtime by instantiateMenu and cleared by Destroy in MenuBack.
		/// </summary>
		[HideInInspector]	public GameObject   _obj;
	}

	/// <summary>
	/// Inspector-assigned menus; each _menuName must be unique because Awake adds them to a
	/// dictionary.
	/// </summary>
	public MenuContext[]    _menus = null;
	public GameObject       _backBoard = null;
	public GameObject       _env3DBackGround = null;
    public UIButton         _btnShop = null;
    public UIButton         _btnInven = null;
    public UIButton         _btnSkill = null;
    public UIButton         _btnChatting = null;
    public GameObject       _chatDialog = null;
	public GameNoticeDialog	_noticeDialog = null;
    public GameObject       _backButton = null;
	public GoldGemBPController	_goldGemBPController = null;

	public GameObject		_popupSel	= null;
	public bool				_eventTower		= false;
	public bool				_eventDeathMatch= false;
	public bool				_eventBossRaid	= false;
	public bool				_showModeNotice	= false;

    /// <summary>
    /// Name-to-menu lookup built in Awake; the IsIn… checks index it directly, so the named entries
    /// (main, roomlist, lobby, bossraid) must exist or the indexer throws.
    /// </summary>
    private Dictionary<string, MenuContext> _menuTable = new Dictionary<string, MenuContext>();
    /// <summary>
    /// Menus below the current one, hidden but not destroyed; _curMenu is never on the stack
    /// itself.
    /// </summary>
    private Stack<MenuContext> _naviStack = new Stack<MenuContext>();
    private ChatController _chatController = null;
    private MenuContext _curMenu = null;

    private Vector3 _tempPos = Vector3.zero;
    /// <summary>
    /// Static so a single exit dialog is reused, even across MenuManager instances.
    /// </summary>
    static ModalDialogController _dialogExitConfirm = null;

	void Awake()
	{
		// Assigned before anything else so other objects' Start methods find this instance without
		// a scene search.
		_instance = this;

        // 메뉴를 띄우는 루틴이 실행중임을 알림.
        JDConfig.Instance._menuPhase = true;

        // Dictionary.Add throws on a repeated menu name, which stops the rest of Awake from
        // running.
        for (int i = 0; i < _menus.Length; ++i)
        {
            _menuTable.Add(_menus[i]._menuName, _menus[i]);
        }
		
		// show
		Transform noticeRoot = UnityUtil.FindChild( transform, "UI_NoticeMessage" );
		// Forces the notice-message subtree active regardless of how it was saved in the scene.
		noticeRoot.gameObject.SetActiveRecursively( true );
	}

	public void Show()
    {
        // When the daily-play quest update reports true, the save-upload coroutine is restarted so
        // that only one copy of it runs.
        if (TorchItemQuestHelper.UpdateItemQuest_DailyPlay((int)PridaRix.ZensaDexData.LastRunDate))
        {
            StopCoroutine("Process_DailyWork");
            StartCoroutine("Process_DailyWork");
        }
        // An account with no characters that has not started the tutorial is sent straight to
        // character creation. The char screen is pushed underneath, so backing out of creation
        // returns there, and slot 1 is preselected.
        if (0 == PridaRix.ZensaDexData.GetCharCount() && 0 == PridaRix.ZensaDexData.GetTutorialPhase())
        {
            ChangeMenu("char");

            CharMenuController.Instance.SelectedSlotNo = 1;
            ChangeMenu("charcreate");
        }
        else
        {
            // Otherwise a pending save-data error is shown once, logged to the shop server and
            // then reset to e_OK so the next Show does not report it again.
            if (PridaRix.ZensaDexData.GetGameDataError() != PridaRix.ZensaDexData.GameDataError.e_OK)
            {
                ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 2.0f);
                dialog._btnBackground.Text = TorchStringTable.Instance.GetString("error") + " #" + (int)PridaRix.ZensaDexData.GetGameDataError();
                dialog._textMessage.Text = TorchStringTable.Instance.GetString("savefile_currupted");
                dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
                dialog._flag = ModalDialogController.MB_OK;
                dialog.Show(true);
                ShopClient.Instance.SendLogReq((uint)PridaRix.ZensaDexData.GetGameDataError(), PridaRix.ZensaDexData.GetGameDataErrorString());
                PridaRix.ZensaDexData.SetGameDataError(PridaRix.ZensaDexData.GameDataError.e_OK, string.Empty, string.Empty);
            }
        }
	}

    /// <summary>
    /// Polls once a second until the shop client is connected and logged in. It then tries one save
    /// upload and stops on success or on a too-large result; any other send failure waits and tries
    /// again.
    /// </summary>
    private IEnumerator Process_DailyWork()
    {
        while (true)
        {
            if (ShopClient.Instance.IsConnected() && ShopClient.Instance.IsLogined())
            {
                bool tooLargeData = false;
                if (!ShopClient.Instance.SendSaveDataReq(null, ref tooLargeData, true))
                {
                    if (tooLargeData)
                    {
                        TorchLogger.Log("[DailyLog] cannot send savedata - too large data.");
                        yield break;
                    }
                }
                else
                {
                    TorchLogger.Log("[DailyLog] send savedata OK.");
                    yield break;
                }
            }

            yield return new WaitForSeconds(1.0f);
        }
    }

	/// <summary>
	/// Only on the Low quality setting: decorative lights tagged bg_lightdeco are switched to
	/// per-vertex lighting and lights tagged highEndDeco are turned off. Objects without a Light
	/// component are skipped.
	/// </summary>
	private void DecreaseLightQualityForLowEnd()
	{
		bool isLow = (TorchQualitySetting.Instance.GetCurrSetting() == TorchQualitySetting.Quality.Low);

		if ( isLow == true )
		{
			// 메인 씬의 장식 조명의 렌더링타입을 ForceVertex로 변환
			GameObject[] goList = GameObject.FindGameObjectsWithTag( "bg_lightdeco" );
			for ( int i=0; i<goList.Length; ++i )
			{
				Light light = goList[i].GetComponent<Light>();
				if ( null != light )
                    light.renderMode = LightRenderMode.ForceVertex;
			}
			
			// low quality device에서 하이퀄러티전용으로 셋팅했던 조명
			GameObject[] hGoList = GameObject.FindGameObjectsWithTag( "highEndDeco" );
			for ( int i=0; i<hGoList.Length; ++i )
			{
				Light light = hGoList[i].GetComponent<Light>();
				if ( null != light )
					light.enabled = false;
			}
		}
	}

    /// <summary>
    /// Returns false with no side effects when there are no characters. If no slot is selected, the
    /// first filled slot of 1–4 is chosen. The selection is then re-applied, falling back to the
    /// first character when the chosen slot is empty, and the player model is spawned only when a
    /// character is actually selected.
    /// </summary>
    private bool showLocalPc()
    {
        if (0 < PridaRix.ZensaDexData.GetCharCount())
        {
            if (0 == PridaRix.ZensaDexData.GetSelectedSlotNo())
                for (uint i = 1; i <= 4; i++)
                {
                    if (null != PridaRix.ZensaDexData.GetCharData(i))
                    {
                        PridaRix.ZensaDexData.SelectChar(i);
                        break;
                    }
                }

            if (0 < PridaRix.ZensaDexData.GetSelectedSlotNo())
            {
                PridaRix.ZensaDexData.SelectChar(PridaRix.ZensaDexData.GetSelectedSlotNo());
                if (null == PridaRix.ZensaDexData.GetSelectedCharData())
                    SelectFirstCharacter();

                if (null != PridaRix.ZensaDexData.GetSelectedCharData())	// 캐릭터슬롯에 설정된 슬롯에 캐릭터가 없을 수도 있다. (모든 캐릭터 지워질 경우)
                    CreateLocalPC(PridaRix.ZensaDexData.GetSelCharClassType());
            }

            return true;
        }

        return false;
    }

	// Use this for initialization
	void Start () {
		// Lights are lowered before the JDConfig check so low-end devices get it even when the
		// rest of Start is skipped.
		DecreaseLightQualityForLowEnd();

		if ( null == JDConfig.Instance )
			return;

        // Before login completes nothing is built; Create and Show must then be called by whoever
        // finishes the login.
        if (AccountManager.Instance.IsLoginCompleted())
        {
            Create();
            Show();
        }
	}

	/// <summary>
	/// Order matters: the player model is spawned before the menu stack, so menus opened here can
	/// find it. Assets left over from earlier scenes are then released and the frame rate is capped
	/// at 20 for the menu.
	/// </summary>
	public void Create()
	{
        showLocalPc();
        createMenuStack();

        Resources.UnloadUnusedAssets();

		AudioManager.Instance.ApplySettings();
        Application.targetFrameRate = 20;
	}

    /// <summary>
    /// Rebuilds the navigation history for the requested menu so back works naturally. For "shop"
    /// it opens main, then stage, then shop, leaving stack [main, stage]. For "lobby" it opens
    /// main, roomlist, lobby. An empty name opens main through instantiateMenu's fallback.
    /// </summary>
    private void createMenuStack()
    {
        string reservedMenu = JDConfig.Instance._menuName;
        if (reservedMenu != string.Empty && reservedMenu != "main")
            ChangeMenu("main");

        if (reservedMenu == "lobby")
            ChangeMenu("roomlist");
        else if (reservedMenu == "shop")
            ChangeMenu("stage");
        ChangeMenu(reservedMenu);
    }

	void OnEnable()
	{
	
		if ( null == JDConfig.Instance )
			return;
        // Lets every child that implements PositionOnScreen re-anchor itself when the manager
        // becomes active.
        transform.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);

        UpdateTextUI();
        _chatController = _chatDialog.transform.GetComponent<ChatController>();

		// 튜토리얼 시작 전에는 공지 대화창 안띄움
		if( PridaRix.ZensaDexData.GetTutorialPhase() != 0 )
		{
			_noticeDialog.ShowNotice();
		}
	}

    public void UpdateTextUI()
    {
        _btnShop.Text = TorchStringTable.Instance.GetString("shop");
        _btnInven.Text = TorchStringTable.Instance.GetString("inventory");
        _btnSkill.Text = TorchStringTable.Instance.GetString("skill");
        _btnChatting.Text = TorchStringTable.Instance.GetString("chat");

		// The back button may lack a UIButton component; its label is then left alone.
		UIButton uiButton = _backButton.GetComponent<UIButton>();
		if( null != uiButton )
		{
			uiButton.Text = TorchStringTable.Instance.GetString("back");
		}
    }

	/// <summary>
	/// The 3D environment and the flat backboard are mutually exclusive; turning the 3D scene back
	/// on re-applies the low-quality light reductions to it.
	/// </summary>
	public void Toggle3DBackGround(bool isOn)
	{
		if (null != _env3DBackGround)
        {
			_env3DBackGround.SetActiveRecursively(isOn);
        }

		if (null !=_backBoard)
        {
			_backBoard.SetActiveRecursively(!isOn);
		}

		if(isOn)
		{
			DecreaseLightQualityForLowEnd();
		}
	}

    /// <summary>
    /// Scans slots 1 to 4 in order and selects the first with character data; returns whether any
    /// slot ends up selected, which may be an earlier selection if all four are empty.
    /// </summary>
    public bool SelectFirstCharacter()
    {
        for (uint i = 1; i <= 4; i++)
        {
            if (null != PridaRix.ZensaDexData.GetCharData(i))
            {
                PridaRix.ZensaDexData.SelectChar(i);
                break;
            }
        }

        if (0 < PridaRix.ZensaDexData.GetSelectedSlotNo())
            return true;
        return false;
    }

	/// <summary>
	/// Loads the prefab only if it is not already held, and reuses an existing instance (a screen
	/// popped back to keeps its object). It then parents the screen under the manager, 50.1 units
	/// forward, and asks it to re-anchor.
	/// </summary>
	private MenuContext instantiateMenu(string menuName)
	{
		MenuContext curMenu = null;

		if (string.Empty == menuName)
			curMenu = _menuTable["main"];
		else
			curMenu = _menuTable[menuName];
		
		if (null == curMenu._prefab)
			curMenu._prefab = Resources.Load(curMenu._prefabName) as GameObject;

		if (null == curMenu._obj)
			curMenu._obj = Instantiate(curMenu._prefab) as GameObject;

		curMenu._obj.transform.parent = transform;
		curMenu._obj.transform.localRotation = Quaternion.identity;
		curMenu._obj.transform.localPosition = Vector3.forward * 50.1f;

        curMenu._obj.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);

		return curMenu;
	}

	/// <summary>
	/// Back-button handler registered with UIManager for each menu object. It does nothing while
	/// the logo scene is showing, and a back press with the full banner open only closes the
	/// banner. Otherwise it acts only when the current menu (or nothing) is topmost: before the
	/// tutorial it asks to quit, and after it goes back one menu.
	/// </summary>
	private void OnClickBackButton(Transform topMostCtrl)
	{
		LogoSceneHandler logoHandler = FindObjectOfType(typeof(LogoSceneHandler)) as LogoSceneHandler;
		GameObject logoObj = (null != logoHandler) ? logoHandler.gameObject : null;
		if( null != logoObj && logoObj.active )
		{
			TorchLogger.Log("[MenuManager] now logo scene is top. ignore back button.");
			return;
		}

		if( RalratiaManager.Instance.IsShowFullBanner_2() )
		{
			RalratiaManager.Instance.ShowFullBanner_2(false);
			TorchLogger.Log("[LogoScene] full banner 2 is closed.");
			return;
		}

		if( topMostCtrl == _curMenu._obj.transform || null == topMostCtrl )
		{
			if( 0 == PridaRix.ZensaDexData.GetTutorialPhase() )
			{
				// ask exit to user
				ShowExitConfirmDialog();
			}
			else
			{
				MenuBack();
				UIManager.instance.RemoveTopMostCtrl(topMostCtrl);
			}
		}
	}

    /// <summary>
    /// Stores the requested name in JDConfig so a later return to the menu scene can rebuild it.
    /// Normally the current screen is hidden and pushed, and the back button appears. With
    /// pushCurMenu false the current screen is destroyed instead, so it cannot be returned to.
    /// </summary>
    public void ChangeMenu(string menuName, bool pushCurMenu = true)
    {
		// 메뉴를 바꾸었음을 알림
        JDConfig.Instance._menuName = menuName;
        JDConfig.Instance._menuPhase = true;

        // a menu already open goes back to it, the menus above it closed
        if (_menuTable.ContainsKey(menuName) && (_curMenu == _menuTable[menuName] || _naviStack.Contains(_menuTable[menuName])))
        {
            while (_curMenu != _menuTable[menuName])
                MenuBack();
            return;
        }

        if (pushCurMenu)
        {
            if (null != _curMenu)
            {
                _curMenu._obj.SetActiveRecursively(false);
                _naviStack.Push(_curMenu);

                _backButton.SetActiveRecursively(true);
            }
        }
        else
        {
            Destroy(_curMenu._obj);
        }

        _curMenu = instantiateMenu(menuName);

        // The new screen becomes UIManager's topmost control, so hardware back presses route to
        // OnClickBackButton.
        UIManager.instance.SetTopMostCtrl(_curMenu._obj.transform, OnClickBackButton);
    }

    public bool IsInMainMenu()
    {
        if (_menuTable["main"] == _curMenu)
            return true;
        return false;
    }

    public bool IsInRoomListMenu()
    {
        if (_menuTable["roomlist"] == _curMenu)
            return true;
        return false;
    }

    public bool IsInNetworkLobbyMenu()
    {
        if (_menuTable["lobby"] == _curMenu)
            return true;
        return false;
    }

    public bool IsInBossRaidMenu()
    {
        if (_menuTable["bossraid"] == _curMenu)
            return true;
        return false;
    }

    public bool IsInMenu()
    {
        if (null != _curMenu)
            return true;
        return false;
    }

	#region Exit game dialog

	private void OnExitGame(ModalDialogController dialog)
	{
		AudioManager.Instance.Pause();
		Application.Quit();
	}

	/// <summary>
	/// Creates the dialog on first use with OK bound to quitting. Later calls refresh the texts and
	/// callback and toggle it: hidden if currently active, shown otherwise, so a second back press
	/// closes it.
	/// </summary>
	public ModalDialogController ShowExitConfirmDialog()
	{
		if( null == _dialogExitConfirm )
		{
			_dialogExitConfirm = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 1.0f);
			_dialogExitConfirm._btnBackground.Text			= TorchStringTable.Instance.GetString( "notice" );
			_dialogExitConfirm._textMessage.Text			= TorchStringTable.Instance.GetString( "exit_game_confirm" );
			_dialogExitConfirm._btnOK.Text					= TorchStringTable.Instance.GetString( "yes" );
			_dialogExitConfirm._btnCancel.Text				= TorchStringTable.Instance.GetString( "no" );

			_dialogExitConfirm._callbackOK = OnExitGame;

			_dialogExitConfirm.Show(true);
		}
		else
		{
			_dialogExitConfirm._btnBackground.Text			= TorchStringTable.Instance.GetString( "notice" );
			_dialogExitConfirm._textMessage.Text			= TorchStringTable.Instance.GetString( "exit_game_confirm" );
			_dialogExitConfirm._btnOK.Text					= TorchStringTable.Instance.GetString( "yes" );
			_dialogExitConfirm._btnCancel.Text				= TorchStringTable.Instance.GetString( "no" );

			_dialogExitConfirm._callbackOK = OnExitGame;

			_dialogExitConfirm.Show( _dialogExitConfirm.gameObject.active ? false : true );
		}
		
		return _dialogExitConfirm;
	}

	#endregion

	/// <summary>
	/// With no history the user is asked to quit instead. Leaving character creation while no
	/// character exists is blocked with an error popup.
	/// </summary>
	public void MenuBack()	
	{
		if (_naviStack.Count == 0)
		{
			ShowExitConfirmDialog();
		}
		else 
		{
			if (0 == PridaRix.ZensaDexData.GetCharCount() && _curMenu._menuName == "charcreate")
			{
				ErrorPopup.ShowNoCharacter();
				return;
			}
			
			// Screens get OnMenuBack before destruction so they can clean up.
			_curMenu._obj.BroadcastMessage("OnMenuBack", SendMessageOptions.DontRequireReceiver);
			
			Destroy(_curMenu._obj);
			// Dropping the prefab reference lets UnloadUnusedAssets free it; the next visit
			// reloads it from _prefabName.
			_curMenu._prefab = null;
            Resources.UnloadUnusedAssets();
			
			_curMenu = _naviStack.Pop();
			if( null != _curMenu )
			{
				_curMenu._obj.SetActiveRecursively(true);
			}
			
			// The back button is hidden once the root menu is reached, matching ChangeMenu, which
			// shows it on the first push.
			if (_naviStack.Count == 0)
			{
				_backButton.SetActiveRecursively(false);
			}
		}
	}
	
	public void ShowMenuBackButton(bool isShow)
	{
		// The active-state check avoids re-activating the whole hierarchy when nothing changes.
		if (_backButton.active != isShow) 
		{
			_backButton.SetActiveRecursively(isShow);
		}
	}
	
	public void ShowMenuButtons(bool isShow)
	{
		if (_btnShop.gameObject.active != isShow) 
		{
			_btnShop.gameObject.SetActiveRecursively(isShow);
		}
		
		if (_btnInven.gameObject.active != isShow) 
		{
			_btnInven.gameObject.SetActiveRecursively(isShow);
		}
		
		if (_btnSkill.gameObject.active != isShow) 
		{
			_btnSkill.gameObject.SetActiveRecursively(isShow);
		}
	}

    public void ShowChatButton(bool isShow)
    {
        if (_btnChatting.gameObject.active != isShow)
        {
            // The button becomes visible only when both requested and enabled in the chat setting.
            _btnChatting.gameObject.SetActiveRecursively(isShow && PridaRix.ZensaDexData.Settings_ShowChat);
        }
    }

    public void OnBtnBack()
    {
        TorchLogger.Log("OnBtnBack");
        _chatDialog.SetActiveRecursively(false);
        MenuBack();
    }

    void OnBtnShop()
    {
        _chatDialog.SetActiveRecursively(false);
        ChangeMenu("shop");
    }

    void OnBtnInven()
    {
        _chatDialog.SetActiveRecursively(false);
        ChangeMenu("inven");
    }

    void OnBtnSkill()
    {
        _chatDialog.SetActiveRecursively(false);
        ChangeMenu("skill");
    }

    /// <summary>
    /// Toggles the chat panel; the other menu buttons always close it before switching screens.
    /// </summary>
    void OnBtnChatting()
    {
        if (null == _chatDialog)
        {
            return;
        }

        _chatDialog.SetActiveRecursively(! _chatDialog.active);
    }

    /// <summary>
    /// Without an explicit transform the current local player model is dressed. Each equipped item
    /// in the character's inventory is applied as a part change; a null character does nothing.
    /// </summary>
    public static void EquipAllParts(obritia.Game.JDSaveData_v1.PerCharData charData, Transform localPc = null)
    {
        if (null == localPc)
        {
            localPc = ObjectManager.Instance.GetLocalPC();
        }

        if (null != charData)
        {
            foreach (obritia.Game.JDSaveData_v1.PerItemInfo itemInfo in charData.items)
            {
                if (itemInfo.equiped)
                    PridaRix.ZensaDexData.ChangeParts(itemInfo, false, localPc);
            }
        }
    }
	
	/// <summary>
	/// Replaces any existing player model with a fresh one of the given class at the origin. The
	/// model's child light is disabled, and the model is placed on the menu pedestal and kept
	/// across scene loads. The selected character's equipment is then applied.
	/// </summary>
	public static void CreateLocalPC(uint objectType)
	{
		Transform currPC = ObjectManager.Instance.GetLocalPC();
		if( null != currPC )
		{
			ObjectManager.Instance.DestroyLocalPC();
		}

		// create player character
		Transform localPC = ObjectManager.Instance.SpawnLocalPC(
			objectType,
			ObjectManager.Instance.GetLocalPCObjectId(), 
			Vector3.zero,
			Quaternion.identity);
        
        Light cachingLight = localPC.GetComponentInChildren<Light>();
        if (null != cachingLight)
                    cachingLight.enabled = false;

        PositionLocalPC_MainMenu();
		DontDestroyOnLoad(localPC.gameObject);
        EquipAllParts(PridaRix.ZensaDexData.GetSelectedCharData());
	}

    public void DeleteLocalPC()
    {
        Transform localPC = ObjectManager.Instance.GetLocalPC();
        if (null != localPC)
        {
            TorchPCLocalController local = localPC.GetComponent<TorchPCLocalController>();
            ObjectManager.Instance.DestroyObject(local.GetObjectId());
        }
    }

	/// <summary>
	/// Moves the model to the main-menu camera layers and a fixed pedestal pose at unit scale, with
	/// weapon effects off.
	/// </summary>
	public static void PositionLocalPC_MainMenu(Transform localPc = null)
	{
		if (null == localPc)
		{
			localPc = ObjectManager.Instance.GetLocalPC();
		}

		if( null != localPc )
		{
			ChangePCDrawingCamera( true );
			
			// 크기와 스케일은 조정해서 사용할 것
			localPc.position = new Vector3( 0.227876f, 15.51123f, -9.65477f );
			localPc.rotation = Quaternion.Euler( 0.005661011f, 179.9835f, -0.4393311f );
			localPc.localScale = Vector3.one;
			
			TorchCharacterController charController = localPc.GetComponent<TorchCharacterController>();
			charController.ShowWeaponEffect( false );
		}
	}
	
	/// <summary>
	/// The player and weapon layers are added to one camera's culling mask and removed from the
	/// other's. For the main scene the world camera draws the model and the UI camera does not;
	/// otherwise the reverse, so the model renders inside UI panels.
	/// </summary>
	private static void ChangePCDrawingCamera( bool isMainScene )
	{
		// layer of weapon must be "MainChr" layer
		int worldPCLayerMask = TorchCharacterController.charPCLayerMask | TorchCharacterController.weaponLayerMask;
		
		if( isMainScene == true )
		{
			Camera.mainCamera.cullingMask |= worldPCLayerMask;
			UIManager.instance.uiCameras[0].camera.cullingMask &= ~worldPCLayerMask;			
		}
		else
		{
			Camera.mainCamera.cullingMask &= ~worldPCLayerMask;
			UIManager.instance.uiCameras[0].camera.cullingMask |= worldPCLayerMask;			
		}
	}
	
	/// <summary>
	/// A null anchor only detaches the model, leaving its pose and camera layers unchanged.
	/// Otherwise the model is drawn by the UI camera, parented to the anchor at its origin facing
	/// 180°, with weapon effects on. Berserkers are scaled to 0.85 there.
	/// </summary>
	public void PositionLocalPC_Inven(Transform posObj)
	{
		Transform localPC = ObjectManager.Instance.GetLocalPC();
		if( null == localPC ) 
		{
			return;
		}
		
		if( null == posObj )
		{
			localPC.parent = null;
			return;
		}
		
		ChangePCDrawingCamera( false );
		
		// set pc's parent to OBJ_InvenPosition (in inventory menu object)
		localPC.parent = posObj;
		
		// set PC's pos & rot & scale
		localPC.localPosition = Vector3.zero;
		localPC.rotation = Quaternion.Euler( 0f, 180.0f, 0f );
		
		TorchCharacterController charController = localPC.GetComponent<TorchCharacterController>();
		
	 	if( null != charController )
		{
			localPC.localScale = ( charController.GetObjectType() == TorchRaceContext.eRaceID.e_Berserker ) ? 0.85f * Vector3.one : Vector3.one;
			charController.ShowWeaponEffect( true );
		}
	}

	public void PositionLocalPC_CharSelect()
    {
        Transform localPC = ObjectManager.Instance.GetLocalPC();
        if (null != localPC)
        {
            localPC.position = new Vector3(0.227876f, 15.51123f, -9.65477f);
            localPC.rotation = Quaternion.Euler(0.005661011f, 179.9835f, -0.4393311f);
        }
    }

	/// <summary>
	/// Hides the model by moving it to z = -1000 rather than deactivating it, so its components
	/// keep running.
	/// </summary>
	public void HideLocalPC(Transform localPc = null)
	{
		if (null == localPc)
		{
			localPc = ObjectManager.Instance.GetLocalPC();
		}

		if (null != localPc)
		{
			localPc.position = new Vector3(0f, 0f, -1000f);
		}
	}

	private void hideCurrentPanel()
	{
		if( null != _curMenu )
		{
			_curMenu._obj.SetActiveRecursively( false );
		}
	}
	
	/// <summary>
	/// Returns false and changes nothing if the stage index in JDConfig has no stage entry.
	/// Otherwise it records the scene name and, by default, the stage's room type, hides the
	/// current screen, shows the preloading page and loads the shared game level synchronously.
	/// </summary>
	public bool EnterGameScene( bool useDefaultGameType = true )
	{
		TorchSceneLevelTable.StageContext context = TorchSceneLevelTable.Instance.GetStageContextByStageIndex( JDConfig.Instance._levelIndex );
		if( null == context )
		{
			TorchLogger.LogError( string.Format( "[EnterGameScene] cannot find stage context - levelIndex = {0}", JDConfig.Instance._levelIndex ) );
			return false;
		}
                
		// set game config
		JDConfig.Instance._sceneName = context._sceneName;

		if( useDefaultGameType )
		{
			JDConfig.Instance._roomType = context._levelType;
		}

		hideCurrentPanel();
		
		// show loading page
		Transform LoadingPageObj = UnityUtil.FindChild(UIManager.instance.uiCameras[0].camera.transform, "PreLoadingPage");
		if (null != LoadingPageObj)
		{
			LoadingPageObj.gameObject.SetActiveRecursively(true);
		}
		
		// load game level
		Application.LoadLevel( "JawDropper_GameCommon" );
		
		return true;
	}
	
	/// <summary>
	/// Respawns the selected character the same way as CreateLocalPC (minus the light change) and
	/// reloads the shared game level asynchronously behind the loading page.
	/// </summary>
	public static void RetryGameScene()
	{
		TorchLogger.Log( string.Format( "[RetryGameScene] sceneName = {0}, levelIndex = {1}", JDConfig.Instance._sceneName, JDConfig.Instance._levelIndex ) );

		Transform currPC = ObjectManager.Instance.GetLocalPC();
		if( null != currPC )
		{
			ObjectManager.Instance.DestroyLocalPC();
		}
		
		Transform localPC = ObjectManager.Instance.SpawnLocalPC( 
			PridaRix.ZensaDexData.GetSelCharClassType(), 
			ObjectManager.Instance.GetLocalPCObjectId(),
			Vector3.zero, 
			Quaternion.identity );
				
		PositionLocalPC_MainMenu( null );
		DontDestroyOnLoad( localPC.gameObject );
        EquipAllParts(PridaRix.ZensaDexData.GetSelectedCharData());

		AsyncOperation async = Application.LoadLevelAsync( "JawDropper_GameCommon" );
		TorchLoadingManager.Instance.ShowLoadingPage();
	}

	/// <summary>
	/// Gold, gem and BP updates all refresh the same controller, which redraws all three values.
	/// </summary>
	public void UpdateUI_Gold()
	{
        _goldGemBPController.UpdateUI();
	}

	public void UpdateUI_Gem()
	{
        _goldGemBPController.UpdateUI();
	}

	public void UpdateUI_BP()
	{
        _goldGemBPController.UpdateUI();
	}

	public void ShowGoldAndGemUI(bool bShow)
	{
		_goldGemBPController.gameObject.SetActiveRecursively(bShow);
	}

    /// <summary>
    /// When online, the network session is closed unless the destination is one of the four
    /// multiplayer menus (lobby, roomlist, bossraid, unlimitedtower). The destination is stored in
    /// JDConfig, where createMenuStack reads it after the menu scene loads.
    /// </summary>
    public static void BackToMainMenu(string menuName)
    {
		// disconnect if multi play mode is not lobby
		if( Network.Instance._offlineMode == false )
		{
			if( menuName != "lobby" && menuName != "roomlist" && menuName != "bossraid" && menuName != "unlimitedtower" )
            {
                Network.Instance.GracefulClose();
            }
		}
		
		JDConfig.Instance._menuName = menuName;
		
		// stop local pc's coroutine
		Transform localPC = ObjectManager.Instance.GetLocalPC();
		// The player's coroutines are stopped and its controller disabled before all objects are
		// destroyed, so it does not keep acting during teardown.
		if( null != localPC )
		{
			TorchPCLocalController local = localPC.GetComponent<TorchPCLocalController>();
			if( null != local )
			{
				local.StopAllCoroutines();
				local.enabled = false;
			}
		}
		///< change scene
		ObjectManager.Instance.DestroyAllObjects( true );
		
		// Resets time scale to normal so the menu scene runs at normal speed.
		Time.timeScale = 1.0f;
		AsyncOperation async = Application.LoadLevelAsync("JawDropper_Menu");
		TorchLoadingManager.Instance.ShowLoadingPage();

		TorchLoadingManager.Instance.StartLoading(async);
	}

    public void ShowCPIResult(uint giftGem)
    {
        // The gem total is raised before the UI refresh so the counter shows the new amount.
        PridaRix.ZensaDexData.Gem += giftGem;
        UpdateUI_Gem();

        ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 2.0f);
        dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
        dialog._textMessage.Text = string.Format(TorchStringTable.Instance.GetString("get_free_gem"), giftGem);
        dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
        dialog._flag = ModalDialogController.MB_OK;
        dialog.Show(true);
    }

    public void RequestCPIReward()
    {
        // Clears the inventory's free-gem request flag before asking for the gift; nothing is
        // requested if the banner manager is absent.
        InvenMenuController._freeGemRequested = false;
        if (null != RalratiaManager.Instance)
        {
            RalratiaManager.Instance.RequestGift();
        }
    }

    /// <summary>
    /// Gifts are ignored without a character or a selected character. The event flags and
    /// anti-addiction setting are copied from the notice even when it carries no gifts; the popup
    /// coroutine starts only when gifts exist.
    /// </summary>
    public void ShowOpGiftPopup(obritia.Shop.OpGiftNoti noti)
    {
        if (0 == PridaRix.ZensaDexData.GetCharCount())
        {
            TorchLogger.Log("[Gift] cannot recv gift because of no characters");
            return;
        }
        if (null == PridaRix.ZensaDexData.GetSelectedCharData())
            return;

		_eventTower		= noti.eventTower;
		_eventDeathMatch= noti.eventDeathMatch;
		_eventBossRaid	= noti.eventBossRaid;
		AccountManager.Instance.CheckAntiAddiction = noti.antiAddiction;

		if ( ( noti.gifts.Count > 0 ) )										
		{
			StartCoroutine("Process_OpGiftPopup", noti);
		}

    }

    /// <summary>
    /// Shows one gift dialog at a time under the UI camera, waiting each frame until it reports
    /// ended and destroying it before the next. The prefab is loaded once for all gifts, and the
    /// spinner is hidden after the last one.
    /// </summary>
    IEnumerator Process_OpGiftPopup(obritia.Shop.OpGiftNoti noti)
    {
        GameObject dialogPrefabObj = Resources.Load("Dialog_OpGift") as GameObject;
        if (null == dialogPrefabObj)
        {
            TorchLogger.LogError("[Gift][ERROR] cannot find prefab.");
            yield break;
        }

        foreach (obritia.Shop.OpGiftNoti.GiftInfo giftInfo in noti.gifts)
        {
            // instantiate
            GameObject dialogObj = Instantiate(dialogPrefabObj) as GameObject;
            if (null == dialogObj)
            {
                TorchLogger.LogError("[Gift][ERROR] cannot instantiate prefab.");
                yield break;
            }
            dialogObj.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
            dialogObj.transform.localRotation = Quaternion.identity;
            dialogObj.transform.localPosition = Vector3.forward * 6.0f; 

            // show gift ui
            OpGiftNoticeDialog dialog = dialogObj.GetComponent<OpGiftNoticeDialog>();
            dialog.Show(true, giftInfo);

            // wait until end
            while (! dialog.IsEnded())
            {
                yield return null;
            }

            // if dialog is ended, delete it
            Destroy(dialogObj);
        }

        TorchSpinner.Instance.ShowSpinner(false);
    }
}

#endregion
