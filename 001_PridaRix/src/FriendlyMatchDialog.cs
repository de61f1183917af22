/*
 * Shows the friendly-room popup, which has two states held in _enterRoomSelected: a choice between
 * creating and entering a room, and a room-number entry form. updateUI toggles the two button
 * pairs and the description for the current state. OnBtnEnterRoom either switches to the form or
 * sends the typed room number to RoomListMenuController.
 */
using UnityEngine;

public class FriendlyMatchDialog : MonoBehaviour 
{
	public SpriteText _title;
	public UIButton _btnCreateFriendlyRoom;
	public UIButton _btnEnterFriendlyRoom;
	public UIButton _btnConfirmEnterFriendlyRoom;

	public UITextField _editRoomNo;
	public SpriteText _textEnterRoomDesc;

	void Awake()
	{
		_title.Text = TorchStringTable.Instance.GetString("friendly_room");
		_btnCreateFriendlyRoom.Text = TorchStringTable.Instance.GetString("create_room");
		_btnEnterFriendlyRoom.Text = TorchStringTable.Instance.GetString("enter_room");
		_btnConfirmEnterFriendlyRoom.Text = TorchStringTable.Instance.GetString("enter_room");
		_textEnterRoomDesc.Text = TorchStringTable.Instance.GetString("friendly_room_desc");
	}

	public void Show(bool isShow)
	{
		if( isShow )
		{
			transform.parent = UIManager.instance.uiCameras[0].camera.transform;
			transform.localPosition = Vector3.forward * 3f;
			transform.localRotation = Quaternion.identity;
			
			UIRootController.ShowLikeModal( transform, true );

			// Each show starts on the create/enter choice, not on the number form.
			_enterRoomSelected = false;
			
			updateUI();
			
			UIManager.instance.SetTopMostCtrl( transform, OnClickBackButton  );
		}
		else
			OnBtnExit();
	}



	/// <summary>
	/// Closes this popup, then hands over to the create-room flow opened by RoomListMenuController.
	/// </summary>
	void OnBtnCreateRoom()
	{
		OnBtnExit();
		RoomListMenuController.Instance.CreateFriendlyMatchDlg();
	}

	bool _enterRoomSelected = false;

	/// <summary>
	/// The first press reveals the number field; the next press submits it.
	/// </summary>
	void OnBtnEnterRoom()
	{
		if( _enterRoomSelected )
		{
			uint roomNo = 0;
			// A failed parse leaves roomNo at 0. Text such as "abc" or "-5" therefore ends in the
			// same cannot-find popup as a typed 0, and no request is sent.
			uint.TryParse( _editRoomNo.Text, out roomNo );

			if( 0 == roomNo )
			{
				ErrorPopup.ShowCannotFindRoom();
				return;
			}

			RoomListMenuController.Instance.SendEnterRoom( roomNo, false, true );
		}
		else
		{
			_enterRoomSelected = true;
			updateUI();
		}


	}
	
	/// <summary>
	/// Closes only when this popup is the top-most control.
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
		UIRootController.ShowLikeModal( transform, false );
		UIManager.instance.RemoveTopMostCtrl( transform );
		Destroy(this.gameObject);
	}



	void updateUI()
	{
		_editRoomNo.gameObject.SetActiveRecursively( _enterRoomSelected );
		_btnConfirmEnterFriendlyRoom.gameObject.SetActiveRecursively( _enterRoomSelected );

		_btnCreateFriendlyRoom.gameObject.SetActiveRecursively( !_enterRoomSelected );
		_btnEnterFriendlyRoom.gameObject.SetActiveRecursively( !_enterRoomSelected );

		if( _enterRoomSelected )
			_textEnterRoomDesc.Text = TorchStringTable.Instance.GetString("enter_room_no");
		else
			_textEnterRoomDesc.Text = TorchStringTable.Instance.GetString("friendly_room_desc");
	}
}
