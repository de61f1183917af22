/*
 * Shows a short notice banner for a set time, fades it out over two seconds and then hides it. The
 * single instance registers itself in Awake and hides in Start. Show sets the text, activates the
 * banner and restarts the fade coroutine.
 */
using UnityEngine;
using System.Collections;

public class NoticeMessageController : MonoBehaviour {
	static	NoticeMessageController	_instance = null;
	public	static	NoticeMessageController	Instance { get { return _instance; }}
	
	UIButton	_btn;
	SpriteText	_text;
	
	float		_duration;
	
	void	Awake() {
		_instance			= this;
		
		_btn		= gameObject.GetComponent<UIButton>();
		_text		= UnityUtil.FindChild(this.transform, "control_text").GetComponent<SpriteText>();
		
		_text.Text	= string.Empty;
	}//End of Awake()
	
	void	Start() {
		// The banner is deactivated only after Awake has set Instance, so Show can be called while
		// it is hidden.
		this.gameObject.SetActiveRecursively(false);
	}//End of Start()
	
	void	OnEnable () {
		transform.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);
	}//End of OnEnable()
	
	public	void	Show(string text, float duration) {
		_btn.Text			= text;
		_duration			= duration;
		
		this.gameObject.SetActiveRecursively(true);
		this.StopCoroutine("Process_ShowNotice");
		// Restarting the coroutine means a new notice resets the timer instead of overlapping a
		// fade already running.
		this.StartCoroutine("Process_ShowNotice");
	}//End of Show()
	
	IEnumerator Process_ShowNotice() {
		Color	c	= new Color(1.0f, 1.0f, 1.0f, 1.0f);
		_btn.SetColor(c);
		_text.SetColor(c);
		
		yield return new WaitForSeconds(_duration);
		
		float	fadeOutDuration	= 2.0f;
		
		while (fadeOutDuration > 0.0f) {
			yield return null;

			_btn.SetColor(c);
			_text.SetColor(c);
			
			// Alpha follows the time left in the fade, falling from 1 to 0 over two seconds; after
			// one second of fading it is 0.5.
			c.a				= fadeOutDuration / 2.0f;
			fadeOutDuration	-= Time.deltaTime;
		}//End of while(loop)
		
		this.gameObject.SetActiveRecursively(false);
	}//End of Process_ShowNotice()
}//End of NoticeMessageController
