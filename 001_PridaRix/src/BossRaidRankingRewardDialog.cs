/*
 * Shows a modal dialog that announces a ranking reward and claims it from the server. Show stores
 * the rank table number, item type and count, places the dialog under the first UI camera, blocks
 * the back button, and builds the item icon and colored name. OK starts a coroutine that sends the
 * claim, polls for the answer and branches on its error code. On success it credits gold, gem, BP
 * or items to saved data and destroys the dialog. On error it shows a modal whose OK also destroys
 * the dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PridaRix;
using obritia.Game;

public class BossRaidRankingRewardDialog : MonoBehaviour {
	public UIButton _btnTitle;
	public UIButton _btnOK;
	public SpriteText _textDesc;
	public UIButton _btnImgIcon;
	GameObject _iconObj;

	uint _rankNo;
	TorchItemDef.ItemType _itemType;
	uint _stackCount;
	TorchItemDef.ItemData _itemData;

	/// <summary>
	/// Blocks a second claim while one is pending; closeDialog or the end of the coroutine clears
	/// it.
	/// </summary>
	bool _isInProcess = false;
	/// <summary>
	/// Filled by the OnRewardAns callback and polled by the coroutine; it is reset to null before
	/// each send so a stale answer is not reused.
	/// </summary>
	RankRewardAns _ans;
	
	void Awake()
	{
		_btnTitle.Text = TorchStringTable.Instance.GetString("last_ranking_reward", true);
		_btnOK.Text = TorchStringTable.Instance.GetString("reward_recv", true);
	}

	public void Show(uint rankTableNo, uint rank, TorchItemDef.ItemType itemType, uint stackCount)
	{
		_rankNo = rankTableNo;
		_itemType = itemType;
		_stackCount = stackCount;

		UIRootController.ShowLikeModal(transform, true);
		// While the dialog is up, the back button only shows a notice; closeDialog removes this
		// registration.
		UIManager.instance.SetTopMostCtrl(transform, OnClickBackButton);
		transform.parent = UIManager.instance.uiCameras[0].camera.transform;
		transform.localRotation = Quaternion.identity;
		transform.localPosition = Vector3.forward * 2f;
		
		_textDesc.Text = string.Format(TorchStringTable.Instance.GetString("rank_reward_a", true), rank);
		
		_itemData = JDItemTable.GetItemData(itemType);
		// Without item data the icon and item name are left empty, but the dialog stays open and
		// can still claim.
		if(_itemData == null)
		{
			return;
		}
		
		_iconObj = InvenMenuController.CreateItemIconObject(_itemData, 1.5f);
		_iconObj.transform.parent = _btnImgIcon.transform;
		_iconObj.transform.localRotation = Quaternion.identity;
		_iconObj.transform.localPosition = Vector3.forward * -0.1f;
		
		_btnImgIcon.Text = TorchColorTag.ColoredItemName(_itemData.grade, _itemData.displayName, stackCount, false);
	}

	void OnClickBackButton(Transform topMostCtrl)
	{
		NoticeMessageController.Instance.Show(TorchStringTable.Instance.GetString("cannot_use_back_button", true), 0f);
	}
	
	void OnBtnOK()
	{
		if(_isInProcess == true)
		{
			return;
		}
		
		StartCoroutine( "Process_RewardReq" );
	}
	
	IEnumerator Process_RewardReq()
	{
		_isInProcess = true;

		TorchSpinner.Instance.ShowSpinner(true);

		_ans = null;
		
		// If the send itself fails, the dialog closes at once and a generic failure popup appears.
		if(Network.Instance.SendRankRewardReq(_rankNo, OnRewardAns) == false)
		{
			closeDialog();
			ErrorPopup.ShowRequestFailed(); 
			yield break;
		}

		// Polls every 0.1 s for up to 100 tries, so it gives up after about 10 seconds.
		int count = 0;
		while(_ans == null)
		{
			yield return new WaitForSeconds(0.1f);
			if(++count >= 100)
			{
				closeDialog();
				ErrorPopup.ShowRequestFailed(); 
				yield break;
			}
		}

		// Only e_notError pays out. Every other code leaves the dialog open behind an error modal
		// until its OK is pressed.
		switch(_ans.errorCode)
		{
		case RankRewardAns.Error.e_rewardAlready:
			showErrorMessage("reward_already_payed");
			break;
		case RankRewardAns.Error.e_notExist:
			showErrorMessage("reward_not_exist");
			break;
		case RankRewardAns.Error.e_notError:
			payReward();
			break;
		default:
			showErrorMessage("request_failed"); 
			break;
		}

		// On success closeDialog has already queued Destroy, which takes effect at the end of the
		// frame, so these lines still run.
		TorchSpinner.Instance.ShowSpinner(false);
		_isInProcess = false;
	}

	/// <summary>
	/// Gem, BP and Gold are added straight to the saved totals. Stackable items are added as one
	/// entry with the full count. Non-stackable items are added once per unit: a stack count of 3
	/// gives three entries of count 1.
	/// </summary>
	void payReward()
	{
		if(_itemType == TorchItemDef.ItemType.Gem)
		{
			ZensaDexData.Gem += _stackCount;
		}
		else if(_itemType == TorchItemDef.ItemType.BP)
		{
			ZensaDexData.BP += _stackCount;
		}
		else if(_itemType == TorchItemDef.ItemType.Gold)
		{
			ZensaDexData.Gold+= _stackCount;
		}
		else
		{
			// 아이템 지급
			if(_itemData.maxStackSize > 1)
			{
				ZensaDexData.AddSelCharItem(new JDSaveData_v1.PerItemInfo() { itemType = (uint) _itemType, stackCount = _stackCount }, true);
			}
			else
			{
				for(uint i = 0; i < _stackCount; ++i)
				{
					ZensaDexData.AddSelCharItem(new JDSaveData_v1.PerItemInfo() { itemType = (uint) _itemType, stackCount = 1 }, true);
				}
			}
		}
		
		if(null != GoldGemBPController.Instance)
		{
			GoldGemBPController.Instance.UpdateUI();
		}
		
		ZensaDexData.Flush();
		
		closeDialog();
	}

	void OnRecvRewardOK(ModalDialogController dialog)
	{
		closeDialog();
	}
	
	/// <summary>
	/// Undoes what Show set up, the modal state and the top-most registration, then destroys the
	/// dialog.
	/// </summary>
	void closeDialog()
	{
		TorchSpinner.Instance.ShowSpinner(false);
		_isInProcess = false;
		
		UIRootController.ShowLikeModal(transform, false);
		UIManager.instance.RemoveTopMostCtrl(transform);

		Destroy(gameObject);
	}
	
	void showErrorMessage(string errorMsg)
	{
		// The error modal has no parent transform, and its OK routes to OnRecvRewardOK, which
		// closes this dialog.
		ModalDialogController stagePause = UIRootController.CreateSimpleModalDialog(null, 1f); 
		stagePause._btnBackground.Text = TorchStringTable.Instance.GetString("error", true);
		stagePause._textMessage.Text = TorchStringTable.Instance.GetString(errorMsg, true);
		stagePause._btnOK.Text = TorchStringTable.Instance.GetString("ok", true);
		stagePause._flag = ModalDialogController.MB_OK;
		stagePause._callbackOK = OnRecvRewardOK;
		stagePause.Show(true); 
	}

	void OnRewardAns(RankRewardAns ans)
	{
		_ans = ans;
	}
}
