/*
 * A side-by-side comparison popup: the left panel shows the equipped item, and the right panel
 * shows the selected inventory item or shop product. A caller sets the public item fields and then
 * calls Show with optional icon objects, which are reparented onto the item buttons and destroyed
 * when the popup is disabled. Show picks hideItemDetail, showItemDetail or showProductDetail for
 * each panel, and showItemDetail finishes in refreshOptionAndQuestUI, which lists options and the
 * quests of locked options. OK buys or equips through InvenMenuController, depending on its shop
 * mode, and a quest's gem button unlocks an option and redraws that panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ItemDetailPopupDialog : MonoBehaviour
{
    /// <summary>
    /// Inspector-wired widgets for one quest row: the quest description, its progress text, and the
    /// button that completes it for gems.
    /// </summary>
    [Serializable]
    public class ItemQuestDetail
    {
        public SpriteText _textQuestDesc;
        public SpriteText _textQuestInfo;
        public UIButton _btnCompleteByGem;
    }

    /// <summary>
    /// Inspector-wired widgets for one comparison panel. _btnOptions and _quests are fixed-size
    /// slot arrays that the fill code uses from index 0 upward.
    /// </summary>
    [Serializable]
    public class ItemDetail
    {
        public SpriteText _textItemName;
        public SpriteText _textItemCategory;
        public SpriteText _textReqLevel;
        public SpriteText _textEquip;
        public SpriteText _textBasicStat;
        public SpriteText _textSubStat;
        public SpriteText _textEnchantLevel;
        public SpriteText _textEnchantMaxDesc;
        public UIButton[] _btnOptions;
        public UIButton _btnItem;
        public SpriteText _textQuestTitle;
        public ItemQuestDetail[] _quests;
    }

    public SpriteText _textTitle;

	public ItemDetail _leftItem;
	public ItemDetail _rightItem;
	public UIButton _detailOKBtn;
	public UIButton _detailCacelBtn;

	/// <summary>
	/// Inputs set before Show. The equipped pair drives the left panel, and a null _equipedItemData
	/// leaves that panel empty; the selected pair, or _selectedProduct in shop mode, drives the
	/// right panel.
	/// </summary>
	public TorchItemDef.ItemData _equipedItemData = null;
	public obritia.Game.JDSaveData_v1.PerItemInfo _equipedItemInfo;
	public TorchItemDef.ItemData _selectedItemData = null;
    public obritia.Game.JDSaveData_v1.PerItemInfo _selectedItemInfo;
    public obritia.Shop.ProductInfo _selectedProduct;

	/// <summary>
	/// Icon objects handed to Show. The popup parents them under its buttons and destroys them in
	/// OnDisable.
	/// </summary>
	GameObject _leftItemImg = null;
	GameObject _rightItemImg = null;

	void Awake()
	{
		// The popup starts deactivated, so OnEnable's label setup runs each time it is later
		// activated.
		transform.gameObject.SetActiveRecursively( false );
	}

	void OnEnable()
	{
		// Lets children reposition themselves; children without a PositionOnScreen handler are
		// skipped without error.
		transform.BroadcastMessage( "PositionOnScreen", SendMessageOptions.DontRequireReceiver );

		_textTitle.Text = TorchStringTable.Instance.GetString("detail_compare");
		_leftItem._textQuestTitle.Text = TorchStringTable.Instance.GetString("[item_quest]");
		// Both panels share one quest title string.
		_rightItem._textQuestTitle.Text = _leftItem._textQuestTitle.Text;

		// The button labels are reloaded on each enable so they follow the current shop mode.
		if( InvenMenuController.Instance.ShopMode )
		{
			_detailOKBtn.Text = TorchStringTable.Instance.GetString("buy");
			_detailCacelBtn.Text = TorchStringTable.Instance.GetString("close");
		}
		else
		{
			_detailOKBtn.Text = TorchStringTable.Instance.GetString("equip");
			_detailCacelBtn.Text = TorchStringTable.Instance.GetString("close");
		}
	}

	void OnDisable()
	{
		if( null != _leftItemImg )
		{
			Destroy( _leftItemImg );
		}

		if( null != _rightItemImg )
		{
			Destroy( _rightItemImg );
		}
	}

    string getQuestStateString(TorchItemDef.ItemQuestData questData, obritia.Game.ItemOption option)
    {
        // Fills the three-slot template with the current count, the required count and a
        // percentage; for example, 3 of 12 gives 3, 12 and 25. The float cast makes the division
        // fractional, so a zero required count gives Infinity or NaN rather than an exception.
        return string.Format(
            TorchStringTable.Instance.GetString("quest_state_a_b_c"),
            option.questCount,
            questData._count,
            (float)option.questCount / questData._count * 100.0f);
    }

	/// <summary>
	/// Returns the main stat the item would have at full enchant and writes the table's max level
	/// into maxEnchantLevel for the caller. Weapons use the max value and other items the min
	/// value. At or above the max level, the item's own rolled value is returned. Otherwise the
	/// base union value is scaled by 1 plus the sum of every level's _maxVal percent; for example,
	/// base 40 with levels adding 10, 10 and 20 gives 40 × 1.4 = 56.
	/// </summary>
	uint calcStatWhenMaxEnchant(TorchItemDef.ItemData itemData, obritia.Game.JDSaveData_v1.PerItemInfo itemInfo, ref uint maxEnchantLevel)
	{
		maxEnchantLevel = TorchItemEnchantTable.GetMaxEnchantLevel( itemData.id, itemData.level );

		if( itemInfo.enchantLevel >= maxEnchantLevel )
		{
			if( itemData.IsWeapon() )
			{
				return itemInfo.maxVal;
			}
			else
			{
				return itemInfo.minVal;
			}
		}

		float val = itemData.IsWeapon() ? itemData.unionValueMax : itemData.unionValueMin;
		float percent = 1.0f;

		// The sum runs from level 1, not from the current level, so the preview depends only on
		// the base value and the table.
		for( uint i = 1; i <= maxEnchantLevel; i++ )
		{
			TorchItemDef.ItemEnchantData enchantData = TorchItemEnchantTable.GetEnchantData( itemData.id, itemData.level, i );
			
			percent += enchantData._maxVal / 100.0f;
		}
		
		val *= percent;

		// The 0.1 added before truncating absorbs float error, so 55.9999 becomes 56 instead of
		// 55.
		return (uint)( val + 0.1f );
	}
	
	/// <summary>
	/// Resets a panel to the empty state: clears its texts, hides the icon button, every option
	/// slot and every gem button, and shows a grey not-equipped label.
	/// </summary>
	void hideItemDetail( ItemDetail itemDetail )
	{
        itemDetail._textItemName.Text = string.Empty;
        itemDetail._textItemCategory.Text = string.Empty;
        itemDetail._textReqLevel.Text = string.Empty;
        itemDetail._textBasicStat.Text = string.Empty;
        itemDetail._textSubStat.Text = string.Empty;
        itemDetail._textEnchantLevel.Text = string.Empty;
        itemDetail._textEnchantMaxDesc.Text = string.Empty;

        itemDetail._textQuestTitle.gameObject.active = false;

        itemDetail._btnItem.gameObject.SetActiveRecursively(false);
        itemDetail._textEquip.gameObject.active = true;

        itemDetail._textEquip.Text = "[#999999]" + TorchStringTable.Instance.GetString("not_equiped");
		
		foreach( UIButton option in itemDetail._btnOptions )
		{
			option.gameObject.SetActiveRecursively(false);
			option.Text = string.Empty;
		}

        foreach (ItemQuestDetail questDetail in itemDetail._quests)
        {
            questDetail._btnCompleteByGem.gameObject.SetActiveRecursively(false);
        }
	}

	/// <summary>
	/// Fills one panel from an item definition and its saved per-item info: name, category, level
	/// requirement, main stats and enchant progress. It then delegates options and quests to
	/// refreshOptionAndQuestUI.
	/// </summary>
	void showItemDetail( ItemDetail itemDetail, TorchItemDef.ItemData itemData, obritia.Game.JDSaveData_v1.PerItemInfo itemInfo )
	{
		itemDetail._textItemName.Text = TorchColorTag.ColoredItemName( itemData.grade, itemData.displayName );
		itemDetail._textItemCategory.Text = TorchStringTable.Instance.GetString( itemData.category.ToString() );
        itemDetail._textQuestTitle.gameObject.active = true;

		itemDetail._btnItem.gameObject.SetActiveRecursively(true);

        // A requirement of 0 or 1 is displayed as 1.
        if (itemData.req.levelReq > 1)
        {
            itemDetail._textReqLevel.Text = TorchStringTable.Instance.GetString("levelcap") + ": " + itemData.req.levelReq.ToString();
        }
        else
        {
            itemDetail._textReqLevel.Text = TorchStringTable.Instance.GetString("levelcap") + ": " + 1;
        }
		
		itemDetail._textEquip.Text = TorchStringTable.Instance.GetString("equiped");
		// The equipped label is visible only for the equipped instance.
		itemDetail._textEquip.gameObject.SetActiveRecursively( itemInfo.equiped );
		
		string statString = string.Empty;

		if( itemData.IsWeapon() )
		{
			statString = TorchStringTable.Instance.GetString("attack");

			itemDetail._textBasicStat.gameObject.SetActiveRecursively(true);
			// An ancient item shown unequipped in shop mode gets its values integer-divided by 100
			// and followed by "??". For example, 1234~2345 reads as 12??~23??, masking the last
			// two digits.
			if( itemData.grade == TorchItemDef.ItemData.Grade.ANCIENT
				&& !itemInfo.equiped
				&& InvenMenuController.Instance.ShopMode )
			{
				itemDetail._textBasicStat.Text = string.Format( "{0} {1}??~{2}??", statString, itemInfo.minVal / 100, itemInfo.maxVal / 100 );
			}
			else
			{
				itemDetail._textBasicStat.Text = string.Format( "{0} {1}~{2}", statString, itemInfo.minVal, itemInfo.maxVal );
			}
			itemDetail._textSubStat.gameObject.SetActiveRecursively(true);
			itemDetail._textSubStat.Text = string.Format( "{0} {1}", TorchStringTable.Instance.GetString("attack_speed"), itemData.GetAttackSpeedString() );
		}
		else if( itemData.IsCloth() )
		{
			statString = TorchStringTable.Instance.GetString("armor");
			
			itemDetail._textBasicStat.gameObject.SetActiveRecursively(true);
			itemDetail._textSubStat.gameObject.SetActiveRecursively(false);
			if( itemData.grade == TorchItemDef.ItemData.Grade.ANCIENT
				&& !itemInfo.equiped
				&& InvenMenuController.Instance.ShopMode )
			{
				itemDetail._textBasicStat.Text = string.Format( "{0} {1}??", statString, itemInfo.minVal / 100 );
			}
			else
			{
				itemDetail._textBasicStat.Text = string.Format( "{0} {1}", statString, itemInfo.minVal );
			}
		}
		else
		{
			itemDetail._textBasicStat.gameObject.SetActiveRecursively(false);
			itemDetail._textSubStat.gameObject.SetActiveRecursively(false);
		}
		
		// calcStatWhenMaxEnchant fills maxEnchantLevel. A value of 0 leaves the level line blank.
		uint maxEnchantLevel = 0;
		uint statWhenMaxEnchant = calcStatWhenMaxEnchant( itemData, itemInfo, ref maxEnchantLevel );

		if( maxEnchantLevel > 0 )
		{
			itemDetail._textEnchantLevel.Text = string.Format( "{0} {1}/{2}"
				, TorchStringTable.Instance.GetString("upgrade_level")
				, itemInfo.enchantLevel
				, maxEnchantLevel );
		}
		else
		{
			itemDetail._textEnchantLevel.Text = string.Empty;
		}

		// At the max level the full-enchant preview is hidden. Otherwise weapons and cloth show
		// the preview with the statString chosen above, and other kinds hide both enchant lines.
		if( itemInfo.enchantLevel >= maxEnchantLevel )
		{
			itemDetail._textEnchantMaxDesc.gameObject.SetActiveRecursively(false);
		}
		else if( itemData.IsWeapon() )	// weapon
		{
            itemDetail._textEnchantMaxDesc.Text = string.Format(TorchStringTable.Instance.GetString("max_upgrade_desc_a_b"), statString, statWhenMaxEnchant);
			itemDetail._textEnchantMaxDesc.gameObject.SetActiveRecursively(true);
		}
		else if( itemData.IsCloth() )	// cloth
		{
            itemDetail._textEnchantMaxDesc.Text = string.Format(TorchStringTable.Instance.GetString("max_upgrade_desc_a_b"), statString, statWhenMaxEnchant);
			itemDetail._textEnchantMaxDesc.gameObject.SetActiveRecursively(true);
		}
		else
		{
			itemDetail._textEnchantLevel.gameObject.SetActiveRecursively(false);
			itemDetail._textEnchantMaxDesc.gameObject.SetActiveRecursively(false);
		}

        refreshOptionAndQuestUI(itemDetail, itemInfo);
	}

    /// <summary>
    /// Fills a panel for a shop product. A single-item product is shown like an owned item, using
    /// dummy save info. A bundle lists its pieces instead, sums the defence of its cloth pieces and
    /// merges option values by name. The first item's definition supplies the grade colour, the
    /// stat kind and the weapon flag for the whole bundle.
    /// </summary>
    void showProductDetail(ItemDetail itemDetail, obritia.Shop.ProductInfo product)
    {
        TorchItemDef.ItemData itemData = PridaRix.JDItemTable.GetItemData((TorchItemDef.ItemType)product.items[0].itemType);
        // A missing definition logs an error and leaves the panel unchanged.
        if (null == itemData)
        {
            TorchLogger.LogError("cannot find item type - " + product.items[0].itemType);
            return;
        }

        if (product.items.Count == 1)
        {
            obritia.Game.JDSaveData_v1.PerItemInfo itemInfo = InvenMenuController.CreateDummyItemInfo(itemData, null);
            showItemDetail(itemDetail, itemData, itemInfo);
        }
        else
        {
            itemDetail._textItemName.Text = TorchColorTag.ColoredItemName(itemData.grade, product.name);
            itemDetail._textItemCategory.Text = TorchStringTable.Instance.GetString("set");
            itemDetail._textQuestTitle.gameObject.active = false;

            itemDetail._btnItem.gameObject.SetActiveRecursively(true);
            itemDetail._textReqLevel.Text = string.Empty;
            itemDetail._textEquip.Text = string.Empty;

            string includeDesc = string.Empty;
            uint totalDef = 0;
            Dictionary<TorchItemDef.ItemData.OptionName, int> totalOption = new Dictionary<TorchItemDef.ItemData.OptionName, int>();
            foreach (obritia.Shop.ItemInfo subItem in product.items)
            {
                TorchItemDef.ItemData subItemData = PridaRix.JDItemTable.GetItemData((TorchItemDef.ItemType)subItem.itemType);
                // An unknown piece aborts the fill midway, after the header texts have already
                // changed.
                if (null == subItemData)
                {
                    TorchLogger.LogError("cannot find item type - " + subItem.itemType);
                    return;
                }

                if (subItemData.IsCloth())
                {
                    // Uses the same 0.1 rounding guard before truncation as
                    // calcStatWhenMaxEnchant.
                    totalDef += (uint)(subItemData.unionValueMin + 0.1f);
                }
                foreach (KeyValuePair<TorchItemDef.ItemData.OptionName, int> option in subItemData.options)
                {
                    // Options that share a name across pieces are added together; for example, +5
                    // and +3 of one option show as a single +8 line.
                    if (totalOption.ContainsKey(option.Key))
                    {
                        totalOption[option.Key] += option.Value;
                    }
                    else
                    {
                        totalOption.Add(option.Key, option.Value);
                    }
                }
                includeDesc += "  " + TorchColorTag.ColoredItemName(subItemData.grade, subItemData.displayName) + "\n";
            }

            string statString = string.Empty;
            // Only bundles led by a cloth item show a defence total. For other bundles the stat
            // lines keep their previous state.
            if (itemData.IsCloth())
            {
                statString = TorchStringTable.Instance.GetString("armor");

                itemDetail._textBasicStat.gameObject.SetActiveRecursively(true);
                itemDetail._textSubStat.gameObject.SetActiveRecursively(false);
                itemDetail._textBasicStat.Text = string.Format("{0} {1}", statString, totalDef);
            }

            itemDetail._textEnchantLevel.Text = string.Empty;
            itemDetail._textEnchantMaxDesc.gameObject.SetActiveRecursively(false);
            foreach (UIButton option in itemDetail._btnOptions)
            {
                option.gameObject.SetActiveRecursively(false);
                option.Text = string.Empty;
            }
            foreach (ItemQuestDetail questDetail in itemDetail._quests)
            {
                questDetail._btnCompleteByGem.gameObject.SetActiveRecursively(false);
            }

            // Fills option slots in dictionary order and stops when the slots run out, so any
            // further merged options are not shown.
            int i = 0;
            foreach (KeyValuePair<TorchItemDef.ItemData.OptionName, int> option in totalOption)
            {
                itemDetail._btnOptions[i].Text = TorchItemDef.ItemData.OptionString(option.Key, option.Value, itemData.IsWeapon());
                itemDetail._btnOptions[i++].gameObject.SetActiveRecursively(true);

                if (i == itemDetail._btnOptions.Length)
                    break;
            }

            // The quest title and first quest row are reused to list the bundle's pieces, one
            // indented coloured name per line.
            itemDetail._textQuestTitle.gameObject.active = true;
            itemDetail._textQuestTitle.Text = TorchStringTable.Instance.GetString("include_list");
            itemDetail._quests[0]._textQuestDesc.Text = includeDesc;
            itemDetail._quests[0]._textQuestDesc.gameObject.active = true;
        }
    }

    /// <summary>
    /// Rebuilds the option slots and quest rows from the item's option list. A locked option claims
    /// the next quest row when its quest exists, with progress text and a gem button that carries
    /// the option as Data. Ancient items shown unequipped in shop mode get green placeholders, and
    /// other options get their option text. OnBtnCompleteByGem calls this again after an unlock.
    /// </summary>
    void refreshOptionAndQuestUI(ItemDetail itemDetail, obritia.Game.JDSaveData_v1.PerItemInfo itemInfo)
    {
        // The definition is looked up again from itemInfo.itemType instead of being taken from the
        // caller.
        TorchItemDef.ItemData itemData = PridaRix.JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
        if (null == itemData)
        {
            TorchLogger.LogError("[ERROR] cannot find item type - " + itemInfo.itemType);
            return;
        }

        foreach (UIButton option in itemDetail._btnOptions)
        {
            option.gameObject.SetActiveRecursively(false);
            option.Text = string.Empty;
        }
        foreach (ItemQuestDetail questDetail in itemDetail._quests)
        {
            questDetail._btnCompleteByGem.gameObject.SetActiveRecursively(false);
        }

        int dirtyQuestI = 0;
        int i = 0;
        if (itemInfo.options.Count > 0)
        {
            foreach (obritia.Game.ItemOption option in itemInfo.options)
            {
                if (option.locked)
                {
                    itemDetail._btnOptions[i].Text = Color.red + "???";

                    TorchItemDef.ItemQuestData questData = TorchItemQuestTable.GetQuestData((int)option.questId);

                    if (null != questData)
                    {
                        itemDetail._quests[dirtyQuestI]._btnCompleteByGem.gameObject.SetActiveRecursively(true);
                        itemDetail._quests[dirtyQuestI]._btnCompleteByGem.Text = TorchStringTable.Instance.GetString("complete_now") + "\r\n" + questData._gem.ToString() + " Gem";
                        itemDetail._quests[dirtyQuestI]._textQuestDesc.Text = questData._desc;
                        itemDetail._quests[dirtyQuestI]._textQuestInfo.Text = getQuestStateString(questData, option);

                        itemDetail._quests[dirtyQuestI]._btnCompleteByGem.Data = option;
                        itemDetail._quests[dirtyQuestI]._btnCompleteByGem.SetInputDelegate(OnBtnCompleteByGem);

                        ++dirtyQuestI;
                    }
                }
                else if (itemData.grade == TorchItemDef.ItemData.Grade.ANCIENT
                    && !itemInfo.equiped
                    && InvenMenuController.Instance.ShopMode)
                {
                    itemDetail._btnOptions[i].Text = Color.green + "???";
                    itemDetail._btnOptions[i].gameObject.SetActiveRecursively(true);
                }
                else
                {
                    itemDetail._btnOptions[i].Text = TorchItemDef.ItemData.OptionString((TorchItemDef.ItemData.OptionName)option.index, option.val, itemData.IsWeapon());
                }
                // Every option handled above, locked or not, takes one slot and activates it.
                itemDetail._btnOptions[i++].gameObject.SetActiveRecursively(true);

                if (i >= itemDetail._btnOptions.Length)
                    break;
            }
        }

        // Hides the quest title when no quest row was filled. showItemDetail turns the title on
        // before calling here.
        if (dirtyQuestI == 0)
        {
            itemDetail._textQuestTitle.gameObject.SetActiveRecursively(false);
        }
    }

	/// <summary>
	/// Entry point once the public fields are set. It parents the optional icons onto each panel's
	/// item button and resets their local transform. It then registers the popup as modal and
	/// top-most with the back-button handler, fills both panels, and decides whether OK is enabled.
	/// </summary>
	public void	Show( GameObject leftItemObj, GameObject rightItemObj )
	{
		_leftItemImg = leftItemObj;
		_rightItemImg = rightItemObj;

		if( null != leftItemObj )
		{
			_leftItemImg.transform.parent = _leftItem._btnItem.transform;
			
			_leftItemImg.transform.localPosition = -Vector3.forward * 0.1f;
			_leftItemImg.transform.localRotation = Quaternion.identity;
			_leftItemImg.transform.localScale = Vector3.one;
		}

		if( null != rightItemObj )
		{
			_rightItemImg.transform.parent = _rightItem._btnItem.transform;

			_rightItemImg.transform.localPosition = -Vector3.forward * 0.1f;
			_rightItemImg.transform.localRotation = Quaternion.identity;
			_rightItemImg.transform.localScale = Vector3.one;
		}
		
		UIRootController.ShowLikeModal( transform, true );
		
		UIManager.instance.SetTopMostCtrl( transform, OnClickBackButton );

		if( null == _equipedItemData )
		{
			hideItemDetail( _leftItem );
		}
		else
		{
			showItemDetail( _leftItem, _equipedItemData, _equipedItemInfo );
		}
		
		// In inventory mode, or in shop mode with a concrete selected item, the right panel shows
		// that item; otherwise it shows _selectedProduct.
		if( InvenMenuController.Instance.ShopMode == false ||
			null != _selectedItemData )
		{
            // Choosing the equipped instance itself leaves the right panel empty instead of
            // duplicating the left one.
            if (_selectedItemInfo == _equipedItemInfo)
            {
                hideItemDetail(_rightItem);
            }
            else
            {
                showItemDetail(_rightItem, _selectedItemData, _selectedItemInfo);
            }
			
			if( InvenMenuController.Instance.ShopMode == false )
			{
				// Equip is enabled only for an unequipped item whose level requirement is at or
				// below the player's level. Item views in shop mode keep OK disabled.
				if( _selectedItemInfo.equiped == false
					&&	_selectedItemData.req.levelReq <= PridaRix.ZensaDexData.Level )
				{
					_detailOKBtn.SetControlState( UIButton.CONTROL_STATE.NORMAL );
				}
				else
				{
					_detailOKBtn.SetControlState( UIButton.CONTROL_STATE.DISABLED );
				}
			}
			else
			{
				_detailOKBtn.SetControlState( UIButton.CONTROL_STATE.DISABLED );
			}
		}
		else
		{
			//
			// set detail
			//
			showProductDetail( _rightItem, _selectedProduct );

			_detailOKBtn.SetControlState( UIButton.CONTROL_STATE.NORMAL );
		}
	}

	/// <summary>
	/// Back-button callback registered in Show. It closes the popup only when this popup is the
	/// top-most control.
	/// </summary>
	void OnClickBackButton( Transform topMostCtrl )
	{	
		if( transform == topMostCtrl )
		{
			OnDetailCancel();
		}
	}

	/// <summary>
	/// Closes without acting by undoing Show's modal and top-most registration.
	/// </summary>
	void OnDetailCancel()
	{
		UIRootController.ShowLikeModal( transform, false );
		
		UIManager.instance.RemoveTopMostCtrl( transform );
	}

	/// <summary>
	/// Buys or equips depending on the shop mode, then closes the same way cancel does.
	/// </summary>
	void OnDetailOK()
	{
		if( InvenMenuController.Instance.ShopMode )
		{
			InvenMenuController.Instance.BuySelectedProduct();
		}
		else
		{
			InvenMenuController.Instance.OnDetailEquipItem();
		}

		UIRootController.ShowLikeModal( transform, false );

		UIManager.instance.RemoveTopMostCtrl( transform );
	}

    /// <summary>
    /// Input delegate for the quest gem buttons, acting only on taps. It assumes the right panel
    /// and switches to the left panel if the tapped button belongs to a left quest row. If the
    /// quest exists and the player has enough gems, it clears the lock on the option stored in
    /// Data, deducts the cost, flushes saved data and rebuilds that panel.
    /// </summary>
    void OnBtnCompleteByGem(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
            return;

        UIButton btn = ptr.targetObj as UIButton;

        ItemDetail itemDetail = _rightItem;
        obritia.Game.JDSaveData_v1.PerItemInfo itemInfo = _selectedItemInfo;

        foreach (ItemQuestDetail quest in _leftItem._quests)
        {
            if (quest._btnCompleteByGem == btn)
            {
                itemDetail = _leftItem;
                itemInfo = _equipedItemInfo;
                break;
            }
        }

        // Data holds the option that refreshOptionAndQuestUI attached to this button.
        obritia.Game.ItemOption option = (obritia.Game.ItemOption)btn.Data;
        TorchItemDef.ItemQuestData questData = TorchItemQuestTable.GetQuestData((int)option.questId);

        if (null == questData)
        {
            return;
        }
        
        // Too few gems returns with no feedback.
        if (PridaRix.ZensaDexData.Gem < questData._gem)
        {
            return;
        }
        
        option.locked = false;
        PridaRix.ZensaDexData.Gem -= (uint)questData._gem;
        PridaRix.ZensaDexData.Flush();
        
        refreshOptionAndQuestUI(itemDetail, itemInfo);
    }
}
