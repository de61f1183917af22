/*
 * Drives the deathmatch room-entry popup through three phases held in _currPhase: an entry screen,
 * a create-room screen and a search-options screen. Button handlers set the phase and call
 * updateUI, which swaps the two panels, relabels the start button and title, resets the map choice
 * and redraws it through UpdateRoomOptions. The map arrows step _optionMap._currSelectIndex.
 * OnBtnStart turns that index, plus room settings held by RoomListMenuController, into a
 * SendEnterRoomEx request. Closing drops the dialog from the UIManager back-button handling before
 * destroying it.
 */
using UnityEngine;

public class EnterRoomDialog : MonoBehaviour 
{
	public Transform  _createRoomOrJoinOptionDialog;

	public Transform _enterRoomRoot;
	public Transform _btnJoinRoomOptionReset;
	public Transform _btnStartGame;
	public Transform _btnMapImage;


	public SpriteText _createRoomOrJoinOptionDialogTitle;
	public SpriteText _enterRoomRootTitle;
	public UIButton _btnEnterRoomRootCreateRoom;
	public UIButton _btnEnterRoomRootJoinRoom;
	public UIButton _btnEnterRoomRootOption;

	public RoomOptionUIContext _optionMap = new RoomOptionUIContext();
	public RoomOptionUIContext _optionMode = new RoomOptionUIContext();


	/// <summary>
	/// Set by ShowCreateRoomFriendlyMatch and never cleared in this class. While it is true,
	/// OnBtnStart sends the friendly request whatever the phase, and OnBtnClosePopUp destroys the
	/// dialog instead of returning to the entry screen.
	/// </summary>
	bool _isCreateRoomFriendlyMatch = false;

	/// <summary>
	/// One selectable option row: two arrow buttons, a label and the selected index.
	/// </summary>
	[System.Serializable]
	public class RoomOptionUIContext
	{
		public UIButton _prev;
		public UIButton _next;
		public SpriteText _optionName;

		/// <summary>
		/// Raw index stepped by the arrow handler. It goes through
		/// RoomListMenuController.GetMapIndex before it is displayed or sent.
		/// </summary>
		[HideInInspector]public int _currSelectIndex;

		public void SetInputHandler( EZInputDelegate del )
		{

			_prev.SetInputDelegate(del);
			_next.SetInputDelegate(del);
		}
	}

	void Awake()
	{
		// Only the map row gets arrow handling here; _optionMode's label is filled with a fixed
		// game-type text by UpdateRoomOptions.
		_optionMap.SetInputHandler( OnBtnOptionMap  );

		_enterRoomRootTitle.Text = TorchStringTable.Instance.GetString("stage_deathmatch");
		_btnEnterRoomRootCreateRoom.Text = TorchStringTable.Instance.GetString("create_room");
		_btnEnterRoomRootJoinRoom.Text = TorchStringTable.Instance.GetString("enter_room");
		_btnEnterRoomRootOption.Text = TorchStringTable.Instance.GetString("search_option");

		_btnJoinRoomOptionReset.GetComponent<UIButton>().Text = TorchStringTable.Instance.GetString("reset");
	}


	/// <summary>
	/// Show resets the phase to entry, so OnBtnCreateRoom must follow it to land on the create
	/// screen; neither call reads the flag set last.
	/// </summary>
	public void ShowCreateRoomFriendlyMatch()
	{
		Show( true );
		OnBtnCreateRoom();

		_isCreateRoomFriendlyMatch = true;
	}

	public void Show(bool isShow)
	{
		if( isShow )
		{
			// Parenting to the first UI camera and placing the dialog 3 units along its forward
			// axis keeps it in front of that camera, wherever it was instantiated.
			transform.parent = UIManager.instance.uiCameras[0].camera.transform;
			transform.localPosition = Vector3.forward * 3f;
			transform.localRotation = Quaternion.identity;
			
			UIRootController.ShowLikeModal( transform, true );
			
			// Every show starts at the entry screen, even if the dialog was left in a subphase.
			_currPhase = EnterRoomPhase.Phase_EnterRoomEntry;
			
			updateUI();
			
			// Registers OnClickBackButton so the back key closes this dialog while it is the
			// top-most control; Hide removes the registration.
			UIManager.instance.SetTopMostCtrl( transform, OnClickBackButton  );
		}
		else
			OnBtnExit();
	}
	
	void OnBtnCreateRoom()
	{
		_currPhase = EnterRoomPhase.Phase_CreateRoom;
		updateUI();
	}


	void OnBtnJoinRoom()
	{
		RoomListMenuController.Instance.SendEnterRoom( 0, true, false );
	}
	
	void OnBtnJoinRoomOption()
	{
		_currPhase = EnterRoomPhase.Phase_JoinRoomOption;
		updateUI();
	}


	/// <summary>
	/// The friendly flag is checked first, so a friendly-match dialog always sends the third
	/// argument true. Otherwise the phase picks either a create request with the room settings or a
	/// search request (second argument true) whose player count, time limit and score are zero.
	/// Nothing is sent from the entry phase.
	/// </summary>
	void OnBtnStart()
	{
		if( _isCreateRoomFriendlyMatch )
		{
			RoomListMenuController.Instance.SendEnterRoomEx( 0, false, true, (uint)RoomListMenuController.Instance.GetMapIndex(_optionMap._currSelectIndex), RoomListMenuController.Instance._maxPlayerCount, RoomListMenuController.Instance._timeLimitInMinutes, RoomListMenuController.Instance._targetScore );
		}
		else if( _currPhase == EnterRoomPhase.Phase_CreateRoom )
		{
			RoomListMenuController.Instance.SendEnterRoomEx( 0, false, false, (uint)RoomListMenuController.Instance.GetMapIndex(_optionMap._currSelectIndex), RoomListMenuController.Instance._maxPlayerCount, RoomListMenuController.Instance._timeLimitInMinutes, RoomListMenuController.Instance._targetScore );
		}
		else if( _currPhase == EnterRoomPhase.Phase_JoinRoomOption )
		{
			RoomListMenuController.Instance.SendEnterRoomEx( 0, true, false, (uint)RoomListMenuController.Instance.GetMapIndex(_optionMap._currSelectIndex), 0, 0, 0 );
		}
		
	}

	void OnBtnResetOptions()
	{
		SetRoomDefaultOption();
		UpdateRoomOptions();
	}

	void UpdateRoomOptions()
	{
		_optionMap._optionName.Text = RoomListMenuController.Instance.GetMapName( (uint)RoomListMenuController.Instance.GetMapIndex(_optionMap._currSelectIndex) );
		_optionMode._optionName.Text = TorchStringTable.Instance.GetString("game_type") + ": " + TorchStringTable.Instance.GetString("stage_deathmatch");

		// The index is taken modulo the map count before a preview offset is picked. Only the
		// values 0 to 3 have a case; any other value leaves the offset at zero.
		int idx = _optionMap._currSelectIndex % RoomListMenuController.Instance._mapOptions.Length;

		Vector2 offset = Vector2.zero;
		// Each case shifts the preview texture by half in x, y, both or neither; for example,
		// index 1 gives (0.5, 0.5) and index 2 gives (0, 0).
		switch( idx )
		{
		case 0:
			offset.x = 0;
			offset.y = 0.5f;
			break;
		case 1:
			offset.x = 0.5f;
			offset.y = 0.5f;
			break;
		case 2:
			offset.x = 0f;
			offset.y = 0f;
			break;
		case 3:
			offset.x = 0.5f;
			offset.y = 0f;
			break;
		}

		_btnMapImage.renderer.material.SetTextureOffset("_MainTex", offset );
	}
	
	/// <summary>
	/// On a tap, steps the map index with wrap-around inside [minIdx, maxIdx]; other pointer events
	/// are ignored.
	/// </summary>
	void OnBtnOptionMap( ref POINTER_INFO ptr )
	{
		if( ptr.evt != POINTER_INFO.INPUT_EVENT.TAP )
			return;

		bool isCreateRoom = _currPhase == EnterRoomPhase.Phase_CreateRoom;

		// Create mode leaves out index 0, so with four maps it cycles 1..3: prev from 1 goes to 3,
		// and next from 3 goes to 1. Search mode cycles 0..3.
		int minIdx = isCreateRoom ? 1 : 0;
		int maxIdx = RoomListMenuController.Instance._mapOptions.Length - 1;

		UIButton btn = ptr.targetObj as UIButton;

		// Any target other than _prev counts as next.
		if( btn == _optionMap._prev )
		{
			--_optionMap._currSelectIndex;
			if( _optionMap._currSelectIndex < minIdx )
				_optionMap._currSelectIndex = maxIdx;
		}
		else
		{
			++_optionMap._currSelectIndex;
			if( _optionMap._currSelectIndex > maxIdx )
				_optionMap._currSelectIndex = minIdx;
		}

		UpdateRoomOptions();
	}


	enum EnterRoomPhase
	{
		Phase_EnterRoomEntry = 0,	
		Phase_CreateRoom,
		Phase_JoinRoomOption,
	}
	EnterRoomPhase _currPhase = EnterRoomPhase.Phase_EnterRoomEntry;





	/// <summary>
	/// Acts only when this dialog is the top-most control, so a back press aimed at another popup
	/// is ignored.
	/// </summary>
	void OnClickBackButton( Transform topMostCtrl )
	{
		if( transform == topMostCtrl )
		{
			OnBtnExit();
		}
	}
	
	
	
	void OnBtnExit()
	{
		DestroyDialog();
	}

	/// <summary>
	/// Ends the modal display and the back-button registration but keeps the object; DestroyDialog
	/// calls this before Destroy.
	/// </summary>
	public void Hide()
	{
		UIRootController.ShowLikeModal( transform, false );
		UIManager.instance.RemoveTopMostCtrl( transform );
	}

	public void DestroyDialog()
	{
		Hide();
		Destroy(this.gameObject);
	}


	/// <summary>
	/// Sends a create request with a random map and the controller's current player, time and score
	/// settings; this dialog's selection is not used.
	/// </summary>
	public void CreateRandomRoomByCurrSettings()
	{
		RoomListMenuController.Instance.SendEnterRoomEx( 0, false, false, (uint)RoomListMenuController.Instance.GetRandomMapIndex(), RoomListMenuController.Instance._maxPlayerCount, RoomListMenuController.Instance._timeLimitInMinutes, RoomListMenuController.Instance._targetScore );
	}


	/// <summary>
	/// Steps back from a subphase to the entry screen and does nothing on the entry screen. In
	/// friendly-match mode the dialog is destroyed instead.
	/// </summary>
	void OnBtnClosePopUp( )
	{
		if( _isCreateRoomFriendlyMatch )
		{
			DestroyDialog();
			return;
		}

		if( _currPhase == EnterRoomPhase.Phase_EnterRoomEntry )
			return;

		_currPhase = EnterRoomPhase.Phase_EnterRoomEntry;
		updateUI();
	}


	/// <summary>
	/// The defaults are 0 for search and 1 for create, the lowest index OnBtnOptionMap allows in
	/// each phase. The entry phase keeps the current values.
	/// </summary>
	void SetRoomDefaultOption()
	{
		if( _currPhase == EnterRoomPhase.Phase_JoinRoomOption )
		{
			_optionMap._currSelectIndex = 0;
			_optionMode._currSelectIndex = 0;
		}
		else if( _currPhase == EnterRoomPhase.Phase_CreateRoom )
		{
			_optionMap._currSelectIndex = 1;
			_optionMode._currSelectIndex = 1;
		}

	}


	void updateUI()
	{
		if( _currPhase == EnterRoomPhase.Phase_EnterRoomEntry )
		{
			_enterRoomRoot.gameObject.SetActiveRecursively(true);
			_createRoomOrJoinOptionDialog.gameObject.SetActiveRecursively(false);
		}
		else
		{
			_enterRoomRoot.gameObject.SetActiveRecursively(false);
			_createRoomOrJoinOptionDialog.gameObject.SetActiveRecursively(true);

			_btnJoinRoomOptionReset.gameObject.SetActiveRecursively( _currPhase == EnterRoomPhase.Phase_JoinRoomOption );

			UIButton btn = _btnStartGame.GetComponent<UIButton>();
			if( null != btn )
			{
				btn.Text = TorchStringTable.Instance.GetString( _currPhase == EnterRoomPhase.Phase_JoinRoomOption ? "search" : "create" );
			}

			_createRoomOrJoinOptionDialogTitle.Text = TorchStringTable.Instance.GetString( _currPhase == EnterRoomPhase.Phase_JoinRoomOption ? "enter_room" : "create_room" );

			// Because the defaults are reset here, every switch into a subphase discards the
			// earlier map choice.
			SetRoomDefaultOption();
			UpdateRoomOptions();

		}
	}
}
