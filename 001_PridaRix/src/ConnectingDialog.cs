/*
 * Fills the connecting dialog with localized text when it is enabled. Cancel closes the game
 * network connection gracefully, then returns to the previous menu.
 */
using PridaRix;
using UnityEngine;

public class ConnectingDialog : MonoBehaviour
{
	public UIButton _btnBackground;	
	public UIButton _btnCancel;	
	public SpriteText _textMessage;
	
	void OnEnable() {
		_btnBackground.Text = TorchStringTable.Instance.GetString("connecting");
		_btnCancel.Text = TorchStringTable.Instance.GetString("cancel");
		_textMessage.Text = TorchStringTable.Instance.GetString("gameserver_connecting");
		transform.BroadcastMessage ("PositionOnScreen", SendMessageOptions.DontRequireReceiver);
		
	}
	
	void OnDisable() {
	}
	
#region UIButton Callbacks

	// Button List
	void OnBtnCancel() {
		Network.Instance.GracefulClose();
		MenuManager.Instance.MenuBack();
	}
#endregion
}
