/*
 * Shows a shortened preview of the latest chat line on a button, then hides the button five
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class RecentChatMessageController : MonoBehaviour {
	/// <summary>
	/// Preview length is reset on each enable: 34 characters for English and 12 for other
	/// languages.
	/// </summary>
	public int _trimStartMessageLength = 12;
	
	void OnEnable() {
		if (TorchStringTable.GetLangId() == TorchStringTable.LangID.e_English)
			_trimStartMessageLength = 34;
		else
			_trimStartMessageLength = 12;
	}

	public void Display(string message) {
		// Restarting the coroutine lets a newer message replace the text and restart the
		// five-second timer.
		StopCoroutine("Process_RecentChatMessage");
		StartCoroutine("Process_RecentChatMessage", message);
	}
	
	IEnumerator Process_RecentChatMessage(string message) {
		// set sprite text.
		UIButton recentChatMessageBtn = transform.GetComponent<UIButton>();
		// With a length of 12, a 20-character message shows its first 12 characters followed by
		// "...".
		if (message.Length > _trimStartMessageLength) {
			string newMessage = message.Substring(0, _trimStartMessageLength) + "...";
			recentChatMessageBtn.Text = newMessage;
		} else {
			recentChatMessageBtn.Text = message;
		}
		
		// destroy after few seconds.
		yield return new WaitForSeconds(5.0f);
		
		transform.gameObject.SetActiveRecursively(false);
	}
	
}
