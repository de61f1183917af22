/*
 * Runs a modal dialog that either enchants an item with stones or, when the item data reports it
 * as compositable, composes a stack of that item into another item type. Show checks the item,
 * picks the mode, loads the stone data and builds its icon, then fills costs, counts and a stat
 * preview through updateEnchantUI. The gem and gold buttons check local funds and counts, play the
 * effect in Process_Anim and send a ShopClient request. The answer callback deducts costs locally,
 * updates inventory and save data, and switches to the result view. Mode-dependent fields are
 * shared by all these steps, so Show's setup order matters.
 */
using UnityEngine;
using System.Collections;
using PridaRix;
using obritia.Game;

public class EnchantItemDialog : MonoBehaviour
{
	/// <summary>
	/// Slot index of the selected item in the selected character's item list. It stays -1 until
	/// Show finds the item, and it is sent with every enchant or compose request.
	/// </summary>
	private int _itemIndex = -1;

	public UIButton				_btnTitle;
	
	public SpriteText			_textGem;
	public SpriteText			_textGold;
	
	public UIButton				_btnEnchantByGem;
	public UIButton				_btnEnchantByGold;
	public SpriteText			_textEnchantByGemDesc;
	public SpriteText			_textEnchantByGoldDesc;
	public SpriteAnimHandler	_animEnchantEffect;

	public UIButton				_btnItem;
	public UIButton				_btnStone;
	public SpriteText			_textItemCount;
	public SpriteText			_textStoneCount;
	public SpriteText			_textItemMinMax;
	public SpriteText			_textAddMinMax;
	public SpriteText			_textEnchantLevel;
	public SpriteText			_textBeforeItemMinMax;
	public SpriteText			_textAfterItemMinMax;
	public UIButton				_btnArrow;

	public UIButton				_btnMoru;
	public UIButton				_btnPlus1;
	public UIButton				_btnPlus2;

	public UIButton				_btnOK;

	public Transform			_enchantUIGroup;
	public Transform			_resultUIGroup;
	
	/// <summary>
	/// The item being worked on. In composition mode this is also the source stack whose stackCount
	/// is consumed, and it becomes null once that stack reaches zero.
	/// </summary>
	private JDSaveData_v1.PerItemInfo
								_itemInfo;
	private TorchItemDef.ItemData
								_itemData;
	private GameObject			_itemImgObj;

	/// <summary>
	/// The owned stack of the stone type. In enchant mode it is looked up again on every
	/// updateEnchantUI call. In composition mode it is set only after a successful compose, to the
	/// stack that received the output.
	/// </summary>
	private JDSaveData_v1.PerItemInfo
								_stoneItemInfo;
	private TorchItemDef.ItemData
								_stoneItemData;
	private GameObject			_stoneImgObj;

	private TorchItemDef.ItemEnchantData
								_enchantData;

	/// <summary>
	/// True when the item is compositable. Nearly every method branches on it, and it selects
	/// whether _compositionData or _enchantData drives the costs.
	/// </summary>
	private bool				_composition;
	private TorchItemDef.ItemCompositionData
								_compositionData;
	

	public UIButton			_imgGold;

	/// <summary>
	/// Turns a server or local error code into UI. The code is read as a compose error or an
	/// enchant error depending on _composition. Not-enough-gem and not-enough-BP codes go to the
	/// shop prompt and return early. The other listed codes hide this dialog and open an OK-only
	/// error popup. A code that matches no case leaves popupMessage empty.
	/// </summary>
	private void showErrorUI(uint errorCode)
	{
		string						popupMessage = string.Empty;

		if (_composition == true)
		{
			switch ((obritia.Shop.ComposeItemAns.Error) errorCode)
			{
				case obritia.Shop.ComposeItemAns.Error.FAIL_NOT_COMPOSITABLE_ITEM:
					popupMessage = TorchStringTable.Instance.GetString("not_compositable_item");
					break;
				case obritia.Shop.ComposeItemAns.Error.FAIL_NOT_ENOUGH_GEM:
					showNotEnoughErrorPopup(TorchStringTable.Instance.GetString("not_enough_gem"));
					return;
				case obritia.Shop.ComposeItemAns.Error.FAIL_SYSTEM_ERROR:
					popupMessage = string.Format(TorchStringTable.Instance.GetString("system_error_n"), errorCode);
					break;
			}
		}
		else
		{
			switch ((obritia.Shop.EnchantItemAns.Error) errorCode)
			{
				case obritia.Shop.EnchantItemAns.Error.FAIL_NOT_ENCHANTABLE_ITEM:
					popupMessage = TorchStringTable.Instance.GetString("not_enchantable_item");
					break;
				case obritia.Shop.EnchantItemAns.Error.FAIL_MAX_ENCHANT_LEVEL:
					popupMessage = TorchStringTable.Instance.GetString("already_enchant_max_level");
					break;
				case obritia.Shop.EnchantItemAns.Error.FAIL_NOT_ENOUGH_GEM:
					showNotEnoughErrorPopup(TorchStringTable.Instance.GetString("not_enough_gem"));
					return;
				case obritia.Shop.EnchantItemAns.Error.FAIL_NOT_ENOUGH_BP:
					showNotEnoughErrorPopup(TorchStringTable.Instance.GetString("not_enough_bp"));
					return;
				case obritia.Shop.EnchantItemAns.Error.FAIL_SYSTEM_ERROR:
					popupMessage = string.Format(TorchStringTable.Instance.GetString("system_error_n"), errorCode);
					break;
			}
		}

		Hide();
		
		ModalDialogController			modalDialog = UIRootController.CreateSimpleModalDialog(
														transform,
														-1.0f);
		modalDialog._flag = ModalDialogController.MB_OK;
		modalDialog._textMessage.Text = popupMessage;
		modalDialog._btnBackground.Text = TorchStringTable.Instance.GetString("error");
		modalDialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
		
		modalDialog.Show(true);
	}
	
	/// <summary>
	/// Switches between the enchant view (isShow false) and the result view (isShow true). All
	/// three decoration buttons are re-enabled first, so the composition branch can hide them again
	/// without leaving them off for the next enchant view.
	/// </summary>
	void showResultUI(bool isShow, bool isSuccess = true)
	{
		_enchantUIGroup.gameObject.SetActiveRecursively(!isShow);
		_resultUIGroup.gameObject.SetActiveRecursively(isShow);
		_btnMoru.gameObject.SetActiveRecursively(true);
		_btnPlus1.gameObject.SetActiveRecursively(true);
		_btnPlus2.gameObject.SetActiveRecursively(true);

		if (isShow == true)
		{
			_btnOK.Text = TorchStringTable.Instance.GetString("ok");

			// The composition result shows only the output stone icon, moved to x = 0 while
			// keeping the saved y and z, with the produced count beside it.
			if (_composition == true)
			{
				Vector3				pos = _stoneImgPos;
				
				pos.x = 0;
				_btnStone.transform.localPosition = pos;
					
				_textStoneCount.Text = "x" + _compositionData._dstCount;

				_textBeforeItemMinMax.Text = string.Empty;
				_textAfterItemMinMax.Text = string.Empty;

				_textEnchantLevel.gameObject.SetActiveRecursively(false);
				
				_btnItem.gameObject.SetActiveRecursively(false);
				_btnArrow.gameObject.SetActiveRecursively(false);
				_btnMoru.gameObject.SetActiveRecursively(false);
				_btnPlus1.gameObject.SetActiveRecursively(false);
				_btnPlus2.gameObject.SetActiveRecursively(false);
			}
			else
			{
				// The enchant result centers the item icon. The arrow shows only on success, which
				// matches the before/after stat texts that applyEnchantResult fills only on
				// success.
				Vector3				pos = _itemImgPos;
				
				pos.x = 0;
				_btnItem.transform.localPosition = pos;

				_btnStone.gameObject.SetActiveRecursively(false);
				
				_btnArrow.gameObject.SetActiveRecursively(isSuccess);
			}
		}
		else
		{
			_btnItem.gameObject.SetActiveRecursively(true);
			_btnStone.gameObject.SetActiveRecursively(true);

			if (_composition == true)
			{
				_btnStone.transform.localPosition = _stoneImgPos;
				_textEnchantLevel.gameObject.SetActiveRecursively(false);
			}
			else
			{
				_btnItem.transform.localPosition = _itemImgPos;

				showGoldOrBPIcon();
			}
			
			showEnchantButtons(true);
		}
	}


	/// <summary>
	/// One button control shows the currency icon. Its ACTIVE state is used when the enchant is
	/// paid in BP and its NORMAL state when it is paid in gold, which matches the cost branch in
	/// updateEnchantUI and OnBtnEnchantByGold.
	/// </summary>
	void showGoldOrBPIcon()
	{
		if (_itemData.IsBPEnchantable() == true)
		{
			_imgGold.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
		}
		else
		{
			_imgGold.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		}
	}


	/// <summary>
	/// Icon positions captured in OnEnable after layout. showResultUI restores them when leaving
	/// the centered result view.
	/// </summary>
	Vector3			_itemImgPos;
	Vector3			_stoneImgPos;

	/// <summary>
	/// Gold button position from Awake. showEnchantButtons resets to it before it may move the
	/// button to x = 0.
	/// </summary>
	Vector3			_btnGoldPos;

	void Awake()
	{
		_btnGoldPos = _btnEnchantByGold.transform.localPosition;
	}

	/// <summary>
	/// The layout broadcast runs before the positions are read, so the saved icon positions are the
	/// positioned ones and not the prefab defaults.
	/// </summary>
	void OnEnable()
	{
		transform.BroadcastMessage(
					"PositionOnScreen",
					SendMessageOptions.DontRequireReceiver);

		_itemImgPos = _btnItem.transform.localPosition;
		_stoneImgPos = _btnStone.transform.localPosition;
	}
	
	/// <summary>
	/// Destroys both icon objects. The item icon passed to Show is reparented under this dialog and
	/// is owned by it from then on.
	/// </summary>
	void OnDisable()
	{
		if (null != _itemImgObj)
		{
			Destroy(_itemImgObj);
		}

		if (null != _stoneImgObj)
		{
			Destroy(_stoneImgObj);
		}
	}
	
	/// <summary>
	/// Hides this dialog and asks whether to open the shop. OK goes to the shop. Cancel calls the
	/// inventory controller's enchant entry point.
	/// </summary>
	void showNotEnoughErrorPopup(string message)
	{
		Hide();

		ModalDialogController			modalDialog = UIRootController.CreateSimpleModalDialog(
														transform,
														-1.0f);
		modalDialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
		modalDialog._textMessage.Text = message + "\n" + TorchStringTable.Instance.GetString("q_goto_shop");
		modalDialog._btnOK.Text = TorchStringTable.Instance.GetString("goto_shop");
		modalDialog._btnCancel.Text = TorchStringTable.Instance.GetString("cancel");
		modalDialog._callbackOK = OnGotoShop;
		modalDialog._callbackCancel = OnReturnToEnchant;

		modalDialog.Show(true);
	}

	void OnGotoShop(ModalDialogController dialog)
	{
		InvenMenuController.Instance.OnBtnShop();
	}
	
	void OnReturnToEnchant(ModalDialogController dialog)
	{
		InvenMenuController.Instance.OnInvenEnchantItem();
	}
	
	/// <summary>
	/// Handles the gold-side button, which also pays in BP for BP-enchantable items. All checks use
	/// local data, and any shortfall opens the shop prompt and stops before the animation. In
	/// composition mode the required count comes from _compositionData._srcCount and is checked
	/// against the item's own stack.
	/// </summary>
	void OnBtnEnchantByGold()
	{
		if (_composition == true)
		{
			if (ZensaDexData.Gold < _compositionData._gold)
			{
				showNotEnoughErrorPopup(TorchStringTable.Instance.GetString("not_enough_gold"));
				return;
			}

			if ((null == _itemInfo)
				|| (_itemInfo.stackCount < _compositionData._srcCount))
			{
				showNotEnoughErrorPopup(TorchStringTable.Instance.GetString("not_enough_stone"));
				return;
			}
		}
		else
		{
			// Only one of BP or gold is checked, as chosen by IsBPEnchantable. This is the same
			// rule applyEnchantResult uses when it deducts the cost.
			if (_itemData.IsBPEnchantable() == true)
			{
				if (ZensaDexData.BP < _enchantData.CalcBP(_itemData.grade))
				{
					showNotEnoughErrorPopup(TorchStringTable.Instance.GetString("not_enough_bp"));
					return;
				}
			}
			else
			{
				if (ZensaDexData.Gold < _enchantData.CalcGold(_itemData.level, _itemData.grade))
				{
					showNotEnoughErrorPopup(TorchStringTable.Instance.GetString("not_enough_gold"));
					return;
				}
			}

			if ((null == _stoneItemInfo)
				|| (_stoneItemInfo.stackCount < _enchantData._stone))
			{
				showNotEnoughErrorPopup(TorchStringTable.Instance.GetString("not_enough_stone"));
				return;
			}
		}
		
		// The coroutine is started by name with the payment flag. The request is sent only after
		// the effect animation finishes.
		StartCoroutine("Process_Anim", false);
	}

	/// <summary>
	/// Same checks as the gold path, except the currency is always gem. The enchant view labels
	/// this option 100% success.
	/// </summary>
	void OnBtnEnchantByGem()
	{
		if (_composition == true)
		{
			if (ZensaDexData.Gem < _compositionData._gem)
			{
				showNotEnoughErrorPopup(TorchStringTable.Instance.GetString("not_enough_gem"));
				return;
			}
			
			if ((null == _itemInfo)
				|| (_itemInfo.stackCount < _compositionData._srcCount))
			{
				showNotEnoughErrorPopup(TorchStringTable.Instance.GetString("not_enough_stone"));
				return;
			}
		}
		else
		{
			if (ZensaDexData.Gem < _enchantData.CalcGem(_itemData.level, _itemData.grade))
			{
				showNotEnoughErrorPopup(TorchStringTable.Instance.GetString("not_enough_gem"));
				return;
			}

			if ((null == _stoneItemInfo)
				|| (_stoneItemInfo.stackCount < _enchantData._stone))
			{
				showNotEnoughErrorPopup(TorchStringTable.Instance.GetString("not_enough_stone"));
				return;
			}
		}
		
		StartCoroutine("Process_Anim", true);
	}

	/// <summary>
	/// Hides the enchant controls, starts the 0.5 s effect, and waits at least that long. It then
	/// polls every frame until the animation stops, and only after that sends the compose or
	/// enchant request.
	/// </summary>
	IEnumerator Process_Anim(bool useGem)
	{
		_animEnchantEffect.gameObject.SetActiveRecursively(true);
		_enchantUIGroup.gameObject.SetActiveRecursively(false);
		
		_animEnchantEffect.StartAnim(0.5f, false);
		yield return new WaitForSeconds(0.5f);
		
		while (_animEnchantEffect.IsPlaying() == true)
		{
			yield return null;
		}
		
		_animEnchantEffect.gameObject.SetActiveRecursively(false);

		if (_composition == true)
		{
			doComposeSelectedItem(useGem);
		}
		else
		{
			doEnchantSelectedItem(useGem);
		}
	}

	/// <summary>
	/// Sends the enchant request with OnMessage_EnchantItemAns as the callback. A false return
	/// means nothing was sent, and it is shown as a system error, which hides the dialog.
	/// </summary>
	void doEnchantSelectedItem(bool useGem)
	{
		if (false == ShopClient.Instance.SendEnchantReq(
							new ShopClient.OnEnchantItemAns(OnMessage_EnchantItemAns),
							_itemInfo,
							(uint)_itemIndex,
							useGem))
		{
			TorchLogger.LogError("[ERROR] Shop server is not connected -> cannot send enchant packet");
			showErrorUI((uint)obritia.Shop.EnchantItemAns.Error.FAIL_SYSTEM_ERROR);
			return;
		}
	}

	/// <summary>
	/// Same as the enchant request, but for composition, with OnMessage_ComposeItemAns as the
	/// answer handler.
	/// </summary>
	void doComposeSelectedItem(bool useGem)
	{
		if (false == ShopClient.Instance.SendComposeItemReq(
							new ShopClient.OnComposeItemAns(OnMessage_ComposeItemAns),
							_itemInfo,
							(uint)_itemIndex,
							useGem))
		{
			TorchLogger.LogError("[ERROR] Shop server is not connected -> cannot send composeItem packet");
			showErrorUI((uint)obritia.Shop.ComposeItemAns.Error.FAIL_SYSTEM_ERROR);
			return;
		}
	}
	
	/// <summary>
	/// The gold button is always reset to its saved position first, so centering from an earlier
	/// ANCIENT item does not carry over. For ANCIENT items in enchant mode, the gem button is
	/// hidden whatever isShow is, and the gold button is moved to x = 0.
	/// </summary>
	void showEnchantButtons(bool isShow)
	{
		_btnEnchantByGold.transform.localPosition = _btnGoldPos;

		if (_composition == false)
		{
			if (_itemData.grade == TorchItemDef.ItemData.Grade.ANCIENT)
			{
				_btnEnchantByGem.gameObject.SetActiveRecursively(false);

				Vector3			pos = _btnEnchantByGold.transform.localPosition;
				pos.x = 0;
				_btnEnchantByGold.transform.localPosition = pos;
			}
			else
			{
				_btnEnchantByGem.gameObject.SetActiveRecursively(isShow);
			}
		}
		else
		{
			_btnEnchantByGem.gameObject.SetActiveRecursively(isShow);
		}
		
		_btnEnchantByGold.gameObject.SetActiveRecursively(isShow);
	}
	
	/// <summary>
	/// Fills every enchant-view text from current data and shows or hides the pay buttons by
	/// whether enough source items or stones are owned. In enchant mode it returns false when no
	/// data exists for the next enchant level. Show and OnBtnEnchantResultOK treat that as having
	/// nothing left to upgrade.
	/// </summary>
	bool updateEnchantUI()
	{
		if (_composition == true)
		{
			_btnTitle.Text = TorchStringTable.Instance.GetString("composition") + " " + _itemData.displayName;

			// A missing source stack counts as zero owned. This lets the call after a composition
			// that used up the whole stack still run, with the buttons hidden.
			uint				srcCount = 0;
			if (_itemInfo != null)
			{
				srcCount = _itemInfo.stackCount;
			}

			_btnItem.Text = _itemData.displayName + "\r\n" + TorchStringTable.Instance.GetString("possession") + " " + srcCount.ToString();
			_btnStone.Text = _stoneItemData.displayName;

			if (_compositionData._srcCount > srcCount)
			{
				_textItemCount.Color = Color.red;
				showEnchantButtons(false);
			}
			else
			{
				_textItemCount.Color = Color.white;
				showEnchantButtons(true);
			}
			_textItemCount.Text = "x" + _compositionData._srcCount;
			_textStoneCount.Text = "x" + _compositionData._dstCount;
			
			_textItemMinMax.Text = string.Empty;
			_textAddMinMax.Text = string.Empty;
			
			_textEnchantLevel.gameObject.SetActiveRecursively(false);
			
			_textGold.Text = _compositionData._gold.ToString();
			_textGem.Text = _compositionData._gem.ToString();
			
			_btnEnchantByGem.Text = TorchStringTable.Instance.GetString("composition");
			_btnEnchantByGold.Text = TorchStringTable.Instance.GetString("composition");
			
			_textEnchantByGemDesc.Text = TorchStringTable.Instance.GetString("success") + " 100%";
			_textEnchantByGoldDesc.Text = TorchStringTable.Instance.GetString("success") + " " + _compositionData._successProb100.ToString() + "%";
		}
		else
		{
			_btnTitle.Text = TorchStringTable.Instance.GetString("upgrade") + " " + _itemData.displayName;
			_btnItem.Text = _itemData.displayName;
			
			uint				possessionCount = 0;
			// Re-read on every call, so counts shown after an enchant reflect the stones just
			// consumed.
			_stoneItemInfo = PridaRix.ZensaDexData.GetSelCharItem(_stoneItemData.id);
			if (_stoneItemInfo != null)
			{
				possessionCount = _stoneItemInfo.stackCount;
			}
			
			_btnStone.Text = _stoneItemData.displayName + " (" + TorchStringTable.Instance.GetString("possession") + " " + possessionCount.ToString() + ")";
			
			// Data for the next level, which is the current enchantLevel + 1.
			_enchantData = TorchItemEnchantTable.GetEnchantData(_itemData.id, _itemData.level, _itemInfo.enchantLevel + 1);
			if (_enchantData == null)
			{
				return false;
			}

			if (_enchantData._stone > possessionCount)
			{
				_textStoneCount.Color = Color.red;
				showEnchantButtons(false);
			}
			else
			{
				_textStoneCount.Color = Color.white;	
				showEnchantButtons(true);
			}
			
			_textItemCount.Text = string.Empty;
			_textStoneCount.Text = "x" + _enchantData._stone;
			
			// The total bonus from enchanting so far is the sum of _minVal over levels 1 to the
			// current enchantLevel. The next level adds its own _minVal to that sum.
			uint				prevEnchantMinMax = 0;
			for (uint i = 1; i <= _itemInfo.enchantLevel; ++i)
			{
				TorchItemDef.ItemEnchantData
									prevEnchantData = TorchItemEnchantTable.GetEnchantData(
															_itemData.id,
															_itemData.level, 
															i);
				prevEnchantMinMax += prevEnchantData._minVal;
			}
			
			uint				curEnchantMinMax = prevEnchantMinMax + _enchantData._minVal;
			
			// The ratio between (base + next total) and (base + current total) scales the item's
			// current stats. Hair and body cloth weight the totals by 0.8, gloves and boots by
			// 0.6, and other items by 1. For example, with totals 10 and 15 on a weapon: 115 / 110
			// ≈ 1.045.
			float				regiFactor = 0.0f;
			if (_itemData.category == TorchItemDef.ItemCategory.Cloth_Hair
			 || _itemData.category == TorchItemDef.ItemCategory.Cloth_Body)
			{
				regiFactor = (100.0f + 0.8f * (float)curEnchantMinMax) / (100.0f + 0.8f * (float)prevEnchantMinMax);
			}
			else if (_itemData.category == TorchItemDef.ItemCategory.Cloth_Gloves
			 || _itemData.category == TorchItemDef.ItemCategory.Cloth_Boots)
			{
				regiFactor = (100.0f + 0.6f * (float)curEnchantMinMax) / (100.0f + 0.6f * (float)prevEnchantMinMax);
			}
			else
			{
				regiFactor = (float) (100 + curEnchantMinMax) / (float) (100 + prevEnchantMinMax);
			}
			
			// The scaled stat is rounded to nearest, and the preview is its difference from the
			// current stat. For example, minVal 40 × 1.045 + 0.5 = 42.3, which truncates to 42, so
			// +2 is shown.
			uint				original_add_minVal = (uint)((float)_itemInfo.minVal * regiFactor + 0.5f) - _itemInfo.minVal;
			uint				original_add_maxVal = (uint)((float)_itemInfo.maxVal * regiFactor + 0.5f) - _itemInfo.maxVal;
			
			// A gain that rounds to zero is shown as +1.
			if (original_add_minVal == 0) 
			{
				original_add_minVal = 1;
			}
			if (original_add_maxVal == 0) 
			{
				original_add_maxVal = 1;
			}
			
			// Weapons show a min-max range. Cloth shows only the min value, because
			// applyEnchantResult stores cloth maxVal equal to minVal.
			if (_itemData.IsWeapon() == true)
			{
				_textItemMinMax.Text = _itemInfo.minVal.ToString() + "-" + _itemInfo.maxVal.ToString();
				_textAddMinMax.Text = "+ " + original_add_minVal.ToString() + "-" + original_add_maxVal.ToString();
			}
			else if (_itemData.IsCloth() == true)
			{
				_textItemMinMax.Text = _itemInfo.minVal.ToString();
				_textAddMinMax.Text = "+ " + original_add_minVal.ToString();
			}
			
			_textEnchantLevel.gameObject.SetActiveRecursively(true);
			_textEnchantLevel.Text = _itemInfo.enchantLevel.ToString() + "/" + TorchItemEnchantTable.GetMaxEnchantLevel(_itemData.id, _itemData.level).ToString();
			
			if (_itemData.IsBPEnchantable() == true)
			{
				_textGold.Text = _enchantData.CalcBP(_itemData.grade).ToString();
			}
			else
			{
				_textGold.Text = _enchantData.CalcGold(_itemData.level, _itemData.grade).ToString();
			}
			showGoldOrBPIcon();

			_textGem.Text = _enchantData.CalcGem(_itemData.level, _itemData.grade).ToString();
			
			_btnEnchantByGem.Text = TorchStringTable.Instance.GetString("upgrade");
			_btnEnchantByGold.Text = TorchStringTable.Instance.GetString("upgrade");
			
			_textEnchantByGemDesc.Text = TorchStringTable.Instance.GetString("success") + " 100%";
			_textEnchantByGoldDesc.Text = TorchStringTable.Instance.GetString("success") + " " + _enchantData._successProb100.ToString() + "%";
		}
		
		return true;
	}

	/// <summary>
	/// Loads mode-specific table data as well as building the icon. In composition mode it sets
	/// _compositionData and takes the output item type from it. In enchant mode the stone type
	/// comes from the item. It sets _stoneItemData, which updateEnchantUI needs, and returns null
	/// if that item data is missing.
	/// </summary>
	GameObject createStoneImageObject()
	{
		TorchItemDef.ItemType		stoneType = TorchItemDef.ItemType.NormalStone;

		if (_composition == true)
		{
			_compositionData = TorchItemCompositionTable.GetCompositionData(_itemData.id);
			stoneType = _compositionData._dstItemType;
		}
		else
		{
			stoneType = _itemData.GetEnchantStoneType();
		}
		
		_stoneItemData = TorchItemManager.Instance.GetItemData(stoneType);
		if (_stoneItemData == null)
		{
			return null;
		}
		
		return InvenMenuController.CreateItemIconObject(_stoneItemData, 1.0f);
	}

	/// <summary>
	/// Entry point. It returns without showing anything if either argument is null, if the data id
	/// and saved itemType disagree, if the item is not in the character's list, or if the stone
	/// data is missing. The setup order matters: mode, then stone and composition data, then icons,
	/// modal registration and text.
	/// </summary>
	public void Show(
					TorchItemDef.ItemData		itemData,
					JDSaveData_v1.PerItemInfo	itemInfo,
					GameObject					itemImgObj)
	{
		if (itemData == null || itemInfo == null)
		{
			return;
		}
		if ((uint)itemData.id != itemInfo.itemType)
		{
			return ;
		}
		
		_itemData = itemData;
		_itemInfo = itemInfo;
		_itemIndex = ZensaDexData.GetSelCharItemIndex(_itemInfo);
		if (_itemIndex == -1)
		{
			return;
		}
		
		_composition = itemData.IsCompositable();

		_stoneImgObj = createStoneImageObject();
		if (null == _stoneImgObj)
		{
			return;
		}

		// The caller's icon is reparented under the item button with a 0.1 offset on negative
		// local z. OnDisable later destroys it.
		itemImgObj.transform.parent = _btnItem.transform;
		itemImgObj.transform.localPosition = -Vector3.forward * 0.1f;
		itemImgObj.transform.localRotation = Quaternion.identity;
		_itemImgObj = itemImgObj;

		_stoneImgObj.transform.parent = _btnStone.transform;
		_stoneImgObj.transform.localPosition = -Vector3.forward * 0.1f;
		_stoneImgObj.transform.localRotation = Quaternion.identity;

		UIRootController.ShowLikeModal(
									transform,
									true);
		// Registers OnClickBackButton so the back key closes this dialog while it is top-most.
		UIManager.instance.SetTopMostCtrl(transform, OnClickBackButton);
		
		// In enchant mode, false means no data for the next level, so it is reported as the
		// max-level error.
		if (updateEnchantUI() == false)
		{
			showErrorUI((uint)obritia.Shop.EnchantItemAns.Error.FAIL_MAX_ENCHANT_LEVEL);
			return;
		}
		showResultUI(false);
		
		_animEnchantEffect.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Acts only when this dialog is the current top-most control.
	/// </summary>
	void OnClickBackButton(Transform topMostCtrl)
	{
		if (transform == topMostCtrl)
		{
			OnBtnCancel();
		}
	}

	void OnBtnCancel()
	{
		Hide();
	}
	
	/// <summary>
	/// Reverses the modal display and the top-most registration made in Show. It is used both for
	/// closing and before error popups open.
	/// </summary>
	void Hide()
	{
		UIRootController.ShowLikeModal(
									transform,
									false);
		UIManager.instance.RemoveTopMostCtrl(transform);
	}

	/// <summary>
	/// Mirrors a finished enchant attempt in local data. The cost is charged on both success and
	/// failure, from gem or else from BP or gold by the same rule as the pay checks, and stones are
	/// removed as well. On success it writes the new level, stats and iid to the item. It then
	/// updates the inventory and save data and shows the result view.
	/// </summary>
	void applyEnchantResult(
						TorchItemDef.ItemData		itemData,
						TorchItemDef.ItemEnchantData
													enchantData,
						uint						enchantLevel,
						uint						minVal,
						uint						maxVal,
						ulong						iid,
						bool						success,
						bool						useGem)
	{
		if (useGem == true)
		{
			// Each amount is clamped at zero rather than going negative.
			int					resultBP = (int)ZensaDexData.Gem - (int)enchantData.CalcGem(_itemData.level, _itemData.grade);
			if (resultBP < 0)
			{
				resultBP = 0;
			}
			ZensaDexData.Gem = (uint)resultBP;
		}
		else
		{
			if (itemData.IsBPEnchantable() == true)
			{
				// BP is subtracted as uint. When the cost exceeds BP the value wraps, for example
				// 3 − 5 = 4294967294, which is −2 as int, so the int check clamps it to 0.
				uint				resultBP = ZensaDexData.BP - enchantData.CalcBP(itemData.grade);
				if ((int)resultBP < 0)
				{
					resultBP = 0;
				}
				ZensaDexData.BP = resultBP;
			}
			else
			{
				uint				resultGold = enchantData.CalcGold(_itemData.level, _itemData.grade);
				int					resultGoldValue = (int)ZensaDexData.Gold - (int)resultGold;
				if (resultGoldValue < 0)
				{
					resultGoldValue = 0;
				}
		
				// Only gold payments are added to the enchant-gold statistic.
				ZensaDexData.GetStatistics().goldUseEnchant += resultGold;
				ZensaDexData.SetDirty();
				ZensaDexData.Gold = (uint)resultGoldValue;
			}
		}
		
		if (_stoneItemInfo != null)
		{
			int					resultStone = (int)_stoneItemInfo.stackCount - (int)enchantData._stone;
			if (resultStone < 0)
			{
				resultStone = 0;
			}
			_stoneItemInfo.stackCount = (uint)resultStone;
		}
		
		if (success == true)
		{
			_btnTitle.Text = TorchStringTable.Instance.GetString("success") + "!";
			
			_btnArrow.gameObject.SetActiveRecursively(true);
			_itemInfo.enchantLevel = enchantLevel;
			
			if (_itemData.IsWeapon())
			{
				// The before/after texts are taken from the old values before _itemInfo is
				// overwritten, so this order matters.
				_textBeforeItemMinMax.Text = _itemInfo.minVal.ToString() + "-" + _itemInfo.maxVal.ToString();
				_textAfterItemMinMax.Text = minVal.ToString() + "-" + maxVal.ToString();
				_itemInfo.minVal = minVal;
				_itemInfo.maxVal = maxVal;

				// 무기 강화에 따른 이펙트 처리
				TorchPCLocalController		pcCtrl = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
				if (null != pcCtrl)
				{
					pcCtrl.DisplayWeaponEnchant(_itemData.grade, (int)_itemInfo.enchantLevel);
				}
			}
			else
			{
				_textBeforeItemMinMax.Text = _itemInfo.minVal.ToString();
				_textAfterItemMinMax.Text = minVal.ToString();
				
				_itemInfo.minVal = minVal;
				// Cloth keeps maxVal equal to minVal.
				_itemInfo.maxVal = minVal;
			}
			
			// The server answer may give the item a new iid, so it is copied into the saved item.
			_itemInfo.iid = iid;
			
			TorchItemQuestHelper.UpdateItemQuest_Enchant(_itemInfo);
			InvenMenuController.Instance.UpdateStatWnd();
		}
		else
		{
			_btnTitle.Text = TorchStringTable.Instance.GetString("fail") + "!";

			_textBeforeItemMinMax.Text = string.Empty;
			_textAfterItemMinMax.Text = string.Empty;

			_btnArrow.gameObject.SetActiveRecursively(false);
		}

		MenuManager.Instance.UpdateUI_Gem();
		MenuManager.Instance.UpdateUI_Gold();

		// A used-up stone stack is removed from the inventory, and the reference is cleared so
		// updateEnchantUI looks it up again. Otherwise the inventory view is just refreshed.
		if (_stoneItemInfo.stackCount == 0)
		{
			InvenMenuController.Instance.RemoveItem(_stoneItemInfo, false);
			_stoneItemInfo = null;
		}
		else
		{
			InvenMenuController.Instance.RefreshInven();
		}
		ZensaDexData.SetDirty();
		ZensaDexData.Flush();

		if (ZensaDexData.IsAccountBased() == true)
		{
			AutoSaveManager.Instance.Show(true, 0, JDSaveData_v1.PerStageInfo.Rank.RANK_NONE);
		}

		showResultUI(true, success);
	}
	
	/// <summary>
	/// FAIL_ENCHANT is a normal failed roll and still goes through applyEnchantResult, so the costs
	/// are charged. Any other non-success code is shown as an error. If the item or enchant data
	/// lookup fails, it returns without applying anything.
	/// </summary>
	void OnMessage_EnchantItemAns(obritia.Shop.EnchantItemAns ans)
	{
		bool			success = false;
		
		switch (ans.errorCode)
		{
			case obritia.Shop.EnchantItemAns.Error.FAIL_ENCHANT: break;
			case obritia.Shop.EnchantItemAns.Error.SUCCESS: success = true; break;
			default:
				showErrorUI((uint)ans.errorCode);
				return;
		}
		
		TorchItemDef.ItemData		itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)ans.itemType);
		if (null == itemData)
		{
			return;
		}
		
		// The enchant data is looked up at the level given in the answer, and its costs are the
		// ones deducted.
		TorchItemDef.ItemEnchantData
									enchantData = TorchItemEnchantTable.GetEnchantData(
														(TorchItemDef.ItemType)ans.itemType,
														itemData.level,
														ans.enchantLevel);
		if (enchantData == null)
		{
			return;
		}
		
		applyEnchantResult(
						itemData, 
						enchantData,
						ans.enchantLevel,
						ans.minVal,
						ans.maxVal,
						ans.iid,
						success,
						ans.useGem);
	}

	/// <summary>
	/// Mirrors a finished compose in local data. Gem or gold is charged and _srcCount source items
	/// are consumed on both success and failure. On success _dstCount output items are added to an
	/// existing stack, or a new stack is created and added to the character and to the inventory
	/// view.
	/// </summary>
	void applyCompositionResult(
						TorchItemDef.ItemCompositionData
													compositionData,
						bool						success,
						bool						useGem)
	{
		if (useGem == true)
		{
			int					resultBP = (int)ZensaDexData.Gem - (int)compositionData._gem;
			if (resultBP < 0)
			{
				resultBP = 0;
			}
			ZensaDexData.Gem = (uint)resultBP;
		}
		else
		{
			int					resultGoldValue = (int)ZensaDexData.Gold - (int)compositionData._gold;
			if (resultGoldValue < 0)
			{
				resultGoldValue = 0;
			}
		
			ZensaDexData.GetStatistics().goldUseComposition += compositionData._gold;
			ZensaDexData.SetDirty();
			ZensaDexData.Gold = (uint)resultGoldValue;
		}

		if (_itemInfo != null)
		{
			int					resultStone = (int)_itemInfo.stackCount - (int)compositionData._srcCount;
			if (resultStone < 0)
			{
				resultStone = 0;
			}
			_itemInfo.stackCount = (uint)resultStone;
		}

		if (success == true)
		{
			_btnTitle.Text = TorchStringTable.Instance.GetString("success") + "!";

			_stoneItemInfo = PridaRix.ZensaDexData.GetSelCharItem(compositionData._dstItemType);
			if (_stoneItemInfo != null)
			{
				_stoneItemInfo.stackCount += compositionData._dstCount;
			}
			else
			{
				// A new stack starts unequipped at enchant level 0 with iid 0. The inventory
				// object is created only if AddSelCharItem returns true.
				_stoneItemInfo = new JDSaveData_v1.PerItemInfo();
				_stoneItemInfo.itemType = (uint) compositionData._dstItemType;
				_stoneItemInfo.stackCount = compositionData._dstCount;
				_stoneItemInfo.enchantLevel = 0;
				_stoneItemInfo.equiped = false;
				_stoneItemInfo.iid = 0;
				
				if (ZensaDexData.AddSelCharItem(_stoneItemInfo, true) == true)
				{
					InvenMenuController.Instance.AddInvenItemObject(_stoneItemInfo);
				}
			}
		}
		else
		{
			_btnTitle.Text = TorchStringTable.Instance.GetString("fail") + "!";
		}

		MenuManager.Instance.UpdateUI_Gem();
		MenuManager.Instance.UpdateUI_Gold();
		// A used-up source stack is removed and _itemInfo is nulled. From then on, updateEnchantUI
		// shows zero owned and hides the pay buttons.
		if (_itemInfo.stackCount == 0)
		{
			InvenMenuController.Instance.RemoveItem(_itemInfo, false);
			_itemInfo = null;
		}

		InvenMenuController.Instance.RefreshInven();
		ZensaDexData.SetDirty();
		ZensaDexData.Flush();

		if (ZensaDexData.IsAccountBased() == true)
		{
			// Unlike applyEnchantResult, which opens the auto-save UI, this only marks the
			// auto-save as dirty.
			AutoSaveManager.Instance.SetDirty();
		}

		showResultUI(true, success);
	}
	
	/// <summary>
	/// FAIL_COMPOSE is a normal failed roll and still charges the costs. Other non-success codes go
	/// to showErrorUI. A missing composition entry returns without any change.
	/// </summary>
	void OnMessage_ComposeItemAns(obritia.Shop.ComposeItemAns ans)
	{
		bool			success = false;
		
		switch (ans.errorCode)
		{
			case obritia.Shop.ComposeItemAns.Error.FAIL_COMPOSE: break;
			case obritia.Shop.ComposeItemAns.Error.SUCCESS: success = true; break;
			default:
				showErrorUI((uint)ans.errorCode);
				return;
		}
		
		TorchItemDef.ItemCompositionData
									compositionData = TorchItemCompositionTable.GetCompositionData(
																					(TorchItemDef.ItemType)ans.itemType);
		if (compositionData == null)
		{
			return;
		}

		applyCompositionResult(
						compositionData,
						success,
						ans.useGem);
	}

	/// <summary>
	/// Refreshes the enchant view from updated data before leaving the result view. If no next
	/// enchant level exists, it closes the dialog instead.
	/// </summary>
	void OnBtnEnchantResultOK()
	{
		bool						updated = updateEnchantUI();
		
		showResultUI(false);
		
		if (updated == false)
		{
			Hide();
		}
	}
}
