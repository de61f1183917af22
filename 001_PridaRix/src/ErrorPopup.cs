/*
 * Shows modal notice and error popups to the player. Each method follows the same steps: create a
 * simple modal dialog, put localized text from TorchStringTable into the title (the _btnBackground
 * field), the message and the OK button, set the OK-only flag, and call Show. The methods differ
 * only in the message key, the title key ("notice" or "error") and the number passed to
 * CreateSimpleModalDialog. ShowLoginError also chooses its message from the error code. It and
 * ShowBanNoti attach a callback that quits the application when OK is pressed.
 */
using UnityEngine;

public class ErrorPopup
{
	public static void ShowShopDisconnectedNotice()
	{
		// The dialog is created first and only displayed by Show at the end, so every text field
		// and flag set in between is in place before it appears.
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 2f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("notice");		
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("shop_disconnected");
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		
		// MB_OK makes the dialog offer only the OK button, so the player can only acknowledge the
		// message.
		dialog._flag				= ModalDialogController.MB_OK;
		
		dialog.Show();
	}
	
	public static void ShowNotEnoughGem()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 2f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("notice");		
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("not_enough_gem");
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		
		dialog._flag				= ModalDialogController.MB_OK;
		
		dialog.Show();
	}
	
	public static void ShowNotEnoughBP()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 2f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("notice");		
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("not_enough_bp");
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		
		dialog._flag				= ModalDialogController.MB_OK;
		
		dialog.Show();
	}
	
	public static void ShowNeedPrevSkill()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 2f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("notice");		
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("need_prev_skill");
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		
		dialog._flag				= ModalDialogController.MB_OK;
		
		dialog.Show();
	}
	
	public static void ShowRequestFailed()
	{
		// The second argument differs between methods (2, 1.4, 1, 1.6, 1.8, 1.2); it is passed to
		// CreateSimpleModalDialog unchanged.
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 1.4f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("notice");		
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("request_failed");
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		
		dialog._flag				= ModalDialogController.MB_OK;
		
		dialog.Show();
	}
	
	public static void ShowNotExistItem()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 2f);
		// This popup uses the "error" title key rather than "notice", as do ShowCustomError,
		// ShowLoginError and ShowBanNoti.
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("error");		
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("not_exist_item");
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		
		dialog._flag				= ModalDialogController.MB_OK;
		
		dialog.Show();
	}
	
	public static void ShowNoCharacter()
	{
		// Here the fields are assigned in a different order from the methods above, but each is
		// set once before Show, so the order makes no difference to the result.
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 1f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("notice");		
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		dialog._flag				= ModalDialogController.MB_OK;
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("create_char_first");
		
		dialog.Show();
	}
	
	public static void ShowNeedNotRestore()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 1f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("notice");		
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		dialog._flag				= ModalDialogController.MB_OK;
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("save_data_need_not_restore");
		
		dialog.Show();
	}
	
	public static void ShowCannotFindRoom()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 1f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("notice");		
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		dialog._flag				= ModalDialogController.MB_OK;
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("cannot_find_room");
		
		dialog.Show();
	}
	
	public static void ShowClientVersionLow()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 1f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("notice");		
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		dialog._flag				= ModalDialogController.MB_OK;
		// The key is passed to the string table exactly as written, like every other key here.
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("E_VER");
		
		dialog.Show();
	}
	
	public static void ShowCannotEnterRoom()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 1f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("notice");		
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		dialog._flag				= ModalDialogController.MB_OK;
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("cannot_enter_room");
		
		dialog.Show();
	}
	
	public static void ShowConnectionFailed()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 1.6f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("notice");		
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("connect_fail");
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		
		dialog._flag				= ModalDialogController.MB_OK;
		
		dialog.Show();
	}
	
	/// <summary>
	/// Any string-table key can be passed. The title is always "error" and the button is always OK.
	/// </summary>
	public static void ShowCustomError(string errorKey)
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 1.8f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("error");		
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString(errorKey);
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		
		dialog._flag				= ModalDialogController.MB_OK;
		
		dialog.Show();
	}
	
	public static void ShowInvenFull()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 2f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("notice");		
		dialog._flag				= ModalDialogController.MB_OK;
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("inven_full");
		
		dialog.Show();
	}
	
	public static void ShowCannotExtendInven()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 2f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("notice");		
		dialog._flag				= ModalDialogController.MB_OK;
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("inven_cannot_extend");
		
		dialog.Show();
	}
	
	/// <summary>
	/// The message text depends on errorCode. The dialog quits the game on OK when isExitGame is
	/// true or the server reports game maintenance.
	/// </summary>
	public static void ShowLoginError(obritia.Login.LoginAns.Error errorCode, bool isExitGame)
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 1.2f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("error");
		
		// error 코드에 따른 string분리
		if (errorCode == obritia.Login.LoginAns.Error.e_PACKET ||
			errorCode == obritia.Login.LoginAns.Error.e_U_DBF ||
			errorCode == obritia.Login.LoginAns.Error.e_U_AUTH || 
			errorCode == obritia.Login.LoginAns.Error.e_KAKAO_AUTH ||
			errorCode == obritia.Login.LoginAns.Error.e_BILLING_MAINTENANCE ||
			errorCode == obritia.Login.LoginAns.Error.e_GAME_MAINTENANCE
		)
		{
			// These six codes each have their own string-table entry whose key is the enum
			// member's name, so ToString() gives the lookup key directly.
			dialog._textMessage.Text= TorchStringTable.Instance.GetString(errorCode.ToString());
		}
		else
		{
			// Every other code shares the "login_fail_a" format string, and its numeric value is
			// placed into {0}; for example, a code whose value is 7 becomes "...7...".
			dialog._textMessage.Text= string.Format(TorchStringTable.Instance.GetString("login_fail_a"), (int)errorCode);
		}
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		
		dialog._flag				= ModalDialogController.MB_OK;
		
		// Maintenance also closes the game on OK even when isExitGame is false, but in that case
		// the shop client is not uninitialized.
		if (isExitGame || errorCode == obritia.Login.LoginAns.Error.e_GAME_MAINTENANCE)
			dialog._callbackOK		= new ModalDialogController.OnOK(OnExitGame);
		
		// The shop client is shut down right away, before the dialog is shown, rather than when
		// the player presses OK.
		if (isExitGame)
			ShopClient.Instance.Uninit();
		
		dialog.Show();
	}
	
	public static void ShowBanNoti()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(null, 1f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("error");		
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok");
		dialog._flag				= ModalDialogController.MB_OK;
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("ban_dup_user");
		// Pressing OK on a ban notice always quits, because the callback is set without any
		// condition.
		dialog._callbackOK			= new ModalDialogController.OnOK(OnExitGame);
		
		dialog.Show();
	}
	
	/// <summary>
	/// Matches the ModalDialogController.OnOK signature; the dialog argument is not used.
	/// </summary>
	private static void OnExitGame(ModalDialogController dialog)
	{
		Application.Quit();
	}
}
