/*
 * Shows a price label with a currency icon beside it. Each SetPrice_ method records the price kind
 * and amount, writes the label text, then calls refreshUI. refreshUI finds the child icon
 * "img_unit" once and caches it, hides it for cash prices, and otherwise positions it and picks
 * its look: a separate material for pieces, or a button control state for gold, gem and BP.
 */
using UnityEngine;
using obritia.Shop;

public class PriceController : MonoBehaviour
{
    public SpriteText _textPrice;
    public bool _alignCenter = true;

    public Material _pieceMat;
    private Material _goldGemBpMat;
    private UIButton _imgUnit;

    void Awake()
    {
    }

    public void SetPrice_Gold(uint price)
    {
        _type = PriceType.e_Gold;
        _price = price;
        _textPrice.Text = price.ToString();

        refreshUI();
    }
    
    public void SetPrice_Gem(uint price)
    {
        _type = PriceType.e_Gem;
        _price = price;
        _textPrice.Text = price.ToString();

        refreshUI();
    }
    
    public void SetPrice_BP(uint price)
    {
        _type = PriceType.e_BP;
        _price = price;
        _textPrice.Text = price.ToString();
        
        refreshUI();
    }
    
    /// <summary>
    /// _price is not touched here, so GetPrice still returns the amount from the last numeric
    /// setter.
    /// </summary>
    public void SetPrice_Cash(string price)
    {
        _type = PriceType.e_Cash;
        _cashPrice = price;
        _textPrice.Text = price;       
    
        refreshUI();
    }

    public void SetPrice_Piece(uint price)
    {
        _type = PriceType.e_Piece;
        _price = price;
        _textPrice.Text = price.ToString();
        
        refreshUI();
    }
    
    public uint GetPrice()
    {
        return _price;
    }
    
    public string GetCashPrice()
    {
        return _cashPrice;
    }
    
    public PriceType GetPriceType()
    {
        return _type;
    }

    void Update()
    {
    }

    private void refreshUI()
    {
        // Activates the object first, so calling a setter on a hidden price shows it.
        if (false == gameObject.active)
        {
            gameObject.SetActiveRecursively(true);
        }

        if (null == _imgUnit)
        {
            _imgUnit = UnityUtil.FindChild(transform, "img_unit").GetComponent<UIButton>();
        }

        if(_type == PriceType.e_Cash)
        {
            _imgUnit.gameObject.SetActiveRecursively(false);
        }
        else
        {
            if(_alignCenter)
            {
                // Places the icon half the text width plus 5 units left of centre: for a label 40
                // units wide, the icon sits at x = -25.
                float iconPos = _textPrice.GetWidth(_textPrice.Text);
                _imgUnit.transform.localPosition = Vector3.left * (iconPos / 2 + 5);
        
                _textPrice.SetAlignment(SpriteText.Alignment_Type.Center);
                _textPrice.SetAnchor(SpriteText.Anchor_Pos.Middle_Center);
                
                _imgUnit.SetAnchor(SpriteRoot.ANCHOR_METHOD.MIDDLE_RIGHT);
            }

            if(_type == PriceType.e_Piece)
            {
                // Saves the current icon material before the first switch to the piece material,
                // so a later gold, gem or BP price can restore it.
                if(_imgUnit.renderer.sharedMaterial != _pieceMat)
                {
                    _goldGemBpMat = _imgUnit.renderer.sharedMaterial;
                }
                _imgUnit.SetMaterial(_pieceMat);
                _imgUnit.gameObject.SetActiveRecursively(true);
            }
            else
            {
                if(null != _goldGemBpMat)
                {
                    _imgUnit.SetMaterial(_goldGemBpMat);
                }

                _imgUnit.gameObject.SetActiveRecursively(true);
                // The cast relies on e_Gold, e_Gem and e_BP being 0, 1 and 2, which select the
                // matching button states.
                _imgUnit.SetControlState((UIButton.CONTROL_STATE)_type);
            }
        }
    }
 
//------------------------------------------------------------
    
    public enum PriceType
    {
        /// <summary>
        /// Order matters: refreshUI casts these values to UIButton.CONTROL_STATE, so reordering the
        /// first three changes which icon state is shown.
        /// </summary>
        e_Gold,
        e_Gem,
        e_BP,
        e_Piece,
        e_Cash
    }
    
    private PriceType _type;
    private uint _price;
    private string _cashPrice;
}
