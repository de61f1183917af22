/*
 * Death screen that offers resurrection, paid in gold in multiplayer time attack and in gems
 * otherwise, or lets the player give up. OnEnable hides the pause menu and button, stops any
 * time-attack timer, shows the price and a tip, and lays out the equipable items picked up.
 * OnDisable clears the menu flag, reactivates the pause button and destroys those item entries.
 * Resurrection takes one of three paths: a local offline resurrect, an account-based request
 * through the shop client, or a network request. The last two poll the player's HP and, on
 * timeout, fall back or offer a retry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using obritia.Game;

public class ResurrectMenuController : MonoBehaviour
{
	public SpriteText 	_resurrectQuestion;
	public UIButton		_resurrectNow;
	public UIButton		_giveUp;
	public UIButton		_dropItem;
	public SpriteText	_textGiveUpWarning;
	public SpriteText	_textAddBonusTime;
	public SpriteText	_textTips;
	public PriceController	_price;
	
	/// <summary>
	/// Found by name on enable so that OnDisable can reactivate the same pause button.
	/// </summary>
	private GameObject _pauseBtn;
	
	void Awake()
	{
		gameObject.SetActiveRecursively(false);
		
		_resurrectQuestion.Text = TorchStringTable.Instance.GetString("resurrect_question");
		_giveUp.Text = TorchStringTable.Instance.GetString("give_up");
		_textGiveUpWarning.Text = TorchStringTable.Instance.GetString("give_up_warning");
		_textAddBonusTime.Text = string.Empty;
		_textTips.Text = string.Empty;
	}
	
	void OnEnable()
	{
		JDConfig.Instance._menuPhase = true;
		
		// Reset before showDroppedItems decides whether giving up needs a confirmation.
		pickUpItem = false;
		
		GameObject pauseMenuObj = GameObject.Find( "UI_PauseMenu" );
		if( null != pauseMenuObj )
		{
			PauseMenuController pauseMenu = pauseMenuObj.GetComponent<PauseMenuController>();
			pauseMenu.Hide();
		}
		
		_pauseBtn = GameObject.Find( "UI_PauseBtn" );
		if( null != _pauseBtn )
		{
			_pauseBtn.SetActiveRecursively(false);
		}
		
		if( JDConfig.Instance.IsMultiTimeAttack() )
		{
			_resurrectNow.Text = TorchStringTable.Instance.GetString("resurrect_now");
			_price.SetPrice_Gold( (uint)TimeAttackContext.Instance.ResurrectGold );
		}
		else
		{
			_resurrectNow.Text = TorchStringTable.Instance.GetString("resurrect_now");
			_price.SetPrice_Gem( JDConfig.ResurrectGemPrice );
			
            if( JDConfig.Instance.IsUnlimitTower() )
            {
	            // Unlimited tower resurrects add 30 seconds, matching the AddBonusTime(30.0f) call
	            // in offlineResurrect.
	            _textAddBonusTime.Text = string.Format( TorchStringTable.Instance.GetString("add_bonus_time_a"), 30u );
            }
            else
            {
	            _textAddBonusTime.Text = string.Empty;
            }
		}
		
		if( JDConfig.Instance.IsTimeAttack() )
		{
			TimeAttackContext.Instance.StopTimer();
		}
		
		_textTips.Text = TorchLoadingManager.Instance.GetRandomResurrectTip();
		
		showDroppedItems();
	}
	
	void OnDisable()
	{
		if( null != JDConfig.Instance )
		{
			JDConfig.Instance._menuPhase = false;
		}
		
		if( null != _pauseBtn )
		{
			_pauseBtn.SetActiveRecursively(true);
		}
		
		clearTempObjs();
	}

	/// <summary>
	/// Item entries spawned for the current showing and cleared on disable. Entries that are
	/// already null are skipped when destroying.
	/// </summary>
	List<GameObject> _tempObjs = new List<GameObject>();
	
	void clearTempObjs()
	{
		foreach( GameObject obj in _tempObjs )
		{
			if( null != obj )
			{
				Destroy(obj);
			}
		}
		
		_tempObjs.Clear();
	}
	
	/// <summary>
	/// True when the run's item list is not empty, which makes OnGiveUp ask for confirmation.
	/// </summary>
	bool pickUpItem = false;
	void showDroppedItems()
	{
		_dropItem.gameObject.SetActiveRecursively(false);
		
		TorchPCLocalController pc = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
		// With no items, the warning and the template stay hidden and pickUpItem stays false.
		if( pc._gameResult.itemList.Count == 0 )
		{
			_textGiveUpWarning.gameObject.SetActiveRecursively(false);
			_dropItem.gameObject.SetActiveRecursively(false);
			return;
		}
		
		pickUpItem = true;
		
		_textGiveUpWarning.gameObject.SetActiveRecursively(true);
		
		Vector3 basicPos = _dropItem.transform.localPosition;
		basicPos.z = 0;
		int count = 0;
		foreach( obritia.Game.JDSaveData_v1.PerItemInfo itemInfo in pc._gameResult.itemList )
		{
			TorchItemDef.ItemData itemData = PridaRix.JDItemTable.GetItemData((TorchItemDef.ItemType)itemInfo.itemType);
			if( null == itemData )
			{
				TorchLogger.LogError("[ERROR] cannot find item data - " + itemInfo.itemType);
				continue;
			}
			
			// Only equipable items get an entry, but pickUpItem is already true for any item.
			if( itemData.IsEquipable() == false ) continue;
				
			// Entries are cloned from the hidden _dropItem template and spaced by its width plus
			// 20 along x.
			basicPos.x = (_dropItem.width + 20.0f) * count;
			basicPos.z = -0.1f;

			GameObject item = Instantiate(_dropItem.gameObject) as GameObject;
			item.transform.parent = transform;
			item.transform.localRotation = Quaternion.identity;
			item.transform.localPosition = basicPos;
			item.GetComponent<UIButton>().Text = TorchColorTag.ColoredItemName(itemData.grade, itemData.displayName, 1);
			
			GameObject iconObj = InvenMenuController.CreateItemIconObject(itemData);
			if( null != iconObj )
			{
				iconObj.transform.parent = item.transform;
				iconObj.transform.localPosition = Vector3.forward * -0.1f;
				iconObj.transform.localRotation = Quaternion.identity;
			}
			
			_tempObjs.Add(item);
			
			count++;
		}
		
		// Shifts every entry left by half the row's span to center the row on x = 0. For example,
		// three entries 100 wide sit at 0, 120 and 240, half is 120, and they end at -120, 0 and
		// 120.
		float half = (count - 1) * (_dropItem.width + 20.0f) / 2.0f;
		foreach( GameObject obj in _tempObjs )
		{
			basicPos = obj.transform.localPosition;
			basicPos.x -= half;
			obj.transform.localPosition = basicPos;
		}
	}
	
	void OnResurrectNow()
	{
		TorchLogger.Log("OnResurrectNow");
		
		// Multiplayer time attack needs enough gold and simply returns if short. Other modes open
		// a buy-gem dialog when gems fall short, and otherwise record an offline resurrect
		// purchase.
		if( JDConfig.Instance.IsMultiTimeAttack() )
		{
			if( PridaRix.ZensaDexData.Gold < TimeAttackContext.Instance.ResurrectGold )
			{
				TorchLogger.LogWarning( "Not enough gold" );
				return;
			}
		}
		else
		{
			if( PridaRix.ZensaDexData.Gem < JDConfig.ResurrectGemPrice )
			{
				Object prefObj = Resources.Load("Dialog_BuyGem") as GameObject;
				GameObject obj = Instantiate(prefObj) as GameObject;
				obj.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
				obj.transform.localRotation = Quaternion.identity;
				obj.transform.localPosition = Vector3.forward * 1.0f;
	
				return;
			}
			else
			{
				PridaRix.ZensaDexData.AddOfflinePurchaseRecord_Resurrect();
			}
		}
		
		Transform pcObj = ObjectManager.Instance.GetLocalPC();
		if( null == pcObj )
			return;
		
		TorchPCLocalController pc = pcObj.GetComponent<TorchPCLocalController>();
		if( null == pc )
			return;
		
		
		// Gold is deducted and flushed here, while gems are deducted later in offlineResurrect.
		if( JDConfig.Instance.IsMultiTimeAttack() )
		{
			pc.UpdateGold( (int)-TimeAttackContext.Instance.ResurrectGold );
			PridaRix.ZensaDexData.Flush();
		}
		
		if( Network.Instance._offlineMode )
		{
			if( PridaRix.ZensaDexData.IsAccountBased() )
			{
				StartCoroutine("Process_AccountBasedResurrect", pc);
			}
			else
			{
				offlineResurrect(pc);
			}
		}
		else
		{
			// HP is zeroed so the polling in Process_NetworkResurrect waits for a new HP value.
			pc._currHP = 0;
			
			StartCoroutine("Process_NetworkResurrect", pc);
		}
	}
	
	void offlineResurrect( TorchPCLocalController pc )
	{
		// Gold modes already paid in OnResurrectNow, so only the other modes pay gems here.
		if( !JDConfig.Instance.IsMultiTimeAttack() )
			pc.UpdateGem( -(int)JDConfig.ResurrectGemPrice );
		PridaRix.ZensaDexData.Flush();
		
		TorchItemQuestHelper.UpdateItemQuest(TorchItemQuestHelper._resurrectExecuter);
	
		gameObject.SetActiveRecursively(false);
		
		pc.StopResurrectUI();
		
		// Unlimited tower gets 30 bonus seconds, and other time-attack modes resume the timer
		// stopped in OnEnable.
		if( JDConfig.Instance.IsUnlimitTower() )
		{
			TimeAttackContext.Instance.AddBonusTime( 30.0f );
		}else if( JDConfig.Instance.IsTimeAttack() )
		{
			TimeAttackContext.Instance.ResumeTimer();
		}
		
		pc.Resurrect((int)pc._MaxHP, (int)pc._MaxMana);
	}
	
	IEnumerator Process_NetworkResurrect( TorchPCLocalController pc )
	{
		// If the request can't be sent, the socket is closed and the account-based or offline path
		// takes over.
		if( !Network.Instance.SendResurrectReq(ObjectManager.Instance.GetLocalPCObjectId()) )
		{
			Network.Instance.GetSocket().Close();
			
			if( PridaRix.ZensaDexData.IsAccountBased() )
			{
				StartCoroutine("Process_AccountBasedResurrect", pc);
			}
			else
			{
				offlineResurrect(pc);
			}
			
			yield break;
		}
		
		TorchSpinner.Instance.ShowSpinner(true);
		
		// Polls up to 100 times at 0.1-second intervals, about 10 seconds in total, for HP to rise
		// above 1.
		int count = 100;
		for( int i = 0; i < count; i++ )
		{
			if( pc._currHP > 1 )
				break;
			
			yield return new WaitForSeconds(0.1f);
		}
		
		// On timeout, the socket is closed and the resurrect finishes through the account-based or
		// offline path. The account-based branch returns here before hiding the spinner, because
		// that coroutine turns the spinner off itself.
		if( pc._currHP < 1 )
		{
			Network.Instance.GetSocket().Close();

			if( PridaRix.ZensaDexData.IsAccountBased() )
			{
				StartCoroutine("Process_AccountBasedResurrect", pc);
				yield break;
			}
			else
			{
				offlineResurrect(pc);
			}
		}
		
		TorchSpinner.Instance.ShowSpinner(false);
		
		pc.StopResurrectUI();
	}
	
	void showRetryPopup()
	{
		ModalDialogController dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform);
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("resurrect");
		dialog._textMessage.Text = TorchStringTable.Instance.GetString("network_error");
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("retry");
		dialog._btnCancel.Text = TorchStringTable.Instance.GetString("cancel");
		dialog._callbackOK = OnRetrySendResult;
		dialog.Show(true);
	}
	
	void OnRetrySendResult( ModalDialogController dialog )
	{
		// A retry uses the account-based path while offline and the network request otherwise.
		if( Network.Instance._offlineMode && PridaRix.ZensaDexData.IsAccountBased() )
		{
			StartCoroutine("Process_AccountBasedResurrect", ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>());
		}
		else
		{
			StartCoroutine("Process_NetworkResurrect", ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>());
		}
	}

	IEnumerator Process_AccountBasedResurrect( TorchPCLocalController pc )
	{
		TorchSpinner.Instance.ShowSpinner(true);
		
		int count = 0;
		
		// If the first request fails, this reconnects and waits up to about 10 seconds for
		// connection and login before resending. A failed resend, or another 10-second wait
		// without HP reaching 1, hides the spinner and shows the retry popup.
		if( !ShopClient.Instance.SendResurrectReq() )
		{
			ShopClient.Instance.Reconnect();
			
			while( !ShopClient.Instance.IsConnected() || !ShopClient.Instance.IsLogined() )
			{
				yield return new WaitForSeconds(0.1f);
			
				count++;
				if( count > 100 )
				{
					TorchSpinner.Instance.ShowSpinner(false);
					showRetryPopup();
					yield break;
				}
			}
			
			if( !ShopClient.Instance.SendResurrectReq() )
			{
				TorchSpinner.Instance.ShowSpinner(false);
				showRetryPopup();
				yield break;
			}
		}
		
		count = 0;
		while( pc._currHP < 1 )
		{
			yield return new WaitForSeconds(0.1f);
			
			count++;
			if( count > 100 )
			{
				TorchSpinner.Instance.ShowSpinner(false);
				showRetryPopup();
				yield break;
			}
		}
		
		TorchSpinner.Instance.ShowSpinner(false);
		
		pc.StopResurrectUI();
	}

	void OnBtnRetry()
	{
		MenuManager.RetryGameScene();
	}
	
	void OnGiveUp()
	{
		// Asks for confirmation with an item-loss warning only when items were picked up in this
		// run.
		if( true == pickUpItem )
		{
			ModalDialogController dialog = UIRootController.CreateSimpleModalDialog();
			dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
			dialog._textMessage.Text = TorchStringTable.Instance.GetString("warn_item_loss");
			dialog._btnOK.Text = TorchStringTable.Instance.GetString("yes");
			dialog._btnCancel.Text = TorchStringTable.Instance.GetString("no");
			
			dialog._callbackOK = OnReallyGiveUp;
			dialog.Show( true );
		}
		else
		{
			OnReallyGiveUp( null );
		}
	}
	
	void OnReallyGiveUp( ModalDialogController dialog )
	{
		TorchLogger.Log("OnGiveUp");
	
		StartCoroutine("Process_GiveUp");
	}
	
	IEnumerator Process_GiveUp()
	{
		// Hides the children and the button, queues a red fail title for 2 seconds, then waits 2.5
		// seconds before returning to the unlimited tower or shop menu.
		UnityUtil.ShowChildren(transform, false);
		
		GetComponent<UIButton>().Hide(true);
		
		TorchTitleMessage.Instance.Queue(TorchStringTable.Instance.GetString("fail"),
			TorchTitleMessage.BackColor.e_Red, 2.0f, false);
		
		yield return new WaitForSeconds(2.5f);
		
		if( JDConfig.Instance.IsUnlimitTower() )
		{
			MenuManager.BackToMainMenu("unlimitedtower");
		}
		else
		{
			MenuManager.BackToMainMenu("shop");
		}
	}
}
