/*
 * Drives one shop list entry. Init reads the ProductInfo from the list item's Data and applies the
 * ancient material if any product item is an ancient equipable. It then arranges the item images
 * in the image holder, adds a plus sign for bundles, and finally rescans and unclips the list
 * item. refreshUI runs once from Init and then on every LateUpdate. It picks the single price to
 * show and fills stat, enchant, ownership and level-requirement text for single-item or bundle
 * products. It also shows a new, event, hot, sale or bonus badge chosen by the product flag.
 * Percentages are drawn as two digits by shifting texture offsets on a number atlas of 4 columns
 * and 3 rows. The detail button calls OnDetail, which hands the list item to the inventory menu.
 */
using UnityEngine;
using System.Collections.Generic;

using obritia.Game;
using obritia.Shop;

public class ShopItemController : ItemBaseController {
	
	public UIButton _btnLens;
	public UIButton _btnItem;
	public SpriteText _textOwns;
	public SpriteText _textLevelReq;
	public UIButton _newMark;
	public UIButton _salesMark;
	public UIButton _salePctFirst;
	public UIButton _salePctSecond;
	public UIButton _bonusMark;
	public UIButton _bonusPctFirst;
	public UIButton _bonusPctSecond;
	/// <summary>
	/// Picked by product flag: flag 1 uses element 0, 2 uses 1 and 3 uses 2.
	/// </summary>
	public Material[] _newEventHotMark;	// 0 : New, 1 : Event, 2: Hot
	public GameObject _prefabPlus;
	/// <summary>
	/// Created once from _prefabPlus for multi-item products, reused on later Init calls, and
	/// destroyed in OnDestroy.
	/// </summary>
	private GameObject _imgPlus;
	
	/// <summary>
	/// Each atlas cell is a quarter of the texture wide and a third high;
	/// CalculateNumberTextureOffset steps by these sizes.
	/// </summary>
	const float _numberTilingX = 0.25f; // 1/4
	const float _numberTilingY = 0.33333f; // 1/3
	
	UIListItemContainer _listItem;	
	ProductInfo _product;
	/// <summary>
	/// Reused target for the out parameters of CalculateNumberTextureOffset.
	/// </summary>
	Vector2 _numOffset = Vector2.zero;
	/// <summary>
	/// The player's owned record for a single non-equipable item, looked up again on each refresh
	/// for the possession count.
	/// </summary>
	JDSaveData_v1.PerItemInfo _itemInfo;
	
	void OnDestroy()
	{
		if ( null != _imgPlus ) { Destroy(_imgPlus); }
	}
	
	public void Init( UIListItemContainer listItem, List<GameObject> itemImgs )
	{
		// Base Init hides enchant and stack text before refreshUI decides what to show.
		Init();		
		
		_listItem = listItem;
		_product = (ProductInfo)_listItem.Data;
		// With no product nothing is laid out, and refreshUI also returns early.
		if ( _product == null ) { return; }
		
		setUI();
		refreshUI();
						
		// One image sits centered at its own scale. Null entries in the list are skipped in every
		// layout.
		if ( itemImgs.Count == 1 )
		{
			GameObject item1 = itemImgs[0];
			if ( null != item1 )
			{
				item1.transform.parent	   = _itemImgHolder.transform;
				item1.transform.localPosition   = Vector3.zero;
				item1.transform.localRotation   = Quaternion.identity;
				item1.layer = _itemImgHolder.gameObject.layer;
			}
		}
		else if ( itemImgs.Count == 2 )
		{
			// Two images sit side by side at 0.8 and 0.65 of their current scale. The factors
			// multiply the existing scale, so repeated calls on the same object keep shrinking it.
			GameObject item1 = itemImgs[0];
			if ( null != item1 )
			{
				item1.transform.parent	   = _itemImgHolder.transform;
				item1.transform.localPosition = Vector3.left * 50f + Vector3.down * 20f;
				item1.transform.localRotation   = Quaternion.identity;
				item1.transform.localScale = item1.transform.localScale * 0.8f;
				item1.layer = _itemImgHolder.gameObject.layer;
			}			
			
			GameObject item2 = itemImgs[1];
			if ( null != item2 )
			{
				item2.transform.parent	   = _itemImgHolder.transform;
				item2.transform.localPosition = Vector3.right * 60f + Vector3.down * 20f;
				item2.transform.localRotation   = Quaternion.identity;
				item2.transform.localScale = item2.transform.localScale * 0.65f;
				item2.layer = _itemImgHolder.gameObject.layer;
			}
		}
		else if ( itemImgs.Count == 3 )
		{
			// Three images: a larger one on the left, two half-scale ones stacked on the right.
			GameObject item1 = itemImgs[0];
			if ( null != item1 )
			{
				item1.transform.parent	   = _itemImgHolder.transform;
				item1.transform.localPosition = Vector3.left * 50f + Vector3.down * 20f;
				item1.transform.localRotation   = Quaternion.identity;
				item1.transform.localScale = item1.transform.localScale * 0.8f;
				item1.layer = _itemImgHolder.gameObject.layer;
			}			
									
			GameObject item2 = itemImgs[1];
			if ( null != item2 )
			{			
				item2.transform.parent	   = _itemImgHolder.transform;
				item2.transform.localPosition = Vector3.right * 60f + Vector3.up * 30f;
				item2.transform.localRotation   = Quaternion.identity;
				item2.transform.localScale = item2.transform.localScale * 0.5f;
				item2.layer = _itemImgHolder.gameObject.layer;
			}
			
			GameObject item3 = itemImgs[2];
			if ( null != item3 )
			{
				item3.transform.parent	   = _itemImgHolder.transform;
				item3.transform.localPosition = Vector3.right * 60f + Vector3.down * 70f;
				item3.transform.localRotation   = Quaternion.identity;
				item3.transform.localScale = item3.transform.localScale * 0.5f;
				item3.layer = _itemImgHolder.gameObject.layer;
			}
		}
		else
		{
			// Any other count is laid out as four half-scale images in a 2x2 grid, reading indices
			// 0 to 3.
			GameObject item1 = itemImgs[0];
			if ( null != item1 )
			{
				item1.transform.parent	   = _itemImgHolder.transform;
				item1.transform.localPosition = Vector3.left * 50f + Vector3.up * 30f;
				item1.transform.localRotation   = Quaternion.identity;
				item1.transform.localScale = item1.transform.localScale * 0.5f;
				item1.layer = _itemImgHolder.gameObject.layer;
			}			
									
			GameObject item2 = itemImgs[1];
			if ( null != item2 )
			{
				item2.transform.parent	   = _itemImgHolder.transform;
				item2.transform.localPosition = Vector3.left * 50f + Vector3.down * 70f;
				item2.transform.localRotation   = Quaternion.identity;
				item2.transform.localScale = item2.transform.localScale * 0.5f;
				item2.layer = _itemImgHolder.gameObject.layer;
			}			
			
			GameObject item3 = itemImgs[2];
			if ( null != item3 )
			{
				item3.transform.parent	   = _itemImgHolder.transform;
				item3.transform.localPosition = Vector3.right * 60f + Vector3.up * 30f;
				item3.transform.localRotation   = Quaternion.identity;
				item3.transform.localScale = item3.transform.localScale * 0.5f;
				item3.layer = _itemImgHolder.gameObject.layer;
			}
			
			GameObject item4 = itemImgs[3];
			if ( null != item4 )
			{
				item4.transform.parent	   = _itemImgHolder.transform;
				item4.transform.localPosition = Vector3.right * 60f + Vector3.down * 70f;
				item4.transform.localRotation   = Quaternion.identity;
				item4.transform.localScale = item4.transform.localScale * 0.5f;
				item4.layer = _itemImgHolder.gameObject.layer;
			}
		}
		if ( itemImgs.Count > 1 ) // 아이템이 2개 이상 있으면
		{
			// The plus sign is placed under the item button, 0.1 along -z and 20 units down.
			if ( null == _imgPlus ) { _imgPlus = Instantiate(_prefabPlus) as GameObject; }
			_imgPlus.transform.parent = _btnItem.transform;
			_imgPlus.transform.localPosition = Vector3.forward*-0.1f + Vector3.down * 20f;
			_imgPlus.transform.localRotation = Quaternion.identity;
		}
		
		// Runs after all images and the plus sign are parented, so the container's scan includes
		// them.
		_listItem.ScanChildren();
		_listItem.Unclip();	
	}
	
	void LateUpdate()
	{
		refreshUI();
	}
	
	void setUI()
	{
		_textItemName.Text = _product.name;
		foreach ( ItemInfo item in _product.items )
		{
			TorchItemDef.ItemData itemData = PridaRix.JDItemTable.GetItemData((TorchItemDef.ItemType)item.itemType);
			
			// Stops at the first ancient equipable; a product without one keeps the button's
			// current material.
			if (  itemData != null && itemData.IsEquipable() && itemData.grade == TorchItemDef.ItemData.Grade.ANCIENT )
			{
				_btnItem.SetMaterial( _matAcient ); // 고대 아이템 효과.
				break;
			}
		}
	}
	
	/// <summary>
	/// Only one price is shown, chosen in the order cash string, piece, gem, BP, with gold as the
	/// fallback; e.g. a product with gemPrice 50 and goldPrice 1000 shows 50 gems.
	/// </summary>
	void refreshUI()
	{
		if ( null == _product ) { return; }
		
		// 가격 보여주기.
		if ( _product.cashPrice.Length > 0 ) { _itemPrice.SetPrice_Cash(_product.cashPrice); }
		else if ( _product.piecePrice > 0 ) { _itemPrice.SetPrice_Piece(_product.piecePrice); }
		else if ( _product.gemPrice > 0 ) { _itemPrice.SetPrice_Gem(_product.gemPrice); }
		else if ( _product.bpPrice > 0 ) { _itemPrice.SetPrice_BP(_product.bpPrice); }
		else { _itemPrice.SetPrice_Gold(_product.goldPrice); }
		
		// 아이템 정보 보여주기.
		if ( _product.items.Count == 1 )
		{
			ItemInfo item = _product.items[0];
			// If the definition is missing, the single-item widgets are left as they were.
			TorchItemDef.ItemData itemData = PridaRix.JDItemTable.GetItemData((TorchItemDef.ItemType)item.itemType);
			
			if( null != itemData && itemData.IsEquipable() ) // 장비 타입 아이템이나.
			{
				if( itemData.allowEnchant ) // 강화 가능한 아이템은 최고 강화 단계 출력.
				{
					uint maxEnchantLevel = TorchItemEnchantTable.GetMaxEnchantLevel((TorchItemDef.ItemType)item.itemType, itemData.level);
					// The shop shows "max N" from the enchant table rather than a current level.
					_textEnchantLevel.Text = TorchStringTable.Instance.GetString("max", true) + " " + maxEnchantLevel;
				}
				_textEnchantLevel.gameObject.SetActiveRecursively(itemData.allowEnchant);
				
				if ( itemData.IsWeapon() )
				{
					_imgAttDef.gameObject.active = true;
					_imgAttDef.SetControlState(UIButton.CONTROL_STATE.NORMAL);
					// Attack is the table average rounded by adding 0.5 and truncating (12.5 shows
					// 13, 12.4 shows 12); cloth below shows the table minimum, truncated.
					_textMainStat.Text = ((uint)(itemData.unionValueAvg+0.5f)).ToString(); // 공격력
				}
				else if ( itemData.IsCloth() )
				{
					_imgAttDef.gameObject.active = true;
					_imgAttDef.SetControlState(UIButton.CONTROL_STATE.DISABLED);
					_textMainStat.Text = ((uint)(itemData.unionValueMin)).ToString(); // 방어력
				}
				else
				{
					_imgAttDef.gameObject.active = false;
					_textMainStat.Text = string.Empty;
				}
				
				_textStackCount.gameObject.active = false;	
				_textOwns.Text = string.Empty;
				
				// 장비 착용시 레벨 제한 출력.
				if( itemData.req.levelReq > PridaRix.ZensaDexData.Level )
				{
					// Shown only while the player's level is below the requirement.
					_textLevelReq.gameObject.SetActiveRecursively(true);
					_textLevelReq.Text = TorchStringTable.Instance.GetString("levelcap", true) + " " + itemData.req.levelReq;
				}
				else
				{
					_textLevelReq.gameObject.SetActiveRecursively(false);
				}
				_btnLens.gameObject.SetActiveRecursively(true);
			}
			else if ( null != itemData ) //!itemData.IsEquipable() 장비 타입 아이템이 아니면.
			{
				_textEnchantLevel.gameObject.SetActiveRecursively(false);
				_textMainStat.gameObject.active = false;
				_imgAttDef.gameObject.active = false;
				_textLevelReq.gameObject.SetActiveRecursively(false);
				
				if( itemData.category != TorchItemDef.ItemCategory.Gem 
					&& itemData.category != TorchItemDef.ItemCategory.Gold)
				{
					// 현재 내가 보유한 개수 출력.
					uint currentStackCount = 0;
					// Looked up by item id; if no record is found the owned count stays 0.
					_itemInfo = PridaRix.ZensaDexData.GetSelCharItem(itemData.id);
					
					if ( null != _itemInfo ) { currentStackCount = _itemInfo.stackCount; }
					
					_textStackCount.gameObject.active = true;
					// This shows the quantity sold in the product, while _textOwns shows how many
					// the player already owns.
					_textStackCount.Text = "x " + item.stackCount.ToString();	
					
					// 스택 개수 출력.
					if ( itemData.category == TorchItemDef.ItemCategory.HealthPotion ||
						itemData.category == TorchItemDef.ItemCategory.ManaPotion ||
						itemData.category == TorchItemDef.ItemCategory.Booster )
					{
						 // Potions and boosters also show their stack cap, e.g. "7/20".
						 _textOwns.Text = TorchStringTable.Instance.GetString("possession", true) + " " + currentStackCount.ToString() + "/" + itemData.maxStackSize;
					}
					else
					{
						_textOwns.Text = TorchStringTable.Instance.GetString("possession", true) + " " + currentStackCount.ToString();
					}
					_btnLens.gameObject.SetActiveRecursively(true);
				}
				else
				{
					// Gem and Gold products show no count and no detail button.
					_textStackCount.Text = string.Empty;
					_textOwns.Text = string.Empty;
					_btnLens.gameObject.SetActiveRecursively(false);
				}
			}
		}
		else // 여러개의 아이템일때.
		{
			// Bundle: widgets are reset, then the level requirement and the first item's stat are
			// filled in.
			_textEnchantLevel.gameObject.SetActiveRecursively(false);
			_imgAttDef.gameObject.active = false;
			_textMainStat.gameObject.active = false;
			_textStackCount.gameObject.active = false;	
			_textOwns.Text = string.Empty;
			
			// 아이템들 중에 제일 큰레벨을 찾는다.
			int maxReqLevel = 0;
			// Takes the highest requirement among equipable items; unknown or non-equipable items
			// are skipped, so maxReqLevel stays 0 if there are none.
			foreach( ItemInfo item in _product.items )
			{
				TorchItemDef.ItemData itemData = PridaRix.JDItemTable.GetItemData((TorchItemDef.ItemType)item.itemType);
				if ( null == itemData || !itemData.IsEquipable() ) { continue; }
				else { maxReqLevel = Mathf.Max(maxReqLevel, itemData.req.levelReq); }
			}
			
			if( maxReqLevel > PridaRix.ZensaDexData.Level )
			{
				_textLevelReq.gameObject.SetActiveRecursively(true);
				_textLevelReq.Text = TorchStringTable.Instance.GetString("levelcap", true) + " " + maxReqLevel;
			}
			else
			{
				_textLevelReq.gameObject.SetActiveRecursively(false);
			}
			
			// The bundle's stat comes from its first item only.
			ItemInfo item1 = _product.items[0];
			TorchItemDef.ItemData itemData1 = PridaRix.JDItemTable.GetItemData((TorchItemDef.ItemType)item1.itemType);
			
			if ( null != itemData1 && itemData1.IsWeapon() )
			{
				_imgAttDef.gameObject.active = true;
				_imgAttDef.SetControlState(UIButton.CONTROL_STATE.NORMAL);
				_textMainStat.Text = ((uint)(itemData1.unionValueAvg+0.5f)).ToString();
				_textMainStat.gameObject.active = true;
			}
			else if ( null != itemData1 && itemData1.IsCloth() )
			{
				_imgAttDef.gameObject.active = true;
				_imgAttDef.SetControlState(UIButton.CONTROL_STATE.DISABLED);
				_textMainStat.Text = ((uint)(itemData1.unionValueMin)).ToString();
				_textMainStat.gameObject.active = true;
			}
			_btnLens.gameObject.SetActiveRecursively(true);
		}
		
		// Every badge is hidden, then at most one is shown: flags 1 to 3 choose the new, event or
		// hot material, 5 to 99 a percentage badge, and any other flag none.
		_newMark.gameObject.SetActiveRecursively(false);
		_salesMark.gameObject.SetActiveRecursively(false);
		_bonusMark.gameObject.SetActiveRecursively(false);
		if ( _product.flag == 1 ) // 보통 아이템 new mark
		{
			_newMark.SetMaterial(_newEventHotMark[0]);
			_newMark.gameObject.SetActiveRecursively(true);
		}
		else if ( _product.flag == 2 ) // 보통 아이템 이벤트 mark
		{
			_newMark.SetMaterial(_newEventHotMark[1]);
			_newMark.gameObject.SetActiveRecursively(true);
		}
		else if ( _product.flag == 3 ) // 보통 아이템 hot mark
		{
			_newMark.SetMaterial(_newEventHotMark[2]);
			_newMark.gameObject.SetActiveRecursively(true);
		}
		else if ( _product.flag >= 5 && _product.flag < 100 ) // 할인 마크
		{
			// Products with an iap id get the bonus badge, others the sale badge. The flag splits
			// into digits, e.g. 35 gives 3 and 5. The bonus badge hides a zero tens digit (flags 5
			// to 9), while the sale badge always shows both digits.
			if ( _product.iapId.Length > 0 ) // 보너스 라면.
			{
				_bonusMark.gameObject.SetActiveRecursively(true);
				int tenDigit = (int)_product.flag / 10;
				int digit = (int)(_product.flag) % 10;	
				if ( tenDigit == 0 )
				{
					_bonusPctFirst.gameObject.SetActiveRecursively(false);
				}
				else
				{
					_bonusPctFirst.gameObject.SetActiveRecursively(true);
					CalculateNumberTextureOffset(tenDigit,out _numOffset.x,out _numOffset.y);
					_bonusPctFirst.transform.renderer.material.SetTextureOffset("_MainTex",_numOffset);
				}
				CalculateNumberTextureOffset(digit,out _numOffset.x,out _numOffset.y);
				_bonusPctSecond.transform.renderer.material.SetTextureOffset("_MainTex",_numOffset);
			}
			else
			{
				_salesMark.gameObject.SetActiveRecursively(true);
				int tenDigit = (int)_product.flag / 10;
				int digit = (int)(_product.flag) % 10;	
				CalculateNumberTextureOffset(tenDigit,out _numOffset.x,out _numOffset.y);
				_salePctFirst.transform.renderer.material.SetTextureOffset("_MainTex",_numOffset);
				CalculateNumberTextureOffset(digit,out _numOffset.x,out _numOffset.y);
				_salePctSecond.transform.renderer.material.SetTextureOffset("_MainTex",_numOffset);
			}
		}
		
		// Reassigned on every refresh; the button invokes OnDetail by name on this script.
		_btnLens.methodToInvoke = "OnDetail"; // 상세보기 버튼에 상세보기 호출.
		_btnLens.scriptWithMethodToInvoke = this;
	}
	/// <summary>
	/// Digits 1 to 9 fill the atlas rows left to right, starting from the row at offsetY 0.667 and
	/// moving down; 0 sits at column 1 of the row at offsetY 0. E.g. 6 gives index 5, so column 1,
	/// row 1, and offset (0.25, 0.333); 9 gives (0, 0).
	/// </summary>
	void CalculateNumberTextureOffset( int number, out float offsetX, out float offsetY )
	{
		if ( number == 0 )
		{
			offsetX = _numberTilingX;
			offsetY = 0;
		}
		else
		{
			int indexH = (number-1) / 4;
			int indexW = (number-1) % 4;
			
			offsetX = _numberTilingX * indexW;
			offsetY = _numberTilingY * (2-indexH);
		}
	}
	
	void OnDetail()
	{	
		// Passes the list item, not the product, to the inventory menu's shop detail view.
		InvenMenuController.Instance.OnShopDetailItem( _listItem );
	}
}
