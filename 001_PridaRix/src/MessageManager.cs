using UnityEngine;
using System.Collections.Generic;

// Keeps the chat and error lines of the channels ("Chat", "Error") and shows them, oldest first, in the open chat
// dialog (ChatController's list, one copy of its title text a line); each line also goes to the log.
public class MessageManager {
	static MessageManager _instance = null;
	public static MessageManager Instance() {
		if (_instance == null) {
			_instance = new MessageManager();
		}
		return _instance;
	}

	List<string> _lines = new List<string>();
	ChatController _dialog = null;

	public void Message(string channel, string text) {
		TorchLogger.Log("[" + channel + "] " + text);
		_lines.Add(text);
		if (null != _dialog && _dialog.IsVisible()) {
			Show(_dialog);
		}
	}

	// Fills the dialog's list with the kept lines; the dialog calls it when it opens.
	public void Show(ChatController dialog) {
		_dialog = dialog;
		Transform list = dialog._scrollList.transform;
		for (int i = list.childCount - 1; i >= 0; --i) {
			Transform old = list.GetChild(i);
			old.parent = null;
			Object.Destroy(old.gameObject);
		}
		for (int i = 0; i < _lines.Count; ++i) {
			GameObject line = Object.Instantiate(dialog._chatChannelTitle.gameObject) as GameObject;
			line.name = "chat_line";
			line.GetComponent<SpriteText>().Text = _lines[i];
			line.transform.parent = list;
			line.transform.localPosition = new Vector3(0f, -i * dialog._chatChannelTitle.characterSize, 0f);
		}
		dialog._scrollList.ScrollListTo(1f);
	}
}
