// Stand-in for the game's login/game server and shop server: the console program.
//   dotnet run --project stubs/GameServer [--login-port N] [--shop-port N]
// Listens on 127.0.0.1 only. Commands on standard input:
//   gift USN ITEMTYPE COUNT [MESSAGE]   queue an operator gift for that account
//   quit                                stop
using System;
using System.Threading;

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
				string[] words = line.Trim().Split(new[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				if (words[0] == "quit" || words[0] == "exit")
				{
					server.Stop();
					return 0;
				}
				uint usn, itemType, count;
				if (words[0] == "gift" && words.Length >= 4 && uint.TryParse(words[1], out usn)
					&& uint.TryParse(words[2], out itemType) && uint.TryParse(words[3], out count))
				{
					uint giftId = server.QueueGift(usn, itemType, count, words.Length > 4 ? words[4] : string.Empty);
					Console.WriteLine(string.Format("gift {0} queued for usn {1}", giftId, usn));
				}
				else
				{
					Console.WriteLine("commands: gift USN ITEMTYPE COUNT [MESSAGE] | quit");
				}
			}
			// no more input (e.g. started in the background): serve until killed
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
