/*
 * Start-level picker dialog for a tower mode: on enable it fills its title and button labels from
 * the string table. Show displays it modally and registers it as the topmost control so the back
 * button closes and destroys it. Each start button passes a start level and key count to
 * _callbackOK, which does nothing if no callback is set.
 */
using UnityEngine;

public class TowerStartDialog : MonoBehaviour {
	public SpriteText _textTitle;

	public UIButton _btnNewGame;
	public UIButton _btnFloor31;
	public UIButton _btnFloor61;
	public UIButton _btnContinueGame;

	public UITextField _btnDebugStartLevel;
	public SpriteText _textSelectStage;

	public delegate void OnOK(uint startTowerLevel, uint useKeyCount);
	public OnOK _callbackOK = null;

	void OnEnable() {
		_textTitle.Text = TorchStringTable.Instance.GetString("unlimit_tower");

		_btnNewGame.Text 	= string.Format(TorchStringTable.Instance.GetString("my_tower_level"), 1);
		_btnFloor31.Text 	= string.Format(TorchStringTable.Instance.GetString("my_tower_level"), 31);
		_btnFloor61.Text 	= string.Format(TorchStringTable.Instance.GetString("my_tower_level"), 61);
		// The continue label shows the level after the current one, e.g. CurLevel 40 displays
		// level 41.
		_btnContinueGame.Text = string.Format("{0} ({1})", TorchStringTable.Instance.GetString("tower_continue_game"), 
													string.Format(TorchStringTable.Instance.GetString("my_tower_level"), UnlimitedTowerMenuController.Instance.CurLevel + 1));

		_textSelectStage.Text = TorchStringTable.Instance.GetString("select_start_level");
	}

	public void Show(bool isShow) {
		UIRootController.ShowLikeModal(transform, isShow);

		if (isShow) {
			UIManager.instance.SetTopMostCtrl(transform, OnClickBackButton);
		} else {
			UIManager.instance.RemoveTopMostCtrl(transform);
		}
	}

	void OnClickBackButton(Transform topMostCtrl) {
		// Back presses are ignored unless this dialog is the topmost control.
		if (transform == topMostCtrl) {
			OnBtnClose();
		}
	}

	void OnBtnClose() {
		// Show(false) runs first so the topmost registration is removed before the object is
		// destroyed.
		Show(false);
		Destroy(gameObject);
	}

	void OnBtnNewGame() {
		if (_callbackOK != null)
			_callbackOK(1, 1);
	}

	void OnBtnFloor31() {
		if (_callbackOK != null)
			_callbackOK(31, 2);
	}

	void OnBtnFloor61() {
		if (_callbackOK != null)
			_callbackOK(61, 3);
	}

	void OnBtnContinueGame() {
		// Passes 0 as the start level instead of a floor number, with a key count of 1.
		if (_callbackOK != null)
			_callbackOK(0, 1);
	}
}
