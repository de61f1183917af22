/*
 * Ends a stage once and presents the result. NoticeGameEnd ignores repeat calls and marks the
 * local player's result as ended. In time-attack or tower mode it stops the timer. On failure it
 * also kills the player; a single time-attack success updates an item quest instead. It then
 * starts Process_GameResult. That coroutine plays the clear effect, or a fail title and a
 * countdown of notices. It then hides all UI and shows a retry dialog, a tower-failure dialog or
 * the result menu. The UI root is found in Start.
 */
using UnityEngine;
using System;
using System.Collections;

public class TorchGameResult : MonoBehaviour
{
	bool _isGameEnd;
	bool _success = true;
	/// <summary>
	/// Static, so the first Start that finds the UI root shares it with every instance.
	/// </summary>
	protected static UIRootController _uiController = null;

	// Use this for initialization
	void Start()
	{
		if (null == UIManager.instance)
		{
			return;
		}

		if (null == _uiController)
		{
			Camera uiCamera = UIManager.instance.uiCameras[0].camera;

			if (null == uiCamera)
			{
				TorchLogger.LogError("invalid ui camera setting");
				return;
			}

			_uiController = uiCamera.GetComponent<UIRootController>();
		}
	}

	IEnumerator Process_GameResult(bool isSuccess, float resultShowDelay)
	{
		if (isSuccess)
		{
			_uiController.ShowStageClearEffect();
			yield return new WaitForSeconds(resultShowDelay);
		}
		else
		{
			TorchTitleMessage.Instance.Queue(
				TorchStringTable.Instance.GetString("fail"), // 실패 - Failed
				TorchTitleMessage.BackColor.e_Red, 1.5f, false);

			yield return new WaitForSeconds(2.0f);	// 실패 메시지 보여지는 시간
			// The fail title takes 2 s of resultShowDelay. A delay of 5 leaves 3; a delay of 1 is
			// clamped to 0, so no countdown appears.
			resultShowDelay -= 2.0f;

			if (resultShowDelay < 0.0f)
			{
				resultShowDelay = 0.0f;
			}

			// In this branch isSuccess is false, so the stage_fail format is used.
			string resultFormat = TorchStringTable.Instance.GetString(isSuccess ? "stage_clear" : "stage_fail");

			// 메세지를 보여주면서 시간을 읽어준다.
			while (resultShowDelay > 0.0f)
			{
				// Rounds to the nearest second: 3.0 gives (int)3.5 = 3, and 2.4 gives (int)2.9 =
				// 2.
				int remainingTime = Math.Max(0, (int)(resultShowDelay + 0.5f));
				string resultMsg = string.Format(resultFormat, remainingTime);

				float waitTime = _uiController.ShowNotice(resultMsg);
				yield return new WaitForSeconds(waitTime);

				resultShowDelay -= waitTime;
			}
		}

		// 모든 UI는 닫음
		int childCount = _uiController.transform.GetChildCount();
		// Deactivates every child of the UI root, including the result menu, which the last branch
		// turns back on.
		for (int i = 0; i < childCount; i++)
		{
			Transform childTr = _uiController.transform.GetChild(i);
			childTr.gameObject.SetActiveRecursively(false);
		}

		if (JDConfig.Instance.IsSingleTimeAttack() && !isSuccess)
		{
			ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(
				UIManager.instance.uiCameras[0].camera.transform, 2.0f);
			dialog._btnBackground.Text = TorchStringTable.Instance.GetString("fail") + "!";
			dialog._textMessage.Text = TorchStringTable.Instance.GetString("do_u_retry_timeattack");
			dialog._btnOK.Text = TorchStringTable.Instance.GetString("yes");
			dialog._btnCancel.Text = TorchStringTable.Instance.GetString("no");
			dialog._callbackCancel = OnTimeAttackRetryNo;
			dialog._callbackOK = OnTimeAttackRetryYes;
			dialog.Show();
		}
		else if (JDConfig.Instance.IsUnlimitTower() && !isSuccess)
		{
			ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(
				UIManager.instance.uiCameras[0].camera.transform, 2.0f);
			dialog._btnBackground.Text = TorchStringTable.Instance.GetString("fail") + "!";
			dialog._textMessage.Text = string.Format(
				TorchStringTable.Instance.GetString("tower_fail_a"), TimeAttackContext.Instance.TowerLevel);
			dialog._flag = ModalDialogController.MB_OK;
			dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
			dialog._callbackOK = OnTowerFailOK;
			dialog.Show();
		}
		else
		{
			GameResultMenuController menu =
				_uiController._gameResultMenu.gameObject.GetComponent<GameResultMenuController>();
			menu.SetSuccess(isSuccess);

			_uiController._gameResultMenu.gameObject.SetActiveRecursively(true);
		}
	}

	void OnTimeAttackRetryNo(ModalDialogController dialog)
	{
		MenuManager.BackToMainMenu("stage");
	}

	void OnTimeAttackRetryYes(ModalDialogController dialog)
	{
		MenuManager.RetryGameScene();
	}

	void OnTowerFailOK(ModalDialogController dialog)
	{
		MenuManager.BackToMainMenu("unlimitedtower");
	}

	public void NoticeGameEnd(bool isSuccess, float resultShowDelay)
	{
		if (_isGameEnd)
		{
			return;
		}

		_isGameEnd = true;
		_success = isSuccess;

		TorchPCLocalController localPC =
			ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
		localPC._gameResult.isGameEnd = true;

		if (JDConfig.Instance.IsSingleTimeAttack() || JDConfig.Instance.IsUnlimitTower())
		{
			TimeAttackContext.Instance.StopTimer();

			if (isSuccess && JDConfig.Instance.IsSingleTimeAttack())
			{
				TorchItemQuestHelper.UpdateItemQuest(TorchItemQuestHelper._singleTimeAttackExecuter);
			}
			else if (!isSuccess)
			{
				// Drains HP by the maximum rounded through +0.1 (99.95 becomes 100) before killing
				// the player.
				localPC.ChangeHp(null, -((int)(localPC._MaxHP + 0.1f)), false, 0);
				localPC.Kill(null, localPC.transform.position);
			}
		}

		StartCoroutine(Process_GameResult(isSuccess, resultShowDelay));
	}
}
