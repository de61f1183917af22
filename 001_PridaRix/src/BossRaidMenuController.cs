/*
 * Drives the boss raid lobby menu. On Start it asks the server for raid info and polls
 * BossRaidContext until it is filled, then fills each channel row, the key count and the player
 * total, starts a countdown, and preselects a channel by player level. Channel rows are matched to
 * server data by _stageIndex, and the matched ChannelItem is stored in each row's _btn.Data, which
 * selectChannel, OnBtnStart and OnBtnStart_OK read back later. Starting runs OnBtnStart, then
 * StartScene (which may ask for confirmation), then OnBtnStart_OK, which needs a key; without one
 * the buy-key dialog opens, and a successful purchase runs OnBtnStart again. OnDestroy closes the
 * network connection unless SetEnterLevel was called first.
 */
using UnityEngine;
using System.Collections;
using PridaRix;
using obritia.Game;
using obritia.Shop;

public class BossRaidMenuController : MonoBehaviour {
	/// <summary>
	/// Passed as the capacity argument of both enter-room requests sent here, from OnBtnStart_OK
	/// and from CreateRoom.
	/// </summary>
	public uint _maxPlayerCount = 4;

	/// <summary>
	/// Set in Awake, so a later instance overwrites it.
	/// </summary>
	static BossRaidMenuController _instance;
	public static BossRaidMenuController Instance { get { return _instance; } }

	/// <summary>
	/// One channel row set up in the inspector. _stageIndex is the key used to match the row
	/// against the server's channel list. _btn.Data holds the matched ChannelItem once info
	/// arrives, and stays null if no server channel has that index.
	/// </summary>
	[System.Serializable]
	public class ChannelUI
	{
		public int _stageIndex;
		public SpriteText _textName;
		public UIButton _btnProgressBar;
		public SpriteText _textBossCounter;
		public UIButton _btn;
		public UIButton _btnSelectionOverlay;
	}

	public UIButton _startBtn;
	public SpriteText _bossRaidTitle;
	public SpriteText _textRestTime;

	public ChannelUI[] _channels;

	public UIButton _btnStart;
	public SpriteText _textKeyCount;

	public SpriteText _textPlayersOnline;

	public BossRaidRankingTableController _rankingTable;

	/// <summary>
	/// Stays false until SetEnterLevel is called, and OnEnable resets it; OnDestroy reads it to
	/// decide whether to close the connection.
	/// </summary>
	bool _enterLevel = false;

	/// <summary>
	/// Fractions of the progress bar left out of the fill range; the worked example is where the
	/// bar is truncated.
	/// </summary>
	float _bossCountBar_LeftOffset = 0.0376f;
	float _bossCountBar_RightOffset = 0.03097f;

	/// <summary>
	/// The highlighted row; null until the first successful selectChannel.
	/// </summary>
	ChannelUI _selectedChannel;


	/// <summary>
	/// Static, so the last shown notice survives this menu being destroyed and recreated, and the
	/// same first notice is not shown again.
	/// </summary>
	static string _lastShowNotice = string.Empty;

	void Awake()
	{
		_instance = this;
	}

	// Use this for initialization
	void Start () {
		_bossRaidTitle.Text = TorchStringTable.Instance.GetString("boss_raid");

		// Every row starts closed with an empty bar; rows that the server never reports keep this
		// state.
		foreach(ChannelUI channel in _channels)
		{
			channel._textName.Text = "Closed";
			channel._textBossCounter.Text = string.Empty;
			channel._btnProgressBar.TruncateRight(0.0f);
			channel._btnSelectionOverlay.SetInputDelegate(OnChannelSelect);
		}

		_textPlayersOnline.Text = string.Empty;

		StartCoroutine("Process_WaitBossRaidEnterNoti");
	}

	void OnChannelSelect(ref POINTER_INFO ptr)
	{
		// Only taps select a row; other pointer events on the overlay are ignored.
		if(ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
			return;

		UIButton ctrl = (UIButton)ptr.targetObj;

		// Finds the row by overlay button reference; a tap on an overlay that is not in _channels
		// does nothing.
		foreach(ChannelUI info in _channels)
		{
			if(info._btnSelectionOverlay == ctrl)
			{
				selectChannel(info);
				break;
			}
		}
	}

	void OnCancelConnect(ModalDialogController dialog)
	{
		// OK callback of the connect-failure dialog, so dismissing that dialog leaves the menu.
		MenuManager.Instance.MenuBack();
	}

	IEnumerator Process_RemainedTimeDisplay(BossRaidInfoAns info)
	{
		// Counts down one second per loop pass, and a negative restTime skips the loop entirely.
		// TimeSpan.Hours drops whole days and no field is padded, so 90061 s shows as 1:1:1.
		float startTime = info.restTime;
		while(startTime >= 0)
		{
			System.TimeSpan ts = System.TimeSpan.FromSeconds(startTime);
			if(info.closed)
				_textRestTime.Text = TorchStringTable.Instance.GetString("next_raid") + ": " + string.Format("{0}:{1}:{2}",ts.Hours,ts.Minutes,ts.Seconds);
			else
				_textRestTime.Text = TorchStringTable.Instance.GetString("remain_time") + ": " + string.Format("{0}:{1}:{2}",ts.Hours,ts.Minutes,ts.Seconds);
			yield return new WaitForSeconds(1.0f);
			--startTime;
		}
	}

	IEnumerator Process_WaitBossRaidEnterNoti()
	{
		// Clears stale info so that IsInited reports false until the answer to the request below
		// arrives.
		BossRaidContext.Instance.Clear();

		TorchSpinner.Instance.ShowSpinner(true);
		Network.Instance.SendBossRaidInfoReq();

		int count = 0;
		// Polls every 0.1 s, with the counter checked after each wait, so failure is declared
		// after the 51st wait, about 5.1 seconds.
		while(BossRaidContext.Instance.IsInited() == false)
		{
			yield return new WaitForSeconds(0.1f);
			if(++count > 50)
			{
				TorchSpinner.Instance.ShowSpinner(false);
				ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform,1.0f);
				dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
				dialog._textMessage.Text = TorchStringTable.Instance.GetString("connect_fail");
				dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
				dialog._flag = ModalDialogController.MB_OK;
				dialog._callbackOK = OnCancelConnect;
				dialog.Show();
				
				yield break;
			}
		}


		TorchSpinner.Instance.ShowSpinner(false);

		BossRaidInfoAns info = BossRaidContext.Instance.GetBossRaidInfo();

		// StopCoroutine with a string only stops coroutines started with that same string, which
		// is why the countdown is started by name; this keeps two countdowns from writing the
		// label.
		StopCoroutine("Process_RemainedTimeDisplay");
		StartCoroutine("Process_RemainedTimeDisplay",info);

		int totalUserCnt = 0;

		foreach(var channel in _channels)
		{
			// Breaks at the first server channel with the same stage index, so a duplicate index
			// in the answer is ignored.
			foreach(BossRaidInfoAns.ChannelItem channelInfo in info.channels)
			{
				if(channel._stageIndex == channelInfo.stageIndex)
				{
					// While closed, the row name reports the outcome: cleared when no bosses
					// remain, failed otherwise. While open, a cleared row still says cleared and
					// the other rows show a difficulty label.
					if(info.closed == true)
					{
						// 보스레이드 클로즈시 체널이름 바꿔치기
						if(channelInfo.restBossCount == 0)
						{
							channel._textName.Text = TorchStringTable.Instance.GetString("bossraid_clear");
						}
						else
						{
							channel._textName.Text = TorchStringTable.Instance.GetString("bossraid_fail");
						}
					}
					else
					{
						if(channelInfo.restBossCount == 0)
						{
							channel._textName.Text = TorchStringTable.Instance.GetString("bossraid_clear");
						}
						else
						{
							// 902, 903 and 904 map to easy, medium and hard; 905 and any other
							// index both fall back to very hard.
							switch(channel._stageIndex)
							{
							case 902: 
								channel._textName.Text = TorchStringTable.Instance.GetString("difficulty_easy");
								break;
							case 903:
								channel._textName.Text = TorchStringTable.Instance.GetString("difficulty_medium");
								break;
							case 904:
								channel._textName.Text = TorchStringTable.Instance.GetString("difficulty_hard");
								break;
							case 905:
								channel._textName.Text = TorchStringTable.Instance.GetString("difficulty_veryhard");
								break;
							default:
								channel._textName.Text = TorchStringTable.Instance.GetString("difficulty_veryhard");
								break;
							}
						}
					}
					// Only server channels that match a UI row add to the online total.
					totalUserCnt += (int)channelInfo.userCount;

					channel._textBossCounter.Text = channelInfo.restBossCount.ToString() + "/" + channelInfo.maxBossCount.ToString();

					// Fill = range × rest/max + right offset, where range = 1 − (0.0376 + 0.03097)
					// = 0.93143. With 3 of 6 bosses left: 0.93143 × 0.5 + 0.03097 ≈ 0.497.
					float range = (1.0f - (_bossCountBar_LeftOffset+_bossCountBar_RightOffset));
					channel._btnProgressBar.TruncateLeft(range * ((float)channelInfo.restBossCount/(float)channelInfo.maxBossCount) + _bossCountBar_RightOffset);
					// Read back later by selectChannel, OnBtnStart and OnBtnStart_OK.
					channel._btn.Data = channelInfo;
					break;
				}
			}
		}

		_textPlayersOnline.Text = totalUserCnt.ToString() + " Players Online";

		_textKeyCount.Text = "x" + info.restKey.ToString();

		_btnStart.Text = TorchStringTable.Instance.GetString("game_start");

		// Preselects by level bracket: up to 15 picks row 0, up to 30 row 1, up to 45 row 2, above
		// that row 3. For example, level 20 picks row 1. This needs at least four rows.
		if(ZensaDexData.Level <= 15)
		{
			selectChannel(_channels[0]);
		}
		else if(ZensaDexData.Level <= 30)
		{
			selectChannel(_channels[1]);
		}
		else if(ZensaDexData.Level <= 45)
		{
			selectChannel(_channels[2]);
		}
		else
		{
			selectChannel(_channels[3]);
		}	

		// if raid is closed
		if(info.closed == true)
		{
			// The localized template receives hours, minutes and seconds of restTime as arguments
			// 0, 1 and 2.
			System.TimeSpan ts = System.TimeSpan.FromSeconds(info.restTime);
			ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform,1.0f);
			dialog._btnBackground.Text = TorchStringTable.Instance.GetString("bossraid_close_title");
			dialog._textMessage.Text = string.Format(TorchStringTable.Instance.GetString("bossraid_close_noti"),ts.Hours,ts.Minutes,ts.Seconds);
			dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
			dialog._flag = ModalDialogController.MB_OK;
			dialog.Show();
		}
	}

	void OnEnable()
	{
		// Lets child elements reposition themselves; children without a PositionOnScreen handler
		// are skipped without error.
		transform.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);

		MenuManager.Instance.HideLocalPC();

		MenuManager.Instance.ShowMenuButtons(true);
		MenuManager.Instance.ShowChatButton(true);
		
		refreshGoldGemBP();
		MenuManager.Instance.ShowGoldAndGemUI(true);

		refreshChannelUI();

		// Each enable starts fresh, so a later destroy closes the connection unless SetEnterLevel
		// is called again.
		_enterLevel = false;

		if(MenuManager.Instance._showModeNotice == true)
		{
			// The flag is cleared in OnGetNoticeAns, so at most one request goes out each time the
			// flag is set.
			ShopClient.Instance.SendGetNoticeReq(obritia.Common.NoticeType.BossRaid,OnGetNoticeAns);
		}
	}

	void OnGetNoticeAns(obritia.Shop.GetNoticeAns ans)
	{
		MenuManager.Instance._showModeNotice = false;

		// The flag is cleared before this check, so an empty answer still stops further requests.
		if(ans.notice.Count == 0)
			return;

		if(_lastShowNotice == ans.notice[0])
		{
			// 이번에 공지 꺼 0번 글이랑 이전에 공지 뜬거 0번 글이랑 같으면 스킵.
			return;
		}
		_lastShowNotice = ans.notice[0];

		// Loaded once and cached in a static field shared by all instances.
		if(null == _noticeDialogPrefab)
		{
			_noticeDialogPrefab = Resources.Load("Dialog_Notice") as GameObject;
		}

		GameObject dialog = GameObject.Instantiate(_noticeDialogPrefab) as GameObject;
		dialog.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
		dialog.transform.localRotation = Quaternion.identity;
		dialog.transform.localPosition = Vector3.forward * 0.5f;
		GameNoticeDialog dlg = dialog.GetComponent<GameNoticeDialog>();
		dlg.ShowNotice(ans.notice);
	}

	void OnDisable() {
		if(gameObject.active == false)
			return;

		MenuManager.Instance.ShowGoldAndGemUI(false);			
	}

	void OnDestroy() {
		// 방에 들어가기 전에 어떤 이유로 인해 제거 된 경우 
		// 보스모드 진입전에 서버와의 연결은 끊을 수 있어야 한다.
		// 정상적으로 보스모드 진입시 OnDestroy 호출 전에 _enterLevel 변수가 true 로 설정된다.
		if(_enterLevel == false)
		{
			TorchLogger.Log("BossRaidMenuController: disconnect server.");
			if(null != Network.Instance) {
				Network.Instance.GracefulClose();
			}
		}
	
	}

	void selectChannel(ChannelUI channel)
	{
		if(channel == null)
			return;

		// Reselecting the current row returns early, so the ranking table and start button are not
		// refreshed.
		if(_selectedChannel != null && _selectedChannel == channel)
			return;

		BossRaidInfoAns info = BossRaidContext.Instance.GetBossRaidInfo();
		// No row can be selected before the raid info has arrived.
		if(info == null)
			return;

		_selectedChannel = channel;

		_rankingTable.Show((uint)channel._stageIndex);

		BossRaidInfoAns.ChannelItem channelInfo = (BossRaidInfoAns.ChannelItem)channel._btn.Data;

		// Start is disabled for an unmatched row, a cleared row, or while the raid is closed; in
		// that case the label also gets a color-tag prefix.
		if(channelInfo == null || channelInfo.restBossCount == 0 || info.closed == true)
		{
			_btnStart.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			_btnStart.Text = "[#999999]" + TorchStringTable.Instance.GetString("game_start");
		}
		else
		{
			_btnStart.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			_btnStart.Text = TorchStringTable.Instance.GetString("game_start");
		}
		refreshChannelUI();
	}

	void refreshChannelUI()
	{
		// The overlay material's main texture is shifted horizontally for unselected rows and left
		// at zero for the selected row.
		Vector2 unselectedOffset = new Vector2(0.66666f,0.0f);
		Vector2 selectedOffset = new Vector2(0.0f,0.0f);

		foreach(ChannelUI channel in _channels)
		{
			// Rows are compared by _stageIndex, not by reference.
			if(_selectedChannel != null && channel._stageIndex == _selectedChannel._stageIndex)
			{
				channel._btn.SetControlState(UIButton.CONTROL_STATE.NORMAL);
				channel._btnSelectionOverlay.transform.renderer.material.SetTextureOffset("_MainTex",selectedOffset);

			}
			else
			{
				channel._btn.SetControlState(UIButton.CONTROL_STATE.DISABLED);
				channel._btnSelectionOverlay.transform.renderer.material.SetTextureOffset("_MainTex",unselectedOffset);
			}
		}
	}

	/// <summary>
	/// Code entering the raid calls this before the menu is destroyed, so that OnDestroy skips
	/// GracefulClose.
	/// </summary>
	public void SetEnterLevel()
	{
		_enterLevel = true;
	}

	void refreshGoldGemBP()
	{
		MenuManager.Instance.UpdateUI_Gold();
	}

	public void OnBtnStart()
	{
		if(_selectedChannel == null)
			return;

		BossRaidInfoAns.ChannelItem channelInfo = (BossRaidInfoAns.ChannelItem)_selectedChannel._btn.Data;

		if(channelInfo == null)
			return;

		// A cleared channel shows the closed notice instead of starting.
		if(channelInfo.restBossCount == 0)
		{
			showBossRaidClosed();
			return;
		}

		StartScene();
	}

	void StartScene()
	{
		// && binds tighter than ||, so each clause pairs a row with its level cap. A player above
		// the row's bracket, such as level 20 on row 0, is asked to confirm first. Row 3 has no
		// cap and goes straight to OnBtnStart_OK.
		if(_selectedChannel == _channels[0] && ZensaDexData.Level > 15 ||
		   (_selectedChannel == _channels[1] && ZensaDexData.Level > 30) ||
		   _selectedChannel == _channels[2] && ZensaDexData.Level > 45)
		{
			ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform,2.0f);
			dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
			dialog._textMessage.Text = TorchStringTable.Instance.GetString("boss_raid_panely_noti");
			dialog._btnOK.Text = TorchStringTable.Instance.GetString("yes");
			dialog._btnCancel.Text = TorchStringTable.Instance.GetString("no");
			dialog._callbackOK = OnBtnStart_OK;
			dialog.Show();

		}
		else
		{
			// Called directly with a null dialog; OnBtnStart_OK never uses its argument.
			OnBtnStart_OK(null);
		}
	}

	void OnBtnStart_OK(ModalDialogController dialog)
	{
		if(_selectedChannel == null)
			return;

		BossRaidInfoAns.ChannelItem channelInfo = (BossRaidInfoAns.ChannelItem)_selectedChannel._btn.Data;
		if(channelInfo == null)
			return;

		// With no keys left, the buy-key dialog opens, and a successful purchase comes back in
		// through OnBtnStart.
		if(BossRaidContext.Instance.GetBossRaidInfo().restKey == 0)
		{
			ShowNotEnoughKeyDialog();
			return;
		}

		if(channelInfo.restBossCount <= 0)
			return;

		// Marks the session as online boss mode with the chosen stage before requesting a room.
		Network.Instance._offlineMode = false;
		JDConfig.Instance._isNetworkPlay = true;
		JDConfig.Instance._roomType = RoomType.BossMode;
		JDConfig.Instance._levelIndex = channelInfo.stageIndex;

		// enter room
		Network.Instance.SendEnterRoomReq(0,true,JDConfig.Instance._roomType,_maxPlayerCount,0,0,false,0);
	}

	void showBossRaidClosed()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform,2.0f);
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
		dialog._textMessage.Text = TorchStringTable.Instance.GetString("bossraid_closed");
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
		dialog._flag = ModalDialogController.MB_OK;
		dialog.Show();
	}


	/// <summary>
	/// Only these four error cases show anything; any other error code is ignored here.
	/// </summary>
	public void OnEnterRoomFailed(bool isFastEnter, EnterRoomAns.Error errorCode)
	{
		// A room-not-found on a fast enter offers to create a room instead, and OK calls
		// CreateRoom.
		if(isFastEnter && errorCode == EnterRoomAns.Error.RoomNotFound) // room not found
		{
			ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform,2.0f);
			dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
			dialog._textMessage.Text = TorchStringTable.Instance.GetString("not_avail_room");
			dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
			dialog._btnCancel.Text = TorchStringTable.Instance.GetString("cancel");
			dialog._callbackOK = CreateRoom;
			dialog.Show();
		}
		else if(errorCode == EnterRoomAns.Error.BossRaidClosed) //boss raid closed
		{
			showBossRaidClosed();
		}
		else if(errorCode == EnterRoomAns.Error.NotEnoughKey) // boss raid not enough key
		{
			ShowNotEnoughKeyDialog();
		}
		else if(errorCode == EnterRoomAns.Error.InvalidClientVersion)
		{
			ErrorPopup.ShowClientVersionLow();
		}
	}

	/// <summary>
	/// Both prefabs are loaded lazily and cached statically across menu instances.
	/// </summary>
	static GameObject _noticeDialogPrefab;
	static GameObject _dialogPrefab;

	public void ShowNotEnoughKeyDialog()
	{
		if(null == _dialogPrefab)
		{
			_dialogPrefab = Resources.Load("Dialog_BuyTowerKey") as GameObject;
		}

		GameObject dialog = GameObject.Instantiate(_dialogPrefab) as GameObject;
		// Parented to this menu at local z −1.
		dialog.transform.parent = this.transform;
		dialog.transform.localPosition = Vector3.forward * -1.0f;
		dialog.transform.localRotation = Quaternion.identity;

		BuyTowerKeyDialog dlg = dialog.GetComponent<BuyTowerKeyDialog>();

		dlg._callbackOK = OnBuyKey;
		dlg.Show(true);

		dlg._textMessage.Text = TorchStringTable.Instance.GetString("boss_raid_key_limit_error");
		dlg._btnOK.Text = TorchStringTable.Instance.GetString("buy_and_enter");

		// The key costs one gem, and OnBuyKey checks that same amount locally.
		dlg._price.SetPrice_Gem(1);

	}

	void OnBuyKey(BuyTowerKeyDialog dialog)
	{
		if(PridaRix.ZensaDexData.Gem < 1)
		{
			InvenMenuController.ShowNotEnoughModal(PriceController.PriceType.e_Gem);
			return;
		}

		// When the send call returns false, the error popup is shown and the spinner is never
		// turned on.
		if(!Network.Instance.SendBossRaidBuyKey(OnBuyKey_Ans))
		{
			showBuyErrorPopup ();
			return;
		}
		TorchSpinner.Instance.ShowSpinner (true);
	}
	
	void OnBuyKey_Ans(obritia.Game.BossRaidBuyKeyAns ans)
	{
		TorchSpinner.Instance.ShowSpinner (false);
		
		// A Req error shows the generic failure. NotEnoughGem first resyncs the local gem count
		// from resultGem, then shows the shortage dialog.
		if(ans.errorCode == BossRaidBuyKeyAns.Error.Req)
		{
			showBuyErrorPopup ();
			return;
		}
		else if(ans.errorCode == BossRaidBuyKeyAns.Error.NotEnoughGem)
		{
			PridaRix.ZensaDexData.Gem = ans.resultGem;
			PridaRix.ZensaDexData.Flush();
			
			MenuManager.Instance.UpdateUI_Gem();
			
			InvenMenuController.ShowNotEnoughModal(PriceController.PriceType.e_Gem);
			return;
		}

		// ok
		PridaRix.ZensaDexData.Gem -= 1;
		BossRaidInfoAns info = BossRaidContext.Instance.GetBossRaidInfo();
		info.restKey = ans.restKey;
		_textKeyCount.Text = "x" + info.restKey.ToString();
		PridaRix.ZensaDexData.Flush();
		MenuManager.Instance.UpdateUI_Gem();

		OnBtnStart();
	}
	
	void showBuyErrorPopup()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null);
		dialog._flag = ModalDialogController.MB_OK;
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("error");
		dialog._textMessage.Text = TorchStringTable.Instance.GetString("request_failed");
		dialog.Show();
	}

	/// <summary>
	/// Repeats the enter-room request with the second argument false instead of true, reusing the
	/// room type set in OnBtnStart_OK.
	/// </summary>
	void CreateRoom(ModalDialogController dialog)
	{
		Network.Instance.SendEnterRoomReq(0,false,JDConfig.Instance._roomType,_maxPlayerCount,0,0,false,0);
	}
}
