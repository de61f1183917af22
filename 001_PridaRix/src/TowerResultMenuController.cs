/*
 * Drives the screen shown after a tower level is cleared. Each time it is enabled it scores the
 * level from its number and the remaining time and tries to send that score to the server. It then
 * either waits for the server's reward notice or grants gold locally. Next and Exit go on only
 * once the result has been sent; until then they run a coroutine that reconnects, logs in and
 * resends. A static event level, set from the server's answer, makes Next enter a networked event
 * room in place of the plain next level.
 */
using UnityEngine;
using System.Collections;

using obritia.Game;


public class TowerResultMenuController : MonoBehaviour
{
	public UIButton		_btnTitle;
	public UIButton		_btnNext;
	public UIButton		_btnGiveUp;
	public SpriteText	_textRestTime;
	public SpriteText	_textReward;
	public UIButton		_btnReward;

	public GameObject	_eventAnim;
	public Material		_eventBackplate;
	public Material		_eventIconBackplate;

	public Material		_commonBackplate;
	public Material		_commonIconBackplate;

	/// <summary>
	/// True once the score reached the server, from OnEnable or a successful retry; Next and Exit
	/// check it before leaving.
	/// </summary>
	private bool				_sendResultOK	= false;

	private int					_point;

	/// <summary>
	/// True once Process_WaitTowerEndNoti has granted the normal gold after its wait.
	/// </summary>
	private bool				_waitRewardGranted	= false;

	/// <summary>
	/// Static, so it outlives this menu between levels; set by OnTowerResultAns and cleared when
	/// the event level is entered.
	/// </summary>
	private static uint			_eventLevel		= 0;


	/// <summary>
	/// Filled by OnEnterRoom and polled by Process_EnterEventLevel.
	/// </summary>
	private EnterRoomAns		_enterRoomAns;

	private GameObject			_iconObj;

	private static TowerResultMenuController _instance;
	public	static TowerResultMenuController Instance { get { return _instance; } }


	void Awake()
	{
		_instance	= this;

		_btnNext.Text		= TorchStringTable.Instance.GetString( "tower_next_level", true );
		_btnGiveUp.Text		= TorchStringTable.Instance.GetString( "exit", true );
	}

	void OnEnable()
	{
		JDConfig.Instance._menuPhase	= true;

		_btnNext.SetControlState( UIButton.CONTROL_STATE.NORMAL );
		_btnGiveUp.SetControlState( UIButton.CONTROL_STATE.NORMAL );


		_btnTitle.Text		= string.Format( TorchStringTable.Instance.GetString( "tower_clear_a", true ), TimeAttackContext.Instance.TowerLevel );

		int restTime	= (int) ( TimeAttackContext.Instance.GetRestTime() + 0.5f );

		_textRestTime.Text	= TorchStringTable.Instance.GetString( "remain_time", true ) + ": "
		                   	+ string.Format( TorchStringTable.Instance.GetString( "min_sec", true ), restTime/60, restTime%60 );

		_textReward.Text	= TorchStringTable.Instance.GetString( "reward", true );

		// Removes the reward icon left from an earlier showing of this object.
		if ( null != _iconObj )
		{
			_iconObj.SetActiveRecursively( false );
			Destroy( _iconObj );
			_btnReward.Text		= string.Empty;
		}


		//  레벨 * 1000 + 남은시간
		_point			= TimeAttackContext.Instance.TowerLevel * 1000 + Mathf.Min( 999, restTime );

		_sendResultOK	= Network.Instance.SendTowerResultReq( (uint) _point );

		// The reward comes from the server's end notice only when online and the send worked;
		// otherwise gold is granted here at once.
		if ( false == Network.Instance._offlineMode
			 && true == _sendResultOK )
		{
			_eventAnim.SetActiveRecursively( true );

			_btnTitle.SetMaterial( _eventBackplate );
			_btnReward.SetMaterial( _eventIconBackplate );

			// 이벤트 보상은 서버에서 받아오므로, 포인트만 로컬에서 갱신
			PridaRix.ZensaDexData.UpdateTowerLevelScore( TimeAttackContext.Instance.TowerLevel, _point );

			_waitRewardGranted	= false;

			// Started by name so OnTowerEndNoti can stop it when the server's notice arrives.
			StartCoroutine( "Process_WaitTowerEndNoti" );
		}
		else
		{
			_eventAnim.SetActiveRecursively( false );

			_btnTitle.SetMaterial( _commonBackplate );
			_btnReward.SetMaterial( _commonIconBackplate );

			updateGoldBonus();

			PridaRix.ZensaDexData.UpdateTowerLevelScore( TimeAttackContext.Instance.TowerLevel, _point );

			if ( true == PridaRix.ZensaDexData.IsAccountBased() )
				AutoSaveManager.Instance.Show( true );
		}

		// The player's state is reset only when the local player object has the local controller
		// component.
		TorchPCLocalController torchLocalPC	= ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
		if ( null == torchLocalPC )
			return;

		torchLocalPC.ResetPCState();
	}
	
	void updateGoldBonus( bool eventLevel = false )
	{
		uint amount	= 0;
		if ( eventLevel )
		{
			// Event reward: 50 gold per level, so level 9 gives 450.
			amount	= (uint) ( TimeAttackContext.Instance.TowerLevel * 50 );
		}
		else
		{
			int restTime	= (int) ( TimeAttackContext.Instance.GetRestTime() + 0.5f );
			// Normal reward is 100 gold plus one per remaining second: 45 s left gives 100 * 145 /
			// 100 = 145. Every fifth level doubles it, so level 10 with 45 s left gives 290.
			amount			= (uint) ( 100.0f * ( 100 + restTime ) / 100 );

			if ( 0 == TimeAttackContext.Instance.TowerLevel % 5 )
				amount		*= 2;
		}

		showRewardIconAndName( TorchItemDef.ItemType.Gold, amount );

		PridaRix.ZensaDexData.Gold	+= amount;

		GoldGemBPController.Instance.UpdateUI();
	}

	/// <summary>
	/// Replaces any shown reward icon with one for itemType and writes its name and count on the
	/// reward button. Returns false, leaving the display unchanged, when the item table has no
	/// entry.
	/// </summary>
	bool showRewardIconAndName( TorchItemDef.ItemType itemType, uint stackCount )
	{
		TorchItemDef.ItemData itemData	= PridaRix.JDItemTable.GetItemData( itemType );
		if ( null == itemData )
			return false;

		if ( null != _iconObj )
		{
			Destroy( _iconObj );
			_btnReward.Text		= string.Empty;
		}

		_iconObj			= InvenMenuController.CreateItemIconObject( itemData, 1.0f );
		_iconObj.transform.parent			= _btnReward.transform;
		_iconObj.transform.localPosition	= -0.1f * Vector3.forward;
		_iconObj.transform.localRotation	= Quaternion.identity;

		// Currencies are passed with the quantity-as-prefix flag set; other items are not.
		bool	displayQuantityAsPrefix	= false;
		if ( 	TorchItemDef.ItemCategory.Gold == itemData.category
			 ||	TorchItemDef.ItemCategory.Gem == itemData.category
			 ||	TorchItemDef.ItemCategory.BP == itemData.category )
		{
			displayQuantityAsPrefix	= true;
		}

		_btnReward.Text		= TorchColorTag.ColoredItemName( itemData.grade, itemData.displayName, stackCount, displayQuantityAsPrefix );

		return true;
	}

	void OnDisable()
	{
		JDConfig.Instance._menuPhase	= false;
		PridaRix.ZensaDexData.Flush();
	}

	IEnumerator Process_WaitTowerEndNoti()
	{
		TorchSpinner.Instance.ShowSpinner( true );

		// Waits five seconds (50 steps of 0.1 s) for the server's end notice; if OnTowerEndNoti
		// has not stopped this coroutine by then, the normal gold reward is granted here.
		int count	= 50;
		for ( int i = 0; i < count; ++i )
		{
			yield return new WaitForSeconds(0.1f);
		}

		_waitRewardGranted	= true;
		updateGoldBonus();
		
		TorchSpinner.Instance.ShowSpinner( false );

		if ( true == PridaRix.ZensaDexData.IsAccountBased() )
			AutoSaveManager.Instance.Show( true );
	}

	IEnumerator Process_RetrySendTowerResult( bool isGotoNext )
	{
		TorchSpinner.Instance.ShowSpinner( true );

		// Each wait below polls every 0.1 s and gives up after more than 100 polls, about ten
		// seconds, then offers the retry dialog again.
		if ( false == Network.Instance.AsyncConnectGameServer() )
		{
		    TorchSpinner.Instance.ShowSpinner( false );
			showRetryPopup( isGotoNext );
			yield break;
		}

		int count	= 0;
		while( false == Network.Instance.GetSocket().IsConnected() )
		{
			yield return new WaitForSeconds(0.1f);
			++count;
			if ( count > 100 )
			{
				TorchSpinner.Instance.ShowSpinner( false );
				showRetryPopup( isGotoNext );
				yield break;
			}
		}

		if ( false == Network.Instance.SendLoginToGameServer() )
		{
			TorchSpinner.Instance.ShowSpinner( false );
			showRetryPopup( isGotoNext );
			yield break;
		}

		count	= 0;
		while ( false == Network.Instance.IsLogined() )
		{
			yield return new WaitForSeconds(0.1f);
			++count;
			if ( count > 100 )
			{
				TorchSpinner.Instance.ShowSpinner( false );
				showRetryPopup( isGotoNext );
				yield break;
			}
		}


		if ( false == Network.Instance.SendTowerResultReq( (uint) _point ) )
		{
			TorchSpinner.Instance.ShowSpinner( false );
			showRetryPopup( isGotoNext );
			yield break;
		}

		// Only after a successful resend does the menu move on, along the path the pressed button
		// asked for.
		_sendResultOK	= true;

		TorchSpinner.Instance.ShowSpinner( false );

		if ( true == isGotoNext )
			gotoNextLevel();
		else
			MenuManager.BackToMainMenu( "unlimitedtower" );
	}


	void OnBtnNext()
	{
		// Disabled at once so a second tap cannot start another retry or advance twice; OnEnable
		// restores them on the next showing.
		_btnNext.SetControlState( UIButton.CONTROL_STATE.DISABLED );
		_btnGiveUp.SetControlState( UIButton.CONTROL_STATE.DISABLED );

		if ( false == _sendResultOK )
		{
        	StartCoroutine( "Process_RetrySendTowerResult", true );
			return;
		}

		gotoNextLevel();
	}
	
	void gotoNextLevel()
	{
		// The event room is entered only when the server marked the very next level, e.g. clearing
		// level 5 while _eventLevel is 6.
		if ( (long) _eventLevel == TimeAttackContext.Instance.TowerLevel + 1 )
		{
			// Cleared before entering so the same event is not triggered again.
			_eventLevel	= 0;
			StartCoroutine( "Process_EnterEventLevel" );
		}
		else
		{
			gotoSingleNextLevel();
		}
	}

	void gotoSingleNextLevel()
	{
		// Marks the session offline, which sends the next result screen down the local gold path
		// in OnEnable.
		Network.Instance._offlineMode	= true;

		TimeAttackContext.Instance.TowerLevel++;

		if ( null != ProtoLevelSceneHandler.Instance )
		{
			TorchLevelConfig levelConfig	= ProtoLevelSceneHandler.Instance._levelConfig;
			// A room number above zero means a room is still open from an event level: leave it
			// and advance the trigger sequence; otherwise signal the trigger that is waiting.
			if ( Network.Instance._roomContext.roomNo_ > 0 )
			{
				Network.Instance.SendLeaveRoom();
				Network.Instance._roomContext.ClearRoom();

				levelConfig.AdvanceSequencialTriggerQueue();
			}
			else
			{
				levelConfig.SetSignalToCurrentWaitTrigger();
			}
		}

		gameObject.SetActiveRecursively( false );

		// Deactivated and destroyed, so the next result creates a fresh menu from the prefab.
		Destroy( gameObject );
	}

	IEnumerator Process_EnterEventLevel()
	{
		Network.Instance._offlineMode			= false;

		// Event levels use index 1000 plus the level mod 15, taken before the level is
		// incremented: from level 17 the index is 1000 + 2 = 1002.
		JDConfig.Instance._levelIndex			= (uint) ( TimeAttackContext.Instance.TowerLevel % 15 + 1000 );

		if ( false == Network.Instance.SendEnterRoomReq( 0, false, RoomType.Tower, 1 ) )
		{
			gotoSingleNextLevel();
			yield break;
		}

		// Polls up to 50 times at 0.1 s, about five seconds, for OnEnterRoom to deliver the
		// answer.
		for ( int i = 0; i < 50; ++i )
		{
			if ( null != _enterRoomAns )
				break;

			yield return new WaitForSeconds(0.1f);
		}

		// On timeout or an error answer, leave the room and fall back to the plain next level
		// offline.
		if ( null == _enterRoomAns
		     || _enterRoomAns.errorCode != EnterRoomAns.Error.OK )
		{
			Network.Instance.SendLeaveRoom();

			gotoSingleNextLevel();

			yield break;
		}

		// Cleared so a later event entry waits for a fresh answer.
		_enterRoomAns	= null;

		TimeAttackContext.Instance.TowerLevel++;

		TorchTitleMessage.Instance.Queue( TorchStringTable.Instance.GetString( "tower_event", true ), TorchTitleMessage.BackColor.e_Yellow, 1.0f );

		if ( null != ProtoLevelSceneHandler.Instance )
		{
			TorchLevelConfig levelConfig	= ProtoLevelSceneHandler.Instance._levelConfig;
			levelConfig.AdvanceSequencialTriggerQueue();
		}

		gameObject.SetActiveRecursively( false );
		Destroy( gameObject );
	}

	public void OnEnterRoom( EnterRoomAns ans )
	{
		_enterRoomAns	= ans;
	}

	void showRetryPopup( bool isGotoNext )
	{
		ModalDialogController dialog	= UIRootController.CreateSimpleModalDialog( UIManager.instance.uiCameras[0].camera.transform );

		dialog._btnBackground.Text			= TorchStringTable.Instance.GetString( "error", true );
		dialog._textMessage.Text			= TorchStringTable.Instance.GetString( "tower_result_send_error", true );
		dialog._btnOK.Text					= TorchStringTable.Instance.GetString( "retry", true );
		dialog._btnCancel.Text				= TorchStringTable.Instance.GetString( "exit", true );
		dialog._callbackOK					= OnRetrySendResult;
		dialog._callbackCancel				= OnExitGame;
		// Which path to take after a successful retry travels with the dialog and is read back in
		// OnRetrySendResult.
		dialog.Data							= isGotoNext;

        dialog.Show( true );
	}

	void OnRetrySendResult( ModalDialogController dialog )
	{
        StartCoroutine( "Process_RetrySendTowerResult", ( bool ) dialog.Data );
	}

	void OnExitGame( ModalDialogController dialog )
	{
		Destroy( gameObject );
		MenuManager.BackToMainMenu( "unlimitedtower" );
	}

	void OnBtnExit()
	{
		_btnNext.SetControlState( UIButton.CONTROL_STATE.DISABLED );
		_btnGiveUp.SetControlState( UIButton.CONTROL_STATE.DISABLED );

		TimeAttackContext.Instance.TowerLevel++;

		if ( false == _sendResultOK )
		{
        	StartCoroutine( "Process_RetrySendTowerResult", false );
			return;
		}

		Destroy( gameObject );
		MenuManager.BackToMainMenu( "unlimitedtower" );
	}

	/// <summary>
	/// Only positive multiples of 3 are kept: an answer with 6 is stored, one with 7 is ignored.
	/// </summary>
	public static void OnTowerResultAns( TowerResultAns ans )
	{
		if ( ans.eventLevel > 0
		     && 0 == ans.eventLevel % 3 )
		{
			_eventLevel	= ans.eventLevel;

			TorchLogger.Log( "##### EVENT LEVEL coming - " + _eventLevel );
		}
	}

	public void OnTowerEndNoti( TowerEndNoti noti )
	{
		// wait process
		StopCoroutine( "Process_WaitTowerEndNoti" );

		TorchSpinner.Instance.ShowSpinner( false );

		if ( true == _waitRewardGranted )
			return;

		bool itemRewarded	= false;

		// Only the first bonus entry with a known item is handled: entries missing from the item
		// table are skipped, and the loop breaks after the first one that is found.
		foreach ( var item in noti.bonus )
		{
			TorchItemDef.ItemType itemType	= (TorchItemDef.ItemType) item.itemType;
			TorchItemDef.ItemData itemData	= PridaRix.JDItemTable.GetItemData( itemType );
			if ( null == itemData )
				continue;

			if ( showRewardIconAndName( itemType, item.stackCount ) )
			{
				if ( TorchItemDef.ItemType.Gem == itemType )
				{
					PridaRix.ZensaDexData.Gem	+= item.stackCount;
				}
				else if ( TorchItemDef.ItemType.Gold == itemType )
				{
					PridaRix.ZensaDexData.Gold	+= item.stackCount;
				}
				else if ( TorchItemDef.ItemType.BP == itemType )
				{
					PridaRix.ZensaDexData.BP		+= item.stackCount;
				}
				else
				{
					// Equipable items are added as a dummy item record carrying the server's iid;
					// other items are stored by type, count and iid and announced in chat.
					if ( true == itemData.IsEquipable() )
					{
						JDSaveData_v1.PerItemInfo equipItem	= InvenMenuController.CreateDummyItemInfo( itemData );
						equipItem.iid						= item.iid;
						PridaRix.ZensaDexData.AddSelCharItem( equipItem, true );
					}
					else
					{
						PridaRix.ZensaDexData.AddSelCharItem( new JDSaveData_v1.PerItemInfo()
																{
																	itemType	= item.itemType,
																	stackCount	= item.stackCount,
																	iid			= item.iid
																},
																true );
						string formattedItemName	= TorchColorTag.ColoredItemName( itemData.grade, "[" + itemData.displayName + "]", 1 );
						string chatMessage			= string.Format( TorchStringTable.Instance.GetString( "aquire_item_from_tower_a_b", true ), "[" + PridaRix.ZensaDexData.Name + "]", formattedItemName );
						ShopClient.Instance.SendChatReq( chatMessage, true );
					}
				}

				if ( null != GoldGemBPController.Instance )
					GoldGemBPController.Instance.UpdateUI();

				PridaRix.ZensaDexData.Flush();

				itemRewarded	= true;
			}

			break;
		}

		// When no bonus item was usable, the event gold reward of 50 per level is granted.
		if ( false == itemRewarded )
		{
			updateGoldBonus( true );
			PridaRix.ZensaDexData.Flush();
		}

		if ( true == PridaRix.ZensaDexData.IsAccountBased() )
			AutoSaveManager.Instance.Show( true );
	}
}
