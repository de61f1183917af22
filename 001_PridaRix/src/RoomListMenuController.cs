using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using obritia.Game;

/// <summary>
/// 데스매치 방 목록 메뉴("roomlist"): 데스매치 정보, 방 목록, 방 만들기/찾기/들어가기, 친선전.
/// </summary>
public class RoomListMenuController : MonoBehaviour
{
	static RoomListMenuController _instance = null;
	public static RoomListMenuController Instance { get { return _instance; } }

	// 마지막으로 들어간 방의 설정 (로비 메뉴에서 표시)
	public static uint _ansMapLevelIndex = 0;
	public static uint _ansTimeLimitInMinutes = 0;
	public static uint _ansTargetScore = 0;
	static bool _isFriendlyMatch = false;

	// 방 만들기 설정
	public uint _maxPlayerCount = 6;
	public uint _timeLimitInMinutes = 5;
	public uint _targetScore = 30;

	// 0 번은 아무 맵(찾기 전용), 나머지는 데스매치 맵의 레벨 번호
	public uint[] _mapOptions = new uint[] { 0, 301 };

	public SpriteText _textTitle;
	public SpriteText _textMyRank;
	public SpriteText _textRoomCount;

	public Transform _listRoot;
	public GameObject _roomRowPrefab;
	public float _rowHeight = 60.0f;

	public UIButton _btnEnterRoom;
	public UIButton _btnFriendlyMatch;
	public UIButton _btnRefresh;

	bool _enterLevel = false;
	bool _infoReceived = false;
	bool _isFastEnter = false;

	List<GameObject> _rows = new List<GameObject>();

	EnterRoomDialog _enterRoomDialog = null;
	FriendlyMatchDialog _friendlyMatchDialog = null;

	static GameObject _enterRoomDialogPrefab = null;
	static GameObject _friendlyMatchDialogPrefab = null;
	static GameObject _rankingRewardDialogPrefab = null;

	void Awake()
	{
		_instance = this;
	}

	void OnEnable()
	{
		transform.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);

		_textTitle.Text = TorchStringTable.Instance.GetString("stage_deathmatch");
		_textMyRank.Text = string.Empty;
		_textRoomCount.Text = string.Empty;
		_btnEnterRoom.Text = TorchStringTable.Instance.GetString("enter_room");
		_btnFriendlyMatch.Text = TorchStringTable.Instance.GetString("friendly_room");
		_btnRefresh.Text = TorchStringTable.Instance.GetString("refresh");

		MenuManager.Instance.Toggle3DBackGround(false);
		MenuManager.Instance.HideLocalPC();
		MenuManager.Instance.ShowMenuButtons(true);
		MenuManager.Instance.ShowChatButton(true);
		MenuManager.Instance.ShowGoldAndGemUI(true);
		MenuManager.Instance.UpdateUI_Gold();

		_enterLevel = false;

		StopCoroutine("Process_WaitDeathMatchInfo");
		StartCoroutine("Process_WaitDeathMatchInfo");
	}

	void OnDisable()
	{
		if (gameObject.active == false)
			return;

		MenuManager.Instance.ShowGoldAndGemUI(false);
	}

	void OnDestroy()
	{
		// 방에 들어가지 않고 메뉴를 나가면 서버 연결을 끊는다.
		if (_enterLevel == false)
		{
			TorchLogger.Log("RoomListMenuController: disconnect server.");
			if (null != Network.Instance)
			{
				Network.Instance.GracefulClose();
			}
		}
	}

	public void SetEnterLevel()
	{
		_enterLevel = true;
	}

	public bool IsFriendlyMatch()
	{
		return _isFriendlyMatch;
	}

#region Death match info / room list

	IEnumerator Process_WaitDeathMatchInfo()
	{
		_infoReceived = false;

		TorchSpinner.Instance.ShowSpinner(true);

		bool sent = Network.Instance.SendDeathMatchInfoReq();

		int count = 0;
		while (sent && !_infoReceived)
		{
			yield return new WaitForSeconds(0.1f);
			if (++count > 50)
			{
				break;
			}
		}

		TorchSpinner.Instance.ShowSpinner(false);

		if (!_infoReceived)
		{
			ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 1.0f);
			dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
			dialog._textMessage.Text = TorchStringTable.Instance.GetString("connect_fail");
			dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
			dialog._flag = ModalDialogController.MB_OK;
			dialog._callbackOK = OnCancelConnect;
			dialog.Show(true);
			yield break;
		}

		requestRoomList();

		Network.Instance.SendRankRangeReq(JDConfig.RankTable_DeathMatchScore, 1, 1, true, OnRankRangeAns);
	}

	void OnCancelConnect(ModalDialogController dialog)
	{
		MenuManager.Instance.MenuBack();
	}

	public void Init(DeathMatchInfoAns ans)
	{
		_infoReceived = true;
	}

	void requestRoomList()
	{
		if (!Network.Instance.SendGetRoomList(JDConfig.Instance._roomType, OnGetRoomList))
		{
			ErrorPopup.ShowConnectionFailed();
		}
	}

	void OnGetRoomList(RoomListAns ans)
	{
		if (null == this || !gameObject.active)
		{
			return;
		}

		foreach (GameObject row in _rows)
		{
			if (null != row)
			{
				row.transform.parent = null;
				Destroy(row);
			}
		}
		_rows.Clear();

		foreach (var room in ans.rooms)
		{
			GameObject row = Instantiate(_roomRowPrefab) as GameObject;
			row.name = "room_" + room.roomNo.ToString();
			row.transform.parent = _listRoot;
			row.transform.localRotation = Quaternion.identity;
			row.transform.localPosition = new Vector3(0.0f, -_rows.Count * _rowHeight, 0.0f);
			_rows.Add(row);

			string state = (room.state == RoomState.PLAYING) ? TorchStringTable.Instance.GetString("intrude") : TorchStringTable.Instance.GetString("waiting");

			UIButton btn = row.GetComponent<UIButton>();
			btn.Text = string.Format("{0}  {1}  {2}/{3}  {4}",
				string.Format(TorchStringTable.Instance.GetString("room_no"), room.roomNo),
				GetMapName(room.mapLevelIndex),
				room.playerCount,
				room.maxPlayerCount,
				state);
			btn.Data = room.roomNo;
			btn.SetInputDelegate(OnRoomRowInput);

			if (room.playerCount >= room.maxPlayerCount)
			{
				btn.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			}
		}

		_textRoomCount.Text = TorchStringTable.Instance.GetString("room") + " " + ans.rooms.Count.ToString();
	}

	void OnRoomRowInput(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
			return;

		UIButton btn = (UIButton)ptr.targetObj;
		uint roomNo = (uint)btn.Data;

		SendEnterRoom(roomNo, false, false);
	}

	void OnRankRangeAns(RankRangeAns ans)
	{
		if (ans.rewardExist)
		{
			if (null == _rankingRewardDialogPrefab)
			{
				_rankingRewardDialogPrefab = Resources.Load("Dialog_RankingReward") as GameObject;
			}

			GameObject dialogObj = Instantiate(_rankingRewardDialogPrefab) as GameObject;
			RankingRewardDialog dialog = dialogObj.GetComponent<RankingRewardDialog>();
			dialog.Show(false, ans.reward);

			ans.rewardExist = false;
		}

		if (null == this || !gameObject.active || !ans.reqMyRank || null == ans.myRank)
		{
			return;
		}

		if (0 == ans.myRank.rank)
		{
			_textMyRank.Text = TorchStringTable.Instance.GetString("rank") + ": " + TorchStringTable.Instance.GetString("no_ranking");
		}
		else
		{
			_textMyRank.Text = TorchStringTable.Instance.GetString("rank") + ": " + ans.myRank.rank.ToString()
				+ "  " + TorchStringTable.Instance.GetString("score") + ": " + ans.myRank.point.ToString();
		}
	}

	void OnBtnRefresh()
	{
		requestRoomList();
	}

#endregion

#region Map

	public uint GetMapIndex(int selectIndex)
	{
		if (null == _mapOptions || 0 == _mapOptions.Length)
		{
			return 0;
		}

		if (selectIndex < 0)
		{
			selectIndex = 0;
		}

		return _mapOptions[selectIndex % _mapOptions.Length];
	}

	public uint GetRandomMapIndex()
	{
		if (null == _mapOptions || _mapOptions.Length < 2)
		{
			return GetMapIndex(0);
		}

		return _mapOptions[Random.Range(1, _mapOptions.Length)];
	}

	public string GetMapName(uint mapLevelIndex)
	{
		if (0 == mapLevelIndex)
		{
			return TorchStringTable.Instance.GetString("random_map");
		}

		return TorchStringTable.Instance.GetString("map_" + mapLevelIndex.ToString());
	}

#endregion

#region Enter room

	void OnBtnEnterRoom()
	{
		CloseEnterRoomDialog();

		if (null == _enterRoomDialogPrefab)
		{
			_enterRoomDialogPrefab = Resources.Load("Dialog_EnterRoom") as GameObject;
		}

		GameObject dialogObj = Instantiate(_enterRoomDialogPrefab) as GameObject;
		_enterRoomDialog = dialogObj.GetComponent<EnterRoomDialog>();
		_enterRoomDialog.Show(true);
	}

	void OnBtnFriendlyMatch()
	{
		CloseEnterRoomDialog();

		if (null == _friendlyMatchDialogPrefab)
		{
			_friendlyMatchDialogPrefab = Resources.Load("Dialog_FriendlyMatch") as GameObject;
		}

		GameObject dialogObj = Instantiate(_friendlyMatchDialogPrefab) as GameObject;
		_friendlyMatchDialog = dialogObj.GetComponent<FriendlyMatchDialog>();
		_friendlyMatchDialog.Show(true);
	}

	/// <summary>
	/// 친선전 방 만들기 (FriendlyMatchDialog 에서 호출)
	/// </summary>
	public void CreateFriendlyMatchDlg()
	{
		if (null == _enterRoomDialogPrefab)
		{
			_enterRoomDialogPrefab = Resources.Load("Dialog_EnterRoom") as GameObject;
		}

		GameObject dialogObj = Instantiate(_enterRoomDialogPrefab) as GameObject;
		_enterRoomDialog = dialogObj.GetComponent<EnterRoomDialog>();
		_enterRoomDialog.ShowCreateRoomFriendlyMatch();
	}

	public void CloseEnterRoomDialog()
	{
		if (null != _enterRoomDialog)
		{
			_enterRoomDialog.DestroyDialog();
			_enterRoomDialog = null;
		}

		if (null != _friendlyMatchDialog)
		{
			_friendlyMatchDialog.Show(false);
			_friendlyMatchDialog = null;
		}
	}

	/// <summary>
	/// roomNo 가 0 이면 빠른 입장(isFastEnter) 또는 방 만들기, 아니면 그 방에 들어간다.
	/// </summary>
	public void SendEnterRoom(uint roomNo, bool isFastEnter, bool isFriendlyMatch)
	{
		SendEnterRoomEx(roomNo, isFastEnter, isFriendlyMatch, 0, _maxPlayerCount, _timeLimitInMinutes, _targetScore);
	}

	public void SendEnterRoomEx(uint roomNo, bool isFastEnter, bool isFriendlyMatch, uint mapLevelIndex, uint maxPlayerCount, uint timeLimitInMinutes, uint targetScore)
	{
		_isFastEnter = isFastEnter;

		Network.Instance._offlineMode = false;
		JDConfig.Instance._isNetworkPlay = true;

		if (!Network.Instance.SendEnterRoomReq(roomNo, isFastEnter, JDConfig.Instance._roomType, maxPlayerCount, timeLimitInMinutes, targetScore, isFriendlyMatch, mapLevelIndex))
		{
			ErrorPopup.ShowConnectionFailed();
			return;
		}

		TorchSpinner.Instance.ShowSpinner(true);
	}

	public void OnEnterRoomFailed(bool isFastEnter, EnterRoomAns.Error errorCode)
	{
		TorchSpinner.Instance.ShowSpinner(false);

		if (errorCode == EnterRoomAns.Error.RoomNotFound)
		{
			if (isFastEnter)
			{
				// 들어갈 방이 없으면 새로 만들지 묻는다.
				ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 2.0f);
				dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
				dialog._textMessage.Text = TorchStringTable.Instance.GetString("not_avail_room");
				dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
				dialog._btnCancel.Text = TorchStringTable.Instance.GetString("cancel");
				dialog._callbackOK = CreateRoom;
				dialog.Show(true);
			}
			else
			{
				ErrorPopup.ShowCannotFindRoom();
			}
		}
		else if (errorCode == EnterRoomAns.Error.InvalidClientVersion)
		{
			ErrorPopup.ShowClientVersionLow();
		}
		else
		{
			ErrorPopup.ShowCannotEnterRoom();
		}

		requestRoomList();
	}

	void CreateRoom(ModalDialogController dialog)
	{
		if (null != _enterRoomDialog)
		{
			_enterRoomDialog.CreateRandomRoomByCurrSettings();
		}
		else
		{
			SendEnterRoomEx(0, false, false, GetRandomMapIndex(), _maxPlayerCount, _timeLimitInMinutes, _targetScore);
		}
	}

	/// <summary>
	/// 방에 들어감: 로비 메뉴로
	/// </summary>
	public void GotoLobby(bool friendlyMatch)
	{
		TorchSpinner.Instance.ShowSpinner(false);

		_isFriendlyMatch = friendlyMatch;

		MenuManager.Instance.ChangeMenu("lobby");
	}

#endregion
}
