/*
 * Shows a modal message box with an OK button and, optionally, a Cancel button, then calls a
 * delegate and destroys itself when either button is pressed. Awake records where the buttons sit,
 * sets their labels and starts the box hidden. Show registers the box as the top-most control, so
 * the back button goes to OnClickBackButton, and lays the buttons out from _flag. Callers set
 * _flag, the callbacks and Data before calling Show.
 */
using UnityEngine;

public class ModalDialogController : MonoBehaviour {
	public	UIButton	_btnBackground;
	public	UIButton	_btnOK;
	public	UIButton	_btnCancel;
	
	public	SpriteText  _textMessage;
	
	public	delegate void OnOK(ModalDialogController dialog);
	public	delegate void OnCancel(ModalDialogController dialog);
	
	public	OnOK		_callbackOK;
	public	OnCancel	_callbackCancel;
	
	/// <summary>
	/// These are bit flags tested against _flag; the default _flag of MB_OK | MB_CANCEL (3) shows
	/// both buttons.
	/// </summary>
	public	static uint	MB_OK		= 0x00000001;
	public	static uint	MB_CANCEL	= 0x00000002;
	
	public	uint		_flag		= MB_OK | MB_CANCEL;
	public	object		Data;
	
	/// <summary>
	/// Positions are captured in Awake so the two-button layout can be restored after a one-button
	/// layout has moved OK to the centre.
	/// </summary>
	Vector3	_btnOKPos;
	Vector3	_btnCancelPos;
	
	void	Awake() {
		_btnOKPos		= _btnOK.transform.localPosition;
		_btnCancelPos	= _btnCancel.transform.localPosition;
		
		// Without a string table the labels fall back to fixed English text.
		if (TorchStringTable.Instance != null) {
			_btnOK.Text		= TorchStringTable.Instance.GetString("ok", true);
			_btnCancel.Text	= TorchStringTable.Instance.GetString("cancel", true);
		}
		else {
			_btnOK.Text		= "OK";
			_btnCancel.Text	= "Cancel";
		}
		
		this.gameObject.SetActiveRecursively(false);
	}//End of Awake()
	
	void	OnEnable() {
		ShowButtons();
	}//End of OnEnable()
	
	void	OnDisable() {
	}//End of OnDisable()
	
	void	ShowButtons() {
		// Only the cancel bit decides the layout: with _flag = MB_OK (1), 2 & 1 is 0, so OK is
		// centred at x = 0 and Cancel is hidden.
		if ((MB_CANCEL & this._flag) != 0) {
			_btnOK.transform.localPosition		= _btnOKPos;
			_btnCancel.transform.localPosition	= _btnCancelPos;
			
			_btnOK.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			_btnCancel.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			
			_btnCancel.gameObject.SetActiveRecursively(true);
		}
		else {
			Vector3	v		= _btnOK.transform.localPosition;
			v.x				= 0.0f;
			_btnOK.transform.localPosition = v;
			
			_btnOK.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			
			_btnCancel.gameObject.SetActiveRecursively(false);
		}
	}//End of ShowButtons()
	
	void	Hide() {
		Show(false);
	}//End of Hide()
	
	public	float	Width {
		get {
			return _btnBackground.width;
		}
		set {
			_btnBackground.width = value;
		}
	}//End of Width{}
	
	public	float	FontSize {
		get {
			return _textMessage.characterSize;
		}
		set {
			_textMessage.SetCharacterSize(value);
		}
	}//End of FontSize()

	public	void	Show(bool isShow = true) {
		UIRootController.ShowLikeModal(transform, isShow);
		if (isShow) {
			this.ShowButtons();

			transform.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);
			
			UIManager.instance.SetTopMostCtrl(this.transform, OnClickBackButton);
		}
		else {
			UIManager.instance.RemoveTopMostCtrl(this.transform);
		}
	}//End of Show()
	
	void	OnClickBackButton( Transform topMostCtrl ) {
		if (this.transform == topMostCtrl) {
			// Back acts as Cancel when Cancel is offered and as OK otherwise, so an OK-only box
			// can still be dismissed.
			if ((ModalDialogController.MB_CANCEL & this._flag) != 0) {
				OnBtnCancel();
			}
			else {
				OnBtnOK();
			}
		}
	}//End of OnClickBackButton()
	
	void OnBtnOK () {
		// The button is disabled and the box unregistered before the callback runs; the callback
		// receives this dialog and can still read Data, and the object is destroyed afterwards.
		_btnOK.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		
		Hide();

		if (_callbackOK != null) {
			_callbackOK(this);
		}

		Destroy(this.gameObject);
	}//End of OnBtnOK()
	
	void OnBtnCancel () {
		_btnCancel.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		
		Hide();
		
		if (_callbackCancel != null) {
			_callbackCancel(this);
		}

		Destroy(this.gameObject);
	}//End of OnBtnCancel()
}//End of ModalDialogController
