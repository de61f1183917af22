/*
 * Popup that stores the given product and shows itself; the cancel handler hides it again by
 * deactivating the whole object tree.
 */
using UnityEngine;
using obritia.Shop;
using PridaRix;

public class RandomBoxDetailPopupDialog : MonoBehaviour
{
    public SpriteText _textTitle;
    public SpriteText _textSummaryTitle;
    public SpriteText _textSummary;

    private ProductInfo _product;
    
    public void Show(ProductInfo product)
    {
        _product = product;        
        
        gameObject.SetActiveRecursively(true);
    }
    
    private void OnBtnBuy()
    {
    }
    
    private void OnBtnCancel()
    {
        gameObject.SetActiveRecursively(false);
    }
}
