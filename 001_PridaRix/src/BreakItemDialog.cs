/*
 * Confirmation dialog for breaking an item into stones. Show records the item, resolves its
 * break-stone type and builds the stone icon. OnBtnBreakItem checks gold, may ask the server to
 * remove the item, rolls a local stone count, and hands off to a BreakItemResultDialog. Gold is
 * not deducted here; the result dialog does that. Each exit path calls ShowLikeModal(false) and
 * RemoveTopMostCtrl.
 */
using UnityEngine;

using PridaRix;
using obritia.Game;

public class BreakItemDialog : MonoBehaviour 
{
	/// <summary>
	/// The price is checked here and deducted by BreakItemResultDialog.
	/// </summary>
	public const uint BreakItemGold = 100;

	public SpriteText	_textTitle;
	public SpriteText	_textQuestion;
	public SpriteText	_textDesc;

	public UIButton		_btnImgStone;
	public SpriteText	_textStoneCount;

	public UIButton		_btnBreakItem;
	public SpriteText	_textPriceGold;

	public UIButton		_btnCancel;

	GameObject 				_imgStone;

	TorchItemDef.ItemData _breakItemData;
	JDSaveData_v1.PerItemInfo _breakItemInfo;

	TorchItemDef.ItemData _stoneItemData;

	static GameObject _breakItemDialogResultPrefab;

	public void Show(TorchItemDef.ItemData breakItemData, JDSaveData_v1.PerItemInfo breakItemInfo)
	{
		_breakItemData = breakItemData;
		_breakItemInfo = breakItemInfo;

		_textTitle.Text = TorchStringTable.Instance.GetString("break_item");
		_btnBreakItem.Text = TorchStringTable.Instance.GetString("break_item");
		_btnCancel.Text = TorchStringTable.Instance.GetString("cancel");

		_textPriceGold.Text = BreakItemGold.ToString();

		_textQuestion.Text = string.Format(TorchStringTable.Instance.GetString("break_item_q"),
                                            TorchColorTag.ColoredItemName(breakItemData.grade, breakItemData.displayName, 1, false));

		TorchItemDef.ItemType stoneItemType = breakItemData.GetBreakStoneType();
		_stoneItemData = JDItemTable.GetItemData (stoneItemType);

		// The count is unknown until the break resolves, so a placeholder is shown.
		_textStoneCount.Text = "x?";
		_btnImgStone.Text = TorchColorTag.ColoredItemName(_stoneItemData.grade, _stoneItemData.displayName, 1, false);
		_textDesc.Text = string.Format(TorchStringTable.Instance.GetString("break_item_desc_a"), _stoneItemData.displayName);

		_imgStone = InvenMenuController.CreateItemIconObject(_stoneItemData);

		if(_imgStone != null)
		{
			_imgStone.transform.parent = _btnImgStone.transform;
			_imgStone.transform.localRotation = Quaternion.identity;
			_imgStone.transform.localPosition = Vector3.forward * -0.1f;
		}

		UIRootController.ShowLikeModal(transform,true);

		// The back button reaches OnBtnCancel only while this dialog is the top-most control.
		UIManager.instance.SetTopMostCtrl(transform, OnClickBackButton);
	}

	void OnClickBackButton(Transform topMostCtrl)
	{
		if(transform == topMostCtrl)
		{
			OnBtnCancel();
		}
	}

	void OnDisable()
	{
		// Destroys the stone icon created in Show whenever the dialog is disabled.
		Destroy(_imgStone);
	}

	void OnBtnBreakItem()
	{
		if(PridaRix.ZensaDexData.Gold < BreakItemGold)
		{
			UIRootController.ShowLikeModal(transform,false);
			UIManager.instance.RemoveTopMostCtrl(transform);
			
			InvenMenuController.ShowNotEnoughModal(PriceController.PriceType.e_Gold);

			return;
		}

		// 서버에서 깰 아이템 목록을 가져오는 요청을 한다.
		if(_breakItemData.IsEquipable() && _breakItemInfo.iid > 0)
		{
			ShopClient.Instance.SendRemoveItemReq(_breakItemInfo.iid,false);
		}

		UIRootController.ShowLikeModal(transform,false);
		UIManager.instance.RemoveTopMostCtrl(transform);

		int randomStoneCount = 0;
		bool isWait = false;

		// Random.Range with ints excludes the maximum, so grade 2 with enchant level 3 yields 2 to
		// 5 stones. Grades above 3 leave 0, which the result dialog shows as x?.
		if((int)_breakItemData.grade <= 3)
		{
			randomStoneCount =Random.Range((int)_breakItemData.grade,(int)_breakItemData.grade + (int)_breakItemInfo.enchantLevel+1);
		}

		// Grade 2 and up on an equipable item with a server id makes the result dialog wait for
		// the server's answer, whose items can replace the rolled count.
		if((int)_breakItemData.grade >= 2 && _breakItemData.IsEquipable() && _breakItemInfo.iid > 0)
		{
			isWait = true;
		}

		if(null == _breakItemDialogResultPrefab)
		{
			_breakItemDialogResultPrefab = Resources.Load("Dialog_BreakItemResult") as GameObject;
		}

		// The result prefab is loaded once into a static cache.
		GameObject dialogObj = Instantiate(_breakItemDialogResultPrefab) as GameObject;
		dialogObj.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
		dialogObj.transform.localRotation = Quaternion.identity;
		dialogObj.transform.localPosition = Vector3.forward * 3.0f;
		
		BreakItemResultDialog dialog = dialogObj.GetComponent<BreakItemResultDialog>();
		dialog.Show(_stoneItemData,randomStoneCount,isWait);
	}

	void OnBtnCancel()
	{
		UIRootController.ShowLikeModal(transform,false);
		UIManager.instance.RemoveTopMostCtrl(transform);
	}
}
