/*
 * Shows a game notice at most once. ShowNotice() activates the object, and Process_ShowNotice
 * polls ShopClient for notices. A China-IP flag raises an error dialog whose OK quits the
 * application; otherwise the first notice is shown by ShowNotice(string), which sets the static
 * _showed flag so later calls return at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameNoticeDialog : MonoBehaviour 
{
	public SpriteText	_title;
	public UIButton		_btnClose;
	public SpriteText	_textMessage;
	public UIButton		_btnBackground;

	/// <summary>
	/// Static, so all instances share it; it is set only after a notice text has actually been
	/// displayed.
	/// </summary>
	static bool			_showed = false;

	void Awake()
	{
		_title.Text = TorchStringTable.Instance.GetString("game_notice");
		_textMessage.Text = string.Empty;
	}

	public void ShowNotice()
	{
		if( _showed )
			return;

		gameObject.active = true;

		StartCoroutine( "Process_ShowNotice" );
	}

	void OnExitGame( ModalDialogController dialog)
	{
		TorchLogger.Log("quit by china_android error");
		Application.Quit();
	}

	public void ShowNotice( string notice )
	{
		// Turns each backslash-n sequence in the notice text into a real line break.
		string message = notice.Replace("\\n", "\n");
		
		_textMessage.Text = message;
		
		UIRootController.ShowLikeModal( transform, true );
		
		// Grows the background from 0.001 to full scale over 0.5 s.
		AnimateScale.Do( _btnBackground.gameObject, EZAnimation.ANIM_MODE.FromTo, 0.001f *Vector3.one, Vector3.one, EZAnimation.cubicOut, 0.5f, 0, null, null);
		
		_showed = true;
		
		UIManager.instance.SetTopMostCtrl( transform, OnClickBackButton  );
	}

	/// <summary>
	/// Only the first entry of the list is displayed.
	/// </summary>
	public void ShowNotice( List<string> notices )
	{
		if( null == notices || notices.Count == 0 )
			return;

		ShowNotice( notices[0] );
	}





	IEnumerator Process_ShowNotice()
	{
		List<string> notices = null;
		// Polls up to 10 times, 0.1 s apart, so it waits about a second at most. If nothing
		// arrives, notices stays null and only the China-IP branch can show anything.
		for( int i = 0; i < 10; ++i )
		{
			yield return new WaitForSeconds( 0.1f );
			notices = ShopClient.Instance.GetNotices();

			if( null != notices )
				break;
		}


		if( ShopClient.Instance.IsChinaIp )
		{
			ModalDialogController dialog = UIRootController.CreateSimpleModalDialog( null, 2f );
			
			
			dialog._btnBackground.Text = TorchStringTable.Instance.GetString("error");
			dialog._textMessage.Text = TorchStringTable.Instance.GetString("E_CHINA_ANDROID");
			dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
			dialog._flag = ModalDialogController.MB_OK;
			dialog._callbackOK = new ModalDialogController.OnOK( OnExitGame );  
			dialog.Show(true);
		}
		else if( null != notices && notices.Count > 0 )
		{
			ShowNotice( notices[0] );		
		}
	}

	void OnClickBackButton( Transform topMostCtrl )
	{
		if( transform == topMostCtrl )
		{
			OnBtnClose();
		}
	}


	/// <summary>
	/// Hides and unregisters the dialog but keeps the object.
	/// </summary>
	void OnBtnClose()
	{
		UIRootController.ShowLikeModal( transform, false );
		UIManager.instance.RemoveTopMostCtrl( transform );
	}
}
