using UnityEngine;
using System.Collections;
using PridaRix;
using obritia.Game;
using obritia.Shop;

/// <summary>
/// 운영자 선물 알림 창("Dialog_OpGift"): 선물을 보여주고 받는다.
/// </summary>
public class OpGiftNoticeDialog : MonoBehaviour
{
	public SpriteText _textTitle;
	public SpriteText _textMessage;
	public UIButton _btnItem;
	public UIButton _btnReceive;

	OpGiftNoti.GiftInfo _giftInfo = null;
	GameObject _iconObj = null;
	OpRecvGiftAns _ans = null;
	bool _ended = false;
	bool _inProcess = false;

	void OnDisable()
	{
		if (null != _iconObj)
		{
			Destroy(_iconObj);
		}
	}

	public void Show(bool isShow, OpGiftNoti.GiftInfo giftInfo)
	{
		if (!isShow)
		{
			hide();
			return;
		}

		_giftInfo = giftInfo;
		_ended = false;

		_textTitle.Text = TorchStringTable.Instance.GetString("notice");
		_textMessage.Text = giftInfo.message;
		_btnReceive.Text = TorchStringTable.Instance.GetString("reward_recv");

		TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)giftInfo.itemType);
		if (null != itemData)
		{
			_btnItem.Text = TorchColorTag.ColoredItemName(itemData.grade, itemData.displayName, giftInfo.stackCount, itemData.IsGemGoldBP());

			_iconObj = InvenMenuController.CreateItemIconObject(itemData);
			if (null != _iconObj)
			{
				_iconObj.transform.parent = _btnItem.transform;
				_iconObj.transform.localPosition = Vector3.forward * -0.1f;
				_iconObj.transform.localRotation = Quaternion.identity;
			}
		}
		else
		{
			_btnItem.Text = string.Empty;
		}

		UIRootController.ShowLikeModal(transform, true);
		UIManager.instance.SetTopMostCtrl(transform, OnClickBackButton);
	}

	public bool IsEnded()
	{
		return _ended;
	}

	void hide()
	{
		UIRootController.ShowLikeModal(transform, false);
		UIManager.instance.RemoveTopMostCtrl(transform);
		_ended = true;
	}

	void OnClickBackButton(Transform topMostCtrl)
	{
		if (transform == topMostCtrl && !_inProcess)
		{
			hide();
		}
	}

	void OnBtnReceive()
	{
		if (_inProcess || null == _giftInfo)
		{
			return;
		}

		StartCoroutine("Process_RecvGift");
	}

	IEnumerator Process_RecvGift()
	{
		_inProcess = true;
		_ans = null;

		if (!ShopClient.Instance.SendRecvOpGiftReq(_giftInfo.giftId, OnOpRecvGiftAns))
		{
			_inProcess = false;
			ErrorPopup.ShowShopDisconnectedNotice();
			hide();
			yield break;
		}

		TorchSpinner.Instance.ShowSpinner(true);

		int count = 0;
		while (null == _ans)
		{
			yield return new WaitForSeconds(0.1f);
			if (++count > 100)
			{
				break;
			}
		}

		TorchSpinner.Instance.ShowSpinner(false);
		_inProcess = false;

		if (null == _ans || !_ans.success)
		{
			ErrorPopup.ShowRequestFailed();
			hide();
			yield break;
		}

		TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)_giftInfo.itemType);
		if (null != itemData)
		{
			if (itemData.id == TorchItemDef.ItemType.Gold || itemData.category == TorchItemDef.ItemCategory.Gold)
			{
				ZensaDexData.Gold += _giftInfo.stackCount;
			}
			else if (itemData.id == TorchItemDef.ItemType.Gem)
			{
				ZensaDexData.Gem += _giftInfo.stackCount;
			}
			else if (itemData.id == TorchItemDef.ItemType.BP)
			{
				ZensaDexData.BP += _giftInfo.stackCount;
			}
			else
			{
				JDSaveData_v1.PerItemInfo itemInfo = InvenMenuController.CreateDummyItemInfo(itemData);
				itemInfo.stackCount = _giftInfo.stackCount;
				ZensaDexData.AddSelCharItem(itemInfo, true);
				ZensaDexData.DirtyInven = true;
			}

			ZensaDexData.SetDirty();
			ZensaDexData.Flush();
			if (ZensaDexData.IsAccountBased())
			{
				AutoSaveManager.Instance.SetDirty();
			}

			if (null != GoldGemBPController.Instance)
			{
				GoldGemBPController.Instance.UpdateUI();
			}
		}

		hide();
	}

	void OnOpRecvGiftAns(OpRecvGiftAns ans)
	{
		_ans = ans;
	}
}
