/*
 * Shows queued kill notices one at a time as a title popup in front of the first UI camera. Queue
 * appends to a list. A looping coroutine started in Awake takes the oldest entry, lazily builds
 * the shared popup from the prefab and sets its text. It then scales the popup in, plays the
 * prefab's sound at the local player's position, waits, scales it out and hides it. _isShowing and
 * _curItem cover the span from taking an item until the pause after hiding ends. Clear restarts
 * the coroutine and drops pending items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TorchKillMessage : MonoBehaviour
{
	public enum BackColor
	{
		e_Blue = 0,
		e_Red,
		e_Yellow,
	}
	
	class MessageItem
	{
		public MessageItem( string title, float duration ) { title_ = title; duration_ = duration; }
		
		public string title_;
		public float duration_;
	}
	
	static GameObject		_titlePrefab;
	static GameObject 		_titleObj;
									
									
	bool					_isShowing;
	MessageItem				_curItem	= null;
	AudioClip				_sound;
	
	List<MessageItem>		_messages = new List<MessageItem>();

	static TorchKillMessage _instance = null;
	/// <summary>
	/// Finds an existing manager or creates one on a new object named KillMessageManager. Adding
	/// the component runs Awake, which assigns _instance, so the second search returns that
	/// component.
	/// </summary>
	public static TorchKillMessage Instance { get { 
		if ( _instance == null ) {
			_instance = FindObjectOfType( typeof( TorchKillMessage ) ) as TorchKillMessage;
			if ( _instance == null ) {
				// create game object
				GameObject obj = new GameObject();
				obj.AddComponent( "TorchKillMessage" );
				obj.name = "KillMessageManager";
				
				_instance = FindObjectOfType( typeof( TorchKillMessage ) ) as TorchKillMessage;
			}
		}
		
		return _instance;
	}}
	
	void Awake()
	{
		_instance = this;
		
		_titlePrefab = Resources.Load( "UI_KillMessage" ) as GameObject;
		StartCoroutine( "Process_ShowMessage" );
	}
	
	public void Clear()
	{
		// Restarting the coroutine abandons any message mid-display, so the popup is hidden here
		// rather than by the loop.
		StopCoroutine( "Process_ShowMessage" );
		_isShowing	= false;
		_curItem	= null;
		_messages.Clear();
		StartCoroutine( "Process_ShowMessage" );
		if ( null != _titleObj ) {
			_titleObj.SetActiveRecursively( false );
		}
	}
	
	public void Queue( string title, float duration = 1.5f )
	{
		_messages.Add( new MessageItem( title, duration ) );
	}
	
	public bool IsShowing() { return _isShowing; }
	
	public void Show( bool isShow )
	{
		// Does nothing between messages, when no item has been taken.
		if ( _curItem != null ) {
			_titleObj.SetActiveRecursively( isShow );
		}
	}
	
	IEnumerator Process_ShowMessage()
	{
		while ( true ) {
			if ( _messages.Count == 0 ) {
				yield return null;
				continue;
			}
			
			_isShowing = true;
			
			MessageItem item	= _messages[ 0 ];
			_curItem			= item;
			_messages.RemoveAt( 0 );
			
			if ( null == _titleObj ) {
				_titleObj					= Instantiate( _titlePrefab ) as GameObject;
				_titleObj.transform.parent	= UIManager.instance.uiCameras[0].camera.transform;
				_titleObj.transform.localPosition = new Vector3( 0, 200, 2 );
				_titleObj.transform.localRotation = Quaternion.identity;
				_sound						= _titleObj.GetComponent<AudioClipHolder>()._clip;
				
			}
			
			_titleObj.gameObject.SetActiveRecursively( true );
			
			UIButton btn	= _titleObj.GetComponent<UIButton>();
			btn.Text		= item.title_;
			
			AnimateScale.Do
			(
				_titleObj,
				EZAnimation.ANIM_MODE.FromTo,
				new Vector3( 1.5f, 1.5f, 1.5f ),
				Vector3.one,
				EZAnimation.cubicOut,
				0.08f
			);
			
			if ( null != _sound ) {
				AudioManager.Instance.Play3DSound( _sound, ObjectManager.Instance.GetLocalPC().position );
			}
			
			// With the default duration of 1.5 seconds, one message occupies about 1.5 + 0.09 +
			// 0.4 = 1.99 seconds before the next is taken; the 0.08-second scale-in runs during
			// this wait.
			yield return new WaitForSeconds( item.duration_ );

			
			AnimateScale.Do
			(
				_titleObj,
				EZAnimation.ANIM_MODE.FromTo,
				Vector3.one,
				new Vector3( 1.5f, 1.5f, 1.5f ),
				EZAnimation.cubicOut,
				0.08f
			);
			
			yield return new WaitForSeconds( 0.09f );
			
			_titleObj.gameObject.SetActiveRecursively( false );
			yield return new WaitForSeconds( 0.4f );
			_isShowing	= false;
			_curItem	= null;
		}
	}
}
