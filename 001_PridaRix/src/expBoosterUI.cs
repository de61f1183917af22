/*
 * Shows whether an experience booster is active. When the booster is in use, the button is enabled
 * and shows the remaining time. Otherwise, and whenever no characters exist, the button is
 * disabled and its texts are emptied. The display refreshes on enable and then about once a second
 * from Update.
 */
using UnityEngine;

public class ExpBoosterUI : MonoBehaviour {
	public UIButton _imgExpBooster;
	public SpriteText _textDesc;
	
	public bool _showDesc = true;
	
	private static ExpBoosterUI _instance = null;
	/// <summary>
	/// Set by Awake; before that it falls back to a scene search and may return null.
	/// </summary>
	public static ExpBoosterUI Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(ExpBoosterUI)) as ExpBoosterUI;
			}
			return _instance;
		}
	}
	
	float _elapsed = 0.0f;
	void Update() {
		_elapsed += Time.deltaTime;
		// The counter resets to 0 instead of subtracting one second, so refreshes come slightly
		// more than a second apart, depending on frame time.
		if (_elapsed > 1.0f) {
			_elapsed = 0.0f;
			refreshUI();
		}
	}
	
	void refreshUI() {
		if (PridaRix.ZensaDexData.GetCharCount() == 0) {
			_imgExpBooster.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			_imgExpBooster.Text = string.Empty;
			_textDesc.Text = string.Empty;
			return;
		}

		if (BoosterManager.Instance.IsUsingExpBooster()) {
			_imgExpBooster.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			_imgExpBooster.Text = BoosterManager.Instance.GetRestTimeString();
			// The description shows only when _showDesc is set; otherwise it is emptied so stale
			// text does not remain.
			_textDesc.Text = _showDesc ? TorchStringTable.Instance.GetString("in_use_exp_booster") : string.Empty;
		} else {
			_imgExpBooster.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			_imgExpBooster.Text = string.Empty;
			_textDesc.Text = string.Empty;
		}
	}	

	void Awake() {
		_instance = this;
	}
	
	void OnEnable() {
		if (PridaRix.ZensaDexData.GetCharCount() == 0) {
			_imgExpBooster.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			_imgExpBooster.Text = string.Empty;
			_textDesc.Text = string.Empty;
			return;
		}

		if (BoosterManager.Instance.IsUsingExpBooster()) {
			_imgExpBooster.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			_imgExpBooster.Text = BoosterManager.Instance.GetRestTimeString();
			if (_showDesc) {
				_textDesc.Text = TorchStringTable.Instance.GetString("in_use_exp_booster");
			}
			else {
				_textDesc.Text = string.Empty;
			}
		} else {
			_imgExpBooster.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			_imgExpBooster.Text = string.Empty;
			_textDesc.Text = string.Empty;
		}

		refreshUI();
	}
}
