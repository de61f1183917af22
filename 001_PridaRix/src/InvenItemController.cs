/*
 * Drives one inventory slot. Init reads the slot's saved item record from the radio button's Data
 * and looks up its table definition. It then sets up the one-time visuals: the ancient material,
 * the new mark, the grade label and the item image. refreshUI redraws the name, sell price,
 * enchant level, attack or defense stat, stack count, equipped label and level lock. LateUpdate
 * calls it every frame, so the slot follows changes in the record and player data without being
 * notified. ItemBaseController holds the widgets shared with the shop slot.
 */
using UnityEngine;

using obritia.Game;

public class InvenItemController : ItemBaseController 
{	
	/// <summary>
	/// Shown only for equipable items whose record is marked equipped; its text is reset to the
	/// localized "equip" string on each refresh.
	/// </summary>
	public UIButton _btnEquiped;
	/// <summary>
	/// Shows the required level while the player's level is below the item's requirement, and is
	/// hidden otherwise.
	/// </summary>
	public SpriteText _textItemLock;
	public SpriteText _textItemGrade;	// 아이템 등급

	private UIRadioBtn _btn;	
	/// <summary>
	/// Saved record taken from the button's Data; refreshUI does nothing while it or _itemData is
	/// null.
	/// </summary>
	private JDSaveData_v1.PerItemInfo _itemInfo;	
	private TorchItemDef.ItemData _itemData;
	
	/// <summary>
	/// This slot's new-mark instance; null when the item is not new.
	/// </summary>
	private GameObject _newAnimObj;
	/// <summary>
	/// Static, so the prefab is loaded from Resources the first time any slot needs a new mark and
	/// reused by every slot after that.
	/// </summary>
	private static GameObject _newAnimPrefab = null;
	
	// Use this for initialization
	public void Init( UIRadioBtn btn, GameObject equipItem )
	{
		_btn = btn;
		_itemInfo = (JDSaveData_v1.PerItemInfo)btn.Data;
		_itemData = PridaRix.JDItemTable.GetItemData((TorchItemDef.ItemType)_itemInfo.itemType);
		// Without a table entry nothing else is set up, and refreshUI returns early too, so the
		// slot keeps whatever the prefab shows.
		if ( _itemData == null ) { return; }
		
		if ( _itemData != null && _itemData.IsEquipable() && _itemData.grade == TorchItemDef.ItemData.Grade.ANCIENT )
		{
			transform.GetComponent<UIRadioBtn>().SetMaterial( _matAcient ); // 고대 아이템 효과.			
		}
		
		// 아이템 new mark 설정.
		if ( PridaRix.ZensaDexData.IsNewItem( _itemInfo.serial ) )
		{
			// new mark.
			if ( null == _newAnimPrefab ) { _newAnimPrefab = Resources.Load( "UI_NewAnim" ) as GameObject; }
			// Starts from the name label in the button's local space, moves 0.1 along -z and left
			// by half the button width minus 20; e.g. a 300-wide button shifts it 130 units left.
			Vector3 vPos = _btn.transform.InverseTransformPoint(_textItemName.transform.position);
			vPos += Vector3.forward * -0.1f;
			vPos += Vector3.left * (_btn.width/2f-20f);
			_newAnimObj = Instantiate(_newAnimPrefab) as GameObject;
			// Parented to the button so it moves with the slot.
			_newAnimObj.transform.parent = _btn.transform;
			_newAnimObj.transform.localPosition = vPos;
			_newAnimObj.transform.localRotation = Quaternion.identity;
			_newAnimObj.transform.localScale = Vector3.one * 1.5f;
		}
				
		// Runs once here so values are in place before the first LateUpdate.
		refreshUI();
		
		if( null != equipItem )
		{
			// 탈착 아이템.
			equipItem.transform.parent	   = _itemImgHolder.transform;
			// The caller's item model is re-parented under the image holder, moved to its world
			// position and given the holder's layer.
			equipItem.transform.position   = _itemImgHolder.transform.position;
			equipItem.layer = _itemImgHolder.gameObject.layer;
		}
		
		// 아이템 등급 설정
		if ( (int)_itemData.grade > (int)TorchItemDef.ItemData.Grade.NORMAL && _itemData.IsEquipable() )
		{
			// Equipables above NORMAL grade get a localized grade word colored by grade; a grade
			// missing from the switch leaves the label empty.
			_textItemGrade.gameObject.SetActiveRecursively(true);
			string strGrade = string.Empty;
			switch( _itemData.grade )
			{
			case TorchItemDef.ItemData.Grade.MAGIC: 	strGrade = TorchStringTable.Instance.GetString("item_grade_magic", true); break;
			case TorchItemDef.ItemData.Grade.RARE: 		strGrade = TorchStringTable.Instance.GetString("item_grade_rare", true); break;
			case TorchItemDef.ItemData.Grade.LEGEND: 	strGrade = TorchStringTable.Instance.GetString("item_grade_legend", true); break;
			case TorchItemDef.ItemData.Grade.ANCIENT: 	strGrade = TorchStringTable.Instance.GetString("item_grade_ancient", true); break;
			}
			_textItemGrade.Text = TorchColorTag.ColoredItemName( _itemData.grade, strGrade);
		}
		else if ( _itemData.category == TorchItemDef.ItemCategory.Booster )
		{
			// Boosters show an "in use" label only while an exp booster is active; refreshUI
			// repeats this check each frame.
			if ( BoosterManager.Instance.IsUsingExpBooster() )
			{
				_textItemGrade.gameObject.SetActiveRecursively(true);
				_textItemGrade.Text = TorchStringTable.Instance.GetString("in_use", true);
			}
			else
			{
				_textItemGrade.gameObject.SetActiveRecursively(false);
			}
		}
		else
		{
			_textItemGrade.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// 뉴 아이템 마크를 지운다.
	/// </summary>
	public bool ClearNewMark()
	{
		// Returns true only if a mark existed. It is unparented first because Destroy is deferred
		// to the end of the frame.
		if ( null != _newAnimObj )
		{
			_newAnimObj.transform.parent = null;
			Destroy(_newAnimObj);
			return true;
		}
		return false;
	}
	
	void LateUpdate()
	{
		refreshUI();
	}
	
	void refreshUI( )
	{
		if( null == _itemInfo ) { return; }
		if( null == _itemData ) { return; }
		
		_textItemName.Text = TorchColorTag.ColoredItemName(_itemData.grade, _itemData.displayName);
		
		// Only NORMAL-grade or non-equipable items are handled here; higher grades keep the label
		// Init set.
		if ( _itemData.grade == TorchItemDef.ItemData.Grade.NORMAL || !_itemData.IsEquipable() )
		{
			if ( _itemData.category == TorchItemDef.ItemCategory.Booster && BoosterManager.Instance.IsUsingExpBooster() )
			{
				_textItemGrade.gameObject.SetActiveRecursively(true);
				_textItemGrade.Text = TorchStringTable.Instance.GetString("in_use", true);
			}
			else
			{
				_textItemGrade.gameObject.SetActiveRecursively(false);
			}
		}
		
		// Sell price is unit gold times stack count, e.g. 15 gold with a stack of 4 gives 60.
		if ( _itemData.allowSell ) { _itemPrice.SetPrice_Gold((uint)_itemData.gold * _itemInfo.stackCount ); }
		_itemPrice.gameObject.SetActiveRecursively(_itemData.allowSell);
		
		if( _itemData.IsEquipable() ) // 장비 아이템 일때.
		{
			if( _itemData.allowEnchant ) // 강화 가능한 아이템일때.
			{
				// Shows current/max, e.g. "3/10", with the max looked up by item type and level.
				uint maxEnchantLevel = TorchItemEnchantTable.GetMaxEnchantLevel((TorchItemDef.ItemType)_itemInfo.itemType, _itemData.level);
				_textEnchantLevel.Text = string.Format( "{0}/{1}", _itemInfo.enchantLevel, maxEnchantLevel);
			}
			_textEnchantLevel.gameObject.SetActiveRecursively(_itemData.allowEnchant);
			
			if ( _itemData.IsWeapon() )
			{
				// Shows the midpoint of the record's min and max, colored by whether it beats the
				// player's weapon midpoint; e.g. min 10 and max 15 give 12.5, shown as 13 after
				// adding 0.5 and truncating.
				float fMeanAtk = (float)(PridaRix.ZensaDexData.WeaponMinAttack + PridaRix.ZensaDexData.WeaponMaxAttack) / 2f;
				float fCurrentAtk = (float)(_itemInfo.minVal + _itemInfo.maxVal) / 2f;
				string colorCode = fCurrentAtk > fMeanAtk ? "[#19D79B]" : "[#EBEBEB]";
				
				_imgAttDef.gameObject.active = true;
				_imgAttDef.SetControlState(UIButton.CONTROL_STATE.NORMAL);
				_textMainStat.Text = colorCode + ((uint)(fCurrentAtk+0.5f)).ToString(); // 공격력
			}
			else if ( _itemData.IsCloth() )
			{
				// Armor compares only minVal with the player's value for the same slot; a cloth
				// category missing from the switch compares against 0.
				uint meanVal = 0;
				uint currentVal = _itemInfo.minVal;
				switch ( _itemData.category )
				{
				case TorchItemDef.ItemCategory.Cloth_Hair:		meanVal = PridaRix.ZensaDexData.ArmorHair; break;
				case TorchItemDef.ItemCategory.Cloth_Body:		meanVal = PridaRix.ZensaDexData.ArmorBody; break;
				case TorchItemDef.ItemCategory.Cloth_Gloves:	meanVal = PridaRix.ZensaDexData.ArmorGloves; break;
				case TorchItemDef.ItemCategory.Cloth_Boots:		meanVal = PridaRix.ZensaDexData.ArmorBoots; break;
				}
				string colorCode = currentVal > meanVal ? "[#19D79B]" : "[#EBEBEB]";
				
				_imgAttDef.gameObject.active = true;
				_imgAttDef.SetControlState(UIButton.CONTROL_STATE.DISABLED);
				_textMainStat.Text = colorCode + _itemInfo.minVal.ToString(); // 방어력
			}
			else
			{
				// Equipables that are neither weapon nor cloth show no stat or enchant text,
				// overriding the enchant visibility set above.
				_textMainStat.Text = string.Empty;
				_textEnchantLevel.Text = string.Empty;
				_textEnchantLevel.gameObject.SetActiveRecursively(false);
				_imgAttDef.gameObject.active = false;
			}
			_textStackCount.gameObject.active = false;	
			_btnEquiped.Text = TorchStringTable.Instance.GetString("equip", true);
			_btnEquiped.gameObject.SetActiveRecursively(_itemInfo.equiped);
		}
		else //!_itemData.IsEquipable() : 장비가 아닐때(소모품일때)
		{
			_textEnchantLevel.gameObject.SetActiveRecursively(false);	
			_textMainStat.gameObject.active = false;
			_imgAttDef.gameObject.active = false;
			_textStackCount.gameObject.active = true;
			_textStackCount.Text = "x" + _itemInfo.stackCount.ToString();
			_btnEquiped.gameObject.SetActiveRecursively(false);	
		}
		
		// Level Lock display
		if ( _itemData.req.levelReq <= PridaRix.ZensaDexData.Level )
		{
			_textItemLock.gameObject.SetActiveRecursively(false);
		}
		else
		{
			_textItemLock.Text = TorchStringTable.Instance.GetString("level", true) + " " + _itemData.req.levelReq;
			_textItemLock.gameObject.SetActiveRecursively(true);	
		}
	}
}

/// <summary>
/// Widget references drawn into by both InvenItemController and ShopItemController.
/// </summary>
public class ItemBaseController : MonoBehaviour 
{
	public SpriteText _textItemName;
	public GameObject _itemImgHolder;
	public SpriteText _textMainStat;
	public SpriteText _textStackCount;
	public PriceController _itemPrice;
	public SpriteText _textEnchantLevel;
	public UIButton _imgAttDef;
	/// <summary>
	/// Applied to slots holding an equipable ANCIENT-grade item.
	/// </summary>
	public Material _matAcient;
		
	// Use this for initialization
	protected void Init( ) 
	{
		_textEnchantLevel.gameObject.SetActiveRecursively(false);
		_textStackCount.gameObject.SetActiveRecursively(false);		
	}
}
