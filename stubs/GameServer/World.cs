// Stand-in for the game's servers: what the servers keep, in memory only.
// Accounts are found by the id the client logs in with (its install id, or the account id in
// account mode) and share one usn between the login/game server and the shop server.
using System;
using System.Collections.Generic;
using obritia.Shop;

namespace GameServer
{
	class CharRecord
	{
		public uint CharNo;
		public uint SlotNo;
		public string Name;
		public uint ClassType;
	}

	class Account
	{
		public string Id;
		public uint Usn;
		public ulong Key;
		// Gems as last reported by the client (save upload or purchase sync); -1 while unknown.
		public long Gem = -1;
		public int RaidKeys = World.DailyRaidKeys;
		public readonly List<CharRecord> Chars = new List<CharRecord>();
		// The last uploaded save of each character, by charNo.
		public readonly SortedDictionary<uint, CharSyncData> Saves = new SortedDictionary<uint, CharSyncData>();
		public CharSyncData LatestSave;

		// Takes the price from the known gems: false (and the gems there are) when too few.
		// While the gems are unknown nothing is checked.
		public bool SpendGem(uint price, out uint resultGem)
		{
			resultGem = 0;
			if (Gem < 0)
				return true;
			if (Gem < price)
			{
				resultGem = (uint)Gem;
				return false;
			}
			Gem -= price;
			resultGem = (uint)Gem;
			return true;
		}
	}

	class RankEntry
	{
		public uint Usn;		// the account and character the entry is of
		public uint CharNo;
		public string Name;		// "charNo+name+langId+classType", as the ranking table splits it
		public uint Point;
	}

	// An item the shop server keeps under its iid: what its last enchant left.
	class KeptItem
	{
		public uint ItemType;
		public uint EnchantLevel;
	}

	class RaidChannel
	{
		public uint StageIndex;
		public uint MaxBossCount;
		public uint RestBossCount;
		public uint StartLevel;
		public uint EndLevel;
	}

	class World
	{
		public const int DailyRaidKeys = 3;
		public const uint RaidBossCount = 10;

		readonly Dictionary<string, Account> _accounts = new Dictionary<string, Account>();
		readonly Dictionary<uint, Account> _byUsn = new Dictionary<uint, Account>();
		readonly Dictionary<uint, List<OpGiftNoti.GiftInfo>> _gifts = new Dictionary<uint, List<OpGiftNoti.GiftInfo>>();
		readonly Dictionary<uint, List<RankEntry>> _ranks = new Dictionary<uint, List<RankEntry>>();
		Random _random = new Random();

		public readonly Dictionary<uint, Room> Rooms = new Dictionary<uint, Room>();
		public readonly List<RaidChannel> RaidChannels = new List<RaidChannel>();
		// The items the shop server keeps under an iid (the enchanted ones), by iid.
		public readonly Dictionary<ulong, KeptItem> Items = new Dictionary<ulong, KeptItem>();

		uint _nextUsn = 1000;
		uint _nextCharNo = 1;
		uint _nextObjectId = 1000;
		uint _nextRoomNo = 1;
		ulong _nextIid = 1;
		uint _nextTowerKeyNo = 1;
		uint _nextGiftId = 1;

		public World()
		{
			uint[] levels = { 1, 16, 31, 46, 99 };
			for (uint i = 0; i < 4; i++)
			{
				var ch = new RaidChannel();
				ch.StageIndex = 902 + i;
				ch.MaxBossCount = RaidBossCount;
				ch.RestBossCount = RaidBossCount;
				ch.StartLevel = levels[i];
				ch.EndLevel = levels[i + 1] - 1;
				RaidChannels.Add(ch);
			}
		}

		public Account GetAccount(string id)
		{
			if (id == null)
				id = string.Empty;
			Account account;
			if (!_accounts.TryGetValue(id, out account))
			{
				account = new Account();
				account.Id = id;
				account.Usn = _nextUsn++;
				_accounts.Add(id, account);
				_byUsn.Add(account.Usn, account);
			}
			return account;
		}

		public ulong NewKey()
		{
			byte[] bytes = new byte[8];
			_random.NextBytes(bytes);
			ulong key = BitConverter.ToUInt64(bytes, 0) & 0x7FFFFFFFFFFFFFFFUL;
			return key == 0 ? 1 : key;
		}

		public uint NewObjectId() { return _nextObjectId++; }
		public uint NewRoomNo() { return _nextRoomNo++; }
		public ulong NewIid() { return _nextIid++; }
		public uint NewTowerKeyNo() { return _nextTowerKeyNo++; }
		public int RandomRange(int min, int max) { return _random.Next(min, max); }
		public void SetRandomSeed(int seed) { _random = new Random(seed); }

		#region Characters
		public bool IsNameTaken(string name)
		{
			foreach (var account in _accounts.Values)
			{
				foreach (var c in account.Chars)
				{
					if (string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
						return true;
				}
			}
			return false;
		}

		public CharRecord CreateChar(Account account, string name, uint classType, uint slotNo)
		{
			var c = new CharRecord();
			c.CharNo = _nextCharNo++;
			c.SlotNo = slotNo;
			c.Name = name;
			c.ClassType = classType;
			account.Chars.Add(c);
			return c;
		}
		#endregion

		#region Gifts
		public uint QueueGift(uint usn, uint itemType, uint count, string message)
		{
			List<OpGiftNoti.GiftInfo> list;
			if (!_gifts.TryGetValue(usn, out list))
			{
				list = new List<OpGiftNoti.GiftInfo>();
				_gifts.Add(usn, list);
			}
			var gift = new OpGiftNoti.GiftInfo();
			gift.giftId = _nextGiftId++;
			gift.message = message ?? string.Empty;
			gift.itemType = itemType;
			gift.stackCount = count;
			list.Add(gift);
			return gift.giftId;
		}

		public List<OpGiftNoti.GiftInfo> PendingGifts(uint usn)
		{
			List<OpGiftNoti.GiftInfo> list;
			if (!_gifts.TryGetValue(usn, out list))
				return new List<OpGiftNoti.GiftInfo>();
			return list;
		}

		public bool TakeGift(uint usn, uint giftId)
		{
			List<OpGiftNoti.GiftInfo> list;
			if (!_gifts.TryGetValue(usn, out list))
				return false;
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].giftId == giftId)
				{
					list.RemoveAt(i);
					return true;
				}
			}
			return false;
		}
		#endregion

		#region Rankings
		public static string RankName(uint charNo, string charName, TorchStringTable.LangID langId, uint classType)
		{
			return string.Format("{0}+{1}+{2}+{3}", charNo, charName, (int)langId, classType);
		}

		// Sorted by point, highest first.
		public List<RankEntry> RankTable(uint table)
		{
			List<RankEntry> list;
			if (!_ranks.TryGetValue(table, out list))
			{
				list = new List<RankEntry>();
				_ranks.Add(table, list);
			}
			return list;
		}

		public RankEntry FindRank(uint table, uint usn, uint charNo)
		{
			foreach (var e in RankTable(table))
			{
				if (e.Usn == usn && e.CharNo == charNo)
					return e;
			}
			return null;
		}

		// Adds to (add) or keeps the best of (!add) the point of the account's character, shown by its latest name.
		public void RecordRank(uint table, uint usn, uint charNo, string name, uint point, bool add)
		{
			var list = RankTable(table);
			var entry = FindRank(table, usn, charNo);
			if (entry == null)
			{
				entry = new RankEntry();
				entry.Usn = usn;
				entry.CharNo = charNo;
				list.Add(entry);
			}
			entry.Name = name;
			if (add)
				entry.Point += point;
			else if (point > entry.Point)
				entry.Point = point;
			list.Sort((a, b) => b.Point.CompareTo(a.Point));
		}
		#endregion

		public RaidChannel FindRaidChannel(uint stageIndex)
		{
			foreach (var ch in RaidChannels)
			{
				if (ch.StageIndex == stageIndex)
					return ch;
			}
			return null;
		}
	}
}
