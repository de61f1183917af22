// Stand-in for the game's game server: the rankings (tower 0, death match 1 and 2, raid channels
// 902 to 905), filled by the games played on this server.
using System;
using System.Collections.Generic;
using obritia.Game;

namespace GameServer
{
	partial class GamePort
	{
		const uint RankTableDeathMatchScore = 1;
		const uint RankTableDeathMatchKillDeath = 2;

		// 75 -> 76: the ranks asked for (1-based), the total and, if asked, the asker's own.
		void OnRankRangeReq(Session s, RankRangeReq req)
		{
			var ans = new RankRangeAns();
			ans.success = true;
			ans.rewardExist = false;
			ans.reward = new RankRangeAns.RankReward();
			ans.reqMyRank = req.reqMyRank;

			List<RankEntry> table = _world.RankTable(req.rankTable);
			ans.totalCount = (uint)table.Count;
			for (uint rank = Math.Max(1u, req.startRank); rank <= req.endRank && rank <= table.Count; rank++)
				ans.infos.Add(rankInfo(table[(int)rank - 1], rank));

			if (req.reqMyRank)
			{
				string name = World.RankName(req.charNo, req.charName, req.langId, req.classType);
				int index = table.FindIndex(e => e.Name == name);
				if (index >= 0)
				{
					ans.myRank = rankInfo(table[index], (uint)index + 1);
				}
				else
				{
					ans.myRank = new RankInfo();
					ans.myRank.name = name;
				}
			}
			s.Send(76, ans);
		}

		static RankInfo rankInfo(RankEntry entry, uint rank)
		{
			var info = new RankInfo();
			info.name = entry.Name;
			info.rank = rank;
			info.point = entry.Point;
			return info;
		}

		// 139 -> 140.
		void OnRankRewardReq(Session s, RankRewardReq req)
		{
			var ans = new RankRewardAns();
			ans.errorCode = RankRewardAns.Error.e_notError;
			s.Send(140, ans);
		}

		void OnRankListReq(Session s, RankListReq req)
		{
			s.Send(82, new RankListAns());
		}
	}
}
