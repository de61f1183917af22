// Stand-in for the game's game server: the boss raid. Channels 902 to 905 with their bosses left,
// keys, rooms per channel, the boss (one frost king per room), its phases and blows, the players' points,
// and the end: rewards when the boss dies, or the timeout.
using System;
using obritia.Game;

namespace GameServer
{
	partial class GamePort
	{
		const uint RaidBossType = 140;		// TorchRaceContext.eRaceID.e_FrostKing
		const uint RaidDefaultPlayers = 4;
		const int RaidMinutes = 10;
		const uint RaidKeyGemPrice = 1;
		// Where the boss stands: 2 m in front of the players' spawn (in tenths of a metre).
		const int RaidBossZ = 20;
		const uint ItemTypeGold = 900005;

		// Closed until the next day's raid (Server.SetBossRaidClosed).
		bool _raidClosed;

		internal void SetBossRaidClosed(bool closed)
		{
			_raidClosed = closed;
		}

		// 96 -> 97: open, the keys left, each channel with its bosses and players.
		void OnBossRaidInfoReq(Session s, BossRaidInfoReq req)
		{
			var ans = new BossRaidInfoAns();
			DateTime now = DateTime.UtcNow;
			ans.restTime = (float)(now.Date.AddDays(1) - now).TotalSeconds;
			ans.closed = _raidClosed;
			ans.restKey = s.Account != null ? s.Account.RaidKeys : 0;
			foreach (var ch in _world.RaidChannels)
			{
				var item = new BossRaidInfoAns.ChannelItem();
				item.stageIndex = ch.StageIndex;
				item.restBossCount = ch.RestBossCount;
				item.maxBossCount = ch.MaxBossCount;
				foreach (var room in _world.Rooms.Values)
				{
					if (room.Type == RoomType.BOSS_RAID && room.StageIndex == ch.StageIndex)
						item.userCount += (uint)room.Members.Count;
				}
				uint step = ch.StageIndex - 901;
				var reward = new BossRaidInfoAns.ChannelItem.RewardInfo();
				reward.startLevel = ch.StartLevel;
				reward.endLevel = ch.EndLevel;
				reward.itemType1 = ItemTypeGold;		reward.stackCount1 = 10000 * step;
				reward.itemType2 = ItemTypeGold;		reward.stackCount2 = 5000 * step;
				reward.itemType3 = ItemTypeGold;		reward.stackCount3 = 3000 * step;
				reward.itemType4_10 = ItemTypeGold;		reward.stackCount4_10 = 1000 * step;
				reward.itemType10Per = ItemTypeGold;	reward.stackCount10Per = 500 * step;
				reward.itemType30Per = ItemTypeGold;	reward.stackCount30Per = 300 * step;
				reward.itemType50Per = ItemTypeGold;	reward.stackCount50Per = 200 * step;
				reward.itemType100Per = ItemTypeGold;	reward.stackCount100Per = 100 * step;
				item.reward = reward;
				ans.channels.Add(item);
			}
			s.Send(97, ans);
		}

		// 101 -> 102: a key for a gem.
		void OnBossRaidBuyKeyReq(Session s, BossRaidBuyKeyReq req)
		{
			var ans = new BossRaidBuyKeyAns();
			if (s.Account == null)
			{
				ans.errorCode = BossRaidBuyKeyAns.Error.Req;
				s.Send(102, ans);
				return;
			}
			uint count = Math.Max(1u, req.count);
			uint resultGem;
			if (!s.Account.SpendGem(RaidKeyGemPrice * count, out resultGem))
			{
				ans.errorCode = BossRaidBuyKeyAns.Error.NotEnoughGem;
				ans.resultGem = resultGem;
				ans.restKey = s.Account.RaidKeys;
				s.Send(102, ans);
				return;
			}
			s.Account.RaidKeys += (int)count;
			ans.errorCode = BossRaidBuyKeyAns.Error.OK;
			ans.resultGem = resultGem;
			ans.restKey = s.Account.RaidKeys;
			s.Send(102, ans);
		}

		// Entering takes a key. Fast: a room of the channel with room left, else RoomNotFound;
		// not fast: a new one.
		Room findBossRaidRoom(Session s, EnterRoomReq req, out EnterRoomAns.Error error)
		{
			uint stage = req.bossRaidStageIndex != 0 ? req.bossRaidStageIndex : req.levelIndex;
			RaidChannel ch = _world.FindRaidChannel(stage);
			if (ch == null || ch.RestBossCount == 0 || _raidClosed)
			{
				error = EnterRoomAns.Error.BossRaidClosed;
				return null;
			}
			if (s.Account.RaidKeys <= 0)
			{
				error = EnterRoomAns.Error.NotEnoughKey;
				return null;
			}
			if (req.fastEnter)
			{
				foreach (var room in _world.Rooms.Values)
				{
					if (room.Type == RoomType.BOSS_RAID && room.StageIndex == stage && !room.Ended
						&& room.Members.Count < room.MaxPlayers)
					{
						error = EnterRoomAns.Error.eNONE;
						s.Account.RaidKeys--;
						return room;
					}
				}
				// none: the client offers to create one (not fast)
				error = EnterRoomAns.Error.RoomNotFound;
				return null;
			}
			error = EnterRoomAns.Error.eNONE;
			s.Account.RaidKeys--;
			var created = newRoom(RoomType.BOSS_RAID, req.playerCount != 0 ? req.playerCount : RaidDefaultPlayers);
			created.StageIndex = stage;
			created.MapLevelIndex = stage;
			created.RaidEndTime = DateTime.UtcNow.AddMinutes(RaidMinutes);
			uint step = stage - 901;
			created.Boss = new Mob();
			created.Boss.ObjectId = _world.NewObjectId();
			created.Boss.ObjectType = RaidBossType;
			created.Boss.Level = 15 * step;
			created.Boss.MaxHp = 300 * step * step;
			created.Boss.Hp = created.Boss.MaxHp;
			created.Boss.Attack = 20 * step;
			return created;
		}

		// After a player's 50: 11 with the boss, chasing that player.
		void spawnBoss(Session s, Room room, Member m)
		{
			Mob boss = room.Boss;
			if (boss == null || boss.Hp == 0)
				return;
			var info = new SpawnObjectInfo();
			info.objectType = boss.ObjectType;
			info.objectId = boss.ObjectId;
			info.pos = new Vector();
			info.pos.z = RaidBossZ;
			info.rot_y = 180f;
			info.aiState = AIState.CHASING;
			info.targetObjectId = m.ObjectId;
			info.hp = boss.Hp;
			info.mp = 0;
			info.level = boss.Level;
			info.speed = 3.5f;
			info.phaseIndex = boss.PhaseIndex;
			info.maxHp = boss.MaxHp;
			info.maxMp = 0;
			info.spawnerPos = info.pos;
			var noti = new SpawnObjectNoti();
			noti.objects.Add(info);
			s.Send(11, noti, room.RoomNo);
		}

		// Phase 1 below two thirds of the boss's hp, phase 2 below one third (95 to everyone);
		// its death ends the raid. Alive, it strikes back.
		void bossDamaged(Room room)
		{
			Mob boss = room.Boss;
			uint phase = boss.PhaseIndex;
			if (boss.Hp * 3 <= boss.MaxHp)
				phase = 2;
			else if (boss.Hp * 3 <= boss.MaxHp * 2)
				phase = 1;
			if (phase > boss.PhaseIndex)
			{
				boss.PhaseIndex = phase;
				var noti = new BossRaidPhaseNoti();
				noti.objectId = boss.ObjectId;
				noti.phaseIndex = phase;
				room.SendAll(95, noti);
			}
			if (boss.Hp == 0)
				endBossRaid(room);
			else
				bossStrikes(room);
		}

		// The boss strikes every player in the room, harder in each phase: 4 to everyone.
		void bossStrikes(Room room)
		{
			Mob boss = room.Boss;
			var noti = new DamageNoti();
			noti.objectId = boss.ObjectId;
			noti.attackPos = new Vector();
			noti.attackPos.z = RaidBossZ;
			foreach (var m in room.Members)
			{
				if (!m.Loaded || m.Dead)
					continue;
				uint damage = Math.Min(m.Hp, boss.Attack * (boss.PhaseIndex + 1));
				m.Hp -= damage;
				var info = new DamageNoti.TargetInfo();
				info.objectId = m.ObjectId;
				info.hpDelta = -(int)damage;
				info.dead = m.Dead;
				info.pos = m.Pos;
				info.resultPos = m.Pos;
				info.resultHp = m.Hp;
				noti.targets.Add(info);
			}
			if (noti.targets.Count > 0)
				room.SendAll(4, noti);
		}

		// -> 98 with each player's reward and point, highest point first (the result numbers its rows in that
		// order); the players leave themselves (49).
		void endBossRaid(Room room)
		{
			room.Ended = true;
			RaidChannel ch = _world.FindRaidChannel(room.StageIndex);
			if (ch != null && ch.RestBossCount > 0)
				ch.RestBossCount--;
			uint step = room.StageIndex - 901;
			var noti = new BossRaidEndNoti();
			noti.timeout = false;
			foreach (var m in room.Members)
			{
				var reward = new BossRaidEndNoti.RewardInfo();
				reward.objectId = m.ObjectId;
				reward.point = m.RaidRec.point;
				reward.paneltyPer = m.RaidRec.paneltyPer;
				reward.bp = 10 * step + m.RaidRec.point / 100;
				reward.xp = 500 * step;
				reward.gold = 1000 * step;
				noti.rewards.Add(reward);
				var simple = m.Info.simpleInfo;
				_world.RecordRank(room.StageIndex, simple.usn, simple.charNo, World.RankName(simple.charNo, simple.name, simple.langId, simple.objectType), m.RaidRec.point, true);
			}
			noti.rewards.Sort((a, b) => b.point.CompareTo(a.point));
			room.SendAll(98, noti);
		}

		internal void TimeOutBossRaids()
		{
			DateTime now = DateTime.UtcNow;
			foreach (var room in new System.Collections.Generic.List<Room>(_world.Rooms.Values))
			{
				if (room.Type != RoomType.BOSS_RAID)
					continue;
				room.RaidEndTime = now;
				tickBossRaid(room, now);
			}
		}

		// The time is up: 98 (timeout) and the room is closed; the client does not leave itself.
		void tickBossRaid(Room room, DateTime now)
		{
			if (room.Ended || now < room.RaidEndTime)
				return;
			room.Ended = true;
			var noti = new BossRaidEndNoti();
			noti.timeout = true;
			room.SendAll(98, noti);
			CloseRoom(room);
		}
	}

	public partial class Server
	{
		// Ends every raid under way by its timeout, as if its time were up.
		public void TimeOutBossRaids()
		{
			lock (Sync)
			{
				_game.TimeOutBossRaids();
			}
		}

		// Closes (or opens again) the boss raid, as the daily schedule does.
		public void SetBossRaidClosed(bool closed)
		{
			lock (Sync)
			{
				_game.SetBossRaidClosed(closed);
			}
		}
	}
}
