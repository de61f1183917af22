// Stand-in for the game's game server: the unlimited tower. Its levels run on the client; the
// server gives the key number of a run, sells keys, takes the result into the ranking and names
// the next event level (every third level), which is played in a tower room on the server's clock.
using System;
using obritia.Game;

namespace GameServer
{
	partial class GamePort
	{
		const uint RankTableTowerScore = 0;
		const int TowerEventSeconds = 60;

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
			_world.RecordRank(RankTableTowerScore, World.RankName(req.charNo, req.charName, req.langId, req.classType), req.point, false);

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

		// The event level's time is up unfinished: 74 (time attack end), and the client ends the level.
		void tickTowerEvent(Room room, DateTime now)
		{
			if (room.Ended || now < room.EndTime)
				return;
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
