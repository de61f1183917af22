/*
 * Shows or hides a lens mark on a shop list entry each frame while it is active, and routes a
 * click on it to the shop detail view.
 */
using UnityEngine;
using PridaRix;
using TorchItemDef;
using obritia.Shop;

public class ShopItemShowLensMark : UnityEngine.MonoBehaviour 
{
	public UIListItemContainer _item;

	private void Awake() 
	{
		// The button calls OnDetail by its method name, so that name must stay in sync.
		UIButton newBt = GetComponent<UIButton>();
		newBt.scriptWithMethodToInvoke = this;
		newBt.methodToInvoke = "OnDetail";
	}
	
	public void ShowLensMark()
	{
		if( null == gameObject ) return;
		
		if( !InvenMenuController.Instance.ShopMode ){
			if( gameObject.active )
				gameObject.SetActiveRecursively(false);
			return;
		}
		
		bool isActive = false;
		ProductInfo item = (ProductInfo)_item.Data;
		if( null == item ){
			if( gameObject.active )
				gameObject.SetActiveRecursively(false);
			return;
		}
		
		// A single-item product shows the mark only for equipable categories; any other item
		// count, zero included, shows it.
		if( 1 == item.items.Count ){
			ItemData itemData = JDItemTable.GetItemData((ItemType)item.items[0].itemType);
			if( null == itemData ){
				if( gameObject.active )
					gameObject.SetActiveRecursively(false);
				return;
			}
			isActive = ItemData.IsEquipable(itemData.category);
		}else{
			isActive = true;
		}			

		if( isActive != gameObject.active )
			gameObject.SetActiveRecursively(isActive);
	}
	
    void Start()
    {

    }

	void Update() 
	{
		ShowLensMark();
	}
	
	void OnDetail()
	{ 
		InvenMenuController.Instance.OnShopDetailItem(_item);				
	}

}
