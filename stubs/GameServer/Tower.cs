// Stand-in for the game's game server: the unlimited tower. Its levels run on the client; the
// server gives the key number of a run, sells keys, takes the result into the ranking and names
// the next event level (every third level), which is played in a tower room: the server spawns its
// mobs, keeps its time (60 s) and ends it cleared when they fall, or failed when the time is up.
using System;
using obritia.Game;

namespace GameServer
{
	partial class GamePort
	{
		const uint RankTableTowerScore = 0;
		const int TowerEventSeconds = 60;
		const uint TowerEventMobType = 30;		// TorchRaceContext.eRaceID.e_UndeadDog
		const int TowerEventMobCount = 3;
		const int TowerEventMobSpacing = 15;	// tenths of a metre between them
		const string TowerEventEndTrigger = "Level1_End";	// an end trigger of the tower scene, as the Player builds it

		void OnTowerInfoReq(Session s, TowerInfoReq req)
		{
			s.Send(122, new TowerInfoAns());
		}

		// 125 -> 126: the key number of the run.
		void OnTowerStartReq(Session s, TowerStartReq req)
		{
			var ans = new TowerStartAns();
			ans.keyNo = s.Account != null ? _world.NewTowerKeyNo() : 0;
			s.Send(126, ans);
		}

		// 123 -> 124: keys for the gems the client names.
		void OnTowerBuyKeyReq(Session s, TowerBuyKeyReq req)
		{
			var ans = new TowerBuyKeyAns();
			uint resultGem;
			if (s.Account == null)
				ans.errorCode = TowerBuyKeyAns.Error.Req;
			else if (!s.Account.SpendGem(req.useGem, out resultGem))
			{
				ans.errorCode = TowerBuyKeyAns.Error.NotEnoughGem;
				ans.resultGem = resultGem;
			}
			else
			{
				ans.errorCode = TowerBuyKeyAns.Error.OK;
				ans.resultGem = resultGem;
			}
			s.Send(124, ans);
		}

		// 77 -> 78 {the next level when it is a multiple of 3, else 0}; in a tower room (an event
		// level played online) also 127 with the bonus.
		void OnTowerResultReq(Session s, TowerResultReq req)
		{
			uint level = req.point / 1000;
			_world.RecordRank(RankTableTowerScore, s.Usn, req.charNo, World.RankName(req.charNo, req.charName, req.langId, req.classType), req.point, false);

			var ans = new TowerResultAns();
			uint next = level + 1;
			ans.eventLevel = next % 3 == 0 ? next : 0;
			s.Send(78, ans);

			if (s.Room != null && s.Room.Type == RoomType.UNLIMIT_TOWER)
			{
				s.Room.Ended = true;
				var noti = new TowerEndNoti();
				var bonus = new TowerEndNoti.BonusInfo();
				bonus.itemType = ItemTypeGold;
				bonus.stackCount = Math.Max(1u, level) * 100;
				bonus.iid = 0;
				noti.bonus.Add(bonus);
				s.Send(127, noti, s.Room.RoomNo);
			}
		}

		// The event level starts: 73 (time attack start), 62 with the time the server gives it, and 11 with
		// its mobs, chasing the player.
		void startTowerEvent(Session s, Room room, Member m)
		{
			s.Send(73, new TimeAttackStartNoti(), room.RoomNo);
			syncTowerEvent(room, DateTime.UtcNow);

			var noti = new SpawnObjectNoti();
			for (int i = 0; i < TowerEventMobCount; i++)
			{
				var mob = new Mob();
				mob.ObjectId = _world.NewObjectId();
				mob.ObjectType = TowerEventMobType;
				mob.Level = Math.Max(1u, room.TowerLevel);
				mob.MaxHp = 20 * mob.Level;
				mob.Hp = mob.MaxHp;
				room.Mobs.Add(mob);

				var info = new SpawnObjectInfo();
				info.objectType = mob.ObjectType;
				info.objectId = mob.ObjectId;
				info.pos = new Vector();
				info.pos.x = (i - 1) * TowerEventMobSpacing;
				info.pos.z = RaidBossZ;
				info.rot_y = 180f;
				info.aiState = AIState.CHASING;
				info.targetObjectId = m.ObjectId;
				info.hp = mob.Hp;
				info.level = mob.Level;
				info.speed = 3.5f;
				info.maxHp = mob.MaxHp;
				info.spawnerPos = info.pos;
				noti.objects.Add(info);
			}
			s.Send(11, noti, room.RoomNo);
		}

		Mob towerMob(Room room, uint objectId)
		{
			return room.Mobs.Find(mob => mob.ObjectId == objectId);
		}

		// The last mob killed clears the level: 21 with its end trigger, whose result menu sends 77.
		void towerMobKilled(Room room)
		{
			if (room.Mobs.Exists(mob => mob.Hp > 0))
				return;
			room.Ended = true;
			var noti = new TriggerNoti();
			noti.triggerName = TowerEventEndTrigger;
			room.SendAll(21, noti);
		}

		void syncTowerEvent(Room room, DateTime now)
		{
			room.NextTimeSync = now.AddSeconds(TimeSyncSeconds);
			var noti = new TimeSyncNoti();
			noti.restTime = restTime(room, now);
			room.SendAll(62, noti);
		}

		// The event level's time: 62 every few seconds; when it is up unfinished, 74 (time attack end), and the
		// client ends the level.
		void tickTowerEvent(Room room, DateTime now)
		{
			if (room.Ended)
				return;
			if (now < room.EndTime)
			{
				if (now >= room.NextTimeSync)
					syncTowerEvent(room, now);
				return;
			}
			room.Ended = true;
			room.SendAll(74, new TimeAttackEndNoti());
		}

		internal void TimeOutTowerEvents()
		{
			DateTime now = DateTime.UtcNow;
			foreach (var room in new System.Collections.Generic.List<Room>(_world.Rooms.Values))
			{
				if (room.Type != RoomType.UNLIMIT_TOWER)
					continue;
				room.EndTime = now;
				tickTowerEvent(room, now);
			}
		}
	}

	public partial class Server
	{
		// Ends the time of every tower event level being played now, as if it had run out.
		public void TimeOutTowerEvents()
		{
			lock (Sync)
			{
				_game.TimeOutTowerEvents();
			}
		}
	}
}
