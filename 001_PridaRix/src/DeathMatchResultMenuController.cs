/*
 * Shows the death-match scoreboard in two layouts. Mid-match it is a pause screen with Continue
 * and Exit; after the match it is a result screen with a win, lose, draw or no-game title and a
 * five-second automatic exit to the lobby. Show stores the local team and the end notification and
 * then activates the object, so OnEnable builds everything from those fields and the
 * DeathMatchContext. Enabling puts the game in menu phase and stops joystick movement, and
 * disabling reverses both. At match end, the local player's win or loss count and BP reward are
 * written to the saved data as the screen is built.
 */
using System.Collections;
using UnityEngine;

public class DeathMatchResultMenuController : MonoBehaviour
{
	public SpriteText	_textTitle;
	public SpriteText	_textRedPoint;
	public SpriteText	_textRedTeamTitle;
	public SpriteText	_textBluePoint;
	public SpriteText	_textBlueTeamTitle;
	public UIButton		_btnExitGame;
	public UIButton		_btnOK;
	public DeathMatchPlayerRecord	_recordTitle;
	public DeathMatchPlayerRecord[]	_redPlayerRecords;
	public DeathMatchPlayerRecord[]	_bluePlayerRecords;
	
	/// <summary>
	/// Which team the local player is on; used to turn the winner into a win or a loss and to
	/// decide which BP reward belongs to the local player.
	/// </summary>
	bool _isRedTeam;
	/// <summary>
	/// Null until Show passes an end notification. The result layout is used only when this is set
	/// and the context reports the game ended.
	/// </summary>
	obritia.Game.DeathMatchEndNoti	_endNoti;
	
	/// <summary>
	/// Starts hidden so the screen appears only through Show; the header row labels are set once
	/// here.
	/// </summary>
	void Awake()
	{
		this.gameObject.SetActiveRecursively(false);
		
		// 제목
		_recordTitle._textLevel.Text = TorchStringTable.Instance.GetString("level");
		_recordTitle._textID.Text = TorchStringTable.Instance.GetString("name");
		_recordTitle._textKill.Text = TorchStringTable.Instance.GetString("kill");
		_recordTitle._textDeath.Text = TorchStringTable.Instance.GetString("death");
		_recordTitle._textAssist.Text = TorchStringTable.Instance.GetString("assist");
		_recordTitle._textPoint.Text = TorchStringTable.Instance.GetString("score");
		_textRedTeamTitle.Text = TorchStringTable.Instance.GetString("red");
		_textBlueTeamTitle.Text = TorchStringTable.Instance.GetString("blue");
	}
	
	void OnEnable()
	{
		JDConfig.Instance._menuPhase = true;
		
		var localPlayer = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
		if (null != localPlayer) 
		{
			// The joystick state is reset and move mode turned off so the character does not keep
			// moving under the menu.
			localPlayer.ResetJoystickState();
			localPlayer._isJoystickMoveMode = false;
		}
		
		if (DeathMatchContext.Instance.IsGameEnded() && null != _endNoti)
		{
			// The winner is compared with the local team. A win for the local team adds one to the
			// saved win count and a loss adds one to the lose count, and both mark the data dirty.
			// Draws and other outcomes change no statistics.
			if (_endNoti.winner == obritia.Game.DeathMatchEndNoti.Winner.RED_TEAM_WIN)
			{
				if (_isRedTeam)
				{
					_textTitle.Text = "[#00FF00]" + TorchStringTable.Instance.GetString("win") + "![#FFFFFF]";
					
					PridaRix.ZensaDexData.GetStatistics().deathMatchWinCount += 1;
					PridaRix.ZensaDexData.SetDirty();
				}
				else
				{
					_textTitle.Text = "[#FF0000]"  + TorchStringTable.Instance.GetString("lose") + "![#FFFFFF]";

					PridaRix.ZensaDexData.GetStatistics().deathMatchLoseCount += 1;
					PridaRix.ZensaDexData.SetDirty();
				}
			}
			else if (_endNoti.winner == obritia.Game.DeathMatchEndNoti.Winner.BLUE_TEAM_WIN)
			{
				if (!_isRedTeam) 
				{
					_textTitle.Text = "[#00FF00]" + TorchStringTable.Instance.GetString("win") + "![#FFFFFF]";
					
					PridaRix.ZensaDexData.GetStatistics().deathMatchWinCount += 1;
					PridaRix.ZensaDexData.SetDirty();
				} 
				else
				{
					_textTitle.Text = "[#FF0000]" + TorchStringTable.Instance.GetString("lose") + "![#FFFFFF]";

					PridaRix.ZensaDexData.GetStatistics().deathMatchLoseCount += 1;
					PridaRix.ZensaDexData.SetDirty();
					
				}
			}
			else if (_endNoti.winner == obritia.Game.DeathMatchEndNoti.Winner.DRAW)
			{
				_textTitle.Text = "[#FFFFFF]" + TorchStringTable.Instance.GetString("draw") + "![#FFFFFF]";
			}
			else
			{
				_textTitle.Text = "[#FFFFFF]" + TorchStringTable.Instance.GetString("no_game") +"[#FFFFFF]";
			}
			
			// At match end only OK is offered, and the close timer begins.
			_textTitle.gameObject.SetActiveRecursively(true);
			_btnOK.gameObject.SetActiveRecursively(true);
			_btnExitGame.gameObject.SetActiveRecursively(false);
			
			StartCoroutine("Process_CloseTimer");
		}
		else
		{
			// Mid-match the screen acts as a pause menu with Continue and Exit.
			_textTitle.Text = TorchStringTable.Instance.GetString("stage_deathmatch");

			_btnOK.gameObject.SetActiveRecursively(true);
			_btnExitGame.gameObject.SetActiveRecursively(true);
			
			_btnExitGame.Text = TorchStringTable.Instance.GetString("exit");
			_btnOK.Text = TorchStringTable.Instance.GetString("continue_game");
		}
		
		_textBluePoint.Text = DeathMatchContext.Instance.BlueScore.ToString();
		_textRedPoint.Text = DeathMatchContext.Instance.RedScore.ToString();

		showPlayerRecords();
		
		this.transform.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// The null checks cover teardown, when the singletons may already be gone; move mode is turned
	/// back on for the local player.
	/// </summary>
	void OnDisable()
	{
		if (null != JDConfig.Instance) {
			JDConfig.Instance._menuPhase = false;
		}
		
		// ObjectManager 는 끝났을 수 있다.
		if (null != ObjectManager.Instance)
		{
			var localPlayer = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
			if (null != localPlayer) 
			{
				localPlayer._isJoystickMoveMode = true;
			}
		}
	}
	
	// ----------------------------------------------------------------------------
	// 결과 보여지기
	// ----------------------------------------------------------------------------
	public void Show(bool isRedTeam, obritia.Game.DeathMatchEndNoti endNoti)
	{
		// The fields must be set before activation, because activating runs OnEnable, which reads
		// them.
		_isRedTeam = isRedTeam;
		_endNoti = endNoti;
		
		this.gameObject.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Counts down from 5 to 1, one second per step, showing the number on the OK button, then
	/// exits to the lobby.
	/// </summary>
	IEnumerator Process_CloseTimer()
	{
		var count = 5;
		while(count != 0)
		{
			_btnOK.Text = TorchStringTable.Instance.GetString("ok") + " (" + count.ToString() + ")";
			yield return new WaitForSeconds(1.0f);
			--count;
		}
		this.exitDeathMatch("lobby");
	}
	
	void OnBtnExitGame()
	{
		var dialog = UIRootController.CreateSimpleModalDialog(UIManager.instance.uiCameras[0].camera.transform, 2.0f);
		dialog._btnBackground.Text = TorchStringTable.Instance.GetString("exit_confirm");
		dialog._btnCancel.Text = TorchStringTable.Instance.GetString("no");
		dialog._btnOK.Text = TorchStringTable.Instance.GetString("yes");
		dialog._textMessage.Text = TorchStringTable.Instance.GetString("pvp_exit_desc");
		dialog._callbackOK = OnExitGameConfirmOK;
		dialog.Show();
	}
	
	/// <summary>
	/// Leaving mid-match sends the leave request and returns to the room list.
	/// </summary>
	void OnExitGameConfirmOK(ModalDialogController dialog)
	{
		Network.Instance.SendLeaveRoom();
		
		exitDeathMatch("roomlist");
	}
	
	/// <summary>
	/// After the match, OK stops the timer and exits at once. During the match it only hides the
	/// screen, and OnDisable restores movement.
	/// </summary>
	void OnBtnOK()
	{
		if (DeathMatchContext.Instance.IsGameEnded())
		{
			StopCoroutine("Process_CloseTimer");
			this.exitDeathMatch("lobby");
		}
		else
		{
			this.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Fills the red rows and then the blue rows from the match info, each with its own flag saying
	/// which team's BP applies.
	/// </summary>
	void showPlayerRecords()
	{
		showPlayerRecords(DeathMatchContext.Instance._deathMatchInfo.redTeam.userInfos, _redPlayerRecords, true);
		showPlayerRecords(DeathMatchContext.Instance._deathMatchInfo.blueTeam.userInfos, _bluePlayerRecords, false);
	}
	
	void showMyClassButton(UIButton btn, uint classType)
	{
		btn.gameObject.SetActiveRecursively(true);
		ClassIconSelector btnClass = btn.GetComponent<ClassIconSelector>();
		if (null != btnClass)
			btnClass.Show(classType);
	}
	
	/// <summary>
	/// All slots are hidden first, then one slot is activated per player found in the room context,
	/// in list order. Players not found take no slot, and players beyond the slot count are
	/// dropped.
	/// </summary>
	void showPlayerRecords(System.Collections.Generic.List<obritia.Game.DeathMatchInfoNoti.PerUserInfo> userInfos, DeathMatchPlayerRecord[] playerRecords, bool isRedTeam)
	{
		// 모두 안보이게.
		foreach (var record in playerRecords)
		{
			record.gameObject.SetActiveRecursively(false);
		}
		
		int index = 0;
		foreach (var info in userInfos)
		{
			var playerInfo = Network.Instance._roomContext.GetPlayer(info.objectId);
			if (null == playerInfo)	// 이상황이 있을 수 있는지 알아본다.
				continue;
			
			if (index >= playerRecords.Length) { 	// 이 경우는 없어야 함!!!
				continue;
			}
			
			// 생존해 있는 애들만 프로세스!!! 죽어서 나간 애들 표시 하지 않음. 
			var teamRecord = playerRecords[index];
			index++;
			teamRecord.gameObject.SetActiveRecursively(true);
			teamRecord._textLevel.Text = playerInfo.simpleInfo.level.ToString();
			var langId = playerInfo.simpleInfo.langId;
			teamRecord._textID.SetFont(TorchStringTable.Instance.GetFont(langId), TorchStringTable.Instance.GetFontMaterial(langId));
			teamRecord._textID.Text = playerInfo.simpleInfo.name;
			teamRecord._textKill.Text = info.killCount.ToString();
			teamRecord._textDeath.Text = info.deathCount.ToString();
			teamRecord._textAssist.Text = info.assistCount.ToString();
			teamRecord._textPoint.Text = info.point.ToString();
			
			this.showMyClassButton(teamRecord._btnClass, playerInfo.simpleInfo.objectType);
			
			if (DeathMatchContext.Instance.IsGameEnded() && null != _endNoti) 
			{
				// At match end each row shows its team's BP plus any bonus; for example, red BP 20
				// and bonus 5 gives "+20(+5)". Only the local player's own row on the local team
				// credits the saved BP, adding team BP and bonus (25 here) and flushing, and only
				// when either amount is above zero.
				uint bonusBp = this.getBonusBp(info.objectId);
				if (isRedTeam)
				{
					teamRecord._textBP.Text = "+" + _endNoti.redBp.ToString();
					if (bonusBp > 0)
					{
						teamRecord._textBP.Text = teamRecord._textBP.Text + "(+" + bonusBp + ")";
					}
					if(_isRedTeam && (_endNoti.redBp > 0 || bonusBp > 0) && info.objectId == ObjectManager.Instance.GetLocalPCObjectId())
					{
						PridaRix.ZensaDexData.BP += (_endNoti.redBp + bonusBp);
						PridaRix.ZensaDexData.Flush();
					}
				}
				else
				{
					teamRecord._textBP.Text = "+" + _endNoti.blueBp.ToString();
					if (bonusBp > 0)
					{
						teamRecord._textBP.Text = teamRecord._textBP.Text + "(+" + bonusBp + ")";
					}
					if(!_isRedTeam && (_endNoti.blueBp > 0 || bonusBp > 0) && info.objectId == ObjectManager.Instance.GetLocalPCObjectId())
					{
						PridaRix.ZensaDexData.BP += (_endNoti.blueBp + bonusBp);
						PridaRix.ZensaDexData.Flush();
					}
				}
			}
			else 
			{
				// Mid-match no BP is shown.
				teamRecord._textBP.Text = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Returns the bonus of the first entry matching the object id, or 0 when there is no
	/// notification or no match.
	/// </summary>
	uint getBonusBp(uint objectId)
	{
		if (null == _endNoti)
			return 0;
		
		foreach (var bonusInfo in _endNoti.bonusInfos)
		{
			if (bonusInfo.objectId == objectId) return bonusInfo.bonusBp;
		}
		return 0;
	}
	
	/// <summary>
	/// Clears item abnormal state on the local player, then returns to the main menu at the given
	/// target: "lobby" or "roomlist" from the callers here.
	/// </summary>
	void exitDeathMatch(string targetMenu)
	{
		var localPlayer =  ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
		if (null != localPlayer) 
			localPlayer.RemoveItemAbnormal();
			
		MenuManager.BackToMainMenu(targetMenu);
	}
}
