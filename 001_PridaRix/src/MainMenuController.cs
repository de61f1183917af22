/*
 * Drives the main menu screen. OnEnable localises the button labels, sets up the 3D background and
 * player placement, hides the event and lock badges, and starts a retrying gift-check coroutine
 * when the main menu is active. Each mode button first checks that a character exists and shows a
 * notice dialog if none does. Otherwise it writes room type, level index and the online/offline
 * flags into JDConfig and Network before switching menus. Update keeps the event badges in step
 * with MenuManager's event flags, and dialog prefabs are loaded once into static fields.
 */
using UnityEngine;
using System.Collections;

public class MainMenuController : MonoBehaviour
{
	public UIButton _singleBtn;
	public UIButton _unlimitedTowerBtn;
	public UIButton _deathMatchBtn;
	public UIButton _bossRaidBtn;
	public UIButton _charBtn;
	public UIButton _charRotateBtn;
	public SpriteText _textDebug;
	public UIButton _homepage;
	public UIButton _saveDataBtn;

	private Transform _eventTowerMark;
	private Transform _eventDeathMatchMark;
	private Transform _eventBossRaidMark;
	private Transform _lockBossRaidMark;
	
	private static GameObject _dialogSaveDataPrefab = null;
	
	static GameObject _helpPrefab = null;
	/// <summary>
	/// Without JDConfig.Instance all setup is skipped, so the debug text and the rotate delegate
	/// stay unset.
	/// </summary>
	void Awake() {
		if(null == JDConfig.Instance)
			return;

		_textDebug.Text = string.Empty;

		if(null != _charRotateBtn)
			_charRotateBtn.SetInputDelegate( OnDragCharRotate );
	}
	
	/// <summary>
	/// Turns drags on the rotate button into fixed-step turns of the local player around the up
	/// axis. Only the sign of the x delta matters: x = 5 and x = 50 both turn by -0.4, and any x of
	/// zero or less turns by +0.4.
	/// </summary>
	void OnDragCharRotate(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG) // 누르고 있을 때
		{
			if(Mathf.Approximately(ptr.inputDelta.sqrMagnitude, 0)) // 잡자마자 이벤트가 날라오기도함
				return;
			var localPlayer = ObjectManager.Instance.GetLocalPC();
			if(null != localPlayer)
			{
				localPlayer.RotateAroundLocal(Vector3.up, 
					ptr.inputDelta.x > 0 ? -0.4f : 0.4f);
			}
		}
	}
	void OnEnable() {
		gameObject.transform.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);
		
		_singleBtn.Text = TorchStringTable.Instance.GetString("single_play");
		_unlimitedTowerBtn.Text = TorchStringTable.Instance.GetString("unlimit_tower");
		_deathMatchBtn.Text = TorchStringTable.Instance.GetString("stage_deathmatch");
		_bossRaidBtn.Text = TorchStringTable.Instance.GetString("boss_raid");
		_charBtn.Text = TorchStringTable.Instance.GetString("select_character");
		_homepage.Text = TorchStringTable.Instance.GetString("official_homepage");

		MenuManager.Instance.Toggle3DBackGround(true);
		MenuManager.PositionLocalPC_MainMenu(null);
		MenuManager.Instance.ShowMenuButtons(true);
		MenuManager.Instance.ShowChatButton(false);
		
		if(PridaRix.ZensaDexData.DirtySkill) 
		{
			PridaRix.ZensaDexData.DirtySkill = SkillMenuController.CheckNotLearnedRest();
		}
		
		// The badges are found by child name on every enable. Until this runs, these fields are
		// null, which Update's null checks skip.
		_eventTowerMark = UnityUtil.FindChild(_unlimitedTowerBtn.transform,"img_event");
		_eventDeathMatchMark = UnityUtil.FindChild(_deathMatchBtn.transform,"img_event");
		_eventBossRaidMark = UnityUtil.FindChild(_bossRaidBtn.transform,"img_event");
		_lockBossRaidMark = UnityUtil.FindChild(_bossRaidBtn.transform,"img_lock");
		
		// All badges start hidden. Update re-shows the event badges from MenuManager flags on
		// later frames, but this class never touches the lock badge again.
		_eventTowerMark.gameObject.SetActiveRecursively(false);
		_eventDeathMatchMark.gameObject.SetActiveRecursively(false);
		_eventBossRaidMark.gameObject.SetActiveRecursively(false);
		_lockBossRaidMark.gameObject.SetActiveRecursively(false);
		if (PridaRix.ZensaDexData.IsAccountBased())
		{
			_saveDataBtn.gameObject.SetActiveRecursively(false);
		}
		
		if (MenuManager.Instance.IsInMainMenu())
		{
			TorchLogger.Log("[DEBUG] Process_SendCheckOpGiftReq");
			// Stopping by name before starting keeps only one retry loop running when the menu is
			// re-enabled.
			StopCoroutine("Process_SendCheckOpGiftReq");
			StartCoroutine("Process_SendCheckOpGiftReq");
		}
	}
	
	/// <summary>
	/// Tries up to five times, one second apart, and sends only while the shop client is both
	/// connected and logged in. A send returning true ends the loop at once. Otherwise it gives up
	/// silently after about five seconds.
	/// </summary>
	IEnumerator Process_SendCheckOpGiftReq()
	{
		for(int i=0; i<5; i++)
		{
			if (ShopClient.Instance.IsConnected() && ShopClient.Instance.IsLogined()) 
			{
				if (ShopClient.Instance.SendCheckOpGiftReq()) break;
			}
			yield return new WaitForSeconds(1f);
		}
	}

	// Use this for initialization
	void Start()
	{
		MenuManager.Instance.RequestCPIReward();
	}
	
	/// <summary>
	/// Single play is offline and goes to stage selection. It leaves room type and level index as
	/// they were, unlike the other modes, which go through "login".
	/// </summary>
	public void OnBtnSinglePlay()
	{
		if (PridaRix.ZensaDexData.GetCharCount() == 0) {
			popupNoCharNotice();
			return;
		}

		Network.Instance._offlineMode = true;
		JDConfig.Instance._isNetworkPlay = false;
		MenuManager.Instance._showModeNotice = true;
		MenuManager.Instance.ChangeMenu("stage",true);
	}
	
	public void OnBtnUnlimitedTowerPlay()
	{
		if (PridaRix.ZensaDexData.GetCharCount() == 0) {
			popupNoCharNotice();
			return;
		}

		// Tower mode is offline like single play, but it sets a fixed level index and routes
		// through the "login" menu.
		JDConfig.Instance._roomType = obritia.Game.RoomType.UnlimitedTower;
		JDConfig.Instance._levelIndex = 901;
		JDConfig.Instance._isNetworkPlay = false;
		Network.Instance._offlineMode = true;

		MenuManager.Instance._showModeNotice = true;
		MenuManager.Instance.ChangeMenu("login", true);
	}
	
	public void OnBtnDeathMatch()
	{
		if (PridaRix.ZensaDexData.GetCharCount() == 0) {
			popupNoCharNotice();
			return;
		}

		// Death match and boss raid turn network play on and offline mode off, the reverse of the
		// tower and single modes.
		JDConfig.Instance._roomType = obritia.Game.RoomType.DeathMath;
		JDConfig.Instance._levelIndex = 301;
		JDConfig.Instance._isNetworkPlay = true;
		Network.Instance._offlineMode = false;
		
		MenuManager.Instance._showModeNotice = true;
		MenuManager.Instance.ChangeMenu("login", true);
	}
	
	public void OnBtnSkill()
	{
		if (PridaRix.ZensaDexData.GetCharCount() == 0) {
			popupNoCharNotice();
			return;
		}

		MenuManager.Instance.ChangeMenu("skill");
	}
	
	void OnBtnBossRaid()
	{
		if (PridaRix.ZensaDexData.GetCharCount() == 0) {
			popupNoCharNotice();
			return;
		}

		JDConfig.Instance._roomType = obritia.Game.RoomType.BossRaid;
		JDConfig.Instance._levelIndex = 902;
		JDConfig.Instance._isNetworkPlay = true;
		Network.Instance._offlineMode = false;
		MenuManager.Instance._showModeNotice = true;
		MenuManager.Instance.ChangeMenu("login", true);
	}
	
	public void OnBtnChangeCharacter()
	{
		MenuManager.Instance.ChangeMenu("char");
	}
	
	public void OnBtnRotateCharacter()
	{
		MenuManager.Instance.ChangeMenu("char");
	}
	
	void OnBtnOption()
	{
		MenuManager.Instance.ChangeMenu("settings");	
	}
	
	/// <summary>
	/// The help prefab is cached on first use, so later clicks only instantiate. Each copy is
	/// parented to the first UI camera with identity local rotation.
	/// </summary>
	void OnBtnHelp()
	{
		if(null == _helpPrefab)
			_helpPrefab = Resources.Load("Dialog_Help") as GameObject;
		GameObject helpObject = Instantiate(_helpPrefab) as GameObject;
		helpObject.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
		helpObject.transform.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// Shared OK-only notice for every button that needs at least one character.
	/// </summary>
	void popupNoCharNotice()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog();
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
		dialog._flag = ModalDialogController.MB_OK;
		dialog._textMessage.Text = TorchStringTable.Instance.GetString("create_char_first");
		dialog.Show();
	}
	
	void OnBtnHomepage()
	{
		// Picks the homepage by current language, with a general page for any language not
		// matched.
		if (TorchStringTable.GetLangId() == TorchStringTable.LangID.e_Korean)
			Application.OpenURL("http://events.studio.example/redirect/index.html?seq=262");
		else if (TorchStringTable.GetLangId() == TorchStringTable.LangID.e_Japanese)
			Application.OpenURL("http://social.studio.example/japan");
		else if (TorchStringTable.GetLangId() == TorchStringTable.LangID.e_Chinese_Simplified)
			Application.OpenURL("http://social.studio.example/china");
		else
			Application.OpenURL("http://social.studio.example/");
	}
	
	/// <summary>
	/// Follows the same cache-then-instantiate pattern as help, but the dialog is not reparented
	/// and is shown through its SaveDataMgmtDialog component.
	/// </summary>
	void OnBtnSaveData()
	{
		if (null == _dialogSaveDataPrefab)
			_dialogSaveDataPrefab = Resources.Load("Dialog_SaveData") as GameObject;
		GameObject newAccountDialog = Instantiate(_dialogSaveDataPrefab) as GameObject;
		SaveDataMgmtDialog saveData = 	newAccountDialog.GetComponent<SaveDataMgmtDialog>();
		saveData.Show();
	}
	
	// Update is called once per frame
	void Update()
	{
		// Compares first, so SetActiveRecursively runs only when the flag and the badge state
		// differ.
		if (_eventDeathMatchMark != null && MenuManager.Instance._eventDeathMatch != _eventDeathMatchMark.gameObject.active)
			_eventDeathMatchMark.gameObject.SetActiveRecursively(MenuManager.Instance._eventDeathMatch);
		if (_eventTowerMark != null && MenuManager.Instance._eventTower != _eventTowerMark.gameObject.active)
			_eventTowerMark.gameObject.SetActiveRecursively(MenuManager.Instance._eventTower);
		if (_eventBossRaidMark != null && MenuManager.Instance._eventBossRaid != _eventBossRaidMark.gameObject.active)
			_eventBossRaidMark.gameObject.SetActiveRecursively(MenuManager.Instance._eventBossRaid);
	}
}
