/*
 * Shows queued banner titles one at a time in front of the first UI camera. Queue only appends
 * items. A coroutine started in Awake polls the list each frame, takes the oldest item, pops the
 * banner in with a scale animation, holds it for the item's duration, then shrinks and hides it
 * and pauses before the next one. The banner object is built once from the "UI_TitleMessage"
 * resource and kept in static fields, and loading a level hides it and empties the queue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TorchTitleMessage : MonoBehaviour {
	private class MessageItem {
		public string title_;
		public BackColor bc_;
		public bool effectAnim_;
		public float duration_;
		public MessageItem(string title, BackColor bc, float duration, bool effectAnim) {
			title_ = title;
			bc_ = bc;
			duration_ = duration;
			effectAnim_ = effectAnim;
		}
	};
	List<MessageItem> _messages = new List<MessageItem>();

	public enum BackColor {
		e_Blue = 0,
		e_Red,
		e_Yellow
	}

	///////////////////////////////////////////////
	private static TorchTitleMessage _instance = null;
	/// <summary>
	/// When none exists, a new object gets the component, whose Awake sets _instance and starts the
	/// display loop; the second search then returns it.
	/// </summary>
	public static TorchTitleMessage Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(TorchTitleMessage)) as TorchTitleMessage;
				if (_instance == null) {
					GameObject go = new GameObject();
					go.AddComponent("TorchTitleMessage");
					go.name = "TitleMessageManager";
			
					_instance = FindObjectOfType(typeof(TorchTitleMessage)) as TorchTitleMessage;
				}
			}
			return _instance;
		}
	}

	void Awake() {
		_instance = this;
		
		_titlePrefab = Resources.Load("UI_TitleMessage") as GameObject;
		StartCoroutine("Process_ShowMessage");
	}
	///////////////////////////////////////////////
	
	static GameObject _titlePrefab = null;
	/// <summary>
	/// Static, so the banner and its animation handler are created once and reused for every
	/// message.
	/// </summary>
	static GameObject _titleObj = null;
	static SpriteAnimHandler _anim = null;

	bool _isShowing = false;
	MessageItem _curItem = null;

	void OnLevelWasLoaded(int level) {
		Show(false);
		Clear();
	}

	/// <summary>
	/// Restarting the coroutine abandons any message in mid-display, and the next queued item
	/// starts from the beginning.
	/// </summary>
	public void Clear() {
		StopCoroutine("Process_ShowMessage");
		_isShowing = false;
		_curItem = null;
		_messages.Clear();
		if (null != _titleObj)
			_titleObj.SetActiveRecursively(false);
		if (null != _anim)
			_anim.gameObject.SetActiveRecursively(false);
		StartCoroutine("Process_ShowMessage");
	}

	public void Queue(string title, BackColor bc, float duration = 2.0f, bool effectAnim = false) {
		_messages.Add(new MessageItem(title, bc, duration, effectAnim));
	}

	public bool IsShowing() {
		return _isShowing;
	}

	public void Show(bool isShow) {
		// Does nothing between messages, when no banner is in progress.
		if (_curItem != null) {
			_titleObj.SetActiveRecursively(isShow);
			if (_curItem.effectAnim_ && null != _anim)
				_anim.gameObject.SetActiveRecursively(isShow);
		}
	}

	private IEnumerator Process_ShowMessage() {
		while (true) {
			if (_messages.Count == 0) {
				yield return null;
				continue;
			}
			_isShowing = true;
			MessageItem item = _messages[0];
			_curItem = item;
			_messages.RemoveAt(0);

			if (null == _titleObj) {
				_titleObj = Instantiate(_titlePrefab) as GameObject;
				_titleObj.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
				_titleObj.transform.localPosition = new Vector3(0f, 160f, 2f);
				_titleObj.transform.localRotation = Quaternion.identity;
				Transform animObj = UnityUtil.FindChild(_titleObj.transform, "anim");
				_anim = animObj.GetComponent<SpriteAnimHandler>();
			}
			_titleObj.gameObject.SetActiveRecursively(true);
			
			UIButton btn = _titleObj.GetComponent<UIButton>();
			btn.Text = item.title_;
			// The colour values 0 to 2 are cast directly to button control states, so their order
			// decides the banner's state.
			btn.SetControlState((UIButton.CONTROL_STATE)item.bc_);

			_anim.gameObject.SetActiveRecursively(item.effectAnim_);
			if (item.effectAnim_) {
				_anim.StartAnim(1.6f, false);
			}

			AnimateScale.Do(_titleObj, EZAnimation.ANIM_MODE.FromTo, 0.001f*Vector3.one, Vector3.one, EZAnimation.cubicOut, 0.15f, 0f, null, null);
			// With the default 2 s, one message takes about 2.49 s before the next pickup: 2 s
			// shown, 0.09 s until hidden, then a 0.4 s gap.
			yield return new WaitForSeconds(item.duration_);
			AnimateScale.Do(_titleObj, EZAnimation.ANIM_MODE.FromTo, Vector3.one, Vector3.one*0.001f, EZAnimation.cubicOut, 0.1f, 0f, null, null);
			yield return new WaitForSeconds(0.09f);
			_titleObj.gameObject.SetActiveRecursively(false);
			yield return new WaitForSeconds(0.4f);
			_isShowing = false;
			_curItem = null;
		}
	}
}
