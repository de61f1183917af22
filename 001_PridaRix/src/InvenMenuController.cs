using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PridaRix;
using obritia.Game;
using obritia.Shop;

/// <summary>
/// 인벤토리("inven")와 상점("shop") 메뉴. 같은 화면에서 탭으로 전환한다.
/// </summary>
public class InvenMenuController : MonoBehaviour
{
	static InvenMenuController _instance = null;
	public static InvenMenuController Instance { get { return _instance; } }

	// 상점에서 무료젬(오퍼월)을 요청했는지. 게임 복귀시 CPI 보상을 다시 확인한다.
	public static bool _freeGemRequested = false;

	public bool _startWithShopMode = false;

	public SpriteText _textTitle;
	public UIButton _btnTabInven;
	public UIButton _btnTabShop;

	// item list
	public Transform _listRoot;
	public UIScrollList _scrollList;
	public GameObject _invenItemPrefab;
	public GameObject _shopItemPrefab;
	public int _listColumnCount = 4;
	public float _listItemWidth = 134.0f;
	public float _listItemHeight = 160.0f;

	// character
	public Transform _pcPosition;
	public SpriteText _textCharName;
	public SpriteText _textStatNames;
	public SpriteText _textStats;
	public SpriteText _textInvenCount;

	// selected inventory item
	public UIButton _btnDetail;
	public UIButton _btnEnchant;
	public UIButton _btnBreak;
	public UIButton _btnSell;
	public UIButton _btnOpen;
	public UIButton _btnUse;
	public UIButton _btnExtend;
	public UIButton _btnFreeGem;

	// dialogs
	public ItemDetailPopupDialog _itemDetailPopup;
	public EnchantItemDialog _enchantItemDialog;
	public BreakItemDialog _breakItemDialog;
	public GachaResultDialog _gachaResultDialog;

	bool _shopMode = false;
	bool _inited = false;

	List<GameObject> _listObjs = new List<GameObject>();

	JDSaveData_v1.PerItemInfo _selectedItemInfo = null;
	UIListItemContainer _selectedShopItem = null;
	bool _previewProduct = false;

	JDSaveData_v1.PerItemInfo _breakItemInfo = null;

	ProductInfo _buyingProduct = null;
	ProductBuyAns _productBuyAns = null;

	TorchItemDef.ItemType _gachaType;
	bool _gachaShop = false;
	OpenGachaAns _gachaAns = null;

	static GameObject _itemIconPrefab = null;
	static GameObject _setItemDetailPrefab = null;

	public bool ShopMode
	{
		get { return _shopMode; }
	}

	public UIListItemContainer SelectedShopItem
	{
		get { return _selectedShopItem; }
	}

	void Awake()
	{
		_instance = this;

		_shopMode = _startWithShopMode;
	}

	void Start()
	{
		// 대화창들은 메뉴에 들어 있다. (ItemDetailPopupDialog 는 자기 Awake 에서 숨음)
		hideDialogs();
	}

	void OnEnable()
	{
		// 인벤/상점 메뉴가 겹쳐 열릴 수 있으므로 보이는 메뉴가 Instance 가 된다.
		_instance = this;

		transform.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);

		// 메뉴가 다시 켜지면 대화창도 같이 켜지므로 숨긴다.
		if (_inited)
		{
			hideDialogs();
		}

		_btnTabInven.Text = TorchStringTable.Instance.GetString("inventory");
		_btnTabShop.Text = TorchStringTable.Instance.GetString("shop");
		_btnDetail.Text = TorchStringTable.Instance.GetString("detail_compare");
		_btnEnchant.Text = TorchStringTable.Instance.GetString("upgrade");
		_btnBreak.Text = TorchStringTable.Instance.GetString("break_item");
		_btnSell.Text = TorchStringTable.Instance.GetString("sell");
		_btnOpen.Text = TorchStringTable.Instance.GetString("open");
		_btnUse.Text = TorchStringTable.Instance.GetString("use");
		_btnExtend.Text = TorchStringTable.Instance.GetString("inven_extend");
		_btnFreeGem.Text = TorchStringTable.Instance.GetString("free_gem");

		MenuManager.Instance.Toggle3DBackGround(false);
		MenuManager.Instance.ShowMenuButtons(true);
		MenuManager.Instance.ShowChatButton(false);
		MenuManager.Instance.ShowGoldAndGemUI(true);
		MenuManager.Instance.UpdateUI_Gold();
		MenuManager.Instance.PositionLocalPC_Inven(_pcPosition);

		changeMode(_shopMode);
		_inited = true;
	}

	void OnDisable()
	{
		if (null == MenuManager.Instance)
			return;

		// 캐릭터는 메뉴가 꺼져도 남아 있어야 하므로 먼저 떼어낸다. 메뉴와 함께 꺼졌으면 다시 켠다.
		Transform localPC = ObjectManager.Instance.GetLocalPC();
		MenuManager.Instance.PositionLocalPC_Inven(null);
		if (null != localPC && !localPC.gameObject.active)
		{
			localPC.gameObject.SetActiveRecursively(true);
			localPC.GetComponent<TorchCharacterController>().turnOffAllInGameEffects();
		}
		MenuManager.PositionLocalPC_MainMenu(null);

		if (gameObject.active == false)
			return;

		leaveMode();
	}

	void OnMenuBack()
	{
		MenuManager.Instance.ShowGoldAndGemUI(false);
	}

	void hideDialogs()
	{
		if (null != _itemDetailPopup)
			_itemDetailPopup.gameObject.SetActiveRecursively(false);
		if (null != _enchantItemDialog)
			_enchantItemDialog.gameObject.SetActiveRecursively(false);
		if (null != _breakItemDialog)
			_breakItemDialog.gameObject.SetActiveRecursively(false);
		if (null != _gachaResultDialog)
			_gachaResultDialog.gameObject.SetActiveRecursively(false);
	}

#region Mode

	void leaveMode()
	{
		if (_shopMode)
		{
			restoreEquipedParts();
		}
		else if (null != ZensaDexData.GetSelectedCharData())
		{
			// 인벤토리를 본 것으로 처리
			ZensaDexData.ClearNewItemMark();
			ZensaDexData.DirtyInven = false;
			ZensaDexData.Flush();
		}
	}

	void changeMode(bool shopMode)
	{
		if (_inited && shopMode != _shopMode)
		{
			leaveMode();
		}

		_shopMode = shopMode;
		_selectedItemInfo = null;
		_selectedShopItem = null;

		_textTitle.Text = TorchStringTable.Instance.GetString(_shopMode ? "shop" : "inventory");
		_btnTabInven.SetControlState(_shopMode ? UIButton.CONTROL_STATE.NORMAL : UIButton.CONTROL_STATE.ACTIVE);
		_btnTabShop.SetControlState(_shopMode ? UIButton.CONTROL_STATE.ACTIVE : UIButton.CONTROL_STATE.NORMAL);

		if (_shopMode)
		{
			_btnFreeGem.gameObject.SetActiveRecursively(null != RalratiaManager.Instance && RalratiaManager.Instance.IsCPIOfferWallEnabled());

			refreshShop();
			ShopClient.Instance.SendProductListReq(OnProductListAns);
		}
		else
		{
			_btnFreeGem.gameObject.SetActiveRecursively(false);

			RefreshInven();
		}
	}

	public void OnBtnShop()
	{
		changeMode(true);
	}

	void OnBtnTabShop()
	{
		OnBtnShop();
	}

	void OnBtnTabInven()
	{
		changeMode(false);
	}

#endregion

#region List

	void clearList()
	{
		foreach (GameObject obj in _listObjs)
		{
			if (null != obj)
			{
				obj.transform.parent = null;
				Destroy(obj);
			}
		}
		_listObjs.Clear();
	}

	void placeListObject(GameObject obj)
	{
		int index = _listObjs.Count;
		int column = (_listColumnCount > 0) ? index % _listColumnCount : 0;
		int row = (_listColumnCount > 0) ? index / _listColumnCount : index;

		obj.transform.parent = _listRoot;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localPosition = new Vector3(column * _listItemWidth, -row * _listItemHeight, 0.0f);

		_listObjs.Add(obj);
	}

	/// <summary>
	/// 선택 캐릭터의 아이템 목록을 다시 만든다.
	/// </summary>
	public void RefreshInven()
	{
		if (_shopMode)
		{
			refreshInvenCount();
			UpdateStatWnd();
			return;
		}

		JDSaveData_v1.PerCharData charData = ZensaDexData.GetSelectedCharData();

		clearList();

		if (null != charData)
		{
			if (null != _selectedItemInfo && !charData.items.Contains(_selectedItemInfo))
			{
				_selectedItemInfo = null;
			}

			foreach (JDSaveData_v1.PerItemInfo itemInfo in charData.items)
			{
				AddInvenItemObject(itemInfo);
			}
		}

		if (null != _scrollList)
		{
			_scrollList.RepositionItems();
		}

		refreshInvenCount();
		refreshItemButtons();
		UpdateStatWnd();
	}

	public void AddInvenItemObject(JDSaveData_v1.PerItemInfo itemInfo)
	{
		if (_shopMode || null == itemInfo)
		{
			return;
		}

		TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
		if (null == itemData)
		{
			TorchLogger.LogError("[Inven] cannot find item type - " + itemInfo.itemType);
			return;
		}

		GameObject obj = Instantiate(_invenItemPrefab) as GameObject;
		obj.name = itemData.name;
		placeListObject(obj);

		UIRadioBtn btn = obj.GetComponent<UIRadioBtn>();
		btn.Data = itemInfo;
		btn.Value = (itemInfo == _selectedItemInfo);
		btn.SetValueChangedDelegate(OnSelectInvenItem);

		InvenItemController itemCtrl = obj.GetComponent<InvenItemController>();
		itemCtrl.Init(btn, CreateItemIconObject(itemData));

		refreshInvenCount();
	}

	void OnSelectInvenItem(IUIObject obj)
	{
		UIRadioBtn btn = (UIRadioBtn)obj;
		if (!btn.Value)
		{
			return;
		}

		_selectedItemInfo = (JDSaveData_v1.PerItemInfo)btn.Data;

		InvenItemController itemCtrl = btn.GetComponent<InvenItemController>();
		if (null != itemCtrl)
		{
			itemCtrl.ClearNewMark();
		}
		// 새 아이템 목록에서도 빼서 목록을 다시 만들어도 표시가 돌아오지 않게 한다.
		ZensaDexData.GetSelectedCharData().newItemSerials.Remove(_selectedItemInfo.serial);

		refreshItemButtons();
	}

	void refreshInvenCount()
	{
		if (null == ZensaDexData.GetSelectedCharData())
		{
			_textInvenCount.Text = string.Empty;
			_btnExtend.gameObject.SetActiveRecursively(false);
			return;
		}

		_textInvenCount.Text = string.Format("{0}/{1}", ZensaDexData.CurInvenSize, ZensaDexData.MaxInvenSize);

		if (ZensaDexData.MaxInvenSize >= JDConfig.MaxInvenSizeLimit || _shopMode)
		{
			_btnExtend.gameObject.SetActiveRecursively(false);
		}
		else
		{
			_btnExtend.gameObject.SetActiveRecursively(true);
		}
	}

	void refreshItemButtons()
	{
		TorchItemDef.ItemData itemData = null;
		if (!_shopMode && null != _selectedItemInfo)
		{
			itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)_selectedItemInfo.itemType);
		}

		if (null == itemData)
		{
			_btnDetail.gameObject.SetActiveRecursively(false);
			_btnEnchant.gameObject.SetActiveRecursively(false);
			_btnBreak.gameObject.SetActiveRecursively(false);
			_btnSell.gameObject.SetActiveRecursively(false);
			_btnOpen.gameObject.SetActiveRecursively(false);
			_btnUse.gameObject.SetActiveRecursively(false);
			return;
		}

		_btnDetail.gameObject.SetActiveRecursively(itemData.IsEquipable());
		_btnEnchant.gameObject.SetActiveRecursively((itemData.allowEnchant && itemData.IsEquipable()) || itemData.IsCompositable());
		if (itemData.IsCompositable())
		{
			_btnEnchant.Text = TorchStringTable.Instance.GetString("composition");
		}
		else
		{
			_btnEnchant.Text = TorchStringTable.Instance.GetString("upgrade");
		}
		_btnBreak.gameObject.SetActiveRecursively(itemData.IsEquipable() && !_selectedItemInfo.equiped);
		_btnSell.gameObject.SetActiveRecursively(itemData.allowSell && !_selectedItemInfo.equiped);
		_btnOpen.gameObject.SetActiveRecursively(isRandomBox(itemData.id));
		_btnUse.gameObject.SetActiveRecursively(itemData.category == TorchItemDef.ItemCategory.Booster);
	}

	public void RemoveItem(JDSaveData_v1.PerItemInfo itemInfo, bool saveData)
	{
		if (null == itemInfo)
		{
			return;
		}

		ZensaDexData.RemoveSelCharItem(itemInfo);

		if (_selectedItemInfo == itemInfo)
		{
			_selectedItemInfo = null;
		}

		if (saveData)
		{
			ZensaDexData.Flush();
		}

		RefreshInven();
	}

	static bool isRandomBox(TorchItemDef.ItemType itemType)
	{
		switch (itemType)
		{
		case TorchItemDef.ItemType.LegendRandomBox:
		case TorchItemDef.ItemType.RareRandomBox:
		case TorchItemDef.ItemType.MagicRandomBox:
		case TorchItemDef.ItemType.WeaponRandomBox:
		case TorchItemDef.ItemType.ClothRandomBox:
			return true;
		}
		return false;
	}

#endregion

#region Stat

	public void UpdateStatWnd()
	{
		JDSaveData_v1.PerCharData charData = ZensaDexData.GetSelectedCharData();
		if (null == charData)
		{
			_textCharName.Text = string.Empty;
			_textStatNames.Text = string.Empty;
			_textStats.Text = string.Empty;
			return;
		}

		_textCharName.Text = charData.name + " " + TorchStringTable.Instance.GetString("level") + " " + charData.level.ToString();

		_textStatNames.Text = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n{6}",
			TorchStringTable.Instance.GetString("hp"),
			TorchStringTable.Instance.GetString("mp"),
			TorchStringTable.Instance.GetString("attack"),
			TorchStringTable.Instance.GetString("armor"),
			TorchStringTable.Instance.GetString("crit_per"),
			TorchStringTable.Instance.GetString("crit_dmg"),
			TorchStringTable.Instance.GetString("dodge_per"));
		_textStats.Text = string.Format("{0}\n{1}\n{2}\n{3}\n{4}%\n{5}%\n{6}%",
			(int)ZensaDexData.MaxHP,
			(int)ZensaDexData.MaxMP,
			ZensaDexData.TotalAverageAttack.ToString("0.0"),
			ZensaDexData.TotalArmor.ToString("0.0"),
			ZensaDexData.CritPer.ToString("0.0"),
			(ZensaDexData.CritDmg * 100f).ToString("0.0"),
			ZensaDexData.DodgePer.ToString("0.0"));

		MenuManager.Instance.UpdateUI_Gold();
	}

#endregion

#region Item icon / dummy item

	/// <summary>
	/// 아이템 아이콘 오브젝트를 만든다. (UI_ItemIcon 프리팹에 아이템별 재질을 입힘)
	/// </summary>
	public static GameObject CreateItemIconObject(TorchItemDef.ItemData itemData, float scale = 1.0f)
	{
		if (null == itemData)
		{
			return null;
		}

		if (null == _itemIconPrefab)
		{
			_itemIconPrefab = Resources.Load("UI_ItemIcon") as GameObject;
			if (null == _itemIconPrefab)
			{
				TorchLogger.LogError("[ItemIcon] cannot find prefab - UI_ItemIcon");
				return null;
			}
		}

		GameObject iconObj = Instantiate(_itemIconPrefab) as GameObject;
		iconObj.name = "icon_" + itemData.name;
		iconObj.transform.localScale = Vector3.one * scale;

		UIButton iconBtn = iconObj.GetComponent<UIButton>();
		Material iconMat = Resources.Load("ItemIcon/" + itemData.name) as Material;
		if (null != iconBtn && null != iconMat)
		{
			iconBtn.SetMaterial(iconMat);
		}

		return iconObj;
	}

	/// <summary>
	/// 아이템 기본값으로 아이템 정보를 만든다. (상점 표시, 보상 아이템)
	/// </summary>
	public static JDSaveData_v1.PerItemInfo CreateDummyItemInfo(TorchItemDef.ItemData itemData, ItemInfo shopItem = null)
	{
		JDSaveData_v1.PerItemInfo itemInfo = new JDSaveData_v1.PerItemInfo();
		itemInfo.itemType = (uint)itemData.id;
		itemInfo.stackCount = (null != shopItem) ? (uint)shopItem.stackCount : 1u;
		itemInfo.enchantLevel = 0;
		itemInfo.equiped = false;
		itemInfo.iid = 0;
		itemInfo.minVal = (uint)(itemData.unionValueMin + 0.5f);
		itemInfo.maxVal = (uint)(itemData.unionValueMax + 0.5f);

		if (itemData.IsEquipable())
		{
			int addCount = itemData.GetAddOptionCount();
			int i = 0;
			foreach (KeyValuePair<TorchItemDef.ItemData.OptionName, int> option in itemData.options)
			{
				if (i >= addCount)
				{
					break;
				}

				ItemOption newOption = new ItemOption();
				newOption.index = (uint)option.Key;
				newOption.val = option.Value;
				if (null != itemData.questList && i < itemData.questList.Count)
				{
					newOption.locked = true;
					newOption.questId = (uint)itemData.questList[i]._id;
				}
				else
				{
					newOption.locked = false;
					newOption.questId = 0;
				}
				newOption.questCount = 0;

				itemInfo.options.Add(newOption);
				++i;
			}
		}

		return itemInfo;
	}

#endregion

#region Not enough popup

	public static void ShowNotEnoughModal(PriceController.PriceType priceType)
	{
		string key = "not_enough_gold";
		switch (priceType)
		{
		case PriceController.PriceType.e_Gem:	key = "not_enough_gem"; break;
		case PriceController.PriceType.e_BP:	key = "not_enough_bp"; break;
		case PriceController.PriceType.e_Piece:	key = "not_enough_piece"; break;
		case PriceController.PriceType.e_Cash:	key = "not_enough_gem"; break;
		}

		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 2.0f);
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
		dialog._textMessage.Text = TorchStringTable.Instance.GetString(key) + "\n" + TorchStringTable.Instance.GetString("q_goto_shop");
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("goto_shop");
		dialog._btnCancel.Text = TorchStringTable.Instance.GetString("cancel");
		dialog._callbackOK = OnGotoShop;
		dialog.Show(true);
	}

	static void OnGotoShop(ModalDialogController dialog)
	{
		if (null != Instance && Instance.gameObject.active)
		{
			Instance.OnBtnShop();
		}
		else if (null != MenuManager.Instance)
		{
			MenuManager.Instance.ChangeMenu("shop");
		}
	}

#endregion

#region Inventory actions

	TorchItemDef.ItemData getSelectedItemData()
	{
		if (null == _selectedItemInfo)
		{
			return null;
		}
		return JDItemTable.GetItemData((TorchItemDef.ItemType)_selectedItemInfo.itemType);
	}

	void OnBtnDetail()
	{
		TorchItemDef.ItemData itemData = getSelectedItemData();
		if (null == itemData)
		{
			return;
		}

		JDSaveData_v1.PerItemInfo equipedInfo = null;
		TorchItemDef.ItemData equipedData = null;
		if (itemData.IsEquipable())
		{
			equipedInfo = ZensaDexData.GetSelCharEquipedItem(itemData.category);
			if (null != equipedInfo)
			{
				equipedData = JDItemTable.GetItemData((TorchItemDef.ItemType)equipedInfo.itemType);
			}
		}

		_itemDetailPopup._equipedItemData = equipedData;
		_itemDetailPopup._equipedItemInfo = equipedInfo;
		_itemDetailPopup._selectedItemData = itemData;
		_itemDetailPopup._selectedItemInfo = _selectedItemInfo;
		_itemDetailPopup._selectedProduct = null;
		_itemDetailPopup.Show(CreateItemIconObject(equipedData), CreateItemIconObject(itemData));
	}

	/// <summary>
	/// 상세 보기에서 장착 버튼을 누름
	/// </summary>
	public void OnDetailEquipItem()
	{
		TorchItemDef.ItemData itemData = getSelectedItemData();
		if (null == itemData || !itemData.IsEquipable() || _selectedItemInfo.equiped)
		{
			return;
		}

		if (itemData.req.levelReq > ZensaDexData.Level)
		{
			return;
		}

		ZensaDexData.ChangeParts(_selectedItemInfo, true);

		Transform localPC = ObjectManager.Instance.GetLocalPC();
		if (null != localPC)
		{
			TorchCharacterController charController = localPC.GetComponent<TorchCharacterController>();
			if (null != charController)
			{
				charController.ShowWeaponEffect(true);
			}
		}

		ZensaDexData.Flush();
		if (ZensaDexData.IsAccountBased())
		{
			AutoSaveManager.Instance.SetDirty();
		}

		RefreshInven();
	}

	public void OnInvenEnchantItem()
	{
		TorchItemDef.ItemData itemData = getSelectedItemData();
		if (null == itemData)
		{
			return;
		}

		if (!(itemData.allowEnchant && itemData.IsEquipable()) && !itemData.IsCompositable())
		{
			return;
		}

		_enchantItemDialog.Show(itemData, _selectedItemInfo, CreateItemIconObject(itemData));
	}

	void OnBtnEnchant()
	{
		OnInvenEnchantItem();
	}

	void OnBtnBreak()
	{
		TorchItemDef.ItemData itemData = getSelectedItemData();
		if (null == itemData || !itemData.IsEquipable() || _selectedItemInfo.equiped)
		{
			return;
		}

		_breakItemInfo = _selectedItemInfo;
		_breakItemDialog.Show(itemData, _selectedItemInfo);
	}

	/// <summary>
	/// 아이템 분해 결과: 분해한 아이템을 지우고 강화석을 넣는다.
	/// </summary>
	public void BreakItem(TorchItemDef.ItemData stoneItemData, int stoneCount)
	{
		if (null != _breakItemInfo)
		{
			ZensaDexData.RemoveSelCharItem(_breakItemInfo);
			if (_selectedItemInfo == _breakItemInfo)
			{
				_selectedItemInfo = null;
			}
			_breakItemInfo = null;
		}

		if (null != stoneItemData && stoneCount > 0)
		{
			JDSaveData_v1.PerItemInfo stoneInfo = new JDSaveData_v1.PerItemInfo();
			stoneInfo.itemType = (uint)stoneItemData.id;
			stoneInfo.stackCount = (uint)stoneCount;
			stoneInfo.enchantLevel = 0;
			stoneInfo.equiped = false;
			stoneInfo.iid = 0;
			ZensaDexData.AddSelCharItem(stoneInfo, true);
		}

		ZensaDexData.SetDirty();
		ZensaDexData.Flush();

		RefreshInven();
	}

	void OnBtnSell()
	{
		TorchItemDef.ItemData itemData = getSelectedItemData();
		if (null == itemData || !itemData.allowSell || _selectedItemInfo.equiped)
		{
			return;
		}

		uint price = (uint)itemData.gold * _selectedItemInfo.stackCount;

		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 2.0f);
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("sell");
		dialog._textMessage.Text = string.Format(TorchStringTable.Instance.GetString("sell_item_q_a_b"),
			TorchColorTag.ColoredItemName(itemData.grade, itemData.displayName, _selectedItemInfo.stackCount), price);
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("yes");
		dialog._btnCancel.Text = TorchStringTable.Instance.GetString("no");
		dialog.Data = _selectedItemInfo;
		dialog._callbackOK = OnSellItem_OK;
		dialog.Show(true);
	}

	void OnSellItem_OK(ModalDialogController dialog)
	{
		JDSaveData_v1.PerItemInfo itemInfo = (JDSaveData_v1.PerItemInfo)dialog.Data;
		TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
		if (null == itemData)
		{
			return;
		}

		if (itemData.IsEquipable() && itemInfo.iid > 0)
		{
			ShopClient.Instance.SendRemoveItemReq(itemInfo.iid, true);
		}

		ZensaDexData.Gold += (uint)itemData.gold * itemInfo.stackCount;
		MenuManager.Instance.UpdateUI_Gold();

		RemoveItem(itemInfo, true);

		if (ZensaDexData.IsAccountBased())
		{
			AutoSaveManager.Instance.SetDirty();
		}
	}

	void OnBtnUse()
	{
		TorchItemDef.ItemData itemData = getSelectedItemData();
		if (null == itemData || itemData.category != TorchItemDef.ItemCategory.Booster)
		{
			return;
		}

		if (!BoosterManager.Instance.StartUseExpBooster())
		{
			ErrorPopup.ShowCustomError("in_use_exp_booster");
			return;
		}

		JDSaveData_v1.PerItemInfo itemInfo = _selectedItemInfo;
		if (itemInfo.stackCount > 1)
		{
			itemInfo.stackCount--;
			ZensaDexData.SetDirty();
			ZensaDexData.Flush();
			RefreshInven();
		}
		else
		{
			RemoveItem(itemInfo, true);
		}
	}

	void OnBtnExtend()
	{
		if (ZensaDexData.MaxInvenSize >= JDConfig.MaxInvenSizeLimit)
		{
			ErrorPopup.ShowCannotExtendInven();
			return;
		}

		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 2.0f);
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("inven_extend");
		dialog._textMessage.Text = string.Format(TorchStringTable.Instance.GetString("inven_extend_q_a"), JDConfig.ExtendInvenGoldPriceUnit);
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("yes");
		dialog._btnCancel.Text = TorchStringTable.Instance.GetString("no");
		dialog._callbackOK = OnExtendInven_OK;
		dialog.Show(true);
	}

	void OnExtendInven_OK(ModalDialogController dialog)
	{
		if (ZensaDexData.MaxInvenSize >= JDConfig.MaxInvenSizeLimit)
		{
			ErrorPopup.ShowCannotExtendInven();
			return;
		}

		if (ZensaDexData.Gold < JDConfig.ExtendInvenGoldPriceUnit)
		{
			ShowNotEnoughModal(PriceController.PriceType.e_Gold);
			return;
		}

		ZensaDexData.Gold -= JDConfig.ExtendInvenGoldPriceUnit;
		ZensaDexData.MaxInvenSize = ZensaDexData.MaxInvenSize + 1;
		ZensaDexData.Flush();
		if (ZensaDexData.IsAccountBased())
		{
			AutoSaveManager.Instance.SetDirty();
		}

		MenuManager.Instance.UpdateUI_Gold();
		refreshInvenCount();
	}

#endregion

#region Gacha

	void OnBtnOpen()
	{
		TorchItemDef.ItemData itemData = getSelectedItemData();
		if (null == itemData || !isRandomBox(itemData.id))
		{
			return;
		}

		openGacha(itemData.id, false);
	}

	void openGacha(TorchItemDef.ItemType boxType, bool isShop)
	{
		JDSaveData_v1.PerItemInfo boxInfo = ZensaDexData.GetSelCharItem(boxType);
		if (null == boxInfo || 0 == boxInfo.stackCount)
		{
			return;
		}

		if (ZensaDexData.CurInvenSize >= ZensaDexData.MaxInvenSize && boxInfo.stackCount > 1)
		{
			ErrorPopup.ShowInvenFull();
			return;
		}

		_gachaType = boxType;
		_gachaShop = isShop;

		StopCoroutine("Process_OpenGacha");
		StartCoroutine("Process_OpenGacha");
	}

	IEnumerator Process_OpenGacha()
	{
		_gachaAns = null;

		if (!ShopClient.Instance.SendOpenGachaReq((uint)_gachaType, 1, OnOpenGachaAns))
		{
			ErrorPopup.ShowShopDisconnectedNotice();
			yield break;
		}

		TorchSpinner.Instance.ShowSpinner(true);

		int count = 0;
		while (null == _gachaAns)
		{
			yield return new WaitForSeconds(0.1f);
			if (++count > 100)
			{
				TorchSpinner.Instance.ShowSpinner(false);
				ErrorPopup.ShowRequestFailed();
				yield break;
			}
		}

		TorchSpinner.Instance.ShowSpinner(false);

		if (0 == _gachaAns.items.Count)
		{
			ErrorPopup.ShowRequestFailed();
			yield break;
		}

		ItemInfo resultItem = _gachaAns.items[0];
		TorchItemDef.ItemData resultData = JDItemTable.GetItemData((TorchItemDef.ItemType)resultItem.itemType);
		if (null == resultData)
		{
			ErrorPopup.ShowRequestFailed();
			yield break;
		}

		// 상자 하나 사용
		JDSaveData_v1.PerItemInfo boxInfo = ZensaDexData.GetSelCharItem(_gachaType);
		if (null != boxInfo)
		{
			if (boxInfo.stackCount > 1)
			{
				boxInfo.stackCount--;
			}
			else
			{
				ZensaDexData.RemoveSelCharItem(boxInfo);
				if (_selectedItemInfo == boxInfo)
				{
					_selectedItemInfo = null;
				}
			}
		}

		addItem(resultData, resultItem);

		ZensaDexData.SetDirty();
		ZensaDexData.Flush();
		if (ZensaDexData.IsAccountBased())
		{
			AutoSaveManager.Instance.SetDirty();
		}

		TorchItemDef.ItemData boxData = JDItemTable.GetItemData(_gachaType);
		string boxName = (null != boxData) ? boxData.displayName : string.Empty;

		_gachaResultDialog.Show(boxName, _gachaType, resultItem, _gachaShop ? new GachaResultDialog.OnBuyMore(OnGachaBuyMore) : new GachaResultDialog.OnBuyMore(OnGachaOpenMore), _gachaShop);
	}

	void OnOpenGachaAns(OpenGachaAns ans)
	{
		_gachaAns = ans;
	}

	void OnGachaOpenMore()
	{
		openGacha(_gachaType, false);
	}

	void OnGachaBuyMore()
	{
		BuySelectedProduct();
	}

	/// <summary>
	/// 받은 아이템을 선택 캐릭터에 넣는다. (골드/젬/BP 는 보유량에 더함)
	/// </summary>
	static void addItem(TorchItemDef.ItemData itemData, ItemInfo item)
	{
		if (itemData.id == TorchItemDef.ItemType.Gold || itemData.category == TorchItemDef.ItemCategory.Gold)
		{
			ZensaDexData.Gold += (uint)item.stackCount;
		}
		else if (itemData.id == TorchItemDef.ItemType.Gem)
		{
			ZensaDexData.Gem += (uint)item.stackCount;
		}
		else if (itemData.id == TorchItemDef.ItemType.BP)
		{
			ZensaDexData.BP += (uint)item.stackCount;
		}
		else
		{
			ZensaDexData.AddSelCharItem(CreateDummyItemInfo(itemData, item), true);
			ZensaDexData.DirtyInven = true;
		}
	}

#endregion

#region Shop

	void OnProductListAns(ProductListAns ans)
	{
		if (_shopMode && gameObject.active)
		{
			refreshShop();
		}
	}

	void refreshShop()
	{
		restoreEquipedParts();

		clearList();
		_selectedShopItem = null;

		uint classType = ZensaDexData.GetSelCharClassType();

		foreach (ProductInfo product in ShopClient.Instance._products)
		{
			if (product.classType != 0 && product.classType != classType)
			{
				continue;
			}

			if (0 == product.items.Count)
			{
				continue;
			}

			// 현금 상품의 가격: 빌링이 그 IAP id 를 목록에 올렸으면 NotEnoughGemBuyDialog 처럼 보여준다.
			if (product.iapId.Length > 0 && null != IAPManager.Instance.GetProduct(product.iapId))
			{
				product.cashPrice = "$" + ((float)product.dollarPrice - 0.01f).ToString("0.00");
			}

			GameObject obj = Instantiate(_shopItemPrefab) as GameObject;
			obj.name = "product_" + product.productCode.ToString();
			placeListObject(obj);

			UIListItemContainer listItem = obj.GetComponent<UIListItemContainer>();
			listItem.Data = product;

			List<GameObject> icons = new List<GameObject>();
			foreach (ItemInfo item in product.items)
			{
				icons.Add(CreateItemIconObject(JDItemTable.GetItemData((TorchItemDef.ItemType)item.itemType)));
			}

			ShopItemController shopItem = obj.GetComponent<ShopItemController>();
			shopItem.Init(listItem, icons);

			shopItem._btnItem.Data = listItem;
			shopItem._btnItem.SetInputDelegate(OnShopItemInput);
		}

		if (null != _scrollList)
		{
			_scrollList.RepositionItems();
		}

		refreshInvenCount();
		refreshItemButtons();
		UpdateStatWnd();
	}

	void OnShopItemInput(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
			return;

		UIListItemContainer listItem = ptr.targetObj.Data as UIListItemContainer;
		if (null == listItem)
			return;

		selectShopItem(listItem);

		ProductInfo product = (ProductInfo)listItem.Data;

		// 구매 확인
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 2.0f);
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("buy");
		dialog._textMessage.Text = string.Format(TorchStringTable.Instance.GetString("buy_product_q_a"), product.name);
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("buy");
		dialog._btnCancel.Text = TorchStringTable.Instance.GetString("cancel");
		dialog._callbackOK = OnBuyConfirm_OK;
		dialog.Show(true);
	}

	void OnBuyConfirm_OK(ModalDialogController dialog)
	{
		BuySelectedProduct();
	}

	void selectShopItem(UIListItemContainer listItem)
	{
		_selectedShopItem = listItem;

		ProductInfo product = (ProductInfo)listItem.Data;

		// 장비 상품은 캐릭터에 입혀서 보여준다.
		restoreEquipedParts();
		if (null == ObjectManager.Instance.GetLocalPC())
		{
			return;
		}
		foreach (ItemInfo item in product.items)
		{
			TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)item.itemType);
			if (null != itemData && itemData.IsEquipable())
			{
				ZensaDexData.ChangeParts(CreateDummyItemInfo(itemData), false);
				_previewProduct = true;
			}
		}
		showWeaponEffect();
	}

	void restoreEquipedParts()
	{
		if (!_previewProduct)
		{
			return;
		}
		_previewProduct = false;

		UIListItemContainer selected = _selectedShopItem;
		_selectedShopItem = null;

		MenuManager.EquipAllParts(ZensaDexData.GetSelectedCharData());
		showWeaponEffect();

		_selectedShopItem = selected;
	}

	void showWeaponEffect()
	{
		Transform localPC = ObjectManager.Instance.GetLocalPC();
		if (null == localPC)
		{
			return;
		}

		TorchCharacterController charController = localPC.GetComponent<TorchCharacterController>();
		if (null != charController)
		{
			charController.ShowWeaponEffect(true);
		}
	}

	public void OnShopDetailItem(UIListItemContainer listItem)
	{
		if (null == listItem)
		{
			return;
		}

		ProductInfo product = listItem.Data as ProductInfo;
		if (null == product || 0 == product.items.Count)
		{
			return;
		}

		selectShopItem(listItem);

		if (product.items.Count > 1)
		{
			if (null == _setItemDetailPrefab)
			{
				_setItemDetailPrefab = Resources.Load("Dialog_SetItemDetail") as GameObject;
			}

			GameObject obj = Instantiate(_setItemDetailPrefab) as GameObject;
			SetItemDetailDialog dialog = obj.GetComponent<SetItemDetailDialog>();
			dialog.Init(product);
			return;
		}

		TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)product.items[0].itemType);
		if (null == itemData)
		{
			return;
		}

		JDSaveData_v1.PerItemInfo equipedInfo = null;
		TorchItemDef.ItemData equipedData = null;
		if (itemData.IsEquipable())
		{
			equipedInfo = ZensaDexData.GetSelCharEquipedItem(itemData.category);
			if (null != equipedInfo)
			{
				equipedData = JDItemTable.GetItemData((TorchItemDef.ItemType)equipedInfo.itemType);
			}
		}

		_itemDetailPopup._equipedItemData = equipedData;
		_itemDetailPopup._equipedItemInfo = equipedInfo;
		_itemDetailPopup._selectedItemData = null;
		_itemDetailPopup._selectedItemInfo = null;
		_itemDetailPopup._selectedProduct = product;
		_itemDetailPopup.Show(CreateItemIconObject(equipedData), CreateItemIconObject(itemData));
	}

	/// <summary>
	/// 세트 상품 상세에서 구성 아이템 하나를 자세히 본다.
	/// </summary>
	public void ShowItemDetailPopup(TorchItemDef.ItemType itemType, GameObject iconObj)
	{
		TorchItemDef.ItemData itemData = JDItemTable.GetItemData(itemType);
		if (null == itemData)
		{
			return;
		}

		JDSaveData_v1.PerItemInfo equipedInfo = null;
		TorchItemDef.ItemData equipedData = null;
		if (itemData.IsEquipable())
		{
			equipedInfo = ZensaDexData.GetSelCharEquipedItem(itemData.category);
			if (null != equipedInfo)
			{
				equipedData = JDItemTable.GetItemData((TorchItemDef.ItemType)equipedInfo.itemType);
			}
		}

		GameObject rightIcon = (null != iconObj) ? Instantiate(iconObj) as GameObject : CreateItemIconObject(itemData);

		_itemDetailPopup._equipedItemData = equipedData;
		_itemDetailPopup._equipedItemInfo = equipedInfo;
		_itemDetailPopup._selectedItemData = itemData;
		_itemDetailPopup._selectedItemInfo = CreateDummyItemInfo(itemData);
		_itemDetailPopup._selectedProduct = null;
		_itemDetailPopup.Show(CreateItemIconObject(equipedData), rightIcon);
	}

	/// <summary>
	/// 선택한 상품을 산다. (현금 상품은 결제를 시작)
	/// </summary>
	public void BuySelectedProduct()
	{
		if (null == _selectedShopItem)
		{
			return;
		}

		ProductInfo product = _selectedShopItem.Data as ProductInfo;
		if (null == product)
		{
			return;
		}

		bool isCash = product.iapId.Length > 0;

		if (!isCash)
		{
			if (product.piecePrice > 0)
			{
				JDSaveData_v1.PerItemInfo pieceInfo = ZensaDexData.GetSelCharItem(TorchItemDef.ItemType.AncientPiece);
				if (null == pieceInfo || pieceInfo.stackCount < product.piecePrice)
				{
					ShowNotEnoughModal(PriceController.PriceType.e_Piece);
					return;
				}
			}
			else if (product.gemPrice > 0)
			{
				if (ZensaDexData.Gem < product.gemPrice)
				{
					ShowNotEnoughModal(PriceController.PriceType.e_Gem);
					return;
				}
			}
			else if (product.bpPrice > 0)
			{
				if (ZensaDexData.BP < product.bpPrice)
				{
					ShowNotEnoughModal(PriceController.PriceType.e_BP);
					return;
				}
			}
			else if (ZensaDexData.Gold < product.goldPrice)
			{
				ShowNotEnoughModal(PriceController.PriceType.e_Gold);
				return;
			}

			// 인벤토리 공간 확인
			uint needSlots = 0;
			foreach (ItemInfo item in product.items)
			{
				TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)item.itemType);
				if (null == itemData || itemData.IsGemGoldBP())
				{
					continue;
				}
				if (itemData.maxStackSize > 1 && null != ZensaDexData.GetSelCharItem(itemData.id))
				{
					continue;
				}
				needSlots++;
			}
			if (ZensaDexData.CurInvenSize + needSlots > ZensaDexData.MaxInvenSize)
			{
				ErrorPopup.ShowInvenFull();
				return;
			}
		}

		if (!ShopClient.Instance.IsConnected() || !ShopClient.Instance.IsLogined())
		{
			ErrorPopup.ShowShopDisconnectedNotice();
			return;
		}

		_buyingProduct = product;

		StopCoroutine("Process_BuyProduct");
		StartCoroutine("Process_BuyProduct");
	}

	IEnumerator Process_BuyProduct()
	{
		_productBuyAns = null;

		if (!ShopClient.Instance.SendProductBuyReq(_buyingProduct.productCode, OnProductBuyAns))
		{
			ErrorPopup.ShowShopDisconnectedNotice();
			yield break;
		}

		TorchSpinner.Instance.ShowSpinner(true);

		int count = 0;
		while (null == _productBuyAns)
		{
			yield return new WaitForSeconds(0.1f);
			if (++count > 100)
			{
				TorchSpinner.Instance.ShowSpinner(false);
				ErrorPopup.ShowShopDisconnectedNotice();
				yield break;
			}
		}

		ProductInfo product = _buyingProduct;

		if (_productBuyAns.errorCode == ProductBuyAns.Error.GOOGLE_CREDIT_CODE_NEEDED)
		{
			// 현금 결제: 결제와 검증이 끝나야 젬이 들어온다.
			IAPManager.Instance.StartPurchaseTransaction(product.iapId, _productBuyAns.trid.ToString(), product.name);
			yield break;
		}

		TorchSpinner.Instance.ShowSpinner(false);

		if (_productBuyAns.errorCode != ProductBuyAns.Error.NOERROR || product.iapId.Length > 0)
		{
			ErrorPopup.ShowRequestFailed();
			yield break;
		}

		// 가격 차감
		if (product.piecePrice > 0)
		{
			JDSaveData_v1.PerItemInfo pieceInfo = ZensaDexData.GetSelCharItem(TorchItemDef.ItemType.AncientPiece);
			if (null != pieceInfo)
			{
				if (pieceInfo.stackCount > product.piecePrice)
				{
					pieceInfo.stackCount -= product.piecePrice;
				}
				else
				{
					ZensaDexData.RemoveSelCharItem(pieceInfo);
				}
			}
		}
		else if (product.gemPrice > 0)
		{
			ZensaDexData.Gem = (ZensaDexData.Gem > product.gemPrice) ? ZensaDexData.Gem - product.gemPrice : 0;
		}
		else if (product.bpPrice > 0)
		{
			ZensaDexData.BP = (ZensaDexData.BP > product.bpPrice) ? ZensaDexData.BP - product.bpPrice : 0;
		}
		else
		{
			ZensaDexData.Gold = (ZensaDexData.Gold > product.goldPrice) ? ZensaDexData.Gold - product.goldPrice : 0;
		}

		// 아이템 지급
		TorchItemDef.ItemType boxType = TorchItemDef.ItemType.Gold;
		bool hasBox = false;
		foreach (ItemInfo item in product.items)
		{
			TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)item.itemType);
			if (null == itemData)
			{
				continue;
			}

			addItem(itemData, item);

			if (isRandomBox(itemData.id))
			{
				boxType = itemData.id;
				hasBox = true;
			}
		}

		ZensaDexData.SetDirty();
		ZensaDexData.Flush();
		if (ZensaDexData.IsAccountBased())
		{
			AutoSaveManager.Instance.SetDirty();
		}

		MenuManager.Instance.UpdateUI_Gold();
		refreshInvenCount();

		if (hasBox && 1 == product.items.Count)
		{
			// 상자 상품은 바로 연다.
			openGacha(boxType, true);
			yield break;
		}

		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 2.0f);
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
		dialog._textMessage.Text = string.Format(TorchStringTable.Instance.GetString("buy_complete_a"), product.name);
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
		dialog._flag = ModalDialogController.MB_OK;
		dialog.Show(true);
	}

	void OnProductBuyAns(ProductBuyAns ans)
	{
		_productBuyAns = ans;
	}

	void OnBtnFreeGem()
	{
		if (null == RalratiaManager.Instance || !RalratiaManager.Instance.IsCPIOfferWallEnabled())
		{
			return;
		}

		_freeGemRequested = true;
		RalratiaManager.Instance.ShowCPIOfferScreen();
	}

#endregion
}
