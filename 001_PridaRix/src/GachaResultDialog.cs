/*
 * Plays the opening of a random box after a purchase, then shows what was obtained. Show looks up
 * the received item, picks the box animation material, fills in the texts and the item icon, and
 * leaves only the rolling group visible. OnBtnOpen starts the effect, and Process_Anim switches to
 * the result group once the effect ends, refreshing gold and inventory. The buy-more button hands
 * control back to the caller through the stored callback.
 */
using UnityEngine;
using System.Collections;

public class GachaResultDialog : MonoBehaviour 
{
	public GameObject 		_groupRolling;
	public UIButton 		_btnBoxAnim;
	public UIButton 		_btnOpen;
	public SpriteAnimHandler	_btnOpenEffectAnim;
	public Material			_matRareBoxAnim;
	public Material			_matMagicBoxAnim;
	public Material			_matLegendBoxAnim;
	public Material			_matWeaponBoxAnim;
	public Material			_matClothBoxAnim;

	public GameObject 		_groupResult;
	public SpriteText 		_textTitle;
	public SpriteText 		_textNotice;
	public UIButton 		_btnItem;

	public UIButton 		_btnBuyMore;
	public UIButton 		_btnOK;

	public delegate void OnBuyMore(); 
	/// <summary>
	/// Set by Show and may be null; in that case the buy-more button does nothing.
	/// </summary>
	private OnBuyMore		_callbackBuyMore;

	private TorchItemDef.ItemData   _itemData;
	/// <summary>
	/// Icon created by each Show and destroyed in OnDisable.
	/// </summary>
	private GameObject 	_iconImg;

	private bool 			_isShop;

	void OnDisable()
	{
		if( null != _iconImg )
			Destroy( _iconImg );
	}

	public void Show( string gachaName, TorchItemDef.ItemType gachaItemType, obritia.Shop.ItemInfo shopItem, OnBuyMore callback, bool isShop )
	{
		// The result item comes from shopItem; gachaItemType only picks the box material. If the
		// item type is unknown, the method returns before anything is filled in, positioned or
		// shown.
		_itemData = PridaRix.JDItemTable.GetItemData( (TorchItemDef.ItemType)shopItem.itemType );

		if( null == _itemData )
		{
			TorchLogger.LogError( "cannot find item type - " +  shopItem.itemType );
			return;
		}

		_isShop = isShop;

		// Any box type without its own case uses the magic-box material.
		switch( gachaItemType )
		{
		case TorchItemDef.ItemType.RareRandomBox:
			_btnBoxAnim.SetMaterial( _matRareBoxAnim );
			break;
		case TorchItemDef.ItemType.LegendRandomBox:
			_btnBoxAnim.SetMaterial( _matLegendBoxAnim );
			break;
		case TorchItemDef.ItemType.WeaponRandomBox:
			_btnBoxAnim.SetMaterial( _matWeaponBoxAnim );
			break;
		case TorchItemDef.ItemType.ClothRandomBox:
			_btnBoxAnim.SetMaterial( _matClothBoxAnim );
			break;
		default:
			_btnBoxAnim.SetMaterial( _matMagicBoxAnim );
			break;
		}


		_textTitle.Text = string.Format( TorchStringTable.Instance.GetString("gacha_title_a"), gachaName );




		// Gold results show the stack count as an amount. Other items get the stronger message
		// when their grade is above Normal.
		if( _itemData.category == TorchItemDef.ItemCategory.Gold )
			_textNotice.Text = string.Format( TorchStringTable.Instance.GetString("get_gold_a"), shopItem.stackCount );
		else
		{

			if( _itemData.grade > TorchItemDef.ItemGrade.Normal )
				_textNotice.Text = string.Format( TorchStringTable.Instance.GetString("get_item_good_a"), TorchColorTag.ColoredItemName(_itemData.grade, _itemData.displayName, (uint)shopItem.stackCount )  );
			else
				_textNotice.Text = string.Format( TorchStringTable.Instance.GetString("get_item_a"), TorchColorTag.ColoredItemName(_itemData.grade, _itemData.displayName, (uint)shopItem.stackCount )  );
		}


		if( _isShop )
			_btnBuyMore.Text = TorchStringTable.Instance.GetString("buy_more");
		else
			_btnBuyMore.Text = TorchStringTable.Instance.GetString("open_more");
		_btnOK.Text = TorchStringTable.Instance.GetString("ok");
		_btnOpen.Text = TorchStringTable.Instance.GetString("open");


		_iconImg = InvenMenuController.CreateItemIconObject( _itemData , 1.0f );

		if( null != _iconImg )
		{
			_iconImg.transform.parent = _btnItem.transform;
			_iconImg.transform.localPosition = Vector3.forward * -0.1f;
			_iconImg.transform.localRotation = Quaternion.identity;

		}

		_callbackBuyMore = callback;


		// Placed 2 units ahead of the first UI camera.
		transform.parent = UIManager.instance.uiCameras[0].camera.transform;
		transform.localPosition = Vector3.forward * 2f;
		transform.localRotation = Quaternion.identity;
		UIRootController.ShowLikeModal( transform, true );

		// Starting state: the rolling group is visible, while the open effect and the result group
		// stay hidden until OnBtnOpen.
		_groupRolling.SetActiveRecursively( true );
		_btnOpenEffectAnim.gameObject.SetActiveRecursively( false );
		_groupResult.SetActiveRecursively( false );
	}

	public void Hide()
	{
		UIRootController.ShowLikeModal( transform, false );

	}

	/// <summary>
	/// Hides before invoking the callback; without a callback the popup stays open.
	/// </summary>
	void OnBtnBuyMore()
	{
		if( null != _callbackBuyMore )
		{
			Hide();
			_callbackBuyMore();
		}
	}

	void OnBtnOK()
	{
		Hide();
	}

	void OnBtnOpen()
	{
		_btnOpenEffectAnim.gameObject.SetActiveRecursively( true );
		_btnOpenEffectAnim.StartAnim( 0.5f, false );

		StartCoroutine("Process_Anim");
	}

	/// <summary>
	/// After 0.4 s the effect is sped up to 1.6 and the box and open button hide. The result group
	/// appears only once IsPlaying turns false, which is polled every 0.1 s.
	/// </summary>
	IEnumerator Process_Anim()
	{
		yield return new WaitForSeconds( 0.4f );

		_btnOpenEffectAnim.UpdateAnimSpeed( 1.6f );
		_btnBoxAnim.gameObject.SetActiveRecursively( false );
		_btnOpen.gameObject.SetActiveRecursively( false );

		while( _btnOpenEffectAnim.IsPlaying() )
		{
			yield return new WaitForSeconds( 0.1f );
		}

		_groupRolling.SetActiveRecursively( false );
		_groupResult.SetActiveRecursively( true );

		// Gold and inventory refresh only after the reveal; the inventory refresh is skipped when
		// no inventory controller exists.
		MenuManager.Instance.UpdateUI_Gold();

		if( null != InvenMenuController.Instance )
			InvenMenuController.Instance.RefreshInven();

		// Equipable items above Rare grade are announced in chat with the player's name and the
		// colored item name.
		if( _itemData.grade > TorchItemDef.ItemGrade.Rare && _itemData.IsEquipable() )
		{
			string itemName = TorchColorTag.ColoredItemName( _itemData.grade, "["+_itemData.displayName+"]", 1u );
			string message = string.Format( TorchStringTable.Instance.GetString("gacha_good_item"), "["+PridaRix.ZensaDexData.Name+"]", itemName );
			ShopClient.Instance.SendChatReq( message );
		}

	}
}
