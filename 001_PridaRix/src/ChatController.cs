/*
 * Drives the chat dialog. Typed lines go to the room server when inside a room, or through the
 * shop client otherwise, and each line is echoed into the message manager's "Chat" list. While the
 * dialog is hidden, incoming messages mark it dirty and light a new-message animation and a short
 * preview button. Opening the dialog clears that state and registers the dialog as the top-most
 * control, so the back button closes it.
 */
using UnityEngine;
using System.Collections;

public class ChatController : MonoBehaviour {
	public UITextField _chatInput;
	public UIScrollList _scrollList;
	public SpriteText _chatChannelTitle;
	public UIButton _btnChatting;
	public UIButton _btnRecentChatMessage;

	public float _chatReInputInterval = 3.0f;
	
	float _lastChatInputTime;
	bool _dirty = false;
	/// <summary>
	/// Set when a message arrives while the dialog is inactive, and cleared each time the dialog is
	/// enabled.
	/// </summary>
	public bool Dirty { get { return _dirty; } }

	void Start() {
		_chatInput.AddCommitDelegate(OnKeyBoardCommitted);
		StartCoroutine("Process_CheckRoomChat");
	}
	
	public void HideChatIcon() {
		_btnChatting.gameObject.active = false;
		Transform newAnimObj = UnityUtil.FindChild(_btnChatting.transform, "UI_NewAnim");
		newAnimObj.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Polls every 0.1 s until the message manager exists, so the notice is not dropped at startup;
	/// the global-chat notice is posted only outside a room (room number 0).
	/// </summary>
	IEnumerator Process_CheckRoomChat() {
		while (null == MessageManager.Instance()) {
			yield return new WaitForSeconds(0.1f);
		}
		if (Network.Instance._roomContext.roomNo_ == 0) {
			MessageManager.Instance().Message("Chat", TorchStringTable.Instance.GetString("notice_global_chat"));
		}
	}

	void OnEnable() {
		if (Network.Instance._roomContext.roomNo_ > 0) {
			_chatChannelTitle.Text = TorchStringTable.Instance.GetString("chat") + " (" + TorchStringTable.Instance.GetString("room") + ")";
		}
		else {
			_chatChannelTitle.Text = TorchStringTable.Instance.GetString("chat");
		}
		UIManager.instance.SetTopMostCtrl(transform, OnClickBackButton);
		
		Transform newAnimObj = UnityUtil.FindChild(_btnChatting.transform, "UI_NewAnim");
		newAnimObj.gameObject.SetActiveRecursively(false);
		_dirty = false;
		MessageManager.Instance().Show(this);
	}

	///////////////////////
	// chatting dialog's functions
	//
	void OnKeyBoardCommitted(IKeyFocusable control) {
		// A too-early attempt also restarts the timer. With a 3 s interval, a send at 10 s and a
		// try at 12 s gives a warning, and the next allowed send is at 15 s rather than 13 s.
		if (Time.time - _lastChatInputTime < _chatReInputInterval) {
			MessageManager.Instance().Message("Chat", TorchStringTable.Instance.GetString("warn_chat_toomany_input"));
			_lastChatInputTime = Time.time;
			return;
		}

		// Empty input returns without touching the timer.
		if (control.Content.Length == 0)
			return;

		string msg = PridaRix.ZensaDexData.Name + ": " + control.Content;
		// Only the local echo is capped at 80 characters; the full text goes to the server.
		MessageManager.Instance().Message("Chat", msg.Substring(0, Mathf.Min(80, msg.Length)));
		
		if (Network.Instance._roomContext.roomNo_ > 0) {
			if (!Network.Instance.SendChatReq(control.Content))
				MessageManager.Instance().Message("Error", TorchStringTable.Instance.GetString("chat_send_error"));
		} 
		else {
			if (!ShopClient.Instance.SendChatReq(control.Content, false))
				MessageManager.Instance().Message("Error", TorchStringTable.Instance.GetString("chat_send_error"));
		}

		// The input is cleared and the timer restarted even when the send failed.
		_chatInput.Text = string.Empty;
		
		_lastChatInputTime = Time.time;
	}

	public void AddMessage(string id, string message, bool isSystem) {
		if (MessageManager.Instance() == null)
			return;

		string realMsg = message;
		if (isSystem) {
			MessageManager.Instance().Message("Chat", message);
		} else {
			realMsg = id + ": " + message;
			MessageManager.Instance().Message("Chat", realMsg);
		}

		// Unread tracking happens only while the dialog is closed, and the preview appears only if
		// the chat button itself is visible.
		if (!gameObject.active) {
			_dirty = true;
			if (_btnChatting.gameObject.active) {
				Transform newAnimObj = UnityUtil.FindChild(_btnChatting.transform, "UI_NewAnim");
				newAnimObj.gameObject.SetActiveRecursively(true);
				
				_btnRecentChatMessage.gameObject.SetActiveRecursively(true);
				RecentChatMessageController newMessageCtrl = _btnRecentChatMessage.transform.GetComponent<RecentChatMessageController>();
				if (null != newMessageCtrl) {
					newMessageCtrl.Display(realMsg);
				}
			}
		}
	}

	public bool IsVisible() {
		return gameObject.active;
	}
	
	void OnClickBackButton(Transform ctrl) {
		if (ctrl == transform) {
			OnBtnClose();
		}
	}
	
	public void OnBtnClose() {
		gameObject.SetActiveRecursively(false);
		UIManager.instance.RemoveTopMostCtrl(transform);
	}


	/////
	public static ChatController Instance { get {
			ChatController controller = null;
			if (null != MenuManager.Instance) {
				controller = MenuManager.Instance._chatDialog.GetComponent<ChatController>();
			}
			else {
				UIRootController root = UIManager.instance.uiCameras[0].camera.transform.GetComponent<UIRootController>();
				if (null != root) {
					controller = root._uiChatControl.GetComponent<ChatController>();
				}
			}
			return controller;
		}
	}
}
