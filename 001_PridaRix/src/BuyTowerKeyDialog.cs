/*
 * Shows a modal prompt to buy a tower key. Awake fills in the title, a limit message and the gem
 * price. Show registers the dialog as the top-most control, so the back button routes to cancel.
 * Either button disables itself, hides the dialog, runs the matching callback with this dialog so
 * the caller can read Data, and then destroys the object.
 */
using UnityEngine;
using obritia.Game;


public class BuyTowerKeyDialog : MonoBehaviour
{
	public UIButton _btnBackground = null;
	public UIButton _btnOK = null;
	public UIButton _btnCancel = null;
	public SpriteText _textMessage = null;
	public PriceController _price = null;

	public OnOK		_callbackOK;
	public OnCancel	_callbackCancel;
	
	public object Data;

	public delegate void OnOK(BuyTowerKeyDialog dialog);
	public delegate void OnCancel(BuyTowerKeyDialog dialog);

	void Awake()
	{
		_btnBackground.Text = TorchStringTable.Instance.GetString("notice");
		_textMessage.Text = string.Format(
			TorchStringTable.Instance.GetString("tower_try_count_limit_error"),
			5u,
			10u
			);
		_btnOK.Text = TorchStringTable.Instance.GetString("buy");
		_btnCancel.Text = TorchStringTable.Instance.GetString("close");
		_price.SetPrice_Gem(JDConfig.TowerKeyPriceGem);
	}

	void OnEnable()
	{
	}


	void OnDisable()
	{
	}


	void Hide()
	{
		Show(false);
	}


	public void Show( bool isShow )
	{
		UIRootController.ShowLikeModal(transform, isShow);
		
		if ( isShow )
		{
			UIManager.instance.SetTopMostCtrl(transform, OnClickBackButton);
		}
		else
		{
			UIManager.instance.RemoveTopMostCtrl(transform);
		}
	}

	void OnClickBackButton(Transform topMostCtrl)
	{
		// The back button reports whichever control is top-most, so the dialog acts only when it
		// is that control and a dialog beneath it never cancels.
		if (transform == topMostCtrl)
			OnBtnCancel();
	}

	void OnBtnOK ()
	{
		_btnOK.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		Hide();

		if (_callbackOK != null)
			_callbackOK(this);

		DestroyObject(gameObject);
	}

	void OnBtnCancel ()
	{
		_btnCancel.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		Hide();

		if (_callbackCancel != null)
			_callbackCancel(this);

		DestroyObject(gameObject);
	}
}
