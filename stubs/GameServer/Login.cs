// Stand-in for the game's login/game server (one port for both): the dispatcher over the message
// ids the client's Network class sends, and the login by id and by key.
using System;
using System.IO;
using obritia.Common;
using obritia.Game;
using obritia.Login;
using obritia.Shop;

namespace GameServer
{
	partial class GamePort : Listener
	{
		public GamePort(Server server) : base(server)
		{
		}

		protected override void Dispatch(Session s, ushort msgId, ushort roomNo, MemoryStream body)
		{
			switch (msgId)
			{
				// login
				case 68: OnLoginReq(s, Read<LoginReq>(body)); break;
				case 70: OnLoginByKeyReq(s, Read<LoginByKeyReq>(body)); break;
				case 12: OnKeepAliveReq(s, Read<KeepAliveReq>(body)); break;
				// rooms
				case 32: OnRoomListReq(s, Read<RoomListReq>(body)); break;
				case 129: OnDeathMatchInfoReq(s, Read<DeathMatchInfoReq>(body)); break;
				case 29: OnEnterRoomReq(s, Read<EnterRoomReq>(body)); break;
				case 49: OnLeaveRoomReq(s, Read<LeaveRoomReq>(body)); break;
				case 44: OnReadyGameReq(s, Read<ReadyGameReq>(body)); break;
				case 45: OnStartGameReq(s, Read<StartGameReq>(body)); break;
				case 47: OnChangeTeamReq(s, Read<ChangeTeamReq>(body)); break;
				case 41: break; // RegisterUDPReq: never answered, so the client stays on TCP
				// in game
				case 50: OnLoadSceneCompleteReq(s, Read<LoadSceneCompleteReq>(body)); break;
				case 117: OnMoveReq(s, Read<MoveReq2>(body)); break;
				case 115: OnSkillReq(s, Read<SkillReq2>(body)); break;
				case 116: OnSkillEndReq(s, Read<SkillEndReq2>(body)); break;
				case 118: OnSyncPosRotReq(s, Read<SyncPosRotReq2>(body)); break;
				case 3: OnHitReq(s, Read<HitReq>(body)); break;
				case 51: OnRageReq(s, Read<RageReq>(body)); break;
				case 38: OnLevelUpReq(s, Read<LevelUpReq>(body)); break;
				case 18: OnUseObjectReq(s, Read<UseObjectReq>(body)); break;
				case 28: OnPickUpItemReq(s, Read<PickUpItemReq>(body)); break;
				case 30: OnUseItemReq(s, Read<UseItemReq>(body)); break;
				case 40: OnResurrectReq(s, Read<ResurrectReq>(body)); break;
				case 43: break; // TestAllKillReq: a developer command, not served
				case 9: OnChatReq(s, Read<ChatReq>(body)); break;
				// boss raid
				case 96: OnBossRaidInfoReq(s, Read<BossRaidInfoReq>(body)); break;
				case 101: OnBossRaidBuyKeyReq(s, Read<BossRaidBuyKeyReq>(body)); break;
				// tower
				case 121: OnTowerInfoReq(s, Read<TowerInfoReq>(body)); break;
				case 125: OnTowerStartReq(s, Read<TowerStartReq>(body)); break;
				case 123: OnTowerBuyKeyReq(s, Read<TowerBuyKeyReq>(body)); break;
				case 77: OnTowerResultReq(s, Read<TowerResultReq>(body)); break;
				// ranking
				case 75: OnRankRangeReq(s, Read<RankRangeReq>(body)); break;
				case 139: OnRankRewardReq(s, Read<RankRewardReq>(body)); break;
				default:
					Console.Error.WriteLine("GamePort: unknown message " + msgId);
					break;
			}
		}

		protected override void Closed(Session s)
		{
			if (s.Room != null)
				LeaveRoom(s);
		}

		public void Tick()
		{
			TickRooms();
		}

		#region Login
		// The game servers are down (Server.SetGameServersDown): the login server lists none.
		internal bool GameServersDown;

		ServerListAns serverList()
		{
			var list = new ServerListAns();
			if (GameServersDown)
				return list;
			foreach (ServerType type in new[] { ServerType.RANDOM, ServerType.DEATH_MATCH, ServerType.BOSS_RAID, ServerType.UNLIMITED_TOWER })
			{
				var info = new ServerListAns.ServerInfo();
				info.ip = "127.0.0.1";
				info.port = (uint)Port;
				info.serverType = type;
				list.servers.Add(info);
			}
			return list;
		}

		// 68 -> 69: a new key for the account of this id (created on first use); no password check.
		void OnLoginReq(Session s, LoginReq req)
		{
			Account account = _world.GetAccount(req.id);
			account.Key = _world.NewKey();
			s.Account = account;
			s.Usn = account.Usn;

			var ans = new LoginAns();
			ans.errorCode = LoginAns.Error.eNONE;
			ans.key = account.Key;
			ans.usn = account.Usn;
			ans.serverList = serverList();
			ans.id = account.Id;
			ans.accessToken = string.Empty;
			ans.userName = account.Id;
			s.Send(69, ans);
		}

		// 70 -> 69: the key must be the one given to this id by its last 68.
		void OnLoginByKeyReq(Session s, LoginByKeyReq req)
		{
			var ans = new LoginAns();
			Account account = _world.GetAccount(req.id);
			if (account.Key == 0 || account.Key != req.key)
			{
				ans.errorCode = LoginAns.Error.e_U_AUTH;
				ans.id = req.id ?? string.Empty;
				ans.accessToken = string.Empty;
				ans.userName = string.Empty;
				s.Send(69, ans);
				return;
			}
			s.Account = account;
			s.Usn = account.Usn;

			ans.errorCode = LoginAns.Error.eNONE;
			ans.key = account.Key;
			ans.usn = account.Usn;
			ans.serverList = serverList();
			ans.id = account.Id;
			ans.accessToken = string.Empty;
			ans.userName = account.Id;
			s.Send(69, ans);
		}

		// 12 -> 12: the client closes the connection after 20 s without receiving anything.
		void OnKeepAliveReq(Session s, KeepAliveReq req)
		{
			var ans = new KeepAliveReq();
			ans.usn = s.Usn != 0 ? s.Usn : req.usn;
			s.Send(12, ans);
		}
		#endregion
	}
}
