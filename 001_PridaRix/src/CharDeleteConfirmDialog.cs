/*
 * Asks the player to confirm a character deletion by typing a random number picked each time the
 * dialog is enabled. OK compares the typed text with that number. A match disables OK, hides the
 * dialog, calls _callbackOK and destroys the dialog. A mismatch shows a failure notice and closes
 * the dialog without the callback. Cancel, also reached by the back button while the dialog is
 * top-most, shows a cancel notice and closes.
 */
using UnityEngine;
using System;
using obritia.Game;


public class CharDeleteConfirmDialog : MonoBehaviour
{
	public UIButton _btnBackground = null;
	public UIButton _btnOK = null;
	public UIButton _btnCancel = null;
	public SpriteText _textMessage = null;
	public UITextField _inputCharName = null;

	public OnOK		_callbackOK;

	public delegate void OnOK(CharDeleteConfirmDialog dialog);
	public delegate void OnCancel(CharDeleteConfirmDialog dialog);

	/// <summary>
	/// Replaced in OnEnable by a value from 1000 to 9998, since Unity's integer Random.Range leaves
	/// out its upper bound.
	/// </summary>
	int _passNo = 9999;

	void Awake()
	{
		_inputCharName.SetFocusDelegate(OnFocusName);
	}

	void OnEnable()
	{
		_passNo = UnityEngine.Random.Range(1000, 9999);

		_btnBackground.Text = TorchStringTable.Instance.GetString("char_delete");
		_textMessage.Text = string.Format(TorchStringTable.Instance.GetString("char_delete_input"), _passNo);
		_btnOK.Text = TorchStringTable.Instance.GetString("delete");
		_btnCancel.Text = TorchStringTable.Instance.GetString("cancel");

		_inputCharName.Text = TorchStringTable.Instance.GetString("input_number");
	}


	void OnDisable()
	{
	}


	void Hide()
	{
		Show(false);
	}


	public void Show( bool isShow = true )
	{
		// Moved under the first UI camera, two units in front of it, so the dialog appears in
		// front of that camera wherever it was created.
		transform.parent = UIManager.instance.uiCameras[0].camera.transform;
		transform.localPosition = Vector3.forward * 2;
		transform.localRotation = Quaternion.identity;

		UIRootController.ShowLikeModal(transform, isShow);
		
		if ( isShow )
		{
			UIManager.instance.SetTopMostCtrl(transform, OnClickBackButton);
		}
		else
		{
			UIManager.instance.RemoveTopMostCtrl(transform);
		}
	}

	void OnClickBackButton(Transform topMostCtrl)
	{
		if (transform == topMostCtrl)
			OnBtnCancel();
	}

	void OnBtnOK()
	{
		// This is an exact string comparison, so an extra space or the untouched placeholder text
		// counts as a mismatch.
		if (_inputCharName.Text != _passNo.ToString())
		{
			ModalDialogController mb = UIRootController.CreateSimpleModalDialog(null, 2);
			mb._flag = ModalDialogController.MB_OK;
			mb._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
			mb._textMessage.Text = TorchStringTable.Instance.GetString("char_delete_fail");
			mb._btnOK.Text = TorchStringTable.Instance.GetString("ok");
			mb.Show(true);

			Hide();
			DestroyObject(gameObject);
		}
		else
		{
			_btnOK.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			Hide();
			
			_callbackOK(this);
			DestroyObject(gameObject);
		}
	}

	void OnBtnCancel ()
	{
		ModalDialogController mb = UIRootController.CreateSimpleModalDialog(null, 2);
		mb._flag = ModalDialogController.MB_OK;
		mb._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
		mb._textMessage.Text = TorchStringTable.Instance.GetString("char_delete_cancel");
		mb._btnOK.Text = TorchStringTable.Instance.GetString("ok");
		mb.Show(true);

		Hide();
		DestroyObject(gameObject);
	}

	/// <summary>
	/// Clears the input_number placeholder when the field gains focus, so the player types into an
	/// empty field.
	/// </summary>
	void OnFocusName(UITextField textName, bool gotFocus)
	{
		if (gotFocus)
		{
			textName.Text = string.Empty;
		}
	}
}
