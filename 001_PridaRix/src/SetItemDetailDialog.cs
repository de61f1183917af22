/*
 * Shows the items in a set product: Init attaches the dialog to the inventory menu, opens it as a
 * modal and registers it as the top-most control, then setupUI fills the slots. setupUI hides
 * every slot, centers one slot per item in a row, and gives each known item an icon, a lens button
 * for details and a colored name with its stack count. The dialog title takes the product name in
 * the first item's grade color. Closing unregisters the top-most control and destroys the dialog.
 * _itemObjs needs at least as many slots as the product has items.
 */
using UnityEngine;
using PridaRix;
using obritia.Shop;

public class SetItemDetailDialog : MonoBehaviour
{
    public SpriteText       _textTitle;
    public GameObject[]     _itemObjs;

    private ProductInfo     _productInfo;
	
	// Public -------------------------------------------------------

	public void Init(ProductInfo productInfo)
	{
		// A null or empty product returns before anything is shown or set up.
		if(productInfo == null || productInfo.items.Count == 0)
			return;

        _productInfo = productInfo;
		
		transform.parent         = InvenMenuController.Instance.transform;
        // A z of -1 places the dialog in front of the inventory menu.
        transform.localPosition  = Vector3.forward * -1.0f;
        transform.localRotation  = Quaternion.identity;
		
		UIRootController.ShowLikeModal(transform, true);
        UIManager.instance.SetTopMostCtrl(
            transform,
            new UIManager.OnTopMostCtrlChanged(OnClickBackButton));

        setupUI();
	}
    
    // Private --------------------------------------------------------

    private void OnClickBackButton(Transform topMostCtrl)
    {
        // The callback gets whichever control is top-most, so the dialog closes only when it is
        // the one on top.
        if( this.transform == topMostCtrl )
        {
            OnBtnClose();
        }
    }

    private void setupUI()
    {
        // Distance between the centers of neighbouring slots.
        float width = 134.0f;

        for( int i = 0; i < _itemObjs.Length; ++i )
        {
            // Hiding every slot first leaves the slots past the item count hidden.
            _itemObjs[i].gameObject.SetActiveRecursively(false);
        }

        //  가운데 정렬
        for( int i = 0; i < _productInfo.items.Count; ++i )
        {
            _itemObjs[i].gameObject.SetActiveRecursively(true);

            if( i == 0 )
            {
                float y = _itemObjs[0].transform.localPosition.y;
                // The row is centered on x = 0: the first slot goes to -width*(n-1)/2, so 3 items
                // give x = -134, 0, 134. Slot 0 keeps its own y, and its z becomes 0.
                _itemObjs[i].transform.localPosition   = Vector3.left * (width / 2) * (_productInfo.items.Count - 1);
                _itemObjs[i].transform.localPosition  += Vector3.up * y;
            }
            else
            {
                // Each later slot sits one width to the right of the previous one and inherits its
                // y and z.
                _itemObjs[i].transform.localPosition   = _itemObjs[i-1].transform.localPosition + Vector3.right * width;
            }
        }

        //  아이템 셋팅
        for( int i = 0; i < _productInfo.items.Count; ++i )
        {
            // If the lookup returns null, the slot stays visible but gets no icon, no detail
            // button and no name; for the first item the title is also left unset.
            TorchItemDef.ItemData itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)_productInfo.items[i].itemType);
            if( itemData != null )
            {
                //  아이템 아이콘 생성 & 셋팅
                GameObject iconObj         = InvenMenuController.CreateItemIconObject(itemData, 1.0f);
                iconObj.transform.parent         = _itemObjs[i].transform;
                // The small negative z draws the icon in front of its slot.
                iconObj.transform.localPosition  = Vector3.forward * -0.1f;
                iconObj.transform.localRotation  = Quaternion.identity;
                // OnDetailItem finds the icon by this name.
                iconObj.name        = "icon";
            }

            if( itemData == null )
                continue;

            //  돋보기 버튼 이벤트 설정
            Transform obj         = UnityUtil.FindChild(_itemObjs[i].transform, "lens_mark");
            UIButton  detailBtn   = obj.GetComponent<UIButton>();

            detailBtn.SetInputDelegate(OnDetailItem);
            // The button carries the item data so the shared handler knows which item was tapped.
            detailBtn.Data  = itemData;

            //  아이템 텍스트 설정
            bool isCoinOrGold   = itemData.IsGemGoldBP();

            _itemObjs[i].GetComponent<UIButton>().Text    = TorchColorTag.ColoredItemName(
                                                                itemData.grade, 
                                                                itemData.displayName,
                                                                _productInfo.items[i].stackCount, 
                                                                isCoinOrGold);

            if( i == 0 )
            {
                // Title uses the first item's grade color with the product's name and a count of
                // 1.
                _textTitle.Text     = TorchColorTag.ColoredItemName(itemData.grade, _productInfo.name, 1, false);
            }
        }
    }

    private void OnDetailItem(ref POINTER_INFO ptr)
    {
        // Only taps open the detail popup.
        if( ptr.evt != POINTER_INFO.INPUT_EVENT.TAP )
            return;

        UIButton            btn  = (UIButton)ptr.targetObj;
        // The icon is a sibling of the lens button under the same slot.
        Transform           icon = UnityUtil.FindChild(btn.transform.parent, "icon");           
        TorchItemDef.ItemData data = (TorchItemDef.ItemData)btn.Data;

        //  디테일 창 표시
        InvenMenuController.Instance.ShowItemDetailPopup(data.id, icon.gameObject);
    }

    private void OnBtnClose()
    {
        // Unregistering comes before Destroy so the back button is no longer routed to this
        // dialog.
        UIManager.instance.RemoveTopMostCtrl(transform);

        Destroy(this.gameObject);
    }
}
