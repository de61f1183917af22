/*
 * Offers to buy gems when the player has too few. Awake fills the texts and looks the product up
 * in both the shop server client and the in-app purchase manager, and hides the dialog if either
 * lookup fails. Yes hands off to a coroutine that sends the buy request and, after a failed send
 * or a timeout, reconnects and retries once. An answer asking for a store credit code starts the
 * platform purchase; No destroys the dialog. Shop failures end with a one-button notice dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NotEnoughGemBuyDialog : MonoBehaviour {
	public	SpriteText	_title;
	public	SpriteText	_desc;
	public	SpriteText	_yes;
	public	SpriteText	_no;
	
	public	SpriteText	_gemName;
	public	SpriteText	_gemPrice;
	
	obritia.Shop.ProductInfo		_product;
	obritia.Shop.ProductBuyAns		_ans;
	
	/// <summary>
	/// The same id is used for both lookups and for the purchase transaction.
	/// </summary>
	string						_productId	= "daaf_7gem";
	
	void Awake () {
		_title.Text			= TorchStringTable.Instance.GetString("notice", true);
		_desc.Text			= TorchStringTable.Instance.GetString("not_enough_gem", true) + " " + TorchStringTable.Instance.GetString("q_goto_shop", true);
		_yes.Text			= TorchStringTable.Instance.GetString("yes", true);
		_no.Text			= TorchStringTable.Instance.GetString("no", true);
		
		_product			= ShopClient.Instance.GetCashProduct(_productId);
		if (_product == null) {
			this.gameObject.SetActiveRecursively(false);
			return;
		}
		
		IAPManager.Product	product		= IAPManager.Instance.GetProduct(_productId);
		if (product == null) {
			this.gameObject.SetActiveRecursively(false);
			return;
		}
		
		// The shown price is the dollar price minus one cent with two decimals, so a price of 1
		// becomes "$0.99".
		_gemPrice.Text		= "$" + ((float)_product.dollarPrice - 0.01f).ToString("0.00");
		
		
		TorchItemDef.ItemData	itemData	= PridaRix.JDItemTable.GetItemData(TorchItemDef.ItemType.Gem);
		_gemName.Text		= TorchColorTag.ColoredItemName(itemData.grade, itemData.displayName, 7, true);
		
		// While the dialog is shown, the back button acts like No.
		UIManager.instance.SetTopMostCtrl(this.transform, OnClickBackButton);
	}//End of Awake()
	
	void	OnClickBackButton( Transform topMostCtrl ) {
		if (this.transform == topMostCtrl)
			OnBtnNo();		
	}//End of OnClickBackButton()
	
	void	showShopDisconnectedNotice() {
		ModalDialogController	dialog	= UIRootController.CreateSimpleModalDialog(null, 0.5f);
		dialog._btnBackground.Text	= TorchStringTable.Instance.GetString("notice", true);
		dialog._textMessage.Text	= TorchStringTable.Instance.GetString("shop_disconnected", true);
		dialog._btnOK.Text			= TorchStringTable.Instance.GetString("ok", true);	
		// OK only, so ModalDialogController centres the OK button and hides Cancel.
		dialog._flag				= ModalDialogController.MB_OK;
		dialog.Show(true);
	}//End of showShopDisconnectedNotice()
	
	void OnBtnYes () {
		// The dialog stops being modal but stays active so its coroutine can run; on this path it
		// is deactivated at the end, not destroyed.
		UIRootController.ShowLikeModal(this.transform, false);
		UIManager.instance.RemoveTopMostCtrl(this.transform);
		
		TorchSpinner.Instance.ShowSpinner(true);
		
		this.gameObject.active = true;
		this.StartCoroutine("Process_SendProductBuyReq");
	}//End of OnBtnYes()
	
	void OnBtnNo () {
		UIRootController.ShowLikeModal(this.transform, false);
		UIManager.instance.RemoveTopMostCtrl(this.transform);
		
		Destroy(this.gameObject);
	}//End of OnBtnNo()

	IEnumerator Process_SendProductBuyReq() {
		_ans = null;
		
		bool	needReconnect	= false;
		
		// The first attempt waits up to 6 × 0.5 s, about 3 s, for OnProductBuyAns to fill _ans.
		if (ShopClient.Instance.SendProductBuyReq(_product.productCode, OnProductBuyAns)) {
			
			int	sec	= 0;
			
			while (_ans == null) {
				yield return new WaitForSeconds(0.5f);
				if (++sec >= 6) {
					needReconnect	= true;
					break;
				}
			}
		}
		else
			needReconnect	= true;
		
		if (needReconnect) {
			ShopClient.Instance.Reconnect();
			
			int	sec	= 0;
			
			// Reconnecting gets up to 10 × 0.5 s, about 5 s, to become connected and logged in.
			while (!ShopClient.Instance.IsConnected()	|| !ShopClient.Instance.IsLogined()) {
				yield return new WaitForSeconds(0.5f);
				if (++sec >= 10) {
					//fail
					showShopDisconnectedNotice();
					
					TorchSpinner.Instance.ShowSpinner(false);
					this.gameObject.active = false;
					yield break;
				}
			}
			
			// Cleared before resending so that only an answer to the new request ends the wait.
			_ans	= null;
			
			if (!ShopClient.Instance.SendProductBuyReq(_product.productCode, OnProductBuyAns)) {
				//fail
				showShopDisconnectedNotice();
					
				TorchSpinner.Instance.ShowSpinner(false);
				this.gameObject.active = false;
				yield break;
			}
		}
		
		// Waits up to 5 s more; if the first answer has already arrived, the loop does not run.
		int	secWait	= 0;
		
		while (_ans == null) {
			yield return new WaitForSeconds(0.5f);
			if (++secWait >= 10) {
				showShopDisconnectedNotice();
				
				TorchSpinner.Instance.ShowSpinner(false);
				
				this.gameObject.active = false;
				yield break;
			}
		}
		
		// Only this error code starts the store purchase and leaves the spinner on; any other
		// answer just hides the spinner.
		if (_ans.errorCode == obritia.Shop.ProductBuyAns.Error.GOOGLE_CREDIT_CODE_NEEDED) {
			//start Google In App Billing
			IAPManager.Instance.StartPurchaseTransaction(_productId, _ans.trid.ToString(), _product.name);
		}
		else {
			TorchSpinner.Instance.ShowSpinner(false);
		}
		
		this.gameObject.active = false;
	}//End of Process_SendProductBuyReq()
	
	void	OnProductBuyAns(obritia.Shop.ProductBuyAns ans) {
		TorchLogger.Log("[GemBuyDialog] OnProuctBuyAns");
		// Called from the shop client; the coroutine polls _ans to see the answer.
		_ans	= ans;
	}//End of OnProductBuyAns()
}//End of NotEnoughGemBuyDialog
