// Stand-in for the game's servers: the login/game server and the shop server, plain and in memory.
// Both listen on 127.0.0.1 only; what they are told (accounts, characters, rooms, keys, rankings,
// chat rooms) lives as long as the process. Nothing is written to disk.
using System;
using System.Threading;

namespace GameServer
{
	public partial class Server
	{
		public const int DefaultLoginPort = 9997;
		public const int DefaultShopPort = 9995;

		// Every handler and the timer run under this lock, one at a time.
		internal readonly object Sync = new object();
		internal readonly World World = new World();

		GamePort _game;
		ShopPort _shop;
		Thread _timer;
		volatile bool _running;

		public int LoginPort { get { return _game.Port; } }
		public int ShopPort { get { return _shop.Port; } }

		// Starts both servers; a port of 0 takes any free port (see LoginPort/ShopPort).
		public static Server Start(int loginPort = DefaultLoginPort, int shopPort = DefaultShopPort)
		{
			var server = new Server();
			server._game = new GamePort(server);
			server._shop = new ShopPort(server);
			server._game.Listen(loginPort);
			server._shop.Listen(shopPort);
			server._running = true;
			server._timer = new Thread(server.RunTimer);
			server._timer.IsBackground = true;
			server._timer.Name = "GameServer timer";
			server._timer.Start();
			return server;
		}

		public void Stop()
		{
			_running = false;
			_game.Stop();
			_shop.Stop();
		}

		// Queues an operator gift for the account with this usn; the shop hands it out on the
		// client's next gift check (CheckOpGiftReq).
		public uint QueueGift(uint usn, uint itemType, uint count, string message = "")
		{
			lock (Sync)
			{
				return World.QueueGift(usn, itemType, count, message);
			}
		}

		// Takes the game servers down (or up again): logins still succeed, but the login server lists no game server.
		public void SetGameServersDown(bool down)
		{
			lock (Sync)
			{
				_game.GameServersDown = down;
			}
		}

		// Posts the game notices, sent with each shop login (the menu shows the first).
		public void SetGameNotice(params string[] notices)
		{
			lock (Sync)
			{
				_shop.GameNotices = new System.Collections.Generic.List<string>(notices);
			}
		}

		// Posts the notices a mode's menu asks for: eMODE_NOTICE (single play) or BossRaid.
		public void SetNotice(obritia.Common.NoticeType type, params string[] notices)
		{
			lock (Sync)
			{
				_shop.Notices[type] = new System.Collections.Generic.List<string>(notices);
			}
		}

		void RunTimer()
		{
			while (_running)
			{
				Thread.Sleep(1000);
				if (!_running)
					break;
				lock (Sync)
				{
					try
					{
						_game.Tick();
					}
					catch (Exception ex)
					{
						Console.Error.WriteLine("timer: " + ex);
					}
				}
			}
		}
	}
}
