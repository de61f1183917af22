/*
 * Shows a reward as an item icon next to a count on this object's SpriteText. SetReward replaces
 * any previous icon with a new one for the item type. For gold, gem, BP and ancient piece it swaps
 * in a configured material and size, then writes the stack count. refreshUI then activates
 * everything and, when _alignCenter is set, moves the icon to the left of the centred text.
 */
using UnityEngine;
using PridaRix;

public class RewardController : MonoBehaviour
{
    public Material _matGold;
    public Material _matGem;
    public Material _matBP;
    public Material _matPiece;

    public bool _alignCenter = true;
    public Vector3 _localImgPos = new Vector3(-35.0f, 0.25f, -0.1f);
    public Vector2 _imgSize = new Vector2(70.0f, 70.0f);

    void Awake()
    {
        // The count label is the SpriteText on this same object; it is fetched once here and used
        // by every later SetReward.
        _textPrice = transform.GetComponent<SpriteText>();
    }

    public void SetReward(uint itemType, uint stackCount)
    {
        // The previous icon is destroyed first, so repeated calls don't stack icons.
        if(null != _imgUnit)
        {
            Destroy(_imgUnit.gameObject);
            _imgUnit = null;
        }

        _itemData = JDItemTable.GetItemData((TorchItemDef.ItemType)itemType);

        if(null != _itemData)
        {
            GameObject icon = InvenMenuController.CreateItemIconObject(_itemData, 0.4f);
            icon.transform.parent = transform;
            icon.transform.localPosition = _localImgPos;
            icon.transform.localRotation = Quaternion.identity;
            _imgUnit = icon.GetComponent<UIButton>();

            // Each override applies only when its material is assigned; otherwise the icon keeps
            // the look CreateItemIconObject gave it.
            if(null != _matGold && itemType == (uint)TorchItemDef.ItemType.Gold)
            {
                _imgUnit.SetMaterial(_matGold);
                _imgUnit.SetSize(_imgSize.x, _imgSize.y);
            }

            else if(null != _matGem && itemType == (uint)TorchItemDef.ItemType.Gem)
            {
                _imgUnit.SetMaterial(_matGem);
                _imgUnit.SetSize(_imgSize.x, _imgSize.y);
            }

            else if(null != _matBP && itemType == (uint)TorchItemDef.ItemType.BP)
            {
                _imgUnit.SetMaterial(_matBP);
                _imgUnit.SetSize(_imgSize.x, _imgSize.y);
            }

            else if(null != _matPiece && itemType == (uint)TorchItemDef.ItemType.AncientPiece)
            {
                _imgUnit.SetMaterial(_matPiece);
                _imgUnit.SetSize(_imgSize.x, _imgSize.y);
            }
        }

        // The count is set even when the item type is unknown, in which case no icon is shown.
        _stackCount = stackCount;
        _textPrice.Text = stackCount.ToString();
        
        refreshUI();
    }

    public TorchItemDef.ItemType GetItemType()
    {
        // _itemData is null if the last SetReward found no item data for its type.
        return _itemData.id;
    }

    public uint GetStackCount()
    {
        return _stackCount;
    }

    void Update()
    {
    }

    private void refreshUI()
    {
        if(false == gameObject.active)
        {
            gameObject.SetActiveRecursively(true);
        }

        if(_alignCenter)
        {
            float iconPos = _textPrice.GetWidth(_textPrice.Text);
            // With centring on, this replaces the _localImgPos placement: a count 30 units wide
            // puts the icon at x = -20.
            if(null != _imgUnit) _imgUnit.transform.localPosition = Vector3.left * (iconPos / 2 + 5);
            
            _textPrice.SetAlignment(SpriteText.Alignment_Type.Center);
            _textPrice.SetAnchor(SpriteText.Anchor_Pos.Middle_Center);
            
            if(null != _imgUnit) _imgUnit.SetAnchor(SpriteRoot.ANCHOR_METHOD.MIDDLE_RIGHT);
        }

        if(null != _imgUnit) _imgUnit.gameObject.SetActiveRecursively(true);
    }

    private TorchItemDef.ItemData _itemData;
    private uint _stackCount;
    private SpriteText _textPrice;
    private UIButton _imgUnit;
}
