/*
 * Sends the character save to the shop server and tracks whether there are changes that still need
 * saving. Show starts the Process_SaveResult coroutine, which sends the request, reconnects once
 * if the send fails, and, for user-started saves, waits for the reply delivered to
 * OnMessage_SaveCharDataAns. Any failure hides the spinner and may offer a retry dialog, whose
 * buttons either run the coroutine again or return to a menu. SetDirty and IsDirty share one
 * counter with the coroutine. Only a successful save clears that counter.
 */
using System;
using System.Collections;
using UnityEngine;
using obritia.Game;
using static obritia.Game.JDSaveData_v1;

public class AutoSaveManager : MonoBehaviour
{
	private static AutoSaveManager _instance = null;

	private bool _isShowing;

	/// <summary>
	/// Counts changes since the last confirmed save. Any value above 0 means dirty, and only the
	/// success branches of Process_SaveResult set it back to 0.
	/// </summary>
	private int _dirtyCount;

	private bool _retry;

	private uint _stageNo;

	private PerStageInfo.Rank _rank;

	private SaveCharDataAns _ans;

	/// <summary>
	/// Looks for an existing component in the scene first. If there is none, it creates a
	/// GameObject carrying one, and the second lookup returns that new component.
	/// </summary>
	public static AutoSaveManager Instance
	{
		get
		{
			if (null == AutoSaveManager._instance)
			{
				AutoSaveManager._instance = (UnityEngine.Object.FindObjectOfType(typeof(AutoSaveManager)) as AutoSaveManager);
				if (null == AutoSaveManager._instance)
				{
					GameObject gameObject = new GameObject();
					gameObject.AddComponent("AutoSaveManager");
					gameObject.name = "AutoSaveManager";
					AutoSaveManager._instance = (UnityEngine.Object.FindObjectOfType(typeof(AutoSaveManager)) as AutoSaveManager);
				}
			}
			return AutoSaveManager._instance;
		}
	}

	private void Awake()
	{
		AutoSaveManager._instance = this;
	}

	/// <summary>
	/// Unity calls this after a scene loads. It hides any spinner left over from a save and clears
	/// _retry, so a later failure in a running save shows no popup.
	/// </summary>
	private void OnLevelWasLoaded(int level)
	{
		TorchSpinner.Instance.ShowSpinner(false);
		this._retry = false;
	}

	/// <summary>
	/// Calls made while a save is running are ignored. Otherwise the arguments are stored, because
	/// both the coroutine and a later retry read them. With retry false the request goes out as an
	/// autosave and nothing waits for the reply.
	/// </summary>
	public void Show(bool retry = true, uint stageNo = 0u, PerStageInfo.Rank rank = default(PerStageInfo.Rank))
	{
		if (this._isShowing)
		{
			return;
		}
		this._retry = retry;
		this._stageNo = stageNo;
		this._rank = rank;
		base.StartCoroutine("Process_SaveResult");
	}

	public void SetDirty()
	{
		this._dirtyCount++;
	}

	public bool IsDirty()
	{
		return this._dirtyCount > 0;
	}

	private void OnMessage_SaveCharDataAns(SaveCharDataAns ans)
	{
		this._ans = ans;
	}

	private IEnumerator Process_SaveResult()
	{
		TorchLogger.Log("[AutoSaveManager] start save result");
		this._isShowing = true;
		// Counting the attempt as a change keeps IsDirty true if this attempt fails.
		this._dirtyCount++;
		if (this._retry)
		{
			TorchSpinner.Instance.ShowSpinner(true);
		}
		this._ans = null;
		bool autoSave = !this._retry;
		bool tooLargeData = false;
		// If the first send fails, the code reconnects and checks every 0.1 s. After 50 checks
		// (about 5 seconds) without a connection and login, it gives up.
		if (!ShopClient.Instance.SendSaveDataReq(new SaveDataMgmtDialog.OnSaveDataAns(this.OnMessage_SaveCharDataAns), ref tooLargeData, autoSave, this._stageNo, this._rank))
		{
			ShopClient.Instance.Reconnect();
			int timeoutCount = 0;
			while (!ShopClient.Instance.IsConnected() || !ShopClient.Instance.IsLogined())
			{
				yield return new WaitForSeconds(0.1f);
				if (++timeoutCount > 50)
				{
					TorchLogger.Log("[AutoSaveManager] timeout - shop connect failed");
					TorchSpinner.Instance.ShowSpinner(false);
					this.showRetryPopup();
					this._isShowing = false;
					yield break;
				}
			}
			if (!ShopClient.Instance.SendSaveDataReq(new SaveDataMgmtDialog.OnSaveDataAns(this.OnMessage_SaveCharDataAns), ref tooLargeData, autoSave, this._stageNo, this._rank))
			{
				TorchLogger.Log("[AutoSaveManager] error - cannot send savedatareq");
				TorchSpinner.Instance.ShowSpinner(false);
				this.showRetryPopup();
				this._isShowing = false;
				yield break;
			}
		}
		// An autosave counts as done as soon as the request is sent; no reply is checked on this
		// path.
		if (autoSave)
		{
			TorchLogger.Log("[AutoSaveManager] OK - autoSave");
			this._dirtyCount = 0;
			this._isShowing = false;
		}
		else
		{
			if (tooLargeData)
			{
				TorchLogger.Log("[AutoSaveManager] error - tooLargeData");
				TorchSpinner.Instance.ShowSpinner(false);
				this.showRetryPopup();
				this._isShowing = false;
				yield break;
			}
			// Waits up to 50 × 0.1 s for the reply handler to fill _ans, which was cleared before
			// sending.
			for (int i = 0; i < 50; i++)
			{
				if (null != this._ans)
				{
					break;
				}
				yield return new WaitForSeconds(0.1f);
			}
			if (null == this._ans)
			{
				TorchLogger.Log("[AutoSaveManager] error - cannot recv savedataans");
				TorchSpinner.Instance.ShowSpinner(false);
				this.showRetryPopup();
				this._isShowing = false;
			}
			else if (this._ans.errorCode != SaveCharDataAns.Error.e_OK)
			{
				TorchLogger.Log("[AutoSaveManager] error - recv savedataans failed");
				TorchSpinner.Instance.ShowSpinner(false);
				this.showRetryPopup();
				this._isShowing = false;
			}
			else
			{
				TorchLogger.Log("[AutoSaveManager] OK");
				TorchSpinner.Instance.ShowSpinner(false);
				this._dirtyCount = 0;
				this._isShowing = false;
			}
		}
		yield break;
	}

	/// <summary>
	/// Only user-started saves (retry true) get a dialog. OK runs Process_SaveResult again with the
	/// stored stage and rank, and Cancel leaves for a menu.
	/// </summary>
	private void showRetryPopup()
	{
		if (!this._retry)
		{
			return;
		}
		ModalDialogController modalDialogController = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 2f);
		modalDialogController._btnBackground.Text = TorchStringTable.Instance.GetString("data_save", true);
		modalDialogController._textMessage.Text = TorchStringTable.Instance.GetString("sync_data_error", true);
		modalDialogController._btnOK.Text = TorchStringTable.Instance.GetString("retry", true);
		modalDialogController._btnCancel.Text = TorchStringTable.Instance.GetString("save_later", true);
		modalDialogController._callbackOK = new ModalDialogController.OnOK(this.OnRetrySendResult);
		modalDialogController._callbackCancel = new ModalDialogController.OnCancel(this.OnExitGame);
		modalDialogController.Show(true);
	}

	private void OnRetrySendResult(ModalDialogController dialog)
	{
		base.StartCoroutine("Process_SaveResult");
	}

	/// <summary>
	/// Chooses the menu to return to from the current room type. Any type not listed goes back to
	/// the main menu.
	/// </summary>
	private void OnExitGame(ModalDialogController dialog)
	{
		switch (JDConfig.Instance._roomType)
		{
		case RoomType.ROOMTYPE_BOSSRAID:
			MenuManager.BackToMainMenu("bossraid");
			break;
		case RoomType.ROOMTYPE_UNLIMITED_TOWER:
			MenuManager.BackToMainMenu("unlimitedtower");
			break;
		case RoomType.ROOMTYPE_SINGLE_NORMAL:
		case RoomType.ROOMTYPE_SINGLE_TIME_ATTACK:
			MenuManager.BackToMainMenu("stage");
			break;
		default:
			MenuManager.BackToMainMenu("main");
			break;
		}
	}
}
