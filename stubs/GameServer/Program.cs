// Stand-in for the game's login/game server and shop server: the console program.
//   dotnet run --project stubs/GameServer [--login-port N] [--shop-port N]
// Listens on 127.0.0.1 only. Commands on standard input:
//   gift USN ITEMTYPE COUNT [MESSAGE]   queue an operator gift for that account (each shop login prints its usn)
//   notice game|mode|raid [TEXT]        post the game notice, the single play notice or the boss raid notice (no TEXT: none)
//   raid close|open                     close or reopen the boss raid
//   timeout raid|tower                  end every raid or tower event level under way by its time
//   rank TABLE CHARNO NAME LANG CLASS POINT   record a rank (tables: 0 tower, 1 and 2 death match, 902-905 raid)
//   season end                          end the ranking season: each ranked character's reward waits
//   quit                                stop
using System;
using System.Threading;
using obritia.Common;

namespace GameServer
{
	static class Program
	{
		static int Main(string[] args)
		{
			int loginPort = Server.DefaultLoginPort;
			int shopPort = Server.DefaultShopPort;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--login-port" && i + 1 < args.Length && int.TryParse(args[i + 1], out loginPort))
					i++;
				else if (args[i] == "--shop-port" && i + 1 < args.Length && int.TryParse(args[i + 1], out shopPort))
					i++;
				else
				{
					Console.Error.WriteLine("usage: GameServer [--login-port N] [--shop-port N]");
					return 2;
				}
			}

			Server server = Server.Start(loginPort, shopPort);
			Console.WriteLine(string.Format("GameServer: login/game 127.0.0.1:{0}, shop 127.0.0.1:{1}", server.LoginPort, server.ShopPort));

			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = Words(line, 5);
				if (words.Length == 0)
					continue;
				if (words[0] == "quit" || words[0] == "exit")
				{
					server.Stop();
					return 0;
				}
				uint usn, itemType, count, table, charNo, classType, point;
				TorchStringTable.LangID langId;
				string[] notice = Words(line, 3);
				string[] rank = Words(line, 8);
				if (words[0] == "gift" && words.Length >= 4 && uint.TryParse(words[1], out usn)
					&& uint.TryParse(words[2], out itemType) && uint.TryParse(words[3], out count))
				{
					uint giftId = server.QueueGift(usn, itemType, count, words.Length > 4 ? words[4] : string.Empty);
					Console.WriteLine(string.Format("gift {0} queued for usn {1}", giftId, usn));
				}
				else if (words[0] == "notice" && words.Length >= 2 && (words[1] == "game" || words[1] == "mode" || words[1] == "raid"))
				{
					string[] text = notice.Length > 2 ? new[] { notice[2] } : new string[0];
					if (words[1] == "game")
						server.SetGameNotice(text);
					else
						server.SetNotice(words[1] == "mode" ? NoticeType.eMODE_NOTICE : NoticeType.BossRaid, text);
					Console.WriteLine(string.Format("{0} notice: {1}", words[1], text.Length > 0 ? text[0] : "none"));
				}
				else if (words[0] == "raid" && words.Length == 2 && (words[1] == "close" || words[1] == "open"))
				{
					server.SetBossRaidClosed(words[1] == "close");
					Console.WriteLine(words[1] == "close" ? "boss raid closed" : "boss raid open");
				}
				else if (words[0] == "timeout" && words.Length == 2 && (words[1] == "raid" || words[1] == "tower"))
				{
					if (words[1] == "raid")
						server.TimeOutBossRaids();
					else
						server.TimeOutTowerEvents();
					Console.WriteLine(words[1] == "raid" ? "raids timed out" : "tower event levels timed out");
				}
				else if (words[0] == "rank" && rank.Length == 8 && uint.TryParse(rank[1], out table) && uint.TryParse(rank[2], out usn)
					&& uint.TryParse(rank[3], out charNo) && Enum.TryParse(rank[5], out langId) && uint.TryParse(rank[6], out classType)
					&& uint.TryParse(rank[7], out point))
				{
					server.RecordRank(table, usn, charNo, rank[4], langId, classType, point);
					Console.WriteLine(string.Format("rank {0}: {1} {2}", table, rank[4], point));
				}
				else if (words[0] == "season" && words.Length == 2 && words[1] == "end")
				{
					server.EndRankingSeason();
					Console.WriteLine("ranking season ended");
				}
				else
				{
					Console.WriteLine("commands: gift USN ITEMTYPE COUNT [MESSAGE] | notice game|mode|raid [TEXT] | raid close|open"
						+ " | timeout raid|tower | rank TABLE USN CHARNO NAME LANG CLASS POINT | season end | quit");
				}
			}
			// no more input (e.g. started in the background): serve until killed
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		// The line's words, the last one holding the rest of the line.
		static string[] Words(string line, int count)
		{
			return line.Trim().Split(new[] { ' ' }, count, StringSplitOptions.RemoveEmptyEntries);
		}
	}
}
