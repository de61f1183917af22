/*
 * Builds the boss-raid in-game menu, which serves as either a pause menu with a Continue button or
 * a resurrect prompt with a gem price, a Resurrect button and a countdown back to the lobby. Show
 * records the mode, mounts the menu under the first UI camera, registers it as the top-most
 * control for back-button handling and activates it. refreshUI then fills the labels and a
 * contribution ranking from the BossRaidContext records. Hide undoes the top-most registration,
 * stops the countdown and deactivates the object, while enabling and disabling the object hide and
 * restore the scene's pause button. The resurrect countdown coroutine is started by name, and
 * stopped by name in both Hide and OnDisable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using obritia.Game;
using UnityEngine;

public class BossRaidCommonMenuController : MonoBehaviour
{
	public SpriteText	_menuTitle;
	public SpriteText 	_textRankTitle;
	public SpriteText	_textNameTitle;
	public SpriteText	_textLevelTitle;
	public SpriteText	_textContributeTitle;
	public SpriteText	_textGotoLobbyAfterSec;
	public SpriteText	_textGiveUpDesc;
	public PriceController	_price;
	public UIButton		_btnContinue;
	public UIButton		_btnResurrect;
	public UIButton		_btnExit;
	public SpriteText[] _rankingRank;
	public SpriteText[] _rankingName;
	public SpriteText[] _rankingLevel;
	public SpriteText[] _rankingContribute;
	public UIButton[] _rankingClass;
	public UIButton[] _rankingBtns;
	public Material		_myRankMat;
	public Material		_othersRankMat;
	
	/// <summary>
	/// True while the menu shows the resurrect prompt; Show sets it and refreshUI reads it to
	/// choose which buttons and texts are visible.
	/// </summary>
	bool				_isResurrectMenu;
	/// <summary>
	/// Found by name on each enable and reactivated on disable, so the pause button stays hidden
	/// only while this menu is active.
	/// </summary>
	GameObject			_pauseBtn;

	/// <summary>
	/// Rebuilds every label from the current mode and the raid records. The ranking arrays are
	/// indexed in parallel with _rankingBtns, so each of them needs at least as many slots as there
	/// are players still present.
	/// </summary>
	void refreshUI()
	{
		_btnContinue.Text = TorchStringTable.Instance.GetString("continue_game");
		_btnExit.Text = TorchStringTable.Instance.GetString("exit");
		_btnResurrect.Text = TorchStringTable.Instance.GetString("resurrect_now");
		
		_menuTitle.Text = _isResurrectMenu ?
			TorchStringTable.Instance.GetString("resurrect_question") :
			TorchStringTable.Instance.GetString("boss_raid");
			
		_textRankTitle.Text = TorchStringTable.Instance.GetString("ranking");
		_textNameTitle.Text = TorchStringTable.Instance.GetString("char_name");
		_textLevelTitle.Text = TorchStringTable.Instance.GetString("level");
		_textContributeTitle.Text = TorchStringTable.Instance.GetString("contribution");
		_textGotoLobbyAfterSec.Text = string.Empty;

		// In resurrect mode the Resurrect button and price show and Continue hides; in pause mode
		// it is the reverse. Exit is left visible in both modes.
		_btnResurrect.gameObject.SetActiveRecursively(_isResurrectMenu);
		_btnContinue.gameObject.SetActiveRecursively(!_isResurrectMenu);
		_price.gameObject.SetActiveRecursively(_isResurrectMenu);
		
		if (_isResurrectMenu)
		{
			// 젬 1개 소모신청
			_price.SetPrice_Gem(1);
			_textGiveUpDesc.Text = TorchStringTable.Instance.GetString("bossraid_giveup_penalty_desc");
		}
		else
		{
			_textGiveUpDesc.Text = string.Empty;
		}
		
		Dictionary<uint, BossRaidRecord> playerRecords = BossRaidContext.Instance.GetPlayerRecords();
		
		// The records are copied out of the dictionary so they can be sorted without touching the
		// context's own collection.
		List<BossRaidRecord> sortedRecords = new List<BossRaidRecord>();
		foreach (var kvp in playerRecords)
			sortedRecords.Add(kvp.Value);
		
		// 기여도 내림 차순으로 정렬될 수 있포록 체크
		sortedRecords.Sort((a, b) => b.point.CompareTo(a.point));
		
		// Index counts only shown rows, so a player who has left takes no row. For example, points
		// 30, 50 and 10 sort to 50, 30, 10; if the 50 player is gone, row 1 shows 30 and row 2
		// shows 10.
		int index = 0;
		foreach (var record in sortedRecords)
		{
			Transform playerTrans = ObjectManager.Instance.FindObject(record.objectId);
			if (null == playerTrans) // 방을 나간 사람.
				continue;
			
			CharacterTotalInfo info = null;
			// The local player's info comes from its local controller and gets the highlight
			// material; every other player is read from its simulated controller.
			if (record.objectId == ObjectManager.Instance.GetLocalPCObjectId()) 
			{
				TorchPCLocalController controller = playerTrans.GetComponent<TorchPCLocalController>();
				info = controller._info;
				_rankingBtns[index].SetMaterial(_myRankMat);
			}
			else
			{
				TorchPCSimulatedController controller = playerTrans.GetComponent<TorchPCSimulatedController>();
				info = controller._info;
				_rankingBtns[index].SetMaterial(_othersRankMat);
			}
			
			_rankingRank[index].Text = (index +　1).ToString();
			// The name font and material follow each player's own language id, so names in other
			// scripts render with a matching font.
			var nameFont = TorchStringTable.Instance.GetFont(info.simpleInfo.langId);
			var nameMat = TorchStringTable.Instance.GetFontMaterial(info.simpleInfo.langId);
			_rankingName[index].SetFont(nameFont, nameMat);
			_rankingName[index].Text = info.simpleInfo.name;
			_rankingLevel[index].Text = info.simpleInfo.level.ToString();
			
			// A penalty ratio above 1 shows the points in a red colour tag followed by the
			// localised penalty label; otherwise only the number is shown.
			if (record.paneltyPer > 1) 
			{
				_rankingContribute[index].Text = "[#aa0000]" + record.point.ToString() + 
					string.Format(" ({0})", TorchStringTable.Instance.GetString("panelty"));
			}
			else
			{
				_rankingContribute[index].Text = record.point.ToString();
			}
			this.showMyClassButton(_rankingClass[index], info.simpleInfo.objectType);
			index++;
		}
		// Clears the rows past the last shown player, so names from an earlier refresh with more
		// players do not remain.
		for (int i = index; i < _rankingBtns.Length; i++) 
		{
			_rankingBtns[i].SetMaterial(_othersRankMat);
			_rankingRank[i].Text = string.Empty;
			_rankingName[i].Text = string.Empty;
			_rankingLevel[i].Text = string.Empty;
			_rankingContribute[i].Text = string.Empty;
			_rankingClass[i].gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Activates the row's class button and, when it carries a ClassIconSelector, lets that pick
	/// the icon for the class type.
	/// </summary>
	void showMyClassButton(UIButton btn, uint classType)
	{
		btn.gameObject.SetActiveRecursively(true);
		ClassIconSelector btnClass = btn.GetComponent<ClassIconSelector>();
		if (null != btnClass)
			btnClass.Show(classType);
	}
	
	// ----------------------------------------------------------------------------
	// Event.
	// ----------------------------------------------------------------------------
	void OnEnable()
	{
		// Asks every child that handles PositionOnScreen to lay itself out; children without a
		// handler are ignored.
		this.transform.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);
		
		_pauseBtn = GameObject.Find("UI_PauseBtn");
		if (null != _pauseBtn) 
		{
			_pauseBtn.SetActiveRecursively(false);
		}
	}
	
	void OnDisable()
	{
		if (null != _pauseBtn) 
		{
			_pauseBtn.SetActiveRecursively(true);
		}
		
		StopCoroutine("Process_ResurrectTimer");
	}
	
	/// <summary>
	/// Back-button callback registered in Show; it closes the menu only when this menu is the
	/// current top-most control.
	/// </summary>
	void OnClickBackButton(Transform topMostCtrl)
	{
		if (this.transform == topMostCtrl)
		{
			this.Hide();
		}
	}
	
	// ----------------------------------------------------------------------------
	// UI Event.
	// ----------------------------------------------------------------------------
	void OnBtnExit()
	{
		// Exit asks for confirmation first; only the OK callback actually leaves the room.
		var dialog = UIRootController.CreateSimpleModalDialog();
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
		dialog._textMessage.Text = TorchStringTable.Instance.GetString("exit_confirm");
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("yes");
		dialog._btnCancel.Text = TorchStringTable.Instance.GetString("no");
		dialog._callbackOK = OnConfirmExit;
		dialog.Show();
	}

	void OnConfirmExit(ModalDialogController dialog)
	{
		leaveRoom();
	}
	
	/// <summary>
	/// Tells the server the player is leaving, clears item abnormal state on the local controller,
	/// closes the menu and returns to the main menu.
	/// </summary>
	void leaveRoom()
	{
		Network.Instance.SendLeaveRoom();
		var controller =  ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
		if (null != controller) 
			controller.RemoveItemAbnormal();
		
		Hide();
		
		MenuManager.BackToMainMenu("bossraid");
	}

	void OnBtnContinue()
	{
		this.Hide();
	}
	
	void OnBtnResurrect()
	{
		// With no gem, a buy-gem dialog is loaded from Resources and placed under the first UI
		// camera one unit forward. The menu stays open and no request is sent.
		if( PridaRix.ZensaDexData.Gem < 1 ) 
		{
			GameObject straBuyGem = Resources.Load( "Dialog_BuyGem" ) as GameObject;
			GameObject BuyGemObj = Instantiate( straBuyGem ) as GameObject;
 
			BuyGemObj.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
			BuyGemObj.transform.localRotation = Quaternion.identity;
			BuyGemObj.transform.localPosition = Vector3.forward * 1f;			
			return ;
		}
		
		// 요청 보냄
		Network.Instance.SendResurrectReq(ObjectManager.Instance.GetLocalPCObjectId());
		
		this.Hide();
		// The spinner stays up while the resurrect request is pending.
		TorchSpinner.Instance.ShowSpinner();	
	}
	
	/// <summary>
	/// Public entry for the resurrect prompt: shows the menu in resurrect mode and starts the
	/// 20-second countdown.
	/// </summary>
	public void ShowResurrectMenu()
	{
		this.Show(true);
		this.StartCoroutine("Process_ResurrectTimer");
	}
	
	/// <summary>
	/// Updates the countdown text once per second from 20 down to 1. Unless the menu is hidden
	/// first, it then closes the menu and leaves the room.
	/// </summary>
	IEnumerator Process_ResurrectTimer()
	{
		int count = 20;
		while (count > 0) 
		{
			_textGotoLobbyAfterSec.Text = string.Format(TorchStringTable.Instance.GetString("goto_lobby_after_n_sec"), count);
			yield return new WaitForSeconds(1.0f);
			--count;
		}
		
		this.Hide();
		leaveRoom();
	}
	
	/// <summary>
	/// Public entry for pause mode: true shows the menu without the resurrect prompt, false hides
	/// it.
	/// </summary>
	public void ShowPauseMenu(bool isShow)
	{
		if (isShow)
			this.Show(false);
        else
			this.Hide();
	}
		
	void Show(bool isResurrectMenu)
	{
		// While the resurrect prompt is open, further Show calls return early, so a pause request
		// cannot replace it.
		if (this.gameObject.active && _isResurrectMenu)
			return;
		
		_isResurrectMenu = isResurrectMenu;
		
        // Parented under the first UI camera twenty units forward, farther out than the buy-gem
        // dialog's one unit.
        this.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
		this.transform.localPosition = Vector3.forward * 20.0f;
		this.transform.localRotation = Quaternion.identity;

		UIManager.instance.SetTopMostCtrl(this.transform, OnClickBackButton);
		
        this.transform.gameObject.SetActiveRecursively(true);
		
		refreshUI();
	}
	
	/// <summary>
	/// Clears the menu phase flag, stops the countdown and unregisters the back-button handler
	/// before deactivating, so a hidden menu gets no timer or back-button events.
	/// </summary>
	public void Hide()
	{
		JDConfig.Instance._menuPhase = false;
		
		StopCoroutine("Process_ResurrectTimer");
		
		UIManager.instance.RemoveTopMostCtrl(this.transform);

        this.transform.gameObject.SetActiveRecursively(false);
	}
}
