/*
 * Drives a network room lobby screen. It fills per-team player rows from
 * Network.Instance._roomContext, marks the host and ready players, and runs the countdown that
 * leads to a game start request. OnEnable leaves the menu when offline or disconnected. Otherwise
 * it rebuilds the rows through createPlayerButtons, which also finds the local player's record for
 * _myInfo, and it then sends a ready request if one is needed. Network events arrive through
 * RefreshPlayerList, SetReady, ChangeTeam, StartGameTimer and StartGameScene. These update rows in
 * place or rebuild them, then recompute the start button through showReadyOrStartText. The
 * countdown coroutine is started and stopped by name, and each restart first stops the one already
 * running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using obritia.Game;

public class NetworkLobbyMenuController : MonoBehaviour {
	/// <summary>
	/// Slots for one lobby row; info is null while the row is empty and otherwise refers to the
	/// room's own player record.
	/// </summary>
	[System.Serializable]
	public class Player {
		public	SpriteText	_textName;
		public	UIButton	_btnReady;
		public	SpriteText	_textDesc;
		public	SpriteText	_textKD;//for deathmatch
		public	UIButton	_btnClass;
		
		[HideInInspector]
		public CharacterTotalInfo	info;
	}
	
	public	UIButton	_iconCrown;
	public	Player[]	_redPlayers;
	public	Player[]	_bluePlayers;
	
	public	UIButton	_btnReadyOrStart;
	public	SpriteText	_textRoomTitle;
	public	SpriteText	_textRoomNo;
	public	SpriteText	_textRedTeamTitle;
	public	SpriteText	_textBlueTeamTitle;
	public	SpriteText	_textGameTypeTitle;
	public	SpriteText	_textGameType;
	public	SpriteText	_textTimeTitle;
	public	SpriteText	_textTime;
	public	SpriteText	_textPointTitle;
	public	SpriteText	_textPoint;
	public	SpriteText	_textStageTitle;
	public	SpriteText	_textStage;
	public	SpriteText	_textNotice;
	
	/// <summary>
	/// The local player's record, reset in OnEnable and set by createPlayerButtons when a room
	/// entry's object id matches the local PC.
	/// </summary>
	CharacterTotalInfo	_myInfo;

	void	Awake () {
		// Static handle through which other code reaches the lobby; it is assigned on Awake.
		_instance = this;
		
		_textRedTeamTitle.Text	= TorchStringTable.Instance.GetString("red", true);
		_textBlueTeamTitle.Text	= TorchStringTable.Instance.GetString("blue", true);
		
		_textGameTypeTitle.Text	= TorchStringTable.Instance.GetString("game_type", true) + ":";
		
		if (RoomListMenuController.Instance.IsFriendlyMatch())
			_textGameType.Text	= TorchStringTable.Instance.GetString("friendly_room", true);
		else
			_textGameType.Text	= TorchStringTable.Instance.GetString("stage_deathmatch", true);
		
		_textTimeTitle.Text	= TorchStringTable.Instance.GetString("game_time", true) + ":";
		
		// Time, target score and map are filled from RoomListMenuController's static answer fields
		// only in PVP; in other modes those labels keep their existing text.
		if (JDConfig.Instance.IsPVP()) {
			_textTime.Text		= string.Format(TorchStringTable.Instance.GetString("min_a", true), RoomListMenuController._ansTimeLimitInMinutes);
			_textPoint.Text		= RoomListMenuController._ansTargetScore.ToString();
			_textStage.Text		= RoomListMenuController.Instance.GetMapName(RoomListMenuController._ansMapLevelIndex);
		}
		
		_textPointTitle.Text	= TorchStringTable.Instance.GetString("target_score", true) + ":";
			
		_textStageTitle.Text	= TorchStringTable.Instance.GetString("map_name", true) + ":";
		
		_textNotice.Text = string.Empty;
	}//End of Awake()

	void	Start () {
		MessageManager.Instance().Message("Chat", TorchStringTable.Instance.GetString("notice_room_chat", true));
	}//End of Start()
	
	void	OnEnable () {
		transform.BroadcastMessage("PositionOnScreen", SendMessageOptions.DontRequireReceiver);
		
		// Returning here keeps the rest of the setup from touching a room context that has no
		// connected socket behind it.
		if (Network.Instance._offlineMode || !Network.Instance.GetSocket().IsConnected()) {
			MenuManager.Instance.MenuBack();
			return;
		}
			
		if (JDConfig.Instance.IsPVP()) {
			this._textRoomTitle.Text	= TorchStringTable.Instance.GetString("stage_deathmatch", true);
		}
		
		_textRoomNo.Text	= string.Format(TorchStringTable.Instance.GetString("room_no", true), Network.Instance._roomContext.roomNo_);
		
		// Cleared so that a record from an earlier visit is not reused; createPlayerButtons sets
		// it again.
		_myInfo				= null;
		
		createPlayerButtons();
		
		MenuManager.Instance.Toggle3DBackGround(false);
		MenuManager.Instance.ShowMenuButtons(false);
		MenuManager.Instance.ShowChatButton(true);
		
		//free local character
		MenuManager.Instance.HideLocalPC(null);
		
		// On entering a room the local player is marked ready at once, unless the room already
		// records them as ready.
		if (!_myInfo.ready)
			Network.Instance.SendReadyGameReq(true);
		
		ObjectManager.Instance.ReplaceLocalPCObjectId(ObjectManager.Instance.GetLocalPCObjectId(), Network.Instance._roomContext.objectId_);
		
		// The enter level is set by the controller for the current mode, either PVP or boss raid.
		if (JDConfig.Instance.IsPVP()) {
			RoomListMenuController.Instance.SetEnterLevel();
		}
		else if (JDConfig.Instance.IsBossRaid()) {
			BossRaidMenuController.Instance.SetEnterLevel();
		}
	}//End of OnEnable()
	
	void	OnMenuBack () {
		// The countdown is stopped by name because it was started by name.
		this.StopCoroutine("Process_AutoStartTimer");
		
		MenuManager.Instance.ShowMenuButtons(true);
		Network.Instance.SendLeaveRoom();
	}//End of OnMenuBack()
	
	void enableStartButton(bool isEnable, bool isIntrude) {
		// A colour tag goes in front of the label: white when the button is enabled, grey when it
		// is disabled.
		string prefix	= isEnable ? "[#FFFFFF]" : "[#444444]";
		
		if (isIntrude) {
			_btnReadyOrStart.Text = prefix + TorchStringTable.Instance.GetString("intrude", true);
		}
		else if (amIHost()) {
			_btnReadyOrStart.Text = prefix + TorchStringTable.Instance.GetString("game_start", true);
		}
		else {
			_btnReadyOrStart.Text = prefix + TorchStringTable.Instance.GetString("waiting", true);
		}
		
		_btnReadyOrStart.SetControlState(isEnable ? UIButton.CONTROL_STATE.NORMAL : UIButton.CONTROL_STATE.DISABLED);
	}//End of enableStartButtono()
	
	/// <summary>
	/// Countdown before a start. When the room is not playing, it shows 5, 4, 3, 2 and 1, each for
	/// 0.9 s followed by 0.1 s blank, about five seconds in all; a player joining a running game
	/// skips it.
	/// </summary>
	IEnumerator Process_AutoStartTimer() {
		enableStartButton(false, isPlaying());
		
		//for boss raid
		if (!isPlaying()) {
			for (int i = 0; i < 5; i++) {
				int	sec	= 5 - i;
				_textNotice.Text	= string.Format(TorchStringTable.Instance.GetString("start_after_sec_a", true), sec);
				yield return new WaitForSeconds(0.9f);
				_textNotice.Text	= string.Empty;
				yield return new WaitForSeconds(0.1f);
			}
		}
		
		// Only the host starts a waiting room, while any player may send the request to join a
		// room that is already playing.
		if (amIHost() || isPlaying())
			Network.Instance.SendStartGameReq();
		
		// After two seconds the button and notice go back to what the room state dictates, and the
		// back button hidden by StartGameTimer comes back.
		yield return new WaitForSeconds(2.0f);
		showReadyOrStartText();
		
		MenuManager.Instance.ShowMenuBackButton(true);
	}//End of Process_AutoStartTimer()

	void	OnBtnReadyOrStart() {
		// A non-host in a waiting room does nothing here; for them the button just reads waiting.
		if (amIHost() || isPlaying()) {
			this.StopCoroutine("Process_ShowNotReady");
			this.StopCoroutine("Process_AutoStartTimer");
			
			// Only the host asks the server to run the timer; an intruder runs only the local
			// coroutine, which skips the countdown.
			if (amIHost())
				Network.Instance.SendStartGameTimerReq();
			
			this.StartCoroutine("Process_AutoStartTimer");
		}
	}//End of OnBtnReadyOrStart()
	
	void	OnBtnChangeTeam() {
		// Requests the opposite team; the rows change later, when ChangeTeam is called.
		Network.Instance.SendChangeTeam(!_myInfo.redTeam);
	}//End of OnBtnChangeTeam()
	
	bool	amIHost() {
		if (ObjectManager.Instance.GetLocalPCObjectId() == Network.Instance._roomContext.hostObjectId_)
			return true;
			
		return false;
	}//End of amIHost()
	
	bool	isPlaying() {
		return Network.Instance._roomContext.state_ == RoomState.PLAYING;
	}//End of isPlaying()
	
	void	showReadyOrStartText() {
		// A start needs at least one player on each team, so an empty team disables the button for
		// everyone.
		if (getRedTeamCount() == 0 || getBlueTeamCount() == 0) {
			enableStartButton(false, false);
			_textNotice.Text = string.Empty;
			return;
		}
		
		if (amIHost()) {
			enableStartButton(true, false);
			_textNotice.Text = 
				string.Format(TorchStringTable.Instance.GetString("press_button_a", true)
					, TorchStringTable.Instance.GetString("game_start", true))
			;
		}
		//In JD mission
		else if (isPlaying()) {
			// A non-host in a playing room gets an enabled button labelled for intruding.
			enableStartButton(true, true);
			_textNotice.Text = 
				string.Format(TorchStringTable.Instance.GetString("press_button_a", true), TorchStringTable.Instance.GetString("intrude", true))
			;
		}
		else {
			enableStartButton(false, false);
			_textNotice.Text = string.Empty;
		}
	}//End of showReadyOrStartText()
	
	uint	getRedTeamCount() {
		uint	count	= 0;
		foreach (Player p in _redPlayers) {
			if (p.info != null)
				count++;
		}
		
		return count;
	}//End of getRedTeamCount()
	
	uint	getBlueTeamCount() {
		uint	count	= 0;
		foreach (Player p in _bluePlayers) {
			if (p.info != null)
				count++;
		}
		
		return count;
	}//End of getBlueTeamCount()
	
	void	createPlayerButtons() {
		//clear buttons
		foreach (Player p in _redPlayers) {
			p.info		= null;
			p._textName.gameObject.SetActiveRecursively(false);
			p._textDesc.gameObject.SetActiveRecursively(false);
			p._textKD.gameObject.SetActiveRecursively(false);
			p._btnClass.gameObject.SetActiveRecursively(false);
		}
		foreach (Player p in _bluePlayers) {
			p.info		= null;
			p._textName.gameObject.SetActiveRecursively(false);
			p._textDesc.gameObject.SetActiveRecursively(false);
			p._textKD.gameObject.SetActiveRecursively(false);
			p._btnClass.gameObject.SetActiveRecursively(false);
		}
		
		int	r	= 0;
		int	b	= 0;
		
		int	i	= 0;
		// Players fill slots in room order: the r-th red player takes _redPlayers[r] and the b-th
		// blue player takes _bluePlayers[b], so a team needs no more players than it has slots or
		// the array index throws.
		foreach (CharacterTotalInfo info in Network.Instance._roomContext.players_) {
			Player player;
			
			if (info.redTeam) {
				player = _redPlayers[r++];
			}
			else {
				player = _bluePlayers[b++];
			}
			player.info				= info;
			
			readyPlayerButton(player._btnReady, info);
			showClassButton(player._btnClass, info);
			
			if (Network.Instance._roomContext.hostObjectId_ == info.instanceInfo.objectId) {
				// The crown is placed 126 units left of and 8 units above the host's name.
				_iconCrown.transform.position = player._textName.transform.position + Vector3.left * 126.0f + Vector3.up * 8.0f;
			}
			
			if (ObjectManager.Instance.GetLocalPCObjectId() == info.instanceInfo.objectId) {
				_myInfo	= info;
				
				// The local PC takes its name as owner id and its team from the room record.
				TorchPCLocalController	playerCtrl	= ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
				playerCtrl._OwnerNetId				= info.simpleInfo.name;
				playerCtrl.SetTeamID(info.redTeam ? TorchCharacterController.TeamID.Red : TorchCharacterController.TeamID.Blue);
			}
			
			player._textName.gameObject.active = true;
			player._textDesc.gameObject.active = true;
			
			// Font and material are chosen by the player's own language id, not the local one.
			TextAsset	font		= TorchStringTable.Instance.GetFont(info.simpleInfo.langId);
			Material	fontMaterial= TorchStringTable.Instance.GetFontMaterial(info.simpleInfo.langId);
			
			player._textName.SetFont(font, fontMaterial);
			player._textName.Text      = info.simpleInfo.name;
			player._textDesc.Text      = "Lv." + info.simpleInfo.level;
			
			// i counts entries in players_, so deathMatchRecs_ is read at the same index; players
			// beyond the end of the record list get no kill text.
			if ((JDConfig.Instance.IsPVP() && i < Network.Instance._roomContext.deathMatchRecs_.Count)) {
				obritia.Game.DeathMatchRecord	record	= Network.Instance._roomContext.deathMatchRecs_[i];

				player._textKD.gameObject.active		= true;
				player._textKD.Text		= record.kill + " " + TorchStringTable.Instance.GetString("kill", true);
				// With English text an "s" is appended for counts above one: a kill count of 3
				// gets it, while 1 or 0 do not.
				if (record.kill > 1 && TorchStringTable.GetLangId() == TorchStringTable.LangID.e_English)
					player._textKD.Text	+= "s";
			}
			
			++i;
		}	//end of for()
		
		showReadyOrStartText();
	}//End of createPlayerButton()
	
	void	readyPlayerButton(UIButton btn, CharacterTotalInfo info) {
		// The host's row always shows the ready icon; other rows show it only once that player is
		// ready.
		if (info.ready || info.instanceInfo.objectId == Network.Instance._roomContext.hostObjectId_)
			btn.gameObject.SetActiveRecursively(true);
		else
			btn.gameObject.SetActiveRecursively(false);
	}//End of readyPlayerButton()
	
	void	showClassButton(UIButton btn, CharacterTotalInfo info) {
		btn.gameObject.SetActiveRecursively(true);
		
		// The class icon component is optional; without it the button is only activated.
		ClassIconSelector	selector	= btn.GetComponent<ClassIconSelector>();
		if (selector != null) {
			selector.Show(info.simpleInfo.objectType);
		}
	}//End of showClassButton()
	
	public	void	RefreshPlayerList() {
		createPlayerButtons();
	}//End of RefreshPlayerList()
	
	public	void	SetReady(uint objectId, bool ready) {
		//red team
		foreach (Player p in _redPlayers) {
			CharacterTotalInfo	info	= p.info;
			// Hidden or empty rows are skipped. info is the same object held in the room list, so
			// setting ready here also updates the room context.
			if (!p._textName.gameObject.active || info == null)
				continue;

			if (info.instanceInfo.objectId == objectId) {
				info.ready		= ready;
				readyPlayerButton(p._btnReady, info);
				
				// The start text is recomputed only when the changed player is the local one.
				if (info == _myInfo)
					showReadyOrStartText();
				
				return;
			}
		}//End of foreach()
		
		//blue team
		foreach (Player p in _bluePlayers) {
			CharacterTotalInfo	info	= p.info;
			if (!p._textName.gameObject.active || info == null)
				continue;

			if (info.instanceInfo.objectId == objectId) {
				info.ready		= ready;
				readyPlayerButton(p._btnReady, info);
				
				if (info == _myInfo)
					showReadyOrStartText();
				
				return;
			}
		}//End of foreach()
	}//End of SetReady()
	
	/// <summary>
	/// Linear search of the room list; returns null when no player has that object id.
	/// </summary>
	CharacterTotalInfo	getPlayer(uint objectId) {
		foreach (CharacterTotalInfo info in Network.Instance._roomContext.players_) {
			if (info.instanceInfo.objectId == objectId)
				return info;
		}
		
		return null;
	}//End of getPlayer()
	
	public	void	ChangeTeam(uint objectId, bool redTeam) {
		CharacterTotalInfo	info	= getPlayer(objectId);
		if (info == null)
			return;
		
		// An unchanged team causes no rebuild.
		if (redTeam == info.redTeam)
			return;
		
		// The room record changes before the rebuild, so createPlayerButtons places the player on
		// the new team.
		info.redTeam	= redTeam;
		createPlayerButtons();
		
		// The character in the scene, if present and a PC, is given the new team as well.
		Transform playerObj	= ObjectManager.Instance.FindObject(objectId);
		if (null != playerObj) {
			TorchCharacterController	playerCtrl	= playerObj.GetComponent<TorchCharacterController>();
			if (null != playerCtrl && playerCtrl._isPC)
				playerCtrl.SetTeamID(redTeam ? TorchCharacterController.TeamID.Red : TorchCharacterController.TeamID.Blue);
		}
	}//End of ChangeTeam()
	
	public	void	StartGameTimer() {
		//disable
		MenuManager.Instance.ShowMenuBackButton(false);
		
		// The countdown restarts from 5 whenever the server starts the timer again.
		this.StopCoroutine("Process_AutoStartTimer");
		this.StartCoroutine("Process_AutoStartTimer");
	}//End of StartGameTimer()
	
	public	bool	StartGameScene(bool success) {
		// Any running countdown is cut short and the button restored before the result is handled.
		this.StopCoroutine("Process_AutoStartTimer");
		showReadyOrStartText();
		
		if (!success) {
			MenuManager.Instance.ShowMenuBackButton(true);
			
			// After a failed start, non-hosts are put back into the ready state and the not-ready
			// notice shows for two seconds.
			if (!amIHost())
				Network.Instance.SendReadyGameReq(true);
			
			this.StartCoroutine("Process_ShowNotReady");
			return false;
		}
		
		// A successful start counts a death match start, marks the saved data dirty and returns
		// the result of entering the scene.
		PridaRix.ZensaDexData.GetStatistics().deathMatchStartCount++;
		PridaRix.ZensaDexData.SetDirty();
		
		return MenuManager.Instance.EnterGameScene(true);
	}//End of StartGameScene()
	
	IEnumerator Process_ShowNotReady() {
		_textNotice.Text	= TorchStringTable.Instance.GetString("not_all_ready", true);
		yield return new WaitForSeconds(2.0f);
		_textNotice.Text	= string.Empty;
	}//End of Process_ShowNotReady()
	
	public	static	NetworkLobbyMenuController	_instance;
}//End of NetworkLobbyMenuController
