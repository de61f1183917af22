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
			ans.reqMyRank = req.reqMyRank;
			RankRangeAns.RankReward reward;
			ans.rewardExist = _rankRewards.TryGetValue(rewardKey(req.rankTable, s.Usn, req.charNo), out reward);
			ans.reward = ans.rewardExist ? reward : new RankRangeAns.RankReward();

			List<RankEntry> table = _world.RankTable(req.rankTable);
			ans.totalCount = (uint)table.Count;
			for (uint rank = Math.Max(1u, req.startRank); rank <= req.endRank && rank <= table.Count; rank++)
				ans.infos.Add(rankInfo(table[(int)rank - 1], rank));

			if (req.reqMyRank)
			{
				int index = table.FindIndex(e => e.Usn == s.Usn && e.CharNo == req.charNo);
				if (index >= 0)
				{
					ans.myRank = rankInfo(table[index], (uint)index + 1);
				}
				else
				{
					ans.myRank = new RankInfo();
					ans.myRank.name = World.RankName(req.charNo, req.charName, req.langId, req.classType);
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

		// 139 -> 140: the asker's pending reward of that table is received (the client pays it).
		void OnRankRewardReq(Session s, RankRewardReq req)
		{
			var ans = new RankRewardAns();
			string key = rewardKey(req.rankTable, s.Usn, req.charNo);
			if (_rankRewards.Remove(key))
			{
				_rankRewardsReceived.Add(key);
				ans.errorCode = RankRewardAns.Error.e_notError;
			}
			else if (_rankRewardsReceived.Contains(key))
				ans.errorCode = RankRewardAns.Error.e_rewardAlready;
			else
				ans.errorCode = RankRewardAns.Error.e_notExist;
			s.Send(140, ans);
		}

		// The rewards of the last season, by "table:usn:charNo", until received; and those received.
		readonly Dictionary<string, RankRangeAns.RankReward> _rankRewards = new Dictionary<string, RankRangeAns.RankReward>();
		readonly HashSet<string> _rankRewardsReceived = new HashSet<string>();

		static string rewardKey(uint table, uint usn, uint charNo)
		{
			return table + ":" + usn + ":" + charNo;
		}

		// The season ends: every ranked character gets its reward by rank (the raid channels gold as
		// their info lists it, the tower and the death match BP), pending until received (139).
		internal void EndRankingSeason()
		{
			_rankRewardsReceived.Clear();
			var tables = new List<uint> { RankTableTowerScore, RankTableDeathMatchScore, RankTableDeathMatchKillDeath };
			foreach (var ch in _world.RaidChannels)
				tables.Add(ch.StageIndex);
			foreach (uint table in tables)
			{
				List<RankEntry> entries = _world.RankTable(table);
				for (int i = 0; i < entries.Count; i++)
				{
					uint rank = (uint)i + 1;
					var reward = new RankRangeAns.RankReward();
					reward.lastRank = rank;
					if (table >= 902)
					{
						uint step = table - 901;
						reward.itemType = ItemTypeGold;
						reward.stackCount = step * (rank == 1 ? 10000u : rank == 2 ? 5000u : rank == 3 ? 3000u : 1000u);
					}
					else
						reward.rewardBp = rank <= 3 ? 400 - 100 * rank : 100;
					_rankRewards[rewardKey(table, entries[i].Usn, entries[i].CharNo)] = reward;
				}
			}
		}
	}

	public partial class Server
	{
		// Ends the ranking season: each ranked character's reward waits until its client receives it.
		public void EndRankingSeason()
		{
			lock (Sync)
			{
				_game.EndRankingSeason();
			}
		}

		// A game played elsewhere: the point of the account's character in that ranking table (kept if it is
		// its best, added to in the raid channels).
		public void RecordRank(uint table, uint usn, uint charNo, string charName, TorchStringTable.LangID langId, uint classType, uint point)
		{
			lock (Sync)
			{
				World.RecordRank(table, usn, charNo, World.RankName(charNo, charName, langId, classType), point, table >= 902);
			}
		}
	}
}
