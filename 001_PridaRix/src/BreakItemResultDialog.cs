/*
 * Shows the result of breaking an item and applies it. Show either rewards the locally rolled
 * stones at once or starts Process_WaitBreakItemAns, which polls _ans until OnBreakItemAns stores
 * the server's RemoveItemAns. Applying a reward deducts BreakItemDialog.BreakItemGold, refreshes
 * the gold UI, and passes the stones to InvenMenuController.BreakItem. Instance points at the most
 * recently awakened dialog, and every failure closes the dialog before showing an error popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PridaRix;
using obritia.Game;
using obritia.Shop;

public class BreakItemResultDialog : MonoBehaviour {

	public SpriteText	_textTitle;
	public SpriteText	_textDesc;

	public UIButton		_btnImgStone;
	public SpriteText 	_textStoneCount;

	public UIButton		_btnOK;

	TorchItemDef.ItemData _stoneItemData;
	int _stoneCount;
	GameObject _imgBonus;
	static BreakItemResultDialog _instance = null;
	public static BreakItemResultDialog Instance { get { return _instance; } }

	void Awake()
	{
		_instance = this;
	}

	void OnDisable()
	{
		if(null != _imgBonus)
		{
			Destroy(_imgBonus);
		}
	}

	void rewardByStone()
	{
		GameObject imgIcon = InvenMenuController.CreateItemIconObject(_stoneItemData);
		
		if(imgIcon != null)
		{
			imgIcon.transform.parent = _btnImgStone.transform;
			imgIcon.transform.localRotation = Quaternion.identity;
			imgIcon.transform.localPosition = Vector3.forward * -0.1f;
		}
		// Gold is deducted here, once the break is applied, rather than in BreakItemDialog.
		PridaRix.ZensaDexData.Gold -= BreakItemDialog.BreakItemGold;
		MenuManager.Instance.UpdateUI_Gold();

		InvenMenuController.Instance.BreakItem(_stoneItemData,_stoneCount);
	}


	public void Show(TorchItemDef.ItemData stoneItemData, int stoneCount, bool waitAns)
	{
		_stoneItemData = stoneItemData;
		_stoneCount = stoneCount;

		_textTitle.Text = TorchStringTable.Instance.GetString("break_item_complete");
		_textDesc.Text = TorchStringTable.Instance.GetString("get_item");
		_btnOK.Text = TorchStringTable.Instance.GetString("ok");

		if(stoneCount > 0)
		{
			_btnImgStone.Text = TorchColorTag.ColoredItemName(_stoneItemData.grade, _stoneItemData.displayName,(uint)stoneCount);
			_textStoneCount.Text = "x" + stoneCount.ToString();
		}
		else
		{
			_btnImgStone.Text = TorchColorTag.ColoredItemName(_stoneItemData.grade, _stoneItemData.displayName);
			_textStoneCount.Text = "x?";
		}		

		// Without waiting, the reward uses the rolled count and account-based saves are only
		// marked dirty. The waiting path calls AutoSaveManager.Show instead.
		if(waitAns)
		{
			StartCoroutine("Process_WaitBreakItemAns");
		}
		else
		{
			rewardByStone();

			if(PridaRix.ZensaDexData.IsAccountBased())
			{
				AutoSaveManager.Instance.SetDirty();
			}
		}

		UIRootController.ShowLikeModal(transform,true);

		UIManager.instance.SetTopMostCtrl(transform, OnClickBackButton);
	}

	IEnumerator Process_WaitBreakItemAns()
	{
		TorchSpinner.Instance.ShowSpinner(true);

		// Up to 70 checks 0.1 s apart, about 7 seconds, before giving up.
		int count = 70;
		int now = 0;
		for(now = 0;now < count; ++now)
		{
			if(_ans != null)
				break;

			yield return new WaitForSeconds(0.1f);
		}

		// On timeout the dialog closes first, then the failure popup appears.
		if(_ans == null)
		{
			TorchSpinner.Instance.ShowSpinner(false);

			OnBtnOK();

			ErrorPopup.ShowRequestFailed();
			yield break;
		}

		if(_ans.errorCode != RemoveItemAns.Error.None)
		{
			TorchSpinner.Instance.ShowSpinner(false);

			OnBtnOK();

			// NotExist gets its own message; every other error code shows the generic failure.
			if(_ans.errorCode == RemoveItemAns.Error.NotExist)
			{
				ErrorPopup.ShowNotExistItem();
			}
			else
			{
				ErrorPopup.ShowRequestFailed();
			}
			yield break;
		}

		// An answer without items falls back to the locally rolled stone type and count.
		if(_ans.items.Count == 0)
		{
			TorchSpinner.Instance.ShowSpinner(false);
			
			rewardByStone();
			
			if(PridaRix.ZensaDexData.IsAccountBased())
			{
				AutoSaveManager.Instance.Show(false, 0, JDSaveData_v1.PerStageInfo.Rank.None);
			}
			yield break;
		}

		// Otherwise the server's first item replaces the stone type and count; any further items
		// are ignored.
		_stoneItemData = JDItemTable.GetItemData((TorchItemDef.ItemType)_ans.items[0].itemType);
		if(_stoneItemData == null)
		{
			TorchSpinner.Instance.ShowSpinner(false);

			OnBtnOK();

			ErrorPopup.ShowRequestFailed();
			yield break;
		}

		_stoneCount = (int)_ans.items[0].stackCount;

		TorchSpinner.Instance.ShowSpinner(false);

		GameObject imgIcon = InvenMenuController.CreateItemIconObject(_stoneItemData);

		if(imgIcon != null)
		{
			imgIcon.transform.parent = _btnImgStone.transform;
			imgIcon.transform.localRotation = Quaternion.identity;
			imgIcon.transform.localPosition = Vector3.forward * -0.1f;
		}

		_btnImgStone.Text = TorchColorTag.ColoredItemName(_stoneItemData.grade, _stoneItemData.displayName, (uint)_stoneCount);
		_textStoneCount.Text = "x" + _stoneCount.ToString();

		PridaRix.ZensaDexData.Gold -= BreakItemDialog.BreakItemGold;
		MenuManager.Instance.UpdateUI_Gold();

		InvenMenuController.Instance.BreakItem(_stoneItemData,_stoneCount);

		if(PridaRix.ZensaDexData.IsAccountBased())
		{
			AutoSaveManager.Instance.Show(false, 0, JDSaveData_v1.PerStageInfo.Rank.None);
		}
	}

	void OnClickBackButton(Transform topMostCtrl)
	{
		if(transform == topMostCtrl)
		{
			OnBtnOK();
		}
	}

	/// <summary>
	/// Clears the modal state before destroying the GameObject, which also stops any running
	/// coroutine on it.
	/// </summary>
	void OnBtnOK()
	{
		Hide();
		Destroy(this.gameObject);
	}

	void Hide()
	{
		UIRootController.ShowLikeModal(transform,false);
		UIManager.instance.RemoveTopMostCtrl(transform);
	}

	/// <summary>
	/// Stays null until OnBreakItemAns sets it, and the coroutine polls for that change.
	/// </summary>
	RemoveItemAns _ans;

	public void OnBreakItemAns(RemoveItemAns ans)
	{
		_ans = ans;
	}
}
