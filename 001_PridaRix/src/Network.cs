/*
 * Keeps one persistent Network object that owns a single SEPNetClient connection, turns game
 * actions into numbered request packets, and applies incoming packets to menus, the object table
 * and the local player. Most Send methods build a message, write it into the shared sendStream_
 * through Serialize, and pass the first Position bytes to SendPacket together with a packet type
 * and the current room number. Start registers every OnMessage_ handler with the NetDispatcher
 * under a packet type, and Update first settles any pending async connect and then drains and
 * dispatches every received packet on the main thread. RoomContext carries the session key, usn,
 * local object id, room number, host and player list, which send methods, handlers and the connect
 * and close paths all read and reset. Positions travel as integers in tenths of a unit, and on
 * arrival their height is recovered by a raycast against the ground layer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Threading;
using ProtoBuf.Meta;
using obritia.Game;
using ProtoBuf;

public class Network : MonoBehaviour
{
	/// <summary>
	/// The one client used for the login server, the game server and UDP traffic; the trailing
	/// SendPacket flag is true for UDP registration, follows _udpConnected for movement and combat
	/// packets, and is false elsewhere.
	/// </summary>
	private SEPNetClient sock = new SEPNetClient();
	/// <summary>
	/// Set once an async connect has started, and polled by Update until asyncConnectEvent_ fires;
	/// OnClosed and GracefulClose also clear it.
	/// </summary>
	private bool isConnecting_;
	/// <summary>
	/// Raised by GracefulClose before the socket closes, so that OnClosed treats the disconnect as
	/// intended and skips the dialogs and the switch to single mode; OnConnected lowers it again.
	/// </summary>
	private bool _gracefulClose;
	/// <summary>
	/// Starts true and is set back to true by OnClosed after an unexpected disconnect; in tower
	/// mode it chooses between a pausing modal dialog (false) and a short notice (true).
	/// </summary>
	public bool _offlineMode = true;
	/// <summary>
	/// When true, chase and attack notifications snap the mob to the server's position and yaw;
	/// when false the server position in those messages is not applied.
	/// </summary>
	public bool _syncTest = false;
    /// <summary>
    /// Filled once by Awake from the ServerTable of _assetServerList and indexed by Settings_Server
    /// in GetServerInfo.
    /// </summary>
    public List<ServerInfo> _serverList = new List<ServerInfo>();
    /// <summary>
    /// Must be assigned before Awake runs, because Awake reads its text unconditionally to build
    /// _serverList.
    /// </summary>
    public TextAsset _assetServerList;
	/// <summary>
	/// Taken from the first successful LoginAns and read by AsyncConnectGameServer, which refuses
	/// to connect while it is null or empty.
	/// </summary>
	private obritia.Login.ServerListAns _gameServers;

	/// <summary>
	/// One row of the ServerTable: a location code, a display name and an address string, filled in
	/// that column order by Awake.
	/// </summary>
	public class ServerInfo {
		public Location _locCode;
		public string _serverName;
		public string _serverIp;

		/// <summary>
		/// Values come from an integer cast in Awake, so an integer outside 0..3 still becomes a
		/// Location value without any check.
		/// </summary>
		public enum Location {
			e_Asia = 0,
			e_NorthAmeria = 1,
			e_Europe = 2,
			e_Korea = 3,
		}
	}

	/// <summary>
	/// Input to the multi-target SendHitReq; each entry becomes one TargetInfo carrying the
	/// target's id, position, attack rotation and critical flag.
	/// </summary>
	public class HitTargetContext {
		public TorchCharacterController target;
		public float attackRotation;
		public bool critical;
	}

	#region Receive buffer
	private byte[] recvBuffer = new byte[1024];
	#endregion

	#region Event for async connect
	/// <summary>
	/// Signalled by OnConnected and polled with WaitOne(0) in Update; being an AutoResetEvent, a
	/// successful wait also resets it, so each connect result is consumed once.
	/// </summary>
	private AutoResetEvent asyncConnectEvent_ = new AutoResetEvent(false);
	#endregion

	#region Packet serialize / deserialize / dispatch
	/// <summary>
	/// Maps packet types to the handlers registered in Start; Update hands it each received stream
	/// together with its type.
	/// </summary>
	private NetDispatcher dispatcher_ = new NetDispatcher();
	private MessageSerializer serializer_ = new MessageSerializer();


	/// <summary>
	/// Shared scratch buffer reused by every outgoing message, so each send has to pass its bytes
	/// to SendPacket before the next Serialize overwrites them.
	/// </summary>
	private MemoryStream sendStream_ = new MemoryStream();

	/// <summary>
	/// Rewinds to the start and writes the message without shrinking the stream, so after a shorter
	/// message the bytes past Position can be left over from an earlier one; callers therefore pass
	/// Position, not the buffer length, as the size.
	/// </summary>
	private void Serialize(object req)
	{
		sendStream_.Position = 0;
		serializer_.Serialize(sendStream_, req);
	}

	/// <summary>
	/// The as cast returns null rather than throwing when the serializer yields an object of some
	/// other type.
	/// </summary>
	private T Deserialize<T>(MemoryStream s) where T:class
	{
		return serializer_.Deserialize(s, null, typeof(T)) as T;
	}
	#endregion

	#region Networking callbacks
	private static Network _instance = null;
	/// <summary>
	/// Awake sets _instance directly; the FindObjectOfType lookup only runs when the getter is
	/// reached while _instance is still null, and it stays null if no Network exists in the scene.
	/// </summary>
	public static Network Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(Network)) as Network;
			}
			return _instance;
		}
	}

	/// <summary>
	/// Returns null when Settings_Server is -1 or at or past the end of _serverList; otherwise it
	/// returns the entry at that index, for example index 1 for the second CSV row.
	/// </summary>
	public ServerInfo GetServerInfo() {
		if (PridaRix.ZensaDexData.Settings_Server == -1 ||
			PridaRix.ZensaDexData.Settings_Server >= _serverList.Count)
			return null;
		return _serverList [PridaRix.ZensaDexData.Settings_Server];
	}

	public SEPNetClient GetSocket() {
		return sock;
	}

	/// <summary>
	/// Marks the object to survive scene loads, so the socket, the room state and the handler table
	/// persist between menus and levels.
	/// </summary>
	void Awake() {
		_instance = this;
		DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(this);
		#region Load serverlist
        // Each ServerTable row is read as at least three cells: location code, name and address.
        PridaRix.CSVTableReader reader = new PridaRix.CSVTableReader(_assetServerList.text);
		List<List<object>> serverTable = reader.GetTable("ServerTable");
		foreach (List<object> serverItem in serverTable) {
			ServerInfo info = new ServerInfo();
			// Each cell is turned into text with string.Format before int.Parse, so a cell holding
			// 3 becomes "3" and then e_Korea; a non-numeric first cell makes int.Parse throw and
			// stops the loading loop.
			info._locCode = (ServerInfo.Location)int.Parse(string.Format("{0}", serverItem[0]));
			info._serverName = string.Format("{0}", serverItem[1]);
			info._serverIp = string.Format("{0}", serverItem[2]);
            _serverList.Add(info);
        }
		#endregion
    }
    #endregion

	/// <summary>
	/// Session and room state shared by the send methods and the packet handlers; usn_, key_ and
	/// id_ belong to the login session, and the remaining fields belong to the current room.
	/// </summary>
	public class RoomContext {
		public uint usn_;
		public ulong key_;
		public uint objectId_;
		public uint roomNo_;
		public string id_;
		public uint hostObjectId_;
		public RoomState state_;
        public List<obritia.Game.CharacterTotalInfo> players_ = new List<obritia.Game.CharacterTotalInfo>();
        public List<obritia.Game.DeathMatchRecord> deathMatchRecs_ = new List<obritia.Game.DeathMatchRecord>();

        /// <summary>
        /// Linear search that returns the first player whose instance objectId matches, or null
        /// when none does or the list is empty.
        /// </summary>
        public obritia.Game.CharacterTotalInfo GetPlayer(uint objectId) {
			foreach (var player in players_) {
				if (player.instanceInfo.objectId == objectId)
					return player;
			}
			return null;
		}

		/// <summary>
		/// Removes at most one player and one death-match record with the given objectId; breaking
		/// straight after each Remove stops the foreach before it would step over the changed list.
		/// The result only reports whether a player was removed.
		/// </summary>
		public bool RemovePlayer(uint objectId) {
			bool res = false;
			foreach (var player in players_) {
				if (player.instanceInfo.objectId == objectId) {
					players_.Remove(player);
					res = true;
					break;
				}
			}
			foreach (var rec in deathMatchRecs_) {
				if (rec.objectId == objectId) {
					deathMatchRecs_.Remove(rec);
					break;
				}
			}
			return res;
		}

		/// <summary>
		/// For account-based play, usn_, key_ and id_ survive so the account can log in again;
		/// otherwise they are wiped, and in both cases the room is cleared.
		/// </summary>
		public void Clear() {
            if(!PridaRix.ZensaDexData.IsAccountBased()) {
			    usn_ = 0;
			    key_ = 0;
                id_ = string.Empty;
            }
			state_ = RoomState.WAIT;
			ClearRoom();
		}

		/// <summary>
		/// A room number above zero means the player was in a room, so a chat notice is posted
		/// before leaving, unless the game is in unlimited tower mode.
		/// </summary>
		public void ClearRoom() {
			if(roomNo_ > 0)
            {
                if(!JDConfig.Instance.IsUnlimitTower())
                    MessageManager.Instance().Message("Chat", TorchStringTable.Instance.GetString("notice_global_chat"));
            }
			objectId_ = 0;
			roomNo_ = 0;
			hostObjectId_ = 0;
			state_ = RoomState.WAIT;
            players_.Clear();
			deathMatchRecs_.Clear();
		}

		/// <summary>
		/// Keeps the player list and records but puts the room back to WAIT and marks every player
		/// as not ready.
		/// </summary>
		public void ResetRoom() {
			state_ = RoomState.WAIT;
			foreach (var player in players_) {
				player.ready = false;
			}
		}
	}

	/// <summary>
	/// Public and shared with the rest of the game; several menus and handlers read its room number
	/// and object id.
	/// </summary>
	public RoomContext _roomContext = new RoomContext();
	#region Network APIs (Send)
	/// <summary>
	/// Converts a world coordinate to the wire format in tenths, truncating toward zero: 12.37
	/// becomes 123, and -0.05 becomes 0.
	/// </summary>
	public static int posTo(float p) {
		return (int)(p * 10);
	}
	/// <summary>
	/// Inverse of the float overload: 123 becomes 12.3. Precision below a tenth is lost on the
	/// round trip.
	/// </summary>
	public static float posTo(int p) {
		return (float)p/(float)10;
	}
		
	/// <summary>
	/// Sends packet 29 with the header room number 0 and covers three cases: a fast enter, where
	/// roomNo is ignored; creating a room, when roomNo is 0; and joining the given roomNo.
	/// Mode-specific fields are added, then a full snapshot of the selected character's stats,
	/// equipment, consumables and skills is attached.
	/// </summary>
	public bool SendEnterRoomReq(uint roomNo, bool isFastEnter, RoomType roomType, uint playerCount,
        uint timeLimit = 0, uint deathMatchGoalPoint = 0, bool isFriendlyMatch = false, uint levelIndex = 0) {
		obritia.Game.EnterRoomReq req = new obritia.Game.EnterRoomReq();
		req.usn = _roomContext.usn_;
		req.type = roomType;
        req.playerCount = playerCount;
		req.fastEnter = isFastEnter;
        req.friendlyMatch = isFriendlyMatch;
        // Boss raid always sends the configured stage index; unlimited tower sends the local
        // player's current HP so the tower run continues with it.
        if(JDConfig.Instance.IsBossRaid())
            req.bossRaidStageIndex = JDConfig.Instance._levelIndex;
        else if (JDConfig.Instance.IsUnlimitTower()) {
            TorchPCLocalController pcLocal = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
            // Adding 0.5 before the uint cast rounds a positive value to the nearest integer: 99.6
            // becomes 100 and 99.4 becomes 99.
            req.curHp = (uint)(pcLocal._currHP + 0.5f);
        }
		if (isFastEnter) {
			// Only the local parameter is cleared here; the request's roomNo is left unset, so the
			// server picks the room.
			roomNo = 0;
            if (roomType == RoomType.DEATH_MATCH) {
                req.levelIndex = levelIndex;
                req.timeLimit = timeLimit;
                req.goalPoint = deathMatchGoalPoint;
            }
            else
                req.levelIndex = JDConfig.Instance._levelIndex;
        }
		else if (roomNo == 0) { // create room
			req.levelIndex = JDConfig.Instance._levelIndex;
            // In death match the caller's levelIndex, time limit and goal point replace the
            // configured level.
            if (roomType == RoomType.DEATH_MATCH) {
                req.levelIndex = levelIndex;
                req.timeLimit = timeLimit;
                req.goalPoint = deathMatchGoalPoint;
                if (levelIndex != 0)
                    req.levelIndex = levelIndex;
            }
            else if(roomType == RoomType.UNLIMIT_TOWER) {
                req.towerLevel = (uint)(TimeAttackContext.Instance.TowerLevel + 1); // the floor after TowerLevel (the floor just cleared)
                // Key number saved by the last TowerStartAns; it stays at its default until such
                // an answer has arrived.
                req.towerKeyNo = _towerKeyNo;
            }
        }
		else { // join room
			// The joined room number is stored in the context before the answer arrives, and
			// OnMessage_EnterRoomAns overwrites it with the server's value.
			_roomContext.roomNo_ = roomNo;
			req.roomNo = _roomContext.roomNo_;
			req.levelIndex = JDConfig.Instance._levelIndex;
		}
		// publish character info to server
        req.charInfo = new obritia.Game.CharacterTotalInfo();
        req.charInfo.simpleInfo = new obritia.Game.CharacterSimpleInfo();
		req.charInfo.simpleInfo.usn = _roomContext.usn_;
        req.charInfo.simpleInfo.name = PridaRix.ZensaDexData.GetSelectedCharData().name;
        req.charInfo.simpleInfo.langId = TorchStringTable.GetLangId();
        req.charInfo.simpleInfo.objectType = PridaRix.ZensaDexData.GetSelCharClassType();
        req.charInfo.simpleInfo.level = PridaRix.ZensaDexData.Level;
        req.charInfo.simpleInfo.exp = (ulong)PridaRix.ZensaDexData.Exp;
        req.charInfo.simpleInfo.charNo = PridaRix.ZensaDexData.GetSelectedCharData().charNo;
        req.charInfo.simpleInfo.udid = PridaRix.ZensaDexData.GetUUID();

        req.charInfo.instanceInfo = new obritia.Game.CharacterInstanceInfo();
        // The character enters with full HP and MP, rounded the same way as the tower HP.
        req.charInfo.instanceInfo.curHp = (uint)(PridaRix.ZensaDexData.MaxHP + 0.5f);
        req.charInfo.instanceInfo.curMp = (uint)(PridaRix.ZensaDexData.MaxMP + 0.5f);
        req.charInfo.instanceInfo.move = new obritia.Game.MoveCommand();
        // The start position is the origin; destPos shares the same Vector object as curPos, so
        // both read as (0, 0).
        req.charInfo.instanceInfo.move.curPos = ToVector(Vector3.zero);
        req.charInfo.instanceInfo.move.destPos = req.charInfo.instanceInfo.move.curPos;
        req.charInfo.instanceInfo.objectId = 0;
        // equiped item
        for (TorchItemDef.ItemCategory category = TorchItemDef.ItemCategory.Weapon; category <= TorchItemDef.ItemCategory.Avatar_Chest; category++) {
            var item = PridaRix.ZensaDexData.GetSelCharEquipedItem(category);
            if (item == null)
                continue;
            EquipedItemInfo itemInfo = new obritia.Game.EquipedItemInfo();
            itemInfo.equiped = true;
            itemInfo.info = new obritia.Game.ItemInstance();
            itemInfo.info.itemType = item.itemType;
            itemInfo.info.stackCount = 1;
            itemInfo.info.enchantLevel = item.enchantLevel;
            itemInfo.info.minVal = item.minVal;
            itemInfo.info.maxVal = item.maxVal;
            // Options are copied one by one into the message's own list.
            foreach (var option in item.options) {
                itemInfo.info.options.Add(option);
            }
            itemInfo.iid = item.iid;
            req.charInfo.items.Add(itemInfo);
        }
        // potion (count > 0)
        for (TorchItemDef.ItemType itemType = TorchItemDef.ItemType.HealthPotion_Small; itemType <= TorchItemDef.ItemType.InfiniteStrength; itemType++) {
            var item = PridaRix.ZensaDexData.GetSelCharItem(itemType);
            if (item != null) {
                TorchItemDef.ItemData data = PridaRix.JDItemTable.GetItemData((TorchItemDef.ItemType)item.itemType);
                if (data == null)
                    continue;
                EquipedItemInfo itemInfo = new obritia.Game.EquipedItemInfo();
                itemInfo.equiped = false;
                itemInfo.info = new obritia.Game.ItemInstance();
                itemInfo.info.itemType = item.itemType;
                itemInfo.info.stackCount = item.stackCount;
                itemInfo.info.enchantLevel = 0;
                req.charInfo.items.Add(itemInfo);
            }
        }
        // skills
        foreach (var skill in PridaRix.ZensaDexData.GetSelectedCharData().skills) {
			EquipedSkillInfo skillInfo = new obritia.Game.EquipedSkillInfo();
			skillInfo.skillIndex = skill.skillIndex;
			skillInfo.skillLevel = 1;
            req.charInfo.skills.Add(skillInfo);
        }
		// done, sending..
		Serialize(req);
		// The header room number is 0 because this request is sent before the client is in a room;
		// a room to join travels inside the message.
		return sock.SendPacket(29, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
	}
	#endregion

	#region Network APIs (Receive)
	/// <summary>
	/// Handles the answers of both logins. SendLoginToLoginServer zeroes key_, so its answer counts
	/// as the first login and stores the key, the account usn and the game server list; the later
	/// game-server login already has a key, so its answer only stores the room usn.
	/// </summary>
	private void OnMessage_LoginAns(MemoryStream s) {
		obritia.Login.LoginAns ans = Deserialize<obritia.Login.LoginAns>(s);
		bool isFirstLogin = _roomContext.key_ == 0 ? true : false;
        // On any error the popup is shown and the socket closed, and control returns either to the
        // account manager (account-based and not yet logged in) or to the previous menu.
        if (ans.errorCode != obritia.Login.LoginAns.Error.eNONE) {
            ErrorPopup.ShowLoginError(ans.errorCode, false);
            sock.Close();
            if(PridaRix.ZensaDexData.IsAccountBased() && !AccountManager.Instance.IsLogined()) {
                AccountManager.Instance.OnServerLoginFail();
            }
            else {
                MenuManager.Instance.MenuBack();
            }
            return;
        }
		if (isFirstLogin) {
			_roomContext.key_ = ans.key;
            AccountManager.Instance.USN = ans.usn;
			_gameServers = ans.serverList;
            if(PridaRix.ZensaDexData.IsAccountBased()) {
                AccountManager.Instance.OnServerLoginOK(ans.id, ans.accessToken, ans.userName);
            }
        }
		else {
            _roomContext.usn_ = ans.usn;
        }
	}

	/// <summary>
	/// Applies one item's look to a character: weapons load by name with their elemental option,
	/// clothing loads a customizing part, and other item kinds are ignored.
	/// </summary>
	void equipParts(Transform pc, ItemInstance itemInstance)
	{
		TorchCharacterCustomizer charEquip = pc.GetComponent<TorchCharacterCustomizer>();
		if (null == charEquip){
			TorchLogger.LogWarning("there is no character customizer in pc.");
			return;
		}

		TorchItemDef.ItemData itemData = TorchItemManager.Instance.GetItemData((TorchItemDef.ItemType)itemInstance.itemType);
		if (itemData == null) {
			TorchLogger.LogWarning("cannot find itemdata...");
			return;
		}
		if (itemData.IsWeapon()) {
			charEquip.LoadWeapon(itemData.name, itemData.GetItemElementalOption(itemInstance.options));
		}
		else if (itemData.IsCloth()) {
			charEquip.LoadCustomizingPart(itemData);
		}
	}
	
	/// <summary>
	/// Handles the answer to SendEnterRoomReq. It drops the answer if the player has left the
	/// matching menu, routes errors to whichever menu controller exists, and on success fills the
	/// room context, adopts the server object id for the local player, connects UDP and then
	/// continues as the mode requires.
	/// </summary>
	private void OnMessage_EnterRoomAns(MemoryStream s) {
		EnterRoomAns ans = Deserialize<EnterRoomAns>(s);
        if (null != MenuManager.Instance)
        {
            if (JDConfig.Instance.IsPVP() && !MenuManager.Instance.IsInRoomListMenu()) { // died in list menu
                TorchLogger.LogError("[EnterRoomAns][DeathMatch] not in death match menu");
                return;
            }
            if (JDConfig.Instance.IsBossRaid() && !MenuManager.Instance.IsInBossRaidMenu()) {
                TorchLogger.LogError("[EnterRoomAns][BossRaid] not in boss raid menu");
                return;
            }
        }
        // In tower mode an answer with no tower result menu is dropped, and the client leaves the
        // room right away because the server has already placed it there.
        if(JDConfig.Instance.IsUnlimitTower() && null == TowerResultMenuController.Instance) {
            TorchLogger.LogError("[EnterRoomAns][Tower] not in tower menu");
            Network.Instance.SendLeaveRoom();
            return;
        }
        // Every error path hides the spinner before returning, whichever controller handled the
        // error.
        if (ans.errorCode != obritia.Game.EnterRoomAns.Error.eNONE) {
            if(null != RoomListMenuController.Instance) {
                RoomListMenuController.Instance.OnEnterRoomFailed(ans.fastEnter, ans.errorCode);
            }
            else if (null != BossRaidMenuController.Instance) {
                BossRaidMenuController.Instance.OnEnterRoomFailed(ans.fastEnter, ans.errorCode);
            }
            else if (null != TowerResultMenuController.Instance) {
                TowerResultMenuController.Instance.OnEnterRoom(ans);
            }
            else {
                TorchLogger.LogError(string.Format("[EnterRoomAns][Error] : errorCode = {0}, roomNo = {1}", ans.errorCode, ans.roomNo));
            }
            TorchSpinner.Instance.ShowSpinner(false);
            return;
        }
        // The room list menu keeps the map, time limit and target score from the answer, and the
        // configured level index is overwritten with the server's map.
        if(null != RoomListMenuController.Instance) {
            RoomListMenuController.Instance.CloseEnterRoomDialog();
            RoomListMenuController._ansMapLevelIndex = ans.mapLevelIndex;
            JDConfig.Instance._levelIndex = ans.mapLevelIndex;
            RoomListMenuController._ansTimeLimitInMinutes = ans.timeLimitMin;
            RoomListMenuController._ansTargetScore = ans.targetScore;
        }

        _roomContext.roomNo_ = ans.roomNo;
		_roomContext.hostObjectId_ = ans.hostObjectId;
		_roomContext.state_ = ans.roomState;

		// Players are appended, so the list is expected to have been cleared by ClearRoom before
		// entering a room.
		foreach (var charInfo in ans.players) {
			_roomContext.players_.Add(charInfo);
			// The local player is found by matching usn, since its object id is not known until
			// this answer arrives.
			if (charInfo.simpleInfo.usn == _roomContext.usn_) { // my info
				_roomContext.objectId_ = charInfo.instanceInfo.objectId;
				TorchPCLocalController pc = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
				pc._OwnerNetId = charInfo.simpleInfo.name;
				if (JDConfig.Instance.IsPVP()) {
                    pc.SetTeamID(charInfo.redTeam ? TorchCharacterController.TeamID.e_RedTeam : TorchCharacterController.TeamID.e_BlueTeam);
                }
				else if (JDConfig.Instance.IsBossRaid()) {
					pc.SetTeamID (TorchCharacterController.TeamID.e_SingleTeam);
				}
				// Moves the local player in the object table from its previous id to the
				// server-assigned one, so later lookups by network id find it.
				ObjectManager.Instance.ReplaceLocalPCObjectId(ObjectManager.Instance.GetLocalPCObjectId(), _roomContext.objectId_);
			}
		}
        if (JDConfig.Instance.IsPVP()) {
            foreach (var rec in ans.deathMatchRecs) {
                _roomContext.deathMatchRecs_.Add(rec);
            }
        }
        else if (JDConfig.Instance.IsBossRaid()) {
            foreach (var rec in ans.bossRaidRecs) {
                BossRaidContext.Instance.AddPlayerRecord(rec);
            }
        }

        #region UDP
        // Returns before any lobby or game transition if the UDP connect fails, which leaves the
        // client in the room data but still in the menu.
        if (!sock.ConnectUDP((ushort)ans.udpPort)) {
			TorchLogger.LogError("failed to connect UDP - port = " + ans.udpPort);
			return;
		}
		// Started by name, so CloseUDP and OnMessage_RegisterUDPAns can stop it by the same name.
		StartCoroutine("SendRegisterUDPReqUntilRecvAns");
		#endregion

        if (JDConfig.Instance.IsPVP())
        {
            RoomListMenuController.Instance.GotoLobby(ans.friendlyMatch);
        }
        else if (JDConfig.Instance.IsBossRaid())
        {
            // The host starts the boss raid at once; another player first reports ready and then
            // also requests the start before the game scene is entered.
            if (ans.hostObjectId == ObjectManager.Instance.GetLocalPCObjectId()) {
                SendStartGameReq(); // host -> start game directly
            }
            else {
                SendReadyGameReq(true); // non-host -> ready
                SendStartGameReq(); // and wait start noti
            }
            BossRaidMenuController.Instance.SetEnterLevel();
            MenuManager.Instance.EnterGameScene(true);
        }
        else if(JDConfig.Instance.IsUnlimitTower()) {
            TowerResultMenuController.Instance.OnEnterRoom(ans);
        }
	}

    /// <summary>
    /// Spawns another player's character from its room info: sets the team, equips every item,
    /// shows it as dead if its HP is 0 so players who join late see the right state, then moves it
    /// toward its destination and puts it on the floor.
    /// </summary>
    TorchPCSimulatedController spawnSimulatedPC(obritia.Game.CharacterTotalInfo info) {
        var pc = ObjectManager.Instance.SpawnSimulatedPC(info);
        TorchPCSimulatedController pcSimulated = pc.GetComponent<TorchPCSimulatedController>();
		if (null != pcSimulated) {
			if(info.redTeam)
				pcSimulated.SetTeamID(TorchCharacterController.TeamID.e_RedTeam);
			else
				pcSimulated.SetTeamID(TorchCharacterController.TeamID.e_BlueTeam);
			foreach (var item in info.items) {
				equipParts(pc, item.info);
			}
			// A dead player is killed without a killer and given a hit effect with no stun and no
			// push back, so it appears in its death pose.
			if (info.instanceInfo.curHp == 0) {
				pcSimulated.Kill(null, pc.position);
				TorchCharacterController.HitStatusAttr attr = new TorchCharacterController.HitStatusAttr();
				attr.isStunned = false;
				attr.pushBackDist = 0.0f;
				pcSimulated.HitEffect(pc, -1, attr, 0.0f);
			}
			pcSimulated.MoveChar_Simulated(ToVector(info.instanceInfo.move.destPos));
            pcSimulated.SetOnFloor();
        }
        return pcSimulated;
    }

    /// <summary>
    /// Adds a newly joined player, ignoring a notice about the local user and any player whose
    /// object id is already listed; the mode-specific record is added and the lobby list refreshed
    /// when it is open.
    /// </summary>
    private void OnMessage_EnterRoomNoti(MemoryStream s) {
		EnterRoomNoti noti = Deserialize<EnterRoomNoti>(s);
		if(noti.player.simpleInfo.usn == _roomContext.usn_) { // my info
			TorchLogger.LogError(string.Format("EnterRoomNoti: recv noti of me - usn {0}", _roomContext.usn_));
			return;
		}
		if(_roomContext.GetPlayer(noti.player.instanceInfo.objectId) != null) {
			return;
        }
        _roomContext.players_.Add(noti.player);
        if (JDConfig.Instance.IsPVP()) {
            _roomContext.deathMatchRecs_.Add(noti.deathMatchRec);
        }
        else if (JDConfig.Instance.IsBossRaid()) {
            BossRaidContext.Instance.AddPlayerRecord(noti.bossRaidRec);
        }

		if(null != MenuManager.Instance && MenuManager.Instance.IsInNetworkLobbyMenu()) {
			NetworkLobbyMenuController._instance.RefreshPlayerList();
		}
	}
    /// <summary>
    /// Handles another player leaving: the host id is taken from the notice because the host may
    /// have changed, and the player is removed from the room. In the lobby only the list refreshes;
    /// in game its object is destroyed after a leave notice is posted.
    /// </summary>
    private void OnMessage_LeaveRoomNoti(MemoryStream s) {
		LeaveRoomNoti noti = Deserialize<LeaveRoomNoti>(s);
		if(noti.usn == _roomContext.usn_) { // my info
			TorchLogger.LogError(string.Format("LeaveRoomNoti: recv noti of me - usn {0}", _roomContext.usn_));
			return;
		}

		_roomContext.hostObjectId_ = noti.hostObjectId;
		_roomContext.RemovePlayer(noti.objectId);

		if(null != MenuManager.Instance && MenuManager.Instance.IsInNetworkLobbyMenu()) {
			NetworkLobbyMenuController._instance.RefreshPlayerList();
		}
		else {
            if (JDConfig.Instance.IsPVP()) {
                var obj = ObjectManager.Instance.FindObject(noti.objectId);
                if (null == obj) // already game over? no leaving noti is MUST located at before game end noti.....
                    return;
                TorchPCSimulatedController pc = obj.GetComponent<TorchPCSimulatedController>();
                if (null != pc) {
                    DeathMatchContext.Instance.AddPlayerNotice(pc, false);
                }
            }
            else if (JDConfig.Instance.IsBossRaid()) {
                BossRaidContext.Instance.RemovePlayerRecord(noti.objectId);
            }
			ObjectManager.Instance.DestroyObject(noti.objectId);
			// look if there is something related with removed monster
			foreach (DictionaryEntry entry in ObjectManager.Instance.GetObjectTable()) {
				Transform obj = (Transform)entry.Value;
				if(null == obj)
					continue;
				TorchMobAIController mob = obj.GetComponent<TorchMobAIController>();
				if (null != mob && noti.objectId == mob.GetTargetObjectId()) {
					mob.LostTarget();
				}
			}
		}
	}
	/// <summary>
	/// Only simulated player characters are moved; for other objects with this id nothing happens.
	/// </summary>
	private void OnMessage_MoveNoti(MemoryStream s) {
		MoveNoti noti = Deserialize<MoveNoti>(s);
		Transform pc = ObjectManager.Instance.FindObject(noti.objectId);
		if (null == pc) {
			TorchLogger.LogError(string.Format("MoveReq: not exist char - objectId = {0}", noti.objectId));
			return;
		}
		TorchPCSimulatedController pcController = pc.GetComponent<TorchPCSimulatedController>();
		if(pcController) {
		    pcController.MoveChar_Simulated(ToVector(noti.destPos));
        }
	}
	/// <summary>
	/// Replays another player's skill on its simulated character unless that character is already
	/// marked to die; the target id may resolve to null, which is passed on as is.
	/// </summary>
	private void OnMessage_SkillReq(MemoryStream s) {
		SkillReq noti = Deserialize<SkillReq>(s);
		Transform pc = ObjectManager.Instance.FindObject(noti.objectId);
		if (null == pc) {
			TorchLogger.LogError(string.Format("MoveReq: not exist char - objectId = {0}", noti.objectId));
			return;
		}
		TorchPCSimulatedController pcController = pc.GetComponent<TorchPCSimulatedController>();
		if(null != pcController && pcController.IsDeadReserved() == false) {
			Transform target = ObjectManager.Instance.FindObject(noti.targetObjectId);
            pcController.Skill_Simulated(ToVector(noti.pos), target, ToVector(noti.skillTargetPos), noti.rot_y, noti.skillIndex, noti.comboIndex, noti.chargeRatio);
        }
	}

    /// <summary>
    /// Handles packet 115. For the local player it only reapplies the speed boost effect; for
    /// others it replays the skill and, for class types 2 and 3 using eSWIFT, sets a 1.25 speed
    /// boost.
    /// </summary>
    private void OnMessage_SkillReq2(MemoryStream s)
    {
        SkillReq2 noti = Deserialize<SkillReq2>(s);
        Transform pc = ObjectManager.Instance.FindObject(noti.objectId);
        if (null == pc) {
            TorchLogger.LogError(string.Format("MoveReq: not exist char - objectId = {0}", noti.objectId));
            return;
        }

        if (pc == ObjectManager.Instance.GetLocalPC()) { // just correct skill effect
            TorchPCLocalController pcLocal = pc.GetComponent<TorchPCLocalController>();
            uint classType = PridaRix.ZensaDexData.GetSelCharClassType();
            if (classType == 2 || classType == 3) {
                if (noti.skillIndex == (uint)TorchSkills.SkillIndexChar.eSWIFT) {
                    pcLocal.SetSpeedBoostBySkill(1.25f);
                }
            }
            return;
        }

        TorchPCSimulatedController pcController = pc.GetComponent<TorchPCSimulatedController>();
        if (null != pcController && pcController.IsDeadReserved() == false) {
            Transform target = ObjectManager.Instance.FindObject(noti.targetObjectId);
            pcController.Skill_Simulated(ToVector(noti.pos), target, ToVector(noti.skillTargetPos), noti.rot_y, noti.skillIndex, noti.comboIndex, noti.chargeRatio);
            uint classType = pcController._info.simpleInfo.objectType;
            if (classType == 2 || classType == 3) {
                if (noti.skillIndex == (uint)TorchSkills.SkillIndexChar.eSWIFT) {
                    pcController.SetSpeedBoostBySkill(1.25f);
                }
            }
        }
    }

    /// <summary>
    /// Ends another player's skill at the reported position and yaw, unless that character is
    /// marked to die.
    /// </summary>
    private void OnMessage_SkillEndReq(MemoryStream s) {
		SkillEndReq noti = Deserialize<SkillEndReq>(s);
		// skill end req from me has been done ahead to parse normally
		if (noti.objectId == ObjectManager.Instance.GetLocalPCObjectId()) {
			return;
		}
		Transform pc = ObjectManager.Instance.FindObject(noti.objectId);
		if (null == pc) {
			TorchLogger.LogError(string.Format("MoveReq: not exist char - objectId = {0}", noti.objectId));
			return;
		}
		TorchPCSimulatedController pcController = pc.GetComponent<TorchPCSimulatedController>();
		if(null != pcController && pcController.IsDeadReserved() == false) {
            pcController.SkillEnd_Simulated(ToVector(noti.pos), noti.rot_y);
        }
    }

    /// <summary>
    /// Handles packet 116, the counterpart that SendSkillEndReq sends.
    /// </summary>
    private void OnMessage_SkillEndReq2(MemoryStream s) { // same as above
        SkillEndReq2 noti = Deserialize<SkillEndReq2>(s);
        // skill end req from me has been done ahead to parse normally
        if (noti.objectId == ObjectManager.Instance.GetLocalPCObjectId()) {
            return;
        }
        Transform pc = ObjectManager.Instance.FindObject(noti.objectId);
        if (null == pc) {
            TorchLogger.LogError(string.Format("MoveReq: not exist char - objectId = {0}", noti.objectId));
            return;
        }
        TorchPCSimulatedController pcController = pc.GetComponent<TorchPCSimulatedController>();
        if (null != pcController && pcController.IsDeadReserved() == false) {
            pcController.SkillEnd_Simulated(ToVector(noti.pos), noti.rot_y);
        }
    }

    /// <summary>
    /// Field-by-field copy of the server's defence settings into the AI controller's own type.
    /// </summary>
    TorchMobAIController.AIDefenceModeContext ToDefenceModeContext(SpawnObjectInfo.DefenceModeContext src) {
        return new TorchMobAIController.AIDefenceModeContext
        {
            _getAgroProbInCalmState = src.probInCalm,
            _getAgroProbInUpsetState = src.probInUpset,
            _upsetStateDuration = src.upsetDuration,
        };
    }

	/// <summary>
	/// Creates or refreshes every object in the notice. Characters get their HP and MP, mobs their
	/// AI state, drop list and phase and resume chasing or attacking, ring-out fences their state,
	/// and background objects their used flag; objects that cannot land on the floor fall back to
	/// their spawner's position.
	/// </summary>
	private void OnMessage_SpawnObjectNoti(MemoryStream s) {
		SpawnObjectNoti noti = Deserialize<SpawnObjectNoti>(s);

		foreach (SpawnObjectInfo obj in noti.objects) {
			Transform mob = ObjectManager.Instance.SpawnObject(obj.objectType, obj.objectId, ToVector(obj.pos), obj.rot_y, obj.hp, obj.mp);
			TorchCharacterController controller = mob.GetComponent<TorchCharacterController>();
			if (null == controller)
				continue;
			controller.SetMaxHpMp(obj.maxHp, obj.maxMp);
			controller.InitStatus(obj.hp, obj.mp);
			bool spawnExactPos = true;
			TorchMobAIController mobController = controller as TorchMobAIController;
			if (null != mobController) {
				mobController.aiState = (TorchMobAIController.AIState)obj.aiState;
				// Only mobs that can move (run speed above 0.1) take the server's defence settings
				// and level and have their HP and MP applied again after the level change.
				if (mobController._animContext.runSpeed > 0.1f) {
                    if (obj.defenceModeContext != null)
                        mobController._defenceModeContext = ToDefenceModeContext(obj.defenceModeContext);
                    mobController.Level = (int)obj.level;
					mobController.SetMaxHpMp(obj.maxHp, obj.maxMp);
					mobController.InitStatus(obj.hp, obj.mp);
				}
                mobController.ClearItemDropList();
                // The drop list is cleared first, so a repeated spawn notice does not add the
                // level's drop groups twice.
                mobController.AddItemDropList(ProtoLevelSceneHandler.Instance._levelConfig._listItemDropGroups);
				mobController.SyncPhaseTrans((int)obj.phaseIndex);

				// chasing state.. target..
				if (obj.aiState == AIState.CHASING) {
					chaseTarget(obj.objectId, obj.targetObjectId, mob.position, obj.rot_y, obj.speed);
				} else if (obj.aiState == AIState.ATTACKING) {
					TorchAIManager_Single.Instance.Net_AttackTarget(mob, obj.skillIndex, false, 0.0f);
				}
			}
			else if(controller.GetObjectType() == TorchRaceContext.eRaceID.e_RingOutFence) {
				RingOutObjBehaviour ringOutObj = controller as RingOutObjBehaviour;
				if (null != ringOutObj)
					ringOutObj.SetRingOutState_Simulated((int)obj.bgObjState);
				// Fences keep the position they were spawned with and skip the floor fallback
				// below.
				spawnExactPos = false;
			}
			else {
				BgObjBehaviour bgObj = mob.GetComponent<BgObjBehaviour>();
				if (null != bgObj) {
					if (obj.bgObjectUsed) {
						bgObj.Simulated_Use();
					}
				}
			}
			
			// SetOnFloor is only called when the first two conditions hold; if it finds no floor
			// and the spawner position is set with non-zero x and z, the object moves there and
			// tries again. A spawner at x 0 or z 0, such as (0, 5), is not used.
			if (spawnExactPos == true && null != obj.spawnerPos && false == controller.SetOnFloor()) {
				if (obj.spawnerPos.x != 0 && obj.spawnerPos.z != 0) {
					mob.position = ToVector(obj.spawnerPos);
					controller.SetOnFloor();
				}
			}
		}
	}

	/// <summary>
	/// Makes a mob chase a target. Both objects must exist; the mob takes the server's speed, and
	/// only in _syncTest mode does it snap to the server's position at the target's height and face
	/// the server yaw.
	/// </summary>
	private void chaseTarget(uint objectId, uint targetObjectId, Vector3 objectPos, float rot_y, float speed) {
		Transform attacker = ObjectManager.Instance.FindObject(objectId);
		if (null == attacker) {
			TorchLogger.LogError(string.Format("ChaseTargetNoti: not exist object - objectId = {0}", objectId));
			return;
		}

		Transform target = ObjectManager.Instance.FindObject(targetObjectId);
		if (null == target) {
			TorchLogger.LogError(string.Format("ChaseTargetNoti: not exist object - targetObjectId = {0}", targetObjectId));
			return;
		}

		TorchMobAIController mobController = attacker.GetComponent<TorchMobAIController>();
		if (mobController) {
			mobController.ApplyMoveSpeed(speed);
			if (_syncTest) {
				objectPos.y = target.position.y;
				attacker.position = objectPos;
				attacker.rotation = Quaternion.Euler(0,rot_y,0);
			}	
			else {

			}			
			mobController.EngageTarget(target, 0);
		}
    }

    private void OnMessage_ChaseTargetNoti(MemoryStream s) {
		ChaseTargetNoti noti = Deserialize<ChaseTargetNoti>(s);
		chaseTarget(noti.objectId, noti.targetObjectId, ToVector(noti.pos), noti.rot_y, noti.speed);
	}
	/// <summary>
	/// Starts a mob's attack. In _syncTest mode it first snaps to the server position, keeping its
	/// own height; it then turns toward the target and attacks, with the delay given in
	/// milliseconds turned into seconds, so 250 becomes 0.25.
	/// </summary>
	private void OnMessage_AttackTargetNoti(MemoryStream s) {
		AttackTargetNoti noti = Deserialize<AttackTargetNoti>(s);
        Transform attacker = ObjectManager.Instance.FindObject(noti.objectId);
        if (null == attacker) {
            TorchLogger.LogError(string.Format("AttackTargetNoti: not exist object - objectId = {0}", noti.objectId));
            return;
        }
        TorchMobAIController mobController = attacker.GetComponent<TorchMobAIController>();
        if (mobController) {
            Vector3 mobPos = ToVector(noti.pos);
            if (_syncTest) {
                mobPos.y = attacker.position.y;
                attacker.position = mobPos;
                attacker.rotation = Quaternion.Euler(0, noti.rot_y, 0);
            }
            else {

            }
        }
        Transform target = ObjectManager.Instance.FindObject(noti.targetObjectId);
        if (null == target) {
            TorchLogger.LogError(string.Format("AttackTargetNoti: not exist object - targetObjectId = {0}", noti.targetObjectId));
            return;
        }
        Vector3 attackDir = target.position - attacker.position;
        // Zeroing y keeps the facing turn horizontal, so the attacker only rotates around the
        // vertical axis.
        attackDir.y = 0;
        attacker.rotation = Quaternion.LookRotation(attackDir);

        TorchAIManager_Single.Instance.Net_AttackTarget(attacker, noti.skillIndex, noti.critical, (float)noti.delay / 1000.0f);
    }

	/// <summary>
	/// objectId, hpDelta, critical and resultHp are parallel lists read at the same index. i also
	/// advances for missing objects, so with ids [7, 9, 11] and 9 missing, object 11 still reads
	/// index 2.
	/// </summary>
	private void OnMessage_HpChangeNoti(MemoryStream s) {
		HpChangeNoti noti = Deserialize<HpChangeNoti>(s);

		int i = 0;
		foreach (uint objectId in noti.objectId) {
			Transform obj = ObjectManager.Instance.FindObject(objectId);
			if (null == obj) {
				TorchLogger.LogError(string.Format("HpChangeNoti: not exist object - objectId = {0}", objectId));
				i++;
				continue;
			}
			TorchCharacterController controller = obj.GetComponent<TorchCharacterController>();
			if (null != controller) {
                controller.ChangeHp(null, noti.hpDelta[i], noti.critical[i], (int)noti.resultHp[i]);
			}
			i++;
		}
	}
	/// <summary>
	/// Same parallel-list walk as the HP notice, using mpDelta and resultMp.
	/// </summary>
	private void OnMessage_MpChangeNoti(MemoryStream s) {
		MpChangeNoti noti = Deserialize<MpChangeNoti>(s);
		
		int i = 0;
		foreach (uint objectId in noti.objectId) {
			Transform obj = ObjectManager.Instance.FindObject(objectId);
			if (null == obj) {
				TorchLogger.LogError(string.Format("MpChangeNoti: not exist object - objectId = {0}", objectId));
				i++;
				continue;
			}
			TorchCharacterController controller = obj.GetComponent<TorchCharacterController>();
			if (null != controller) {
				controller.ChangeMp(noti.mpDelta[i], (int)noti.resultMp[i]);
			}
			i++;
		}
	}

	/// <summary>
	/// In boss raid and tower, a notice about the local player also settles the gem cost: errors
	/// hide the spinner and, for a gem shortage, sync the server's gem count. After the mode check,
	/// the target is brought back to life if it is a player, and in PVP and boss raid it is moved
	/// to the server position.
	/// </summary>
	private void OnMessage_ResurrectNoti(MemoryStream s) {
		ResurrectNoti noti = Deserialize<ResurrectNoti>(s);

        if (JDConfig.Instance.IsBossRaid() || JDConfig.Instance.IsUnlimitTower())
        {
            if (noti.objectId == ObjectManager.Instance.GetLocalPCObjectId()) { // local pc -> spinner, apply gem
                TorchSpinner.Instance.ShowSpinner(false);
                if (noti.errorCode != ResurrectNoti.Error.eNONE)
                {
                    if(noti.errorCode == ResurrectNoti.Error.eNO_GEM)
                    {
                        PridaRix.ZensaDexData.Gem = noti.resultGem;
                        PridaRix.ZensaDexData.Flush();
                        GoldGemBPController.Instance.UpdateUI();
                    }
                    if (JDConfig.Instance.IsBossRaid())
                        BossRaidContext.Instance.ShowResurrectFail();
                    return;
                }
                // Account-based play takes the gem count from the server; otherwise boss raid
                // takes one gem and tower takes ResurrectGemPrice from the local count.
                if(PridaRix.ZensaDexData.IsAccountBased())
                    PridaRix.ZensaDexData.Gem = noti.resultGem;
                else if (JDConfig.Instance.IsBossRaid())
                    PridaRix.ZensaDexData.Gem--;
                else
                    PridaRix.ZensaDexData.Gem -= JDConfig.ResurrectGemPrice;
                PridaRix.ZensaDexData.Flush();
                GoldGemBPController.Instance.UpdateUI();
            }
        }

        // A zero result HP for the local player counts as a failed resurrect, and nothing else is
        // applied.
        if (noti.resultHp == 0 && noti.objectId == ObjectManager.Instance.GetLocalPCObjectId()) {
			TorchLogger.LogError("ResurrectNoti: error");
			return;
		}
		Transform obj = ObjectManager.Instance.FindObject(noti.targetObjectId);
		if (null == obj) {
			TorchLogger.LogError(string.Format("ResurrectNoti: not exist target object - objectId = {0}", noti.targetObjectId));
			return;
		}
		TorchCharacterController controller = obj.GetComponent<TorchCharacterController>();
		if (controller._isPC) {
			controller.Resurrect((int)noti.resultHp, (int)noti.resultMp);
			if (JDConfig.Instance.IsPVP() || JDConfig.Instance.IsBossRaid()) {
				controller.transform.position = ToVector(noti.pos);
				controller.transform.rotation = Quaternion.Euler(0, noti.rot_y, 0);
                TorchPCSimulatedController pcSimulated = controller as TorchPCSimulatedController;
                if(null != pcSimulated) pcSimulated.SetMove(controller.transform.position);
			}
        }
	}
	/// <summary>
	/// The object in the answer uses the target background object; both must exist in the object
	/// table.
	/// </summary>
	private void OnMessage_UseObjectAns(MemoryStream s) {
		UseObjectAns noti = Deserialize<UseObjectAns>(s);
		Transform obj = ObjectManager.Instance.FindObject(noti.objectId);
		if (null == obj) {
			TorchLogger.LogError(string.Format("UseObjectAns: not exist object - objectId = {0}", noti.objectId));
			return;
		}
		Transform target = ObjectManager.Instance.FindObject(noti.targetObjectId);
		if (null == target) {
			TorchLogger.LogError(string.Format("UseObjectAns: not exist target object - objectId = {0}", noti.targetObjectId));
			return;
		}
		BgObjBehaviour bgObj = target.GetComponent<BgObjBehaviour>();
		if (null != bgObj) {
			bgObj.Use(obj);
        }
	}
    /// <summary>
    /// Restores a background object to its unused state; the id must belong to a BgObjBehaviour.
    /// </summary>
    private void OnMessage_RegenObjectNoti(MemoryStream s) {
		RegenObjectNoti noti = Deserialize<RegenObjectNoti>(s);
		Transform obj = ObjectManager.Instance.FindObject(noti.objectId);
		if (null == obj) {
			TorchLogger.LogError(string.Format("RegenObjectNoti: cannot find object {0}", noti.objectId));
			return;
		}
		BgObjBehaviour bgObj = obj.GetComponent<BgObjBehaviour>();
		if (null == bgObj) {
			TorchLogger.LogError(string.Format("RegenObjectNoti: it's not bg object {0}", noti.objectId));
			return;
		}
        bgObj.Regen();
    }

    /// <summary>
    /// Only answers for the local player are applied; the remaining count is taken from the server
    /// and shown in the item UI.
    /// </summary>
    private void OnMessage_UseItemAns(MemoryStream s) {
		UseItemAns noti = Deserialize<UseItemAns>(s);

		if (noti.objectId != ObjectManager.Instance.GetLocalPCObjectId()) {
			TorchLogger.LogError(string.Format("UseItemAns: it's not my request - objectId = {0}", noti.objectId));
			return;
		}
        var item = PridaRix.ZensaDexData.GetSelCharItem((TorchItemDef.ItemType)noti.itemType);
        if (item != null) {
            item.stackCount = noti.restCount; // just copy value from server
            TorchPCLocalController pcLocal = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
            pcLocal.Update_ItemUI((TorchItemDef.ItemType)(int)item.itemType, (int)item.stackCount, true);
        }
    }

    /// <summary>
    /// Applies another attacker's hit to each listed target. In boss raid a player attacker's point
    /// total is updated first. A simulated melee attacker whose pre-hit detection has started for
    /// this skill and combo gets the notice queued on its controller instead, so the hit lands in
    /// time with its animation.
    /// </summary>
    private void OnMessage_DamageNoti(MemoryStream s) {
		DamageNoti noti = Deserialize<DamageNoti>(s);
		Transform attacker = ObjectManager.Instance.FindObject(noti.objectId);
		if (null == attacker) {
			TorchLogger.LogError(string.Format("DamageNoti: not exist attacker - objectId {0}", noti.objectId));
			return;
		}
		TorchCharacterController attackerController = attacker.GetComponent<TorchCharacterController>();
		if (null == attackerController) {
			return;
        }
        if (JDConfig.Instance.IsBossRaid() && attackerController._isPC)
        {
            BossRaidContext.Instance.SetPoint(noti.objectId, noti.bossRaidPoint);
        }

		// hit collider timing aligning..
		if (attackerController._charState == TorchCharacterController.eCharState.e_SkillAttack_Melee) {
			TorchPCSimulatedController pc = attackerController as TorchPCSimulatedController;
			if(null != pc) {
				if (pc.IsStartedPreMeleeHitDetect((int)noti.skillIndex, (int)noti.comboIndex)) {
					pc._queueDamageNoties.Enqueue(noti);
                    return;
				}
			}
        }

		// The attack position is converted once and shared by every target.
		Vector3 attackPos = ToVector (noti.attackPos);
		foreach (var target in noti.targets) {
			Transform targetObj = ObjectManager.Instance.FindObject(target.objectId);
			if (null == targetObj) {
				TorchLogger.LogError(string.Format("DamageNoti: not exist object - targetObjectId = {0}", target.objectId));
				continue;
            }

            TorchCharacterController controller = targetObj.GetComponent<TorchCharacterController>();
			if (null != controller) {
				controller.ProcessHit_Simulated(attacker, attackPos, noti.skillIndex, noti.comboIndex, noti.hitDetectIndex, target);
			}
		}
	}
	/// <summary>
	/// Corrects a position. The local player is never corrected; a simulated player moves there; a
	/// mob only undoes its start position when the action has ended; any other object snaps to the
	/// x and z with its own height and takes the server yaw.
	/// </summary>
	private void OnMessage_SyncPosNoti(MemoryStream s) {
		SyncPosNoti noti = Deserialize<SyncPosNoti>(s);
		Transform obj = ObjectManager.Instance.FindObject(noti.objectId);
		if (null == obj) {
			TorchLogger.LogError(string.Format("SyncPosNoti: not exist object - objectId = {0}", noti.objectId));
			return;
		}
		if (noti.objectId == ObjectManager.Instance.GetLocalPCObjectId()) {
			return;
		}
        TorchPCSimulatedController simulPC = obj.GetComponent<TorchPCSimulatedController>();
		if (null != simulPC) {
			simulPC.SetMove(ToVector(noti.pos));
		}
		else {
			TorchMobAIController aiMob = obj.GetComponent<TorchMobAIController>();
			if (null != aiMob) {
                if(noti.actionEnded)
				    aiMob.SetActionEndSyncPos(ToVector(noti.pos)); // just undo starting position..
			}
			else {
				Vector3 enemyPos = ToVector (noti.pos);
				enemyPos.y = obj.transform.position.y;
				obj.transform.position = enemyPos;
				obj.transform.rotation = Quaternion.Euler(0, noti.rot_y, 0);
            }
		}
	}
	/// <summary>
	/// Passes the list to the callback saved by the latest SendGetRoomList, so only the most recent
	/// caller receives it.
	/// </summary>
	private void OnMessage_RoomListAns(MemoryStream s) {
		RoomListAns ans = Deserialize<RoomListAns>(s);
		if (roomListCallback_ != null) {
			roomListCallback_(ans);
		}
	}
	/// <summary>
	/// Drops the notice before reading it while the local player is not yet initialized. Afterwards
	/// only items with owner 0, which are public, or owned by the local player are placed; items
	/// for other players are skipped.
	/// </summary>
	private void OnMessage_DropItemNoti(MemoryStream s) {
        // arrived before inited? -> add "Inited" check
        if (false == ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>().Inited)
        {
            TorchLogger.Log("[DEBUG] ignore drop item noti because scene is not loaded completed yet");
            return;
        }
		DropItemNoti noti = Deserialize<DropItemNoti>(s);
		foreach (var item in noti.items) {
			if (item.objectId != 0 && item.objectId != ObjectManager.Instance.GetLocalPCObjectId())
				continue;
			// below: public items OR my item
			Vector3 pos = ToVector(item.pos);
			TorchItemManager.Instance.DropItemToGroundByServer((int)item.itemId, item.info, item.publicItem, pos, 2.0f);
		}
	}

	/// <summary>
	/// Forces the named trigger of the current level into its triggered state, on both trigger
	/// component kinds if present.
	/// </summary>
	private void OnMessage_TriggerNoti(MemoryStream s) {
		TriggerNoti noti = Deserialize<TriggerNoti>(s);

		if (ProtoLevelSceneHandler.Instance == null) {
			TorchLogger.LogError(string.Format("TriggerNoti: cannot find ProtoLevelSceneHandler - {0}", noti.triggerName));
			return;
		}


		Transform trigger = ProtoLevelSceneHandler.Instance._levelConfig.FindTrigger(noti.triggerName);
		if (trigger == null) {
			TorchLogger.LogError(string.Format("TriggerNoti: cannot find trigger name - {0}", noti.triggerName));
			return;
		}
		ActivateTrigger triggerAction = trigger.GetComponent<ActivateTrigger>();
		if (null != triggerAction) {
			triggerAction.ForcelySetTriggered();
		}
        TorchTrigger triggerAction2 = trigger.GetComponent<TorchTrigger>();
        if (null != triggerAction2) {
            triggerAction2.ForcelySetTriggered();
        }
    }

    /// <summary>
    /// Turns rage mode on or off for another player's simulated character.
    /// </summary>
    private void OnMessage_RageReq(MemoryStream s) {
        RageReq req = Deserialize<RageReq>(s);
        Transform obj = ObjectManager.Instance.FindObject(req.objectId);
        if (null == obj) {
            TorchLogger.LogError(string.Format("OnMessage_RageReq: not exist object - objectId = {0}", req.objectId));
            return;
        }
        TorchPCSimulatedController pc = obj.GetComponent<TorchPCSimulatedController>();
        if (null != pc) {
            pc.SetActivate_RageMode(req.apply);
        }
    }

    /// <summary>
    /// Spawns every player in the answer with the server's instance info: the local player through
    /// spawnLocalPC and the others as simulated characters. It then replays items they are already
    /// using, with elapsed equal to the item's duration minus its rest time, so duration 30 and
    /// rest 12 give 18.
    /// </summary>
    private void OnMessage_LoadSceneCompleteAns(MemoryStream s) {
        LoadSceneCompleteAns ans = Deserialize<LoadSceneCompleteAns>(s);
        foreach (var info in ans.infos) {
            var player = _roomContext.GetPlayer(info.objectId);
            if (null == player) {
                TorchLogger.LogError(string.Format("[DEBUG][LoadSceneCompleteAns] cannot find room player - objectId {0}", info.objectId));
                continue;
            }
            player.instanceInfo = info;
            if (info.objectId == ObjectManager.Instance.GetLocalPCObjectId()) {
                spawnLocalPC(player);
            }
            else {
                TorchPCSimulatedController pcSimulated = spawnSimulatedPC(player);
                if (JDConfig.Instance.IsPVP()) {
                    DeathMatchContext.Instance.AddPlayerNotice(pcSimulated, true);
                }
            }
        }
        foreach (var usingItem in ans.usingItemInfos) {
            Transform obj = ObjectManager.Instance.FindObject(usingItem.objectId);
            if (null == obj) {
                TorchLogger.LogWarning(string.Format("[LoadSceneCompleteAns] cannot find simulated pc - objectId {0}", usingItem.objectId));
                continue;
            }
            TorchPCSimulatedController pcSimulated = obj.GetComponent<TorchPCSimulatedController>();
            if (null == pcSimulated) {
                TorchLogger.LogWarning(string.Format("[LoadSceneCompleteAns] it is not simulated pc - objectId {0}", usingItem.objectId));
                continue;
            }
            TorchItemDef.ItemData data = TorchItemManager.Instance.GetItemData((TorchItemDef.ItemType)usingItem.itemType);
            if (data == null) {
                TorchLogger.LogWarning(string.Format("[LoadSceneCompleteAns] cannot find item data - itemType {0}", usingItem.itemType));
                continue;
            }
            float elapsed = data.duration - usingItem.restTime;
            pcSimulated.UseItem(data, elapsed);
            TorchLogger.LogWarning(string.Format("[LoadSceneCompleteAns] sync using item - itemType {0}, elapsed {1}", usingItem.itemType, elapsed));
        }
    }

    /// <summary>
    /// Spawns a single player who has finished loading, unless an object with that id already
    /// exists, which keeps a second notice from spawning a duplicate.
    /// </summary>
    private void OnMessage_LoadSceneCompleteNoti(MemoryStream s) {
        LoadSceneCompleteNoti noti = Deserialize<LoadSceneCompleteNoti>(s);
        Transform obj = ObjectManager.Instance.FindObject(noti.objectId);
        if (null != obj)
            return;
        var player = _roomContext.GetPlayer(noti.objectId);
        if (null == player) {
            TorchLogger.LogError(string.Format("[DEBUG][LoadSceneCompleteNoti] cannot find room player - objectId {0}", noti.objectId));
            return;
        }
        player.instanceInfo = noti.info;
        TorchPCSimulatedController pcSimulated = spawnSimulatedPC(player);
        if (JDConfig.Instance.IsPVP()) {
            DeathMatchContext.Instance.AddPlayerNotice(pcSimulated, true);
        }
    }

    /// <summary>
    /// Applies the server's pick-up result. On success the item is removed from the manager before
    /// the owner check, so it disappears for everyone; only the local owner then picks it up,
    /// announces an ancient item in boss raid or tower chat, and uses it at once if the item is
    /// flagged so.
    /// </summary>
    private void OnMessage_PickUpItemAns(MemoryStream s) {
        PickUpItemAns ans = Deserialize<PickUpItemAns>(s);
        if (!ans.success) {
            TorchLogger.LogError(string.Format("[DEBUG][PickUpItemAns] cannot pick up item - id {0}, type {1}", ans.itemId, ans.itemType));
            return;
        }
        TorchItemBehaviour item = TorchItemManager.Instance.RemoveServerItem((int)ans.itemId);
        if (null == item) {
            TorchLogger.LogWarning(string.Format("[DEBUG][PickUpItemAns] cannot find server item - id {0}, type {1}", ans.itemId, ans.itemType));
            return;
        }
        if (ans.objectId != ObjectManager.Instance.GetLocalPCObjectId()) {
            TorchLogger.LogError(string.Format("[DEBUG][PickUpItemAns] this is not my item - id {0}, type {1}", ans.itemId, ans.itemType));
            return;
        }
        TorchPCLocalController pcLocal = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
        pcLocal.PickUpItem(item, ans.iid);
        TorchItemDef.ItemData data = TorchItemManager.Instance.GetItemData((TorchItemDef.ItemType)ans.itemType);
        if (data != null) {
            if (data.grade == TorchItemDef.ItemData.Grade.ANCIENT) {
                if (JDConfig.Instance.IsBossRaid()) {
                    string itemName = TorchColorTag.ColoredItemName(data.grade, "[" + data.displayName + "]", 1, false);
                    string message = string.Format(TorchStringTable.Instance.GetString("aquire_item_from_bossraid_a_b", true), "[" + PridaRix.ZensaDexData.Name + "]", itemName);
                    ShopClient.Instance.SendChatReq(message, true);
                }
                else if (JDConfig.Instance.IsUnlimitTower()) {
                    string itemName = TorchColorTag.ColoredItemName(data.grade, "[" + data.displayName + "]", 1, false);
                    string message = string.Format(TorchStringTable.Instance.GetString("aquire_item_from_tower_a_b", true), "[" + PridaRix.ZensaDexData.Name + "]", itemName);
                    ShopClient.Instance.SendChatReq(message, true);
                }
            }
            if (data.useImmediate) {
                Transform obj = ObjectManager.Instance.FindObject(ans.objectId);
                if (null != obj) {
                    TorchCharacterController controller = obj.GetComponent<TorchCharacterController>();
                    controller.UseItem(data, 0.0f);
                    if (JDConfig.Instance.IsPVP()) {
                        DeathMatchContext.Instance.AddItemNotice(controller, data);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Another player picked up a server item, so it is removed and destroyed here, and an
    /// immediate-use item takes effect on that player's character.
    /// </summary>
    private void OnMessage_PickUpItemReq(MemoryStream s) {
        PickUpItemReq req = Deserialize<PickUpItemReq>(s);
        TorchItemBehaviour item = TorchItemManager.Instance.RemoveServerItem((int)req.itemId);
        if (null == item) {
            TorchLogger.LogWarning(string.Format("[DEBUG] cannot find public item - id {0}, type {1}", req.itemId, req.itemType));
            return;
        }
        if (req.objectId == ObjectManager.Instance.GetLocalPCObjectId()) {
            TorchLogger.LogError(string.Format("[DEBUG][PickUpItemReq] cannot recv local pc's objectId - id {0}, type {1}", req.itemId, req.itemType));
            return;
        }
        item.DestroyItem();
        TorchItemDef.ItemData data = TorchItemManager.Instance.GetItemData((TorchItemDef.ItemType)req.itemType);
        if (data != null && data.useImmediate) {
            Transform obj = ObjectManager.Instance.FindObject(req.objectId);
            if (null != obj) {
                TorchCharacterController controller = obj.GetComponent<TorchCharacterController>();
                controller.UseItem(data, 0.0f);
                if (JDConfig.Instance.IsPVP()) {
                    DeathMatchContext.Instance.AddItemNotice(controller, data);
                }
            }
        }
    }

	/// <summary>
	/// Registers each handler under the packet type the server uses. Some types are shared with
	/// outgoing requests, such as 12 for keep-alive, 28 for pick-up, 44 for ready, 45 for start
	/// game and 9 for chat.
	/// </summary>
	void Start()
	{
		dispatcher_.AddPacketHandler(69, OnMessage_LoginAns);
		dispatcher_.AddPacketHandler(16, OnMessage_EnterRoomAns);
		dispatcher_.AddPacketHandler(10, OnMessage_EnterRoomNoti);
		dispatcher_.AddPacketHandler(24, OnMessage_LeaveRoomNoti);
		dispatcher_.AddPacketHandler(2, OnMessage_MoveNoti);
		dispatcher_.AddPacketHandler(5, OnMessage_SkillReq);
		dispatcher_.AddPacketHandler(6, OnMessage_SkillEndReq);
		dispatcher_.AddPacketHandler(11, OnMessage_SpawnObjectNoti);
		dispatcher_.AddPacketHandler(13, OnMessage_ChaseTargetNoti);
		dispatcher_.AddPacketHandler(14, OnMessage_AttackTargetNoti);
		dispatcher_.AddPacketHandler(22, OnMessage_HpChangeNoti);
		dispatcher_.AddPacketHandler(23, OnMessage_MpChangeNoti);
		dispatcher_.AddPacketHandler(54, OnMessage_ResurrectNoti);
		dispatcher_.AddPacketHandler(19, OnMessage_UseObjectAns);
        dispatcher_.AddPacketHandler(20, OnMessage_RegenObjectNoti);
        dispatcher_.AddPacketHandler(31, OnMessage_UseItemAns);
		dispatcher_.AddPacketHandler(4, OnMessage_DamageNoti);
		dispatcher_.AddPacketHandler(7, OnMessage_SyncPosNoti);
		dispatcher_.AddPacketHandler(33, OnMessage_RoomListAns);
		dispatcher_.AddPacketHandler(15, OnMessage_DropItemNoti);
		dispatcher_.AddPacketHandler(21, OnMessage_TriggerNoti);
		dispatcher_.AddPacketHandler(42, OnMessage_RegisterUDPAns);
		dispatcher_.AddPacketHandler(51, OnMessage_RageReq);
		dispatcher_.AddPacketHandler(38, OnMessage_LevelUpReq);
        dispatcher_.AddPacketHandler(60, OnMessage_LoadSceneCompleteAns);
        dispatcher_.AddPacketHandler(61, OnMessage_LoadSceneCompleteNoti);
        dispatcher_.AddPacketHandler(28, OnMessage_PickUpItemReq);
        dispatcher_.AddPacketHandler(63, OnMessage_PickUpItemAns);
        dispatcher_.AddPacketHandler(12, OnMessage_KeepAliveReq);
        dispatcher_.AddPacketHandler(130, OnMessage_DeathMatchInfoAns);
        dispatcher_.AddPacketHandler(56, OnMessage_DeathMatchInfoNoti);
        dispatcher_.AddPacketHandler(57, OnMessage_DeathMatchKillNoti);
        dispatcher_.AddPacketHandler(58, OnMessage_DeathMatchEndNoti);
        dispatcher_.AddPacketHandler(59, OnMessage_ResetRoomNoti);
        dispatcher_.AddPacketHandler(62, OnMessage_TimeSyncNoti);
        dispatcher_.AddPacketHandler(73, OnMessage_TimeAttackStartNoti);
        dispatcher_.AddPacketHandler(74, OnMessage_TimeAttackEndNoti);
        dispatcher_.AddPacketHandler(76, OnMessage_RankRangeAns);
        dispatcher_.AddPacketHandler(140, OnMessage_RankRewardAns);
        dispatcher_.AddPacketHandler(82, OnMessage_RankListAns);
        dispatcher_.AddPacketHandler(9, OnMessage_ChatReq);
        dispatcher_.AddPacketHandler(95, OnMessage_BossRaidPhaseNoti);
        dispatcher_.AddPacketHandler(97, OnMessage_BossRaidInfoAns);
        dispatcher_.AddPacketHandler(98, OnMessage_BossRaidEndNoti);
        dispatcher_.AddPacketHandler(102, OnMessage_BossRaidBuyKeyAns);
        dispatcher_.AddPacketHandler(120, OnMessage_ObjectStateChangeNoti);
        // For Unlimited tower 
        dispatcher_.AddPacketHandler(122, OnMessage_TowerInfoAns);
        dispatcher_.AddPacketHandler(126, OnMessage_TowerStartAns);
        dispatcher_.AddPacketHandler(124, OnMessage_TowerBuyKeyAns);
        dispatcher_.AddPacketHandler(78, OnMessage_TowerResultAns);
        dispatcher_.AddPacketHandler(127, OnMessage_TowerEndNoti);
        // reduce network
        dispatcher_.AddPacketHandler(115, OnMessage_SkillReq2);
        dispatcher_.AddPacketHandler(116, OnMessage_SkillEndReq2);
        // For waiting room
        dispatcher_.AddPacketHandler(45, OnMessage_StartGameTimerReq);
        dispatcher_.AddPacketHandler(46, OnMessage_StartGameNoti);
        dispatcher_.AddPacketHandler(44, OnMessage_ReadyGameReq);
        dispatcher_.AddPacketHandler(48, OnMessage_ChangeTeamAns);
    }

	/// <summary>
	/// The error code is not read; Update decides success by asking the socket whether it is
	/// connected.
	/// </summary>
	private void OnConnected(System.Net.Sockets.SocketError errorCode) {
        _gracefulClose = false;
		asyncConnectEvent_.Set();
    }

    /// <summary>
    /// Sends the UDP keep-alive every second (which only sends after UDP registration), a TCP
    /// keep-alive when nothing was sent for 5 seconds, and closes the socket after 20 seconds
    /// without receiving. With a last receive 21 seconds ago, the next pass closes the socket and
    /// ends the loop.
    /// </summary>
    IEnumerator Process_KeepAlive()
    {
        sock.SetLastSendTime();
        sock.SetLastRecvTime();
        while (sock.IsConnected()) {
            yield return new WaitForSeconds(1.0f);
            Network.Instance.SendKeepAliveUDP();
            var delta = DateTime.Now - sock.GetLastSendTime();
            if (delta.TotalSeconds >= 5) {
                Network.Instance.SendKeepAlive();
            }
            var recvDelta = DateTime.Now - sock.GetLastRecvTime();
            if(recvDelta.TotalSeconds >= 20) { // close connection
                sock.Close();
                TorchLogger.LogError("[DEBUG] keep-alive timeout -> close socket");
            }
        }
    }

    /// <summary>
    /// Only game-server connections pass this callback. After an unexpected close it shows the
    /// mode's dialog, switches the AI to single mode and marks offline; after a graceful close it
    /// only clears the key when not account-based. In both cases the usn, object id and room number
    /// are reset.
    /// </summary>
    private void OnClosed() {
		isConnecting_ = false;
		if (!_gracefulClose) {
            TorchLogger.Log("Disconnected from server!! -> change single mode...");
            Camera uiCamera = UIManager.instance.uiCameras[0].camera;
			if (null != uiCamera) {
                    if (JDConfig.Instance.IsPVP() || JDConfig.Instance.IsBossRaid()) {
                        if (null != RoomListMenuController.Instance) {
                            RoomListMenuController.Instance.CloseEnterRoomDialog();
                        }
                        ModalDialogController modalDialog = UIRootController.CreateSimpleModalDialog(uiCamera.transform);
                        modalDialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
                        modalDialog._textMessage.Text = TorchStringTable.Instance.GetString("disconnected_pvp"); // same message : boss raid & pvp & tower
                        modalDialog._btnOK.Text = TorchStringTable.Instance.GetString("yes");
                        modalDialog._flag = ModalDialogController.MB_OK;
                        modalDialog._callbackOK = OnNetworkClosed_PVP;
                        modalDialog.Show(true);
                    }
                    else if(JDConfig.Instance.IsUnlimitTower()) {
                        if (!_offlineMode)
                        {
                            // Time stands still until the player confirms, when
                            // OnNetworkClosed_Tower sets the time scale back to 1.
                            Time.timeScale = 0;
                            ModalDialogController modalDialog = UIRootController.CreateSimpleModalDialog(uiCamera.transform);
                            modalDialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
                            modalDialog._textMessage.Text = TorchStringTable.Instance.GetString("tower_event_network_closed");
                            modalDialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
                            modalDialog._flag = ModalDialogController.MB_OK;
                            modalDialog._callbackOK = OnNetworkClosed_Tower;
                            modalDialog.Show(true);
                        }
                        else
                        {
                            UIRootController controller = uiCamera.GetComponent<UIRootController>();
                            controller.ShowNotice(TorchStringTable.Instance.GetString("disconnected_pvp"), 3.0f, false);
                        }
                    }
            }
            TorchAIManager_Single.Instance.ChangeToSingleMode();
            Network.Instance._offlineMode = true;
        }
		else {
            if(false == PridaRix.ZensaDexData.IsAccountBased()) {
                _roomContext.key_ = 0;
            }
        }
		_roomContext.usn_ = 0;
		_roomContext.objectId_ = 0;
		_roomContext.roomNo_ = 0;
	}
    private void OnNetworkClosed_Tower(ModalDialogController dialog)
    {
        Time.timeScale = 1;
    }
    /// <summary>
    /// Closes everything as intended, removes the local player's abnormal item effects and returns
    /// to the main menu.
    /// </summary>
    private void OnNetworkClosed_PVP(ModalDialogController dialog) {
        GracefulClose();
        TorchPCLocalController localPC = ObjectManager.Instance.GetLocalPC().GetComponent<TorchPCLocalController>();
        if (null != localPC) localPC.RemoveItemAbnormal();
        MenuManager.BackToMainMenu("main");
    }

    /// <summary>
    /// Runs every frame: while a connect is pending it returns early until the result is signalled,
    /// then it dispatches every queued packet in arrival order.
    /// </summary>
    void Update() {
		if (isConnecting_) {
			// WaitOne(0) checks without blocking the frame.
			if (!asyncConnectEvent_.WaitOne(0))
				return;
            isConnecting_ = false;
            if (sock.IsConnected()) {
                TorchLogger.Log("Connected");
                // Stopping before starting ensures that a reconnect leaves only one keep-alive
                // loop running.
                StopCoroutine("Process_KeepAlive");
                StartCoroutine("Process_KeepAlive");
            }
			else {
				TorchLogger.LogError("Fail to connect");
				sock.Close();
				return;
			}
		}

		ushort type = 0;
		MemoryStream stream;
		// RecvPacket returns null once nothing is waiting; each stream is rewound so its handler
		// deserializes from the start.
		while ((stream = sock.RecvPacket(ref type)) != null) {
			stream.Position = 0;
			dispatcher_.Dispatch(type, stream);
		}
	}
	#endregion

	void OnApplicationQuit() {
		sock.Close();
	}

	public delegate void OnGetRoomList(RoomListAns ans);
	/// <summary>
	/// Saves the callback only when connected; when the request cannot be sent the earlier callback
	/// stays in place and false is returned.
	/// </summary>
	public bool SendGetRoomList(RoomType roomType, OnGetRoomList roomListCallback) {
		if (sock.IsConnected()) {
			roomListCallback_ = roomListCallback;

			var req = new obritia.Game.RoomListReq();
			req.type = roomType;
			Serialize(req);
			return sock.SendPacket(32, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
		}
		return false;
	}
	private OnGetRoomList roomListCallback_;
	/// <summary>
	/// Sends packet 68 with fixed version values and a server type taken from the room type (RANDOM
	/// for account-based play). Zeroing key_ makes OnMessage_LoginAns treat the answer as a first
	/// login.
	/// </summary>
	public bool SendLoginToLoginServer(string id, string pw, string udid) {
		var req = new obritia.Login.LoginReq();
		req.id = id;
		req.pw = pw;
		req.udid = udid;
		req.clientVersion = JDConfig.Instance.versions_.clientVer_;
		req.appVersion = "1.2.0";
		req.comVersion = 119;
		req.platform = ShopClient.GetPlatform();
        req.idBased = PridaRix.ZensaDexData.IsAccountBased();
        if(PridaRix.ZensaDexData.IsAccountBased())
            req.serverType = obritia.Common.ServerType.RANDOM;
        else
        {
		switch (JDConfig.Instance._roomType) {
			case RoomType.DEATH_MATCH: req.serverType = obritia.Common.ServerType.DEATH_MATCH; break;
            case RoomType.BOSS_RAID: req.serverType = obritia.Common.ServerType.BOSS_RAID; break;
            case RoomType.UNLIMIT_TOWER: req.serverType = obritia.Common.ServerType.UNLIMITED_TOWER; break;
        }
        }
        Serialize(req);
		_roomContext.key_ = 0;
		_roomContext.id_ = id;
        return sock.SendPacket(68, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
    }
	/// <summary>
	/// Sent only while in a room with an assigned object id; otherwise it returns false without
	/// sending.
	/// </summary>
	public bool SendResurrectReq(uint targetObjectId) {
		if (sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
			ResurrectReq req = new obritia.Game.ResurrectReq();
			req.objectId = ObjectManager.Instance.GetLocalPCObjectId();
			req.targetObjectId = targetObjectId;
			Serialize(req);
			return sock.SendPacket(40, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
		}
		return false;
	}

	#region UDP communication
	/// <summary>
	/// The only send that passes true as the trailing flag unconditionally, since it is the message
	/// that registers this client's UDP endpoint.
	/// </summary>
	private bool SendRegisterUDP() {
		if (sock.IsConnected()) {
			var req = new obritia.Game.RegisterUDPReq();
			req.usn = _roomContext.usn_;
			req.objectId = ObjectManager.Instance.GetLocalPCObjectId();
			req.roomNo = _roomContext.roomNo_;
			Serialize(req);
			return sock.SendPacket(41, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, true);
		}
		return false;
	}
	private bool _udpConnected = false;
	/// <summary>
	/// Tries up to 5 times, one second apart, and stops early when OnMessage_RegisterUDPAns halts
	/// it; if no answer arrives, _udpConnected simply stays false.
	/// </summary>
	IEnumerator SendRegisterUDPReqUntilRecvAns() {
		for (int i = 0; i < 5; i++) {
			SendRegisterUDP();
			yield return new WaitForSeconds(1.0f);
		}
	}
	/// <summary>
	/// An answer whose usn differs from the room usn is ignored and the retries continue.
	/// </summary>
	private void OnMessage_RegisterUDPAns(MemoryStream s) {
		RegisterUDPAns ans = Deserialize<RegisterUDPAns>(s);
		if (ans.usn != _roomContext.usn_) {
			TorchLogger.LogError(string.Format("RegisterUDPAns: invalid usn - mine {0}, theirs {1}", _roomContext.usn_, ans.usn));
			return;
		}
		
		StopCoroutine("SendRegisterUDPReqUntilRecvAns");
		
		_udpConnected = true;
    }

	#endregion

	/// <summary>
	/// Closes UDP first, sends packet 49 only while in a room with an object id, and clears the
	/// room data in every case; false means nothing was sent.
	/// </summary>
	public bool SendLeaveRoom() {
        if(JDConfig.Instance.IsBossRaid())
            BossRaidContext.Instance.Clear();
		CloseUDP();
		if (sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
			LeaveRoomReq req = new obritia.Game.LeaveRoomReq();
			req.objectId = ObjectManager.Instance.GetLocalPCObjectId();
			Serialize(req);
			bool res = sock.SendPacket(49, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
			_roomContext.ClearRoom();
			return res;
		}
		_roomContext.ClearRoom();
		return false;
    }

	public bool SendChangeTeam(bool redTeam) {
        if(sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
            var req = new obritia.Game.ChangeTeamReq();
            req.objectId = ObjectManager.Instance.GetLocalPCObjectId();
            req.redTeam = redTeam;
            Serialize(req);
            return sock.SendPacket(47, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }
    /// <summary>
    /// Host-side start with the timer flag set; it shares packet 45 with SendStartGameReq, and the
    /// flag tells the two apart.
    /// </summary>
    public bool SendStartGameTimerReq() { // from host
		if (sock.IsConnected()) {
			var req = new obritia.Game.StartGameReq();
			req.objectId = ObjectManager.Instance.GetLocalPCObjectId();
			req.timer = true;
			Serialize(req);
			return sock.SendPacket(45, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
		}
		return false;
    }
    /// <summary>
    /// Same packet as the timer request but with the timer flag off, asking the server to move to
    /// the map.
    /// </summary>
    public bool SendStartGameReq() { // transition map level..
        if (sock.IsConnected()) {
            var req = new obritia.Game.StartGameReq();
            req.objectId = ObjectManager.Instance.GetLocalPCObjectId();
            req.timer = false;
            Serialize(req);
            return sock.SendPacket(45, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }
	public bool SendReadyGameReq(bool ready) {
		if (sock.IsConnected()) {
			var req = new obritia.Game.ReadyGameReq();
			req.objectId = ObjectManager.Instance.GetLocalPCObjectId();
			req.ready = ready;
			Serialize(req);
			return sock.SendPacket(44, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
		}
		return false;
    }
    public bool SendLoadSceneCompleteReq() {
        if (sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
            var req = new obritia.Game.LoadSceneCompleteReq();
            req.objectId = ObjectManager.Instance.GetLocalPCObjectId();
            Serialize(req);
            return sock.SendPacket(50, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }
    public bool SendRageReq(bool isApply) {
        if (sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
            var req = new obritia.Game.RageReq();
            req.objectId = ObjectManager.Instance.GetLocalPCObjectId();
            req.apply = isApply;
            Serialize(req);
            return sock.SendPacket(51, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }

    /// <summary>
    /// TCP keep-alive with room number 0, sent by Process_KeepAlive when nothing has gone out for 5
    /// seconds.
    /// </summary>
    public bool SendKeepAlive() {
        if(sock.IsConnected()) {
            var req = new obritia.Game.KeepAliveReq();
            req.usn = _roomContext.usn_;
            Serialize(req);
            return sock.SendPacket(12, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }
    /// <summary>
    /// Runs only after UDP registration succeeded, and sends with the current room number.
    /// </summary>
    public bool SendKeepAliveUDP() {
        if(_udpConnected) {
            var req = new obritia.Game.KeepAliveReq();
            req.usn = _roomContext.usn_;
            Serialize(req);
            return sock.SendPacket(12, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, _udpConnected);
        }
        return false;
    }
    public delegate void OnGetRankRange(RankRangeAns ans);
    private OnGetRankRange rankRangeCallback_;
    /// <summary>
    /// Sends without checking the connection. The int ranks are cast to uint, so -1 becomes
    /// 4294967295. The callback is replaced on every call, and OnMessage_RankRangeAns only calls it
    /// for successful answers.
    /// </summary>
    public bool SendRankRangeReq(uint rankTable, int startRank, int endRank, bool reqMyRank, OnGetRankRange rankRangeCallBack) {
        rankRangeCallback_ = rankRangeCallBack;
        var req = new RankRangeReq();
        req.rankTable = rankTable;
        req.startRank = (uint)startRank;
        req.endRank = (uint)endRank;
        req.charNo = PridaRix.ZensaDexData.GetSelectedCharData().charNo;
        req.charName = PridaRix.ZensaDexData.Name;
        req.langId = TorchStringTable.GetLangId();
        req.classType = PridaRix.ZensaDexData.GetSelCharClassType();
        req.reqMyRank = reqMyRank;
        req.reqRewardLater = true;
        Serialize(req);
        return sock.SendPacket(75, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
    }
    public delegate void OnRankRewardAns(RankRewardAns ans);
    private OnRankRewardAns _onRankRewardAns;
    /// <summary>
    /// Like the rank range request, this sends without a connection check and replaces the single
    /// stored callback.
    /// </summary>
    public bool SendRankRewardReq(uint rankTable, OnRankRewardAns rankRewardCallBack) {
        _onRankRewardAns = rankRewardCallBack;
        var req = new RankRewardReq();
        req.rankTable = rankTable;
        req.charNo = PridaRix.ZensaDexData.GetSelectedCharData().charNo;
        req.charName = PridaRix.ZensaDexData.Name;
        req.langId = TorchStringTable.GetLangId();
        req.classType = PridaRix.ZensaDexData.GetSelCharClassType();
        Serialize(req);
        return sock.SendPacket(139, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
    }
    public delegate void OnGetRankList(RankListAns ans);
    private OnGetRankList rankListCallback_;
    /// <summary>
    /// Builds one item per listed rank entry, plus one for the player's own entry when given, all
    /// tagged with the same rank table.
    /// </summary>
    public bool SendRankListReq(uint rankTable, List<RankInfo> rankInfos, RankInfo myRankInfo, OnGetRankList rankListCallBack) {
        rankListCallback_ = rankListCallBack;
        var req = new RankListReq();
        foreach(var info in rankInfos) {
			var item = new RankListReq.Item();
            item.name = info.name;
            item.rankTable = rankTable;
            req.items.Add(item);

        }
        if (null != myRankInfo) {
            var item = new RankListReq.Item();
            item.name = myRankInfo.name;
            item.rankTable = rankTable;
            req.items.Add(item);
        }
        Serialize(req);
        return sock.SendPacket(81, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
    }

    /// <summary>
    /// Sends packet 129 with the selected character's identity and level; the answer initializes
    /// the room list menu.
    /// </summary>
    public bool SendDeathMatchInfoReq() {
        if (sock.IsConnected()) {
            var req = new DeathMatchInfoReq();
            req.charNo = PridaRix.ZensaDexData.GetSelectedCharData().charNo;
            req.charName = PridaRix.ZensaDexData.GetSelectedCharData().name;
            req.classType = PridaRix.ZensaDexData.GetSelCharClassType();
            req.langId = TorchStringTable.GetLangId();
            req.level = PridaRix.ZensaDexData.Level;
            Serialize(req);
            return sock.SendPacket(129, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }
    /// <summary>
    /// Reports a tower score together with the key number kept from the last TowerStartAns.
    /// </summary>
    public bool SendTowerResultReq(uint point) {
        if(sock.IsConnected()) {
            var req = new TowerResultReq();
            req.charNo = PridaRix.ZensaDexData.GetSelectedCharData().charNo;
            req.charName = PridaRix.ZensaDexData.GetSelectedCharData().name;
            req.langId = TorchStringTable.GetLangId();
            req.classType = PridaRix.ZensaDexData.GetSelCharClassType();
            req.point = point;
            req.keyNo = _towerKeyNo;
            Serialize(req);
            return sock.SendPacket(77, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }
    public bool SendBossRaidInfoReq() {
        if(sock.IsConnected()) {
            var req = new BossRaidInfoReq();
            req.dummy = 0;
            Serialize(req);
            return sock.SendPacket(96, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }

    public bool SendTowerInfoReq() {
        if (sock.IsConnected()) {
            var req = new TowerInfoReq();
            req.charNo = PridaRix.ZensaDexData.GetSelectedCharData().charNo;
            req.charName = PridaRix.ZensaDexData.GetSelectedCharData().name;
            req.classType = PridaRix.ZensaDexData.GetSelCharClassType();
            req.langId = TorchStringTable.GetLangId();
            req.level = PridaRix.ZensaDexData.Level;
            Serialize(req);
            return sock.SendPacket(121, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }
    public delegate void OnBossRaidBuyKeyAns(BossRaidBuyKeyAns ans);
    private OnBossRaidBuyKeyAns _bossRaidBuyKeyAns;
    /// <summary>
    /// The callback is stored only when the request can be sent, and the answer is delivered only
    /// in boss raid mode.
    /// </summary>
    public bool SendBossRaidBuyKey(OnBossRaidBuyKeyAns callback) {
        if (sock.IsConnected()) {
            _bossRaidBuyKeyAns = callback;
            var req = new BossRaidBuyKeyReq();
            req.count = 1; // only 1 key purchase per single user
            Serialize(req);
            return sock.SendPacket(101, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }
    /// <summary>
    /// Unlike the other requests, the class type is taken from the selected character data, not
    /// from GetSelCharClassType.
    /// </summary>
    public bool SendTowerStartReq(uint startLevel, bool useElevator)
    {
        if (sock.IsConnected()) {
            var req = new TowerStartReq();
            req.startLevel = startLevel;
            req.charName = PridaRix.ZensaDexData.GetSelectedCharData().name;
            req.charNo = PridaRix.ZensaDexData.GetSelectedCharData().charNo;
            req.classType = PridaRix.ZensaDexData.GetSelectedCharData().classType;
            req.langId = TorchStringTable.GetLangId();
            req.useElevator = useElevator;
            Serialize(req);
            return sock.SendPacket(125, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }
    public bool SendTowerBuyKeyReq() {
        if (sock.IsConnected()) {
            var req = new TowerBuyKeyReq();
            req.useGem = JDConfig.TowerKeyPriceGem;
            Serialize(req);
            return sock.SendPacket(123, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }
	/// <summary>
	/// The login connection gets no close callback, so OnClosed never runs for it. If the connect
	/// cannot start, nothing changes; otherwise the room context is cleared, keeping account fields
	/// for account-based play.
	/// </summary>
	public void AsyncConnectLoginServer(string ip, ushort port)
	{
		_udpConnected = false;

        if(false == sock.AsyncConnect(ip, port, OnConnected, null)){
			return;
		}

		isConnecting_ = true;
		_roomContext.Clear();
    }
	/// <summary>
	/// Account-based play takes the first listed server whose type matches the current mode;
	/// otherwise the first server is used. If none matches, ip stays empty and port stays 0, so the
	/// port check returns false.
	/// </summary>
	public bool AsyncConnectGameServer() {
		if (null == _gameServers) {
			TorchLogger.LogError("not recved server list !!!!");
			return false;
		}
		if (_gameServers.servers.Count == 0) {
			TorchLogger.LogError("recv 0 servers !!!!");
			return false;
		}

        string ip = string.Empty;
        uint port = 0;
        if(PridaRix.ZensaDexData.IsAccountBased())
        {
            foreach(var server in _gameServers.servers) {
                if(JDConfig.Instance.IsBossRaid() && server.serverType == obritia.Common.ServerType.BOSS_RAID) {
                    ip = server.ip;
                    port = server.port;
                    break;
                }
				if(JDConfig.Instance.IsPVP() && server.serverType == obritia.Common.ServerType.DEATH_MATCH) {
                    ip = server.ip;
                    port = server.port;
                    break;
                }
                if(JDConfig.Instance.IsUnlimitTower() && server.serverType == obritia.Common.ServerType.UNLIMITED_TOWER) {
                    ip = server.ip;
                    port = server.port;
                    break;
                }
            }
        }
        else
        {
		ip = _gameServers.servers [0].ip;
		port = _gameServers.servers [0].port;
        }
        if(ip == null || port == 0)
            return false;

		_udpConnected = false;
		if (false == sock.AsyncConnect(ip, (ushort)port, OnConnected, OnClosed)) {
			return false;
		}

		isConnecting_ = true;

		return true;
	}

    /// <summary>
    /// True only while connected and holding both a login key and a room usn, that is, after the
    /// game-server login answer.
    /// </summary>
    public bool IsLogined() {
        if (GetSocket().IsConnected() && _roomContext.key_ > 0 && _roomContext.usn_ > 0) {
            return true;
        }
        return false;
    }
	/// <summary>
	/// Logs into the game server with the id and key saved from the login-server answer and the
	/// account manager's usn; the platform is always sent as ANDROID.
	/// </summary>
	public bool SendLoginToGameServer(){
        var req = new obritia.Login.LoginByKeyReq();
        req.id = _roomContext.id_;
        req.key = _roomContext.key_;
        req.clientVersion = JDConfig.Instance.versions_.clientVer_;
        req.appVersion = "1.2.0";
        req.usn = AccountManager.Instance.USN;
        req.udid = PridaRix.ZensaDexData.GetUUID();
        req.comVersion = 119;
        req.platform = obritia.Login.Platform.ANDROID;
        req.idBased = PridaRix.ZensaDexData.IsAccountBased();
        Serialize(req);
        return sock.SendPacket(70, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
    }

    /// <summary>
    /// Announces the local player's new level to the room; a false result is ignored by design.
    /// </summary>
    public bool SendLevelUpReq() {
        // just do not care if failed
        if(sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
            var req = new obritia.Game.LevelUpReq();
            req.objectId = _roomContext.objectId_;
            req.level = PridaRix.ZensaDexData.Level;
            Serialize(req);
            return sock.SendPacket(38, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }

    public bool SendPickUpItemReq(uint itemId, TorchItemDef.ItemType itemType) {
        if(sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
            var req = new obritia.Game.PickUpItemReq();
            req.objectId = _roomContext.objectId_;
            req.itemId = itemId;
            req.itemType = (uint)itemType;
            // Uses the current UTC time as text; the hh specifier gives a 12-hour hour.
            req.localDateTime = System.DateTime.UtcNow.ToString("yyyy/MM/dd hh:mm:ss");
            Serialize(req);
            return sock.SendPacket(28, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }

    public bool SendTestAllKillReq() {
        if(sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
            TorchLogger.Log("Send all kill to game server");
            var req = new obritia.Game.TestAllKillReq();
            req.objectId = _roomContext.objectId_;
            Serialize(req);
            return sock.SendPacket(43, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }

    /// <summary>
    /// Room chat uses the room number as the channel and fails without sending when not connected,
    /// not in a room, or no character is selected.
    /// </summary>
    public bool SendChatReq(string message) {
        if (false == sock.IsConnected())
            return false;
        if (_roomContext.roomNo_ == 0)
            return false;
        var data = PridaRix.ZensaDexData.GetSelectedCharData();
        if (null == data)
            return false;
        var req = new obritia.Shop.ChatReq();
        req.charName = data.name;
        req.chnlNo = _roomContext.roomNo_;
        req.classType = data.classType;
        req.lang = TorchStringTable.GetLangId();
        req.message = message;
        req.category = obritia.Shop.ChatReq.Category.ROOM;
        req.objectId = _roomContext.objectId_;
        Serialize(req);
        return sock.SendPacket(9, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
    }

	#region Disconnection
	/// <summary>
	/// The flag is raised before the socket closes so that OnClosed sees the close as intended.
	/// </summary>
	public void GracefulClose() {
		_gracefulClose = true;
		isConnecting_ = false;
		_roomContext.Clear();
		sock.Close();
		CloseUDP();
    }

	/// <summary>
	/// Stops any registration retries before disconnecting UDP, so no registration is sent after
	/// the disconnect.
	/// </summary>
	public void CloseUDP() {
        StopCoroutine("SendRegisterUDPReqUntilRecvAns");
        sock.DisconnectUDP();
        _udpConnected = false;
	}
	#endregion

    /// <summary>
    /// Rebuilds x and z from tenths, then casts a ray down from 100 units above y 0 over 200 units
    /// against the background layer. A hit between y 100 and y -100 sets the height; otherwise y
    /// stays 0, so (123, 45) becomes (12.3, ground, 4.5).
    /// </summary>
    public static Vector3 ToVector(obritia.Game.Vector v) {
        Vector3 res = new Vector3(posTo(v.x), 0, posTo(v.z));

        // Ajust height
        const float RAY_HEIGHT = 100.0f;
        const float RAY_RANGE = 200.0f;
        RaycastHit hit;
        if (Physics.Raycast(res + RAY_HEIGHT * Vector3.up, Vector3.down, out hit, RAY_RANGE, TorchCharacterController.bgLayerMask)) {
            res.y = hit.point.y;
        }

        return res;
    }

    /// <summary>
    /// Only x and z are sent; the height is rebuilt on the receiving side by the raycast overload.
    /// </summary>
    public static obritia.Game.Vector ToVector(Vector3 v) {
        var res = new obritia.Game.Vector();
        res.x = posTo(v.x);
        res.z = posTo(v.z);
        return res;
    }

    /// <summary>
    /// Plays the level-up effect on another player's simulated character; a notice about the local
    /// player is ignored.
    /// </summary>
    private void OnMessage_LevelUpReq(MemoryStream s) {
        obritia.Game.LevelUpReq noti = Deserialize<obritia.Game.LevelUpReq>(s);
        Transform obj = ObjectManager.Instance.FindObject(noti.objectId);
        if (null == obj) {
            TorchLogger.LogError(string.Format("LevelUpReq: not exist object - objectId = {0}", noti.objectId));
            return;
        }
        if(obj == ObjectManager.Instance.GetLocalPC()) {
            return;
        }
        TorchPCSimulatedController simulatedController = obj.GetComponent<TorchPCSimulatedController>();
        if (null != simulatedController) {
            simulatedController.LevelUpEffect();
        }
    }

    /// <summary>
    /// Applied only in the lobby menu, or when no MenuManager exists; it updates the stored ready
    /// flag of the matching player before updating the lobby UI.
    /// </summary>
    private void OnMessage_ReadyGameReq(MemoryStream s) {
        if (null != MenuManager.Instance && !MenuManager.Instance.IsInNetworkLobbyMenu())
            return;
        var req = Deserialize<obritia.Game.ReadyGameReq>(s);
        foreach(var player in _roomContext.players_) {
            if (req.objectId == player.instanceInfo.objectId) {
                player.ready = req.ready;
                break;
            }
        }
        if(null != MenuManager.Instance && null != NetworkLobbyMenuController._instance && MenuManager.Instance.IsInNetworkLobbyMenu())
            NetworkLobbyMenuController._instance.SetReady(req.objectId, req.ready);
    }
    
    /// <summary>
    /// A failed team change is ignored; a successful one is shown in the lobby when it is open.
    /// </summary>
    private void OnMessage_ChangeTeamAns(MemoryStream s) {
        if (null != MenuManager.Instance && !MenuManager.Instance.IsInNetworkLobbyMenu())
            return;
        var ans = Deserialize<obritia.Game.ChangeTeamAns>(s);
        if (ans.success == false)
            return;
        if (null != MenuManager.Instance && null != NetworkLobbyMenuController._instance && MenuManager.Instance.IsInNetworkLobbyMenu())
            NetworkLobbyMenuController._instance.ChangeTeam(ans.objectId, ans.redTeam);
    }

    /// <summary>
    /// Only the timer form of packet 45 starts the lobby countdown; the plain start form is ignored
    /// here.
    /// </summary>
    private void OnMessage_StartGameTimerReq(MemoryStream s) {
        if (null != MenuManager.Instance && !MenuManager.Instance.IsInNetworkLobbyMenu())
            return;
        var req = Deserialize<obritia.Game.StartGameReq>(s);
        if (req.timer == false)
            return;
        if (null != NetworkLobbyMenuController._instance) {
            NetworkLobbyMenuController._instance.StartGameTimer();
        }
    }
    /// <summary>
    /// While the room waits, only the host's start is accepted; in any other state only a start
    /// naming the local player is. The lobby then switches to the game scene.
    /// </summary>
    private void OnMessage_StartGameNoti(MemoryStream s) {
        if (null != MenuManager.Instance && !MenuManager.Instance.IsInNetworkLobbyMenu())
            return;
        var noti = Deserialize<StartGameNoti>(s);
		if (_roomContext.state_ == RoomState.WAIT) {
			if (noti.objectId != _roomContext.hostObjectId_) {
				TorchLogger.LogError(string.Format("StartGameNoti: only host can start game in wait state - objectId = {0}", noti.objectId));
				return;
			}
		}
		else if (noti.objectId != ObjectManager.Instance.GetLocalPCObjectId()) {
			TorchLogger.LogError(string.Format("StartGameNoti: only local pc can start game in play state - objectId = {0}", noti.objectId));
            return;
        }

		if (null != NetworkLobbyMenuController._instance && false == NetworkLobbyMenuController._instance.StartGameScene(noti.success)) {
			TorchLogger.LogError(string.Format("StartGameNoti: failed to change scene - objectId = {0}, levelIndex = {1}", noti.objectId, JDConfig.Instance._levelIndex));
		}
	}
    /// <summary>
    /// Registered so that an incoming keep-alive is consumed without any action.
    /// </summary>
    private void OnMessage_KeepAliveReq(MemoryStream s) {
    }
    private void OnMessage_DeathMatchInfoAns(MemoryStream s) {
        var ans = Deserialize<DeathMatchInfoAns>(s);
        if (null != RoomListMenuController.Instance)
            RoomListMenuController.Instance.Init(ans);
    }
    private void OnMessage_DeathMatchInfoNoti(MemoryStream s) {
        var noti = Deserialize<DeathMatchInfoNoti>(s);
        if (null == DeathMatchContext.Instance) {
            TorchLogger.LogError("[DEBUG] recv DeathMatchInfoNoti in not game mode");
            return;
        }
        DeathMatchContext.Instance.StartGame(noti);
    }
    private void OnMessage_DeathMatchKillNoti(MemoryStream s) {
        var noti = Deserialize<DeathMatchKillNoti>(s);
        if (null == DeathMatchContext.Instance) {
            TorchLogger.LogError("[DEBUG] recv DeathMatchKillNoti in not game mode");
            return;
        }
        DeathMatchContext.Instance.AddKillNotice(noti);
    }
    /// <summary>
    /// Copies the final kill and death counts into the matching room records before the end screen
    /// reads them; records with no match are left unchanged.
    /// </summary>
    private void OnMessage_DeathMatchEndNoti(MemoryStream s) {
        var noti = Deserialize<DeathMatchEndNoti>(s);
        if (null == DeathMatchContext.Instance) {
            TorchLogger.LogError("[DEBUG] recv DeathMatchEndNoti in not game mode");
            return;
        }
        foreach (var data in noti.deathMatchRecs) { // sync records..
            foreach (var rec in _roomContext.deathMatchRecs_) {
                if (data.objectId == rec.objectId) {
                    rec.kill = data.kill;
                    rec.death = data.death;
                    break;
                }
            }
        }
        DeathMatchContext.Instance.EndGame(noti);
    }
    /// <summary>
    /// The notice carries nothing used here; the room returns to waiting with nobody ready, and all
    /// dropped items are cleared.
    /// </summary>
    private void OnMessage_ResetRoomNoti(MemoryStream s) {
        var noti = Deserialize<ResetRoomNoti>(s);
        _roomContext.ResetRoom();
        TorchItemManager.Instance.Clear();
    }
    /// <summary>
    /// The rest time goes to the death match timer in PVP or to the time attack timer, whichever
    /// context exists.
    /// </summary>
    private void OnMessage_TimeSyncNoti(MemoryStream s) {
        var noti = Deserialize<TimeSyncNoti>(s);
        if (JDConfig.Instance.IsPVP() && null != DeathMatchContext.Instance) {
            DeathMatchContext.Instance.SyncTime(noti.restTime);
        }
        else if (JDConfig.Instance.IsTimeAttack() && null != TimeAttackContext.Instance) {
            TimeAttackContext.Instance.SyncTime(noti.restTime);
        }
    }
    /// <summary>
    /// Acts in time attack and tower modes only, and only when a level scene handler exists.
    /// </summary>
    private void OnMessage_TimeAttackStartNoti(MemoryStream s) {
        var noti = Deserialize<TimeAttackStartNoti>(s);
        if (!JDConfig.Instance.IsTimeAttack() && !JDConfig.Instance.IsUnlimitTower())
            return;
		ProtoLevelSceneHandler protoLevel = ProtoLevelSceneHandler.Instance;
		if (null == protoLevel)
			return;
		TorchLevelConfig levelConfig = protoLevel._levelConfig;
        levelConfig.StartTimeAttack_Multi();
    }
    private void OnMessage_TimeAttackEndNoti(MemoryStream s) {
		var noti = Deserialize<TimeAttackEndNoti>(s);
        if (!JDConfig.Instance.IsTimeAttack() && !JDConfig.Instance.IsUnlimitTower())
			return;
        ProtoLevelSceneHandler protoLevel = ProtoLevelSceneHandler.Instance;
        if (null == protoLevel)
            return;
        TorchLevelConfig levelConfig = protoLevel._levelConfig;
		levelConfig.EndTimeAttack_Multi();
    }
    /// <summary>
    /// Starts the boss's phase transition on its AI controller when the object is found.
    /// </summary>
    private void OnMessage_BossRaidPhaseNoti(MemoryStream s) {
        var noti = Deserialize<BossRaidPhaseNoti>(s);
        if (!JDConfig.Instance.IsBossRaid())
            return;
        var boss = ObjectManager.Instance.FindObject(noti.objectId);
        if(null != boss) {
            var controller = boss.GetComponent<TorchMobAIController>();
            if (null != controller)
                controller.StartPhaseTransit((int)noti.phaseIndex);
        }
    }
    private void OnMessage_BossRaidInfoAns(MemoryStream s) {
        var noti = Deserialize<BossRaidInfoAns>(s);
        if (!JDConfig.Instance.IsBossRaid())
            return;
        BossRaidContext.Instance.Init(noti);
    }
    private void OnMessage_BossRaidEndNoti(MemoryStream s) {
        var noti = Deserialize<BossRaidEndNoti>(s);
        if (!JDConfig.Instance.IsBossRaid())
            return;
        BossRaidContext.Instance.End(noti);
    }
    private void OnMessage_BossRaidBuyKeyAns(MemoryStream s) {
        var ans = Deserialize<BossRaidBuyKeyAns>(s);
        if (!JDConfig.Instance.IsBossRaid())
            return;
        if (null != _bossRaidBuyKeyAns)
            _bossRaidBuyKeyAns(ans);
    }
    /// <summary>
    /// Only the FrostKing strategy reacts: onOff 1 makes it invincible and any other value removes
    /// invincibility.
    /// </summary>
    private void OnMessage_ObjectStateChangeNoti(MemoryStream s) {
        var noti = Deserialize<ObjectStateChangeNoti>(s);
        var target = ObjectManager.Instance.FindObject(noti.objectId);
        if (null == target) {
            TorchLogger.Log(string.Format("[ObjectStateChange] cannot find object id - {0}, stateType {1}, onOff {2}", noti.objectId, noti.stateType, noti.onOff));
            return;
        }
        var behaviorController = target.GetComponent<TorchAIStrategy_FrostKing>();
        if(null != behaviorController) {
            behaviorController.SetInvincibleState(noti.onOff == 1 ? true : false);
        }
    }
    private void OnMessage_RankRangeAns(MemoryStream s) {
        var ans = Deserialize<RankRangeAns>(s);
        if (!ans.success) {
            TorchLogger.LogError("[ERROR] ranking req error");
            return;
        }
        if (null != rankRangeCallback_)
            rankRangeCallback_(ans);
    }
    private void OnMessage_RankRewardAns(MemoryStream s) {
        var ans = Deserialize<RankRewardAns>(s);
        if(null != _onRankRewardAns)
            _onRankRewardAns(ans);
    }
    private void OnMessage_RankListAns(MemoryStream s) {
        var ans = Deserialize<RankListAns>(s);
        if (null != rankListCallback_)
            rankListCallback_(ans);
    }
    private void OnMessage_TowerResultAns(MemoryStream s) {
        var ans = Deserialize<TowerResultAns>(s);
        TowerResultMenuController.OnTowerResultAns(ans);
    }
    /// <summary>
    /// The result dialog may not exist yet when the notice arrives, so the notice is handed to a
    /// coroutine that waits for it.
    /// </summary>
    private void OnMessage_TowerEndNoti(MemoryStream s) {
        var noti = Deserialize<TowerEndNoti>(s);
        if (!JDConfig.Instance.IsUnlimitTower())
            return;
        StartCoroutine("Process_WaitTowerResultDialog", noti);
    }
    /// <summary>
    /// Checks every 0.1 seconds, up to 50 times, which is about 5 seconds, and delivers the notice
    /// once; after that it only logs.
    /// </summary>
    IEnumerator Process_WaitTowerResultDialog(TowerEndNoti noti)
    {
        const int count = 50;
        int cnt = 0;
        while (cnt < count)
        {
            if (null != TowerResultMenuController.Instance)
            {
                TowerResultMenuController.Instance.OnTowerEndNoti(noti);
                yield break;
            }
            else cnt++;
            yield return new WaitForSeconds(0.1f);
        }
        TorchLogger.LogError("[TowerEndNoti] cannot find tower result dialog");
    }
    /// <summary>
    /// Room chat is dropped when not in a room; a SYSTEM category message is passed on with the
    /// system flag set.
    /// </summary>
    private void OnMessage_ChatReq(MemoryStream s) {
        var noti = Deserialize<obritia.Shop.ChatReq>(s);
        TorchLogger.Log(string.Format("RoomChat: recv chatting message - charName {0}, message {1}", noti.charName, noti.message));
        if (Network.Instance._roomContext.roomNo_ == 0)
        {
            TorchLogger.Log(string.Format("ShopClient: ignore room chat message - charName {0}, message {1}", noti.charName, noti.message));
            return;
        }
        if (null != ChatController.Instance) {
            ChatController.Instance.AddMessage(noti.charName, noti.message, noti.category == obritia.Shop.ChatReq.Category.SYSTEM ? true : false);
        }
    }
    private void OnMessage_TowerInfoAns(MemoryStream s) {
        var ans = Deserialize<TowerInfoAns>(s);
        if(null != UnlimitedTowerMenuController.Instance) {
            UnlimitedTowerMenuController.Instance.Init(ans);
        }
    }
    /// <summary>
    /// The tower key number is kept only when the tower menu exists to receive the answer.
    /// </summary>
    private void OnMessage_TowerStartAns(MemoryStream s) {
        var ans = Deserialize<TowerStartAns>(s);
        if(null != UnlimitedTowerMenuController.Instance) {
            UnlimitedTowerMenuController.Instance.OnTowerStartAns(ans);
            _towerKeyNo = ans.keyNo;
        }
    }
    /// <summary>
    /// Key number of the current tower run, sent back with tower room creation and tower results.
    /// </summary>
    private uint _towerKeyNo;
    private void OnMessage_TowerBuyKeyAns(MemoryStream s) {
        var ans = Deserialize<TowerBuyKeyAns>(s);
        if (null != UnlimitedTowerMenuController.Instance) {
            UnlimitedTowerMenuController.Instance.OnBuyKey_Ans(ans);
        }
    }

    /// <summary>
    /// Looks up the local player's room entry by its current object id and places it; it logs and
    /// does nothing if the entry is missing.
    /// </summary>
    public void SpawnLocalPC() {
        var info = _roomContext.GetPlayer(ObjectManager.Instance.GetLocalPCObjectId());
        if(null == info) {
            TorchLogger.LogError(string.Format("[DEBUG][SpawnLocalPC] cannot find local player - objectId {0}", ObjectManager.Instance.GetLocalPCObjectId()));
            return;
        }
        spawnLocalPC(info);
    }
    /// <summary>
    /// Places the already existing local character at the server position and yaw, sets its team,
    /// re-enables its controller and stores its room info.
    /// </summary>
    private void spawnLocalPC(obritia.Game.CharacterTotalInfo info) {
        Transform pc = ObjectManager.Instance.GetLocalPC();
        pc.rotation = Quaternion.Euler(0, info.instanceInfo.move.rot_y, 0);
        pc.position = ToVector(info.instanceInfo.move.curPos);
        TorchPCLocalController pcController = pc.GetComponent<TorchPCLocalController>();
        if (info.redTeam)
            pcController.SetTeamID(TorchCharacterController.TeamID.e_RedTeam);
        else
            pcController.SetTeamID(TorchCharacterController.TeamID.e_BlueTeam);
        pcController.enabled = true; // re-enable..
        pcController._info = info;
        pcController.SetOnFloor();
    }
    /// <summary>
    /// The object id is passed in, not taken from the context, so a move can be sent for an object
    /// other than the local player while in a room.
    /// </summary>
    public bool SendMoveReq(Vector3 curPos, Vector3 destPos, float moveSpeed, uint objectId) {
        if (sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
            var req = new obritia.Game.MoveReq2();
            req.objectId = objectId;
            req.curPos = new obritia.Game.Vector();
            req.curPos.x = posTo(curPos.x);
            req.curPos.z = posTo(curPos.z);
            req.destPos = new obritia.Game.Vector();
            req.destPos.x = posTo(destPos.x);
            req.destPos.z = posTo(destPos.z);
            Serialize(req);
            return sock.SendPacket(117, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, _udpConnected);
        }
        return false;
    }
    /// <summary>
    /// comboIndex is cast to uint, so -1 would be sent as 4294967295.
    /// </summary>
    public bool SendSkillReq(Vector3 pcPos, float rot_y, int skillIndex, int comboIndex, uint targetObjectId, Vector3 skillTargetPos, float chargeRatio) {
        if (sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
            var req = new obritia.Game.SkillReq2();
            req.objectId = _roomContext.objectId_;
            req.pos = new obritia.Game.Vector();
            req.pos.x = posTo(pcPos.x);
            req.pos.z = posTo(pcPos.z);
            req.rot_y = rot_y;
            req.skillIndex = skillIndex;
            req.comboIndex = (uint)comboIndex; // it should be not negative....
            req.targetObjectId = targetObjectId;
            req.chargeRatio = chargeRatio;
            req.skillTargetPos = new obritia.Game.Vector();
            req.skillTargetPos.x = posTo(skillTargetPos.x);
            req.skillTargetPos.z = posTo(skillTargetPos.z);
            Serialize(req);
            return sock.SendPacket(115, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, _udpConnected);
        }
        return false;
    }
    /// <summary>
    /// Reports where and facing which way the attacker ended the skill; the rotation sent is the
    /// yaw from its Euler angles.
    /// </summary>
    public bool SendSkillEndReq(TorchCharacterController attacker, int skillIndex) {
        if (sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
            var req = new obritia.Game.SkillEndReq2();
            req.objectId = attacker.GetObjectId();
            req.pos = ToVector(attacker.transform.position);
            req.rot_y = attacker.transform.rotation.eulerAngles.y;
            req.skillIndex = (uint)skillIndex;
            Serialize(req);
            return sock.SendPacket(116, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, _udpConnected);
        }
        return false;
    }

    /// <summary>
    /// Sends one target. When ringOutObjId is non-zero the target's position is taken from
    /// ringOutPos, otherwise from the target's own transform.
    /// </summary>
    public bool SendHitReq(TorchCharacterController attacker, TorchCharacterController target, uint skillIndex, uint comboIndex, uint hitDetectIndex,
		float attackRotation, bool isCritical, float chargeRatio = 1f, Vector3 ringOutPos = default(Vector3), uint ringOutObjId = 0, bool isAirHit = false, bool isGotoHitState = true, bool isPushBack = true) {
        if (sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
			var req = new obritia.Game.HitReq();
            req.objectId = attacker.GetObjectId();
            req.skillIndex = skillIndex;
            req.comboIndex = comboIndex;
			req.hitDetectIndex = hitDetectIndex;
            req.attackerPos = ToVector(attacker.transform.position);
            req.noDamage = false;
            req.chargeRatio = chargeRatio;
            req.ringOutObjId = ringOutObjId;
			obritia.Game.HitReq.TargetInfo targetInfo = new obritia.Game.HitReq.TargetInfo();
            targetInfo.objectId = target.GetObjectId();
			targetInfo.attackRotation = attackRotation;
            targetInfo.critical = isCritical;
            targetInfo.pos = ToVector(ringOutObjId == 0 ? target.transform.position : ringOutPos);
			targetInfo.isAirHit = isAirHit;
            targetInfo.isLocalGotoHitState = isGotoHitState;
            targetInfo.isLocalPushBack = isPushBack;
            req.targets.Add(targetInfo);
            Serialize(req);
            return sock.SendPacket(3, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, _udpConnected);
        }
        return false;
    }

    /// <summary>
    /// Sends every target in one packet with a charge ratio of 1; an empty array still sends a
    /// request with no targets.
    /// </summary>
    public bool SendHitReq(TorchCharacterController attacker, HitTargetContext[] targets, uint skillIndex, uint comboIndex, uint hitDetectIndex, bool noDamage) {
        if (sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
            var req = new obritia.Game.HitReq();
            req.objectId = attacker.GetObjectId();
            req.skillIndex = skillIndex;
            req.comboIndex = comboIndex;
			req.hitDetectIndex = hitDetectIndex;
            req.attackerPos = ToVector(attacker.transform.position);
            req.noDamage = noDamage;
            req.chargeRatio = 1.0f;
            foreach (var target in targets) {
				obritia.Game.HitReq.TargetInfo targetInfo = new obritia.Game.HitReq.TargetInfo();
                targetInfo.objectId = target.target.GetObjectId();
				targetInfo.attackRotation = target.attackRotation;
                targetInfo.critical = target.critical;
                targetInfo.pos = ToVector(target.target.transform.position);
                req.targets.Add(targetInfo);
            }
            Serialize(req);
            return sock.SendPacket(3, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, _udpConnected);
        }
        return false;
    }

    /// <summary>
    /// Asks the server to let the local player use a background object with the given action index;
    /// the result arrives as a UseObjectAns.
    /// </summary>
    public bool SendUseObject(uint targetObjectId, uint actionIndex) {
        if (sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
            UseObjectReq req = new obritia.Game.UseObjectReq();
            req.objectId = _roomContext.objectId_;
            req.targetObjectId = targetObjectId;
            req.actionIndex = actionIndex;
            Serialize(req);
            return sock.SendPacket(18, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }
    /// <summary>
    /// Sends position and yaw for the given object id, with actionEnded telling receivers whether
    /// to undo a mob's start position.
    /// </summary>
    public bool SendSyncPosRotReq(uint objectId, Vector3 pos, Quaternion rot, bool actionEnded) {
        if (sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
            var req = new obritia.Game.SyncPosRotReq2();
            req.objectId = objectId;
            req.pos = new obritia.Game.Vector();
            req.pos.x = posTo(pos.x);
            req.pos.z = posTo(pos.z);
            req.rot_y = rot.eulerAngles.y;
            req.actionEnded = actionEnded;
            Serialize(req);
            return sock.SendPacket(118, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, _udpConnected);
        }
        return false;
    }

    /// <summary>
    /// A target id of 0 means the item is used on the local player itself.
    /// </summary>
    public bool SendUseItem(uint targetObjectId, TorchItemDef.ItemCategory itemCategory, TorchItemDef.ItemType itemType, uint count) {
        if(sock.IsConnected() && _roomContext.roomNo_ != 0 && _roomContext.objectId_ != 0) {
            UseItemReq req = new obritia.Game.UseItemReq();
            req.objectId = _roomContext.objectId_;
            if (targetObjectId == 0)
                targetObjectId = _roomContext.objectId_;
            req.targetObjectId = targetObjectId;
            req.itemCategory = (uint)itemCategory;
            req.itemType = (uint)itemType;
            req.count = count;
            Serialize(req);
            return sock.SendPacket(30, _roomContext.roomNo_, sendStream_.GetBuffer(), (ushort)sendStream_.Position, false);
        }
        return false;
    }
}
