// Stand-in for the game's game server: rooms (death match, boss raid, tower event) and their
// members; list, enter (create, search, join, fast), leave, ready, team change and start.
using System;
using System.Collections.Generic;
using obritia.Game;

namespace GameServer
{
	class Member
	{
		public Session Session;
		public CharacterTotalInfo Info;
		public uint MaxHp;
		public uint MaxMp;
		public uint Hp;
		public uint Mp;
		public bool Loaded;
		public Vector Pos = new Vector();
		public float RotY;
		public DeathMatchRecord DmRec = new DeathMatchRecord();
		public DeathMatchInfoNoti.PerUserInfo DmInfo = new DeathMatchInfoNoti.PerUserInfo();
		public BossRaidRecord RaidRec = new BossRaidRecord();
		// potions and other stackables brought in, by item type
		public Dictionary<uint, uint> Stacks = new Dictionary<uint, uint>();

		public uint ObjectId { get { return Info.instanceInfo.objectId; } }
		public bool Dead { get { return Hp == 0; } }
	}

	class Mob
	{
		public uint ObjectId;
		public uint ObjectType;
		public uint MaxHp;
		public uint Hp;
		public uint Level;
		public uint Attack;
		public uint PhaseIndex;
	}

	class Room
	{
		public uint RoomNo;
		public RoomType Type;
		public RoomState State = RoomState.WAIT;
		public uint MapLevelIndex;
		public uint MaxPlayers;
		public uint TimeLimitMin;
		public uint GoalPoint;
		public bool FriendlyMatch;
		public uint HostObjectId;
		public readonly List<Member> Members = new List<Member>();

		// death match
		public uint RedPoint;
		public uint BluePoint;
		public DateTime EndTime;	// also the end of a tower event level's time
		public DateTime NextTimeSync;

		// boss raid
		public uint StageIndex;
		public Mob Boss;
		public DateTime RaidEndTime;
		public bool Ended;

		// tower event
		public uint TowerLevel;
		public uint TowerKeyNo;
		public readonly List<Mob> Mobs = new List<Mob>();

		public Member Find(uint objectId)
		{
			foreach (var m in Members)
			{
				if (m.ObjectId == objectId)
					return m;
			}
			return null;
		}

		public int TeamCount(bool red)
		{
			int count = 0;
			foreach (var m in Members)
			{
				if (m.Info.redTeam == red)
					count++;
			}
			return count;
		}

		public void SendAll(ushort msgId, object msg)
		{
			byte[] body = Wire.Body(msg);
			foreach (var m in Members)
				m.Session.Send(msgId, body, RoomNo);
		}

		public void SendOthers(Member except, ushort msgId, object msg)
		{
			byte[] body = Wire.Body(msg);
			foreach (var m in Members)
			{
				if (m != except)
					m.Session.Send(msgId, body, RoomNo);
			}
		}
	}

	partial class GamePort
	{
		const uint DeathMatchDefaultLevel = 301;
		const uint DeathMatchDefaultMinutes = 5;
		const uint DeathMatchDefaultGoal = 30;
		const uint DefaultMaxPlayers = 2;
		const int DeathMatchSpawnX = 10;	// tenths of a unit: the teams start two units apart, within a blow

		// 32 -> 33: the rooms of that type (friendly matches are found by their number only).
		void OnRoomListReq(Session s, RoomListReq req)
		{
			var ans = new RoomListAns();
			foreach (var room in _world.Rooms.Values)
			{
				if (room.Type != req.type || room.FriendlyMatch || room.Ended)
					continue;
				var info = new RoomListAns.RoomInfo();
				info.roomNo = room.RoomNo;
				info.state = room.State;
				info.mapLevelIndex = room.MapLevelIndex;
				info.playerCount = (uint)room.Members.Count;
				info.maxPlayerCount = room.MaxPlayers;
				ans.rooms.Add(info);
			}
			s.Send(33, ans);
		}

		void OnDeathMatchInfoReq(Session s, DeathMatchInfoReq req)
		{
			s.Send(130, new DeathMatchInfoAns());
		}

		#region Enter
		void OnEnterRoomReq(Session s, EnterRoomReq req)
		{
			if (s.Room != null)
				LeaveRoom(s);

			var ans = new EnterRoomAns();
			ans.fastEnter = req.fastEnter;

			Room room = null;
			EnterRoomAns.Error error = EnterRoomAns.Error.RoomNotFound;
			if (s.Account != null) // logged in by key
			{
				if (req.type == RoomType.DEATH_MATCH)
					room = findDeathMatchRoom(req);
				else if (req.type == RoomType.BOSS_RAID)
					room = findBossRaidRoom(s, req, out error);
				else if (req.type == RoomType.UNLIMIT_TOWER)
					room = createTowerRoom(req);
			}

			if (room == null)
			{
				ans.errorCode = error;
				s.Send(16, ans);
				return;
			}

			Member m = join(s, room, req);

			ans.errorCode = EnterRoomAns.Error.eNONE;
			ans.friendlyMatch = room.FriendlyMatch;
			ans.roomNo = room.RoomNo;
			ans.mapLevelIndex = room.MapLevelIndex;
			ans.timeLimitMin = room.TimeLimitMin;
			ans.targetScore = room.GoalPoint;
			ans.hostObjectId = room.HostObjectId;
			ans.roomState = room.State;
			foreach (var member in room.Members)
			{
				ans.players.Add(member.Info);
				ans.deathMatchRecs.Add(member.DmRec);
				ans.bossRaidRecs.Add(member.RaidRec);
			}
			ans.udpPort = (uint)Port;
			s.Send(16, ans, room.RoomNo);

			var noti = new EnterRoomNoti();
			noti.player = m.Info;
			noti.deathMatchRec = m.DmRec;
			noti.bossRaidRec = m.RaidRec;
			room.SendOthers(m, 10, noti);

			if (room.Type == RoomType.UNLIMIT_TOWER)
				startTowerEvent(s, room, m);
		}

		// Join by number, search (fast) or create (number 0, not fast).
		Room findDeathMatchRoom(EnterRoomReq req)
		{
			if (req.roomNo != 0)
			{
				Room byNo;
				if (_world.Rooms.TryGetValue(req.roomNo, out byNo) && byNo.Type == RoomType.DEATH_MATCH
					&& byNo.Members.Count < byNo.MaxPlayers)
					return byNo;
				return null;
			}
			if (req.fastEnter)
			{
				Room found = null;
				foreach (var room in _world.Rooms.Values)
				{
					if (room.Type != RoomType.DEATH_MATCH || room.FriendlyMatch || room.Members.Count >= room.MaxPlayers)
						continue;
					if (req.levelIndex != 0 && room.MapLevelIndex != req.levelIndex)
						continue;
					if (found == null || (found.State != RoomState.WAIT && room.State == RoomState.WAIT))
						found = room;
				}
				return found;
			}
			var created = newRoom(RoomType.DEATH_MATCH, req.playerCount);
			created.MapLevelIndex = req.levelIndex != 0 ? req.levelIndex : DeathMatchDefaultLevel;
			created.TimeLimitMin = req.timeLimit != 0 ? req.timeLimit : DeathMatchDefaultMinutes;
			created.GoalPoint = req.goalPoint != 0 ? req.goalPoint : DeathMatchDefaultGoal;
			created.FriendlyMatch = req.friendlyMatch;
			return created;
		}

		Room createTowerRoom(EnterRoomReq req)
		{
			var room = newRoom(RoomType.UNLIMIT_TOWER, 1);
			room.MapLevelIndex = req.levelIndex;
			room.TowerLevel = req.towerLevel;
			room.TowerKeyNo = req.towerKeyNo;
			room.State = RoomState.PLAYING;
			room.EndTime = DateTime.UtcNow.AddSeconds(TowerEventSeconds);
			return room;
		}

		Room newRoom(RoomType type, uint maxPlayers)
		{
			var room = new Room();
			room.RoomNo = _world.NewRoomNo();
			room.Type = type;
			room.MaxPlayers = maxPlayers != 0 ? maxPlayers : DefaultMaxPlayers;
			_world.Rooms.Add(room.RoomNo, room);
			return room;
		}

		Member join(Session s, Room room, EnterRoomReq req)
		{
			var m = new Member();
			m.Session = s;
			m.Info = req.charInfo ?? new CharacterTotalInfo();
			if (m.Info.simpleInfo == null)
				m.Info.simpleInfo = new CharacterSimpleInfo();
			if (m.Info.instanceInfo == null)
				m.Info.instanceInfo = new CharacterInstanceInfo();
			m.Info.simpleInfo.usn = s.Usn;
			if (m.Info.simpleInfo.name == null)
				m.Info.simpleInfo.name = string.Empty;
			if (m.Info.simpleInfo.udid == null)
				m.Info.simpleInfo.udid = string.Empty;
			m.Info.instanceInfo.objectId = _world.NewObjectId();
			m.MaxHp = Math.Max(1u, m.Info.instanceInfo.curHp);
			m.MaxMp = m.Info.instanceInfo.curMp;
			m.Hp = (room.Type == RoomType.UNLIMIT_TOWER && req.curHp > 0) ? Math.Min(req.curHp, m.MaxHp) : m.MaxHp;
			m.Mp = m.MaxMp;
			m.Info.instanceInfo.curHp = m.Hp;
			m.Info.ready = false;
			foreach (var item in m.Info.items)
			{
				if (!item.equiped && item.info != null)
					m.Stacks[item.info.itemType] = item.info.stackCount;
			}

			if (room.Type == RoomType.DEATH_MATCH)
				m.Info.redTeam = room.TeamCount(true) <= room.TeamCount(false);
			else
				m.Info.redTeam = true; // raid and tower: one side

			// spawn point: the teams a little apart
			m.Pos = new Vector();
			m.Pos.x = room.Type == RoomType.DEATH_MATCH ? (m.Info.redTeam ? -DeathMatchSpawnX : DeathMatchSpawnX) : 0;
			m.Pos.z = 0;
			m.RotY = 0;
			var move = new MoveCommand();
			move.curPos = m.Pos;
			move.destPos = m.Pos;
			move.rot_y = m.RotY;
			m.Info.instanceInfo.move = move;

			m.DmRec.objectId = m.ObjectId;
			m.DmInfo.objectId = m.ObjectId;
			m.RaidRec.objectId = m.ObjectId;

			room.Members.Add(m);
			if (room.Find(room.HostObjectId) == null)
				room.HostObjectId = m.ObjectId;
			s.Room = room;
			s.Member = m;
			return m;
		}
		#endregion

		#region Leave
		// 49 -> 24 to the others (no answer to the one leaving).
		void OnLeaveRoomReq(Session s, LeaveRoomReq req)
		{
			if (s.Room != null)
				LeaveRoom(s);
		}

		void LeaveRoom(Session s)
		{
			Room room = s.Room;
			Member m = s.Member;
			s.Room = null;
			s.Member = null;
			if (room == null || m == null)
				return;
			room.Members.Remove(m);
			if (room.Members.Count == 0)
			{
				_world.Rooms.Remove(room.RoomNo);
				return;
			}
			if (room.HostObjectId == m.ObjectId)
				room.HostObjectId = room.Members[0].ObjectId;

			var noti = new LeaveRoomNoti();
			noti.usn = m.Info.simpleInfo.usn;
			noti.objectId = m.ObjectId;
			noti.hostObjectId = room.HostObjectId;
			room.SendAll(24, noti);
		}

		// Closes the room for everyone still in it, without notices (the raid timeout).
		void CloseRoom(Room room)
		{
			foreach (var m in room.Members)
			{
				m.Session.Room = null;
				m.Session.Member = null;
			}
			room.Members.Clear();
			_world.Rooms.Remove(room.RoomNo);
		}
		#endregion

		#region Lobby
		// 44 -> 44 to everyone in the room (a death match lobby; the raid's 44 is only kept).
		void OnReadyGameReq(Session s, ReadyGameReq req)
		{
			Member m = s.Member;
			if (m == null)
				return;
			m.Info.ready = req.ready;
			if (s.Room.Type != RoomType.DEATH_MATCH)
				return;
			var noti = new ReadyGameReq();
			noti.objectId = m.ObjectId;
			noti.ready = req.ready;
			s.Room.SendAll(44, noti);
		}

		// 45 with timer: the host's countdown, relayed to the others. 45 without: the start
		// (host, waiting room) -> 46 to all, or the intrusion (playing room) -> 46 to the one
		// intruding. A raid starts at once and needs no 46.
		void OnStartGameReq(Session s, StartGameReq req)
		{
			Member m = s.Member;
			Room room = s.Room;
			if (m == null)
				return;
			if (room.Type != RoomType.DEATH_MATCH)
			{
				if (room.State == RoomState.WAIT && m.ObjectId == room.HostObjectId)
					room.State = RoomState.PLAYING;
				return;
			}
			if (req.timer)
			{
				if (room.State == RoomState.WAIT && m.ObjectId == room.HostObjectId)
				{
					var relay = new StartGameReq();
					relay.objectId = m.ObjectId;
					relay.timer = true;
					room.SendOthers(m, 45, relay);
				}
				return;
			}
			var noti = new StartGameNoti();
			if (room.State == RoomState.PLAYING)
			{
				noti.objectId = m.ObjectId;
				noti.success = true;
				s.Send(46, noti, room.RoomNo);
				return;
			}
			if (m.ObjectId != room.HostObjectId)
				return;
			bool allReady = room.TeamCount(true) > 0 && room.TeamCount(false) > 0;
			foreach (var member in room.Members)
			{
				if (member != m && !member.Info.ready)
					allReady = false;
			}
			if (allReady)
				startDeathMatch(room);
			noti.objectId = room.HostObjectId;
			noti.success = allReady;
			room.SendAll(46, noti);
		}

		// 47 -> 48 to all, while waiting and if the other team has room.
		void OnChangeTeamReq(Session s, ChangeTeamReq req)
		{
			Member m = s.Member;
			Room room = s.Room;
			if (m == null)
				return;
			var ans = new ChangeTeamAns();
			ans.objectId = m.ObjectId;
			ans.redTeam = req.redTeam;
			int teamSize = (int)(room.MaxPlayers + 1) / 2;
			if (room.Type != RoomType.DEATH_MATCH || room.State != RoomState.WAIT
				|| (m.Info.redTeam != req.redTeam && room.TeamCount(req.redTeam) >= teamSize))
			{
				ans.success = false;
				ans.redTeam = m.Info.redTeam;
				s.Send(48, ans, room.RoomNo);
				return;
			}
			m.Info.redTeam = req.redTeam;
			m.Pos.x = req.redTeam ? -DeathMatchSpawnX : DeathMatchSpawnX;
			ans.success = true;
			room.SendAll(48, ans);
		}
		#endregion

		void TickRooms()
		{
			DateTime now = DateTime.UtcNow;
			foreach (var room in new List<Room>(_world.Rooms.Values))
			{
				if (room.Type == RoomType.DEATH_MATCH)
					tickDeathMatch(room, now);
				else if (room.Type == RoomType.BOSS_RAID)
					tickBossRaid(room, now);
				else if (room.Type == RoomType.UNLIMIT_TOWER)
					tickTowerEvent(room, now);
			}
		}
	}
}
