// Stand-in for the game's shop server: shop login, notices, global and system chat, the player's
// save upload and download, characters, item enchant/compose/break/sell, products, gacha, skills,
// operator gifts and purchase sync. Billing is never granted: purchase verification and the
// free gem (CPI) check answer unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using obritia.Common;
using obritia.Game;
using obritia.Shop;
using TorchItemDef;

namespace GameServer
{
	class ShopPort : Listener
	{
		const uint ChatRoomNo = 1001;
		const int MaxChars = 4;
		const uint ResurrectGemPrice = 3;

		// The notices the operator posted: the game notices of the shop login, and those of each mode's menu
		// (see Server.SetGameNotice/SetNotice).
		internal List<string> GameNotices = new List<string>();
		internal readonly Dictionary<NoticeType, List<string>> Notices = new Dictionary<NoticeType, List<string>>();

		public ShopPort(Server server) : base(server)
		{
		}

		List<string> notices(NoticeType type)
		{
			List<string> list;
			return Notices.TryGetValue(type, out list) ? list : new List<string>();
		}

		protected override void Dispatch(Session s, ushort msgId, ushort roomNo, MemoryStream body)
		{
			switch ((MessageId)msgId)
			{
				case MessageId.SHOP_LOGIN_REQ: OnShopLoginReq(s, Read<ShopLoginReq>(body)); break;
				case MessageId.KEEP_ALIVE_REQ: OnKeepAliveReq(s, Read<KeepAliveReq>(body)); break;
				case MessageId.GET_NOTICE_REQ: OnGetNoticeReq(s, Read<GetNoticeReq>(body)); break;
				case MessageId.SWITCH_CHAT_REQ: OnSwitchChatReq(s, Read<SwitchChatReq>(body)); break;
				case MessageId.CHAT_REQ: OnChatReq(s, roomNo, Read<ChatReq>(body)); break;
				case MessageId.SAVE_CHAR_DATA_REQ: OnSaveCharDataReq(s, Read<SaveCharDataReq>(body)); break;
				case MessageId.LOAD_CHAR_DATA_REQ: OnLoadCharDataReq(s, Read<LoadCharDataReq>(body)); break;
				case MessageId.LOAD_DATA_COMPLETE_REQ: break;
				case MessageId.CREATE_CHAR_REQ: OnCreateCharReq(s, Read<CreateCharReq>(body)); break;
				case MessageId.DELETE_CHAR_REQ: OnDeleteCharReq(s, Read<DeleteCharReq>(body)); break;
				case MessageId.ENCHANT_ITEM_REQ: OnEnchantItemReq(s, Read<EnchantItemReq>(body)); break;
				case MessageId.COMPOSE_ITEM_REQ: OnComposeItemReq(s, Read<ComposeItemReq>(body)); break;
				case MessageId.REMOVE_ITEM_REQ: OnRemoveItemReq(s, Read<RemoveItemReq>(body)); break;
				case MessageId.PRODUCT_LIST_REQ: OnProductListReq(s, Read<ProductListReq>(body)); break;
				case MessageId.PRODUCT_BUY_REQ: OnProductBuyReq(s, Read<ProductBuyReq>(body)); break;
				case MessageId.OPEN_GACHA_REQ: OnOpenGachaReq(s, Read<OpenGachaReq>(body)); break;
				case MessageId.BUY_SKILL_REQ: OnBuySkillReq(s, Read<BuySkillReq>(body)); break;
				case MessageId.CHECK_OP_GIFT_REQ: OnCheckOpGiftReq(s, Read<CheckOpGiftReq>(body)); break;
				case MessageId.OP_RECV_GIFT_REQ: OnOpRecvGiftReq(s, Read<OpRecvGiftReq>(body)); break;
				case MessageId.PURCHASE_SYNC_REQ: OnPurchaseSyncReq(s, Read<PurchaseSyncReq>(body)); break;
				case MessageId.PURCHASE_VERIFICATION_REQ: OnPurchaseVerificationReq(s, Read<PurchaseVerificationReq>(body)); break;
				case MessageId.CHECK_GIFT_REQ: OnCheckGiftReq(s, Read<CheckGiftReq>(body)); break;
				case MessageId.RESURRECT_REQ: OnResurrectReq(s, Read<ResurrectReq>(body)); break;
				case MessageId.LOG_REQ: break;
				default:
					Console.Error.WriteLine("ShopPort: unknown message " + msgId);
					break;
			}
		}

		protected override void Closed(Session s)
		{
		}

		void Send(Session s, MessageId id, object msg, uint roomNo = 0)
		{
			s.Send((ushort)id, msg, roomNo);
		}

		// The account of the shop login, or by the id a request names when there was none.
		Account account(Session s, string id)
		{
			if (s.Account == null)
				s.Account = _world.GetAccount(id);
			return s.Account;
		}

		#region Session, notices, chat
		// -> {NOERROR, the chat room (0 while chat is off), the game notices, the account's usn}; the usn is
		// printed for the operator's gifts.
		void OnShopLoginReq(Session s, ShopLoginReq req)
		{
			string id = !string.IsNullOrEmpty(req.id) ? req.id : req.udid;
			s.Account = _world.GetAccount(id);
			s.Usn = s.Account.Usn;
			s.ShopLogined = true;
			s.ChatOn = !req.chatOff;
			s.ChatRoomNo = ChatRoomNo;

			var ans = new ShopLoginAns();
			ans.errorCode = ShopLoginAns.Error.NOERROR;
			ans.chatRoomNo = s.ChatOn ? ChatRoomNo : 0;
			ans.notice.AddRange(GameNotices);
			ans.usn = s.Account.Usn;
			Send(s, MessageId.SHOP_LOGIN_ANS, ans);
			Console.WriteLine(string.Format("shop login: {0} usn {1}", id, s.Account.Usn));
		}

		void OnKeepAliveReq(Session s, KeepAliveReq req)
		{
			var ans = new KeepAliveReq();
			ans.usn = req.usn;
			Send(s, MessageId.KEEP_ALIVE_REQ, ans);
		}

		void OnGetNoticeReq(Session s, GetNoticeReq req)
		{
			var ans = new GetNoticeAns();
			ans.notice.AddRange(notices(req.type));
			Send(s, MessageId.GET_NOTICE_ANS, ans);
		}

		void OnSwitchChatReq(Session s, SwitchChatReq req)
		{
			s.ChatOn = req.onOff;
			var ans = new SwitchChatAns();
			ans.onOff = req.onOff;
			ans.chatRoomNo = req.onOff ? s.ChatRoomNo : 0;
			Send(s, MessageId.SWITCH_CHAT_ANS, ans);
		}

		// Global and system chat -> to the other shop clients of the chat room with chat on.
		void OnChatReq(Session s, ushort roomNo, ChatReq req)
		{
			if (!s.ShopLogined)
				return;
			byte[] body = Wire.Body(req);
			foreach (var other in Sessions)
			{
				if (other != s && other.ShopLogined && other.ChatOn && other.ChatRoomNo == s.ChatRoomNo)
					other.Send((ushort)MessageId.CHAT_REQ, body, s.ChatRoomNo);
			}
		}
		#endregion

		#region Save data
		// Keeps the upload of the character (curChar); characters no longer in existCharNos are
		// dropped. The gems in it become the account's known gems.
		void OnSaveCharDataReq(Session s, SaveCharDataReq req)
		{
			var ans = new SaveCharDataAns();
			CharSyncData data = req.data;
			if (data == null)
			{
				ans.errorCode = SaveCharDataAns.Error.e_FAIL;
				Send(s, MessageId.SAVE_CHAR_DATA_ANS, ans);
				return;
			}
			Account acc = account(s, req.id);
			if (data.curChar != null)
				acc.Saves[data.curChar.charNo] = data;
			acc.LatestSave = data;
			foreach (uint charNo in new List<uint>(acc.Saves.Keys))
			{
				if (!data.existCharNos.Contains(charNo))
					acc.Saves.Remove(charNo);
			}
			acc.Gem = data.gem;
			ans.errorCode = SaveCharDataAns.Error.e_OK;
			Send(s, MessageId.SAVE_CHAR_DATA_ANS, ans);
		}

		// -> one answer per kept character (curCharIndex 1..total), the account-wide values from
		// the latest upload; {noSaveData, 0, 0} when there is none.
		void OnLoadCharDataReq(Session s, LoadCharDataReq req)
		{
			Account acc = account(s, string.Empty);
			var saves = new List<CharSyncData>();
			foreach (var pair in acc.Saves)
			{
				if (req.charNo == 0 || req.charNo == pair.Key)
					saves.Add(pair.Value);
			}
			if (saves.Count == 0)
			{
				var none = new LoadCharDataAns();
				none.errorCode = LoadCharDataAns.Error.noSaveData;
				none.curCharIndex = 0;
				none.totalCharCount = 0;
				Send(s, MessageId.LOAD_CHAR_DATA_ANS, none);
				return;
			}
			CharSyncData latest = acc.LatestSave ?? saves[saves.Count - 1];
			for (int i = 0; i < saves.Count; i++)
			{
				var data = new CharSyncData();
				data.ver = latest.ver;
				data.gold = latest.gold;
				data.gem = latest.gem;
				data.battlePoint = latest.battlePoint;
				data.existCharNos.AddRange(latest.existCharNos);
				data.curCharNo = latest.curCharNo;
				data.curPurchaseId = latest.curPurchaseId;
				data.curItemSerial = latest.curItemSerial;
				data.lastRunDay = latest.lastRunDay;
				data.curChar = saves[i].curChar;

				var ans = new LoadCharDataAns();
				ans.errorCode = LoadCharDataAns.Error.noErr;
				ans.curCharIndex = (uint)(i + 1);
				ans.totalCharCount = (uint)saves.Count;
				ans.data = data;
				Send(s, MessageId.LOAD_CHAR_DATA_ANS, ans);
			}
		}
		#endregion

		#region Characters
		// A name any account already uses is refused (NickDouble), as are a fifth character
		// and a used slot.
		void OnCreateCharReq(Session s, CreateCharReq req)
		{
			var ans = new CreateCharAns();
			Account acc = account(s, string.Empty);
			bool slotUsed = acc.Chars.Exists(c => c.SlotNo == req.slotNo);
			if (string.IsNullOrEmpty(req.charName) || _world.IsNameTaken(req.charName))
				ans.errorCode = CreateCharAns.Error.NickDouble;
			else if (acc.Chars.Count >= MaxChars)
				ans.errorCode = CreateCharAns.Error.MaxCharCountOver;
			else if (slotUsed)
				ans.errorCode = CreateCharAns.Error.Slot_Is_Full;
			else
			{
				CharRecord c = _world.CreateChar(acc, req.charName, req.classType, req.slotNo);
				ans.errorCode = CreateCharAns.Error.Success;
				ans.charNo = c.CharNo;
			}
			Send(s, MessageId.CREATE_CHAR_ANS, ans);
		}

		void OnDeleteCharReq(Session s, DeleteCharReq req)
		{
			var ans = new DeleteCharAns();
			Account acc = account(s, string.Empty);
			CharRecord c = acc.Chars.Find(x => x.CharNo == req.charNo);
			if (c == null)
			{
				ans.errorCode = DeleteCharAns.Error.ERROR_CHAR_NOT_FOUND;
			}
			else
			{
				acc.Chars.Remove(c);
				acc.Saves.Remove(c.CharNo);
				ans.errorCode = DeleteCharAns.Error.ERROR_SUCCESS;
			}
			Send(s, MessageId.DELETE_CHAR_ANS, ans);
		}
		#endregion

		#region Items
		// By the enchant table's row of the attempted step: none -> FAIL_MAX_ENCHANT_LEVEL; with gems
		// SUCCESS, with gold or BP SUCCESS by the row's chance, else FAIL_ENCHANT. The answer names the
		// attempted step either way, as the client charges by its row (and keeps the item's level when
		// it failed). A success adds to minVal/maxVal what the enchant dialog showed; a RARE or better
		// item without an iid gets one, and an item with an iid is kept for its break.
		void OnEnchantItemReq(Session s, EnchantItemReq req)
		{
			var ans = new EnchantItemAns();
			ans.iid = req.iid;
			ans.itemType = req.itemType;
			ans.enchantLevel = req.enchantLevel + 1;
			ans.minVal = req.minVal;
			ans.maxVal = req.maxVal;
			ans.useGem = req.useGem;
			ItemData item = equipment(req.itemType);
			ItemEnchantData row = item == null ? null : enchantRow(item, ans.enchantLevel);
			if (row == null)
				ans.errorCode = EnchantItemAns.Error.FAIL_MAX_ENCHANT_LEVEL;
			else if (!req.useGem && _world.RandomRange(0, 100) >= row._successProb100)
				ans.errorCode = EnchantItemAns.Error.FAIL_ENCHANT;
			else
			{
				ans.errorCode = EnchantItemAns.Error.SUCCESS;
				ans.minVal = enchantedValue(item, req.enchantLevel, row, req.minVal);
				ans.maxVal = enchantedValue(item, req.enchantLevel, row, req.maxVal);
				if (ans.iid == 0 && item.grade >= ItemData.Grade.ADVANCED)
					ans.iid = _world.NewIid();
				if (ans.iid != 0)
					_world.Items[ans.iid] = new KeptItem { ItemType = req.itemType, EnchantLevel = ans.enchantLevel };
			}
			Send(s, MessageId.ENCHANT_ITEM_ANS, ans);
		}

		// An equipment item as the game's item table makes it from its code (JDItemTable.Data.cs: class,
		// slot, grade, tier; level 1 + 4 * tier up to 60, ANCIENT 60), with only these values; null for the
		// other items. The item table itself is not built here: its quests need the client's string table.
		static ItemData equipment(uint itemType)
		{
			int code = (int)itemType;
			if (code >= 900000 || !Enum.IsDefined(typeof(ItemType), code))
				return null;
			var item = new ItemData();
			item.id = (ItemType)code;
			item.req.classReq = (CharClass)(code / 100000);
			item.category = (ItemCategory)(code / 10000 % 10);
			item.grade = (ItemData.Grade)(code / 1000 % 10);
			item.level = item.grade == ItemData.Grade.ANCIENT ? 60 : Math.Min(60, 1 + 4 * (code / 10 % 100));
			return item;
		}

		// The enchant row of the step, under the key TorchItemEnchantTable finds for the item: its grade,
		// + 10 above item level 40.
		static ItemEnchantData enchantRow(ItemData item, uint step)
		{
			int key = (int)item.grade + (item.level <= 40 ? 0 : 10);
			return TorchItemEnchantTable.GetEnchantData((ItemType)key, item.level, step);
		}

		// The value after the step, as EnchantItemDialog.updateEnchantUI previews it: grown by the ratio of
		// the steps' sums (weighted 0.8 for hair and body, 0.6 for gloves and boots), by at least 1.
		static uint enchantedValue(ItemData item, uint enchantLevel, ItemEnchantData row, uint val)
		{
			uint prev = 0;
			for (uint i = 1; i <= enchantLevel; ++i)
				prev += enchantRow(item, i)._minVal;
			uint cur = prev + row._minVal;
			float factor;
			if (item.category == ItemCategory.Cloth_Hair || item.category == ItemCategory.Cloth_Body)
				factor = (100.0f + 0.8f * (float)cur) / (100.0f + 0.8f * (float)prev);
			else if (item.category == ItemCategory.Cloth_Gloves || item.category == ItemCategory.Cloth_Boots)
				factor = (100.0f + 0.6f * (float)cur) / (100.0f + 0.6f * (float)prev);
			else
				factor = (float)(100 + cur) / (float)(100 + prev);
			uint add = (uint)((float)val * factor + 0.5f) - val;
			return val + Math.Max(1u, add);
		}

		void OnComposeItemReq(Session s, ComposeItemReq req)
		{
			var ans = new ComposeItemAns();
			ans.errorCode = ComposeItemAns.Error.SUCCESS;
			ans.itemIndex = req.itemIndex;
			ans.itemType = req.itemType;
			ans.useGem = req.useGem;
			Send(s, MessageId.COMPOSE_ITEM_ANS, ans);
		}

		// The kept item is no longer kept. Break -> the stones the client counts for it: the stone of its
		// level, grade to grade + enchant level of them; an item not kept here (one picked up in a room)
		// -> no stones named, the client counts them. Sell -> nothing. An item without iid does not
		// exist here.
		void OnRemoveItemReq(Session s, RemoveItemReq req)
		{
			var ans = new RemoveItemAns();
			ans.type = req.type;
			if (req.iid == 0)
			{
				ans.errorCode = RemoveItemAns.Error.NotExist;
			}
			else
			{
				ans.errorCode = RemoveItemAns.Error.None;
				KeptItem kept;
				if (_world.Items.TryGetValue(req.iid, out kept))
				{
					_world.Items.Remove(req.iid);
					ItemData item = equipment(kept.ItemType);
					if (req.type == RemoveItemReq.Type.BREAK && item != null)
					{
						var stone = new ItemInfo();
						stone.itemType = (uint)item.GetBreakStoneType();
						stone.stackCount = (uint)_world.RandomRange((int)item.grade, (int)item.grade + (int)kept.EnchantLevel + 1);
						ans.items.Add(stone);
					}
				}
			}
			Send(s, MessageId.REMOVE_ITEM_ANS, ans);
		}

		// One piece of equipment at random that fits the box: of the character's class, of the box's grade
		// (grade boxes) or category (weapon and cloth boxes), at or below the character's level (while
		// none is that low: of the lowest level there is). None fits -> no items.
		void OnOpenGachaReq(Session s, OpenGachaReq req)
		{
			var ans = new OpenGachaAns();
			ItemType boxType = (ItemType)req.itemType;
			var fits = new List<ItemData>();
			var seen = new HashSet<ItemType>();
			int lowest = int.MaxValue;
			foreach (ItemType id in Enum.GetValues(typeof(ItemType)))
			{
				ItemData item = equipment((uint)id);
				if (item == null || !seen.Add(id) || (uint)item.req.classReq != req.classType)
					continue;
				bool fit;
				if (boxType == ItemType.WeaponRandomBox)
					fit = item.IsWeapon();
				else if (boxType == ItemType.ClothRandomBox)
					fit = item.IsCloth();
				else if (boxType == ItemType.LegendRandomBox)
					fit = item.grade == ItemData.Grade.LEGEND;
				else if (boxType == ItemType.RareRandomBox)
					fit = item.grade == ItemData.Grade.RARE;
				else
					fit = boxType == ItemType.MagicRandomBox && item.grade == ItemData.Grade.MAGIC;
				if (!fit)
					continue;
				fits.Add(item);
				lowest = Math.Min(lowest, item.level);
			}
			fits.RemoveAll(item => item.level > Math.Max(lowest, (int)req.level));
			if (fits.Count > 0)
			{
				var won = new ItemInfo();
				won.itemType = (uint)fits[_world.RandomRange(0, fits.Count)].id;
				won.stackCount = 1;
				ans.items.Add(won);
			}
			Send(s, MessageId.OPEN_GACHA_ANS, ans);
		}

		void OnBuySkillReq(Session s, BuySkillReq req)
		{
			var ans = new BuySkillAns();
			ans.errorCode = BuySkillAns.Error.SUCCESS;
			Send(s, MessageId.BUY_SKILL_ANS, ans);
		}

		// Shop resurrect (offline play) -> RESURRECT_NOTI; the hp and mp are left to the client.
		// The gems must be known (from a save upload) as the client takes resultGem as its gems.
		void OnResurrectReq(Session s, ResurrectReq req)
		{
			var noti = new ResurrectNoti();
			noti.objectId = req.objectId;
			noti.targetObjectId = req.targetObjectId;
			noti.pos = new Vector();
			Account acc = account(s, string.Empty);
			uint resultGem;
			if (acc.Gem < 0)
				noti.errorCode = (ResurrectNoti.Error)2; // neither: "request failed"
			else if (!acc.SpendGem(ResurrectGemPrice, out resultGem))
			{
				noti.errorCode = ResurrectNoti.Error.NOT_ENOUGH_GEM;
				noti.resultGem = resultGem;
			}
			else
			{
				noti.errorCode = ResurrectNoti.Error.NOERROR;
				noti.resultGem = resultGem;
			}
			Send(s, MessageId.RESURRECT_NOTI, noti);
		}
		#endregion

		#region Products, billing, gifts
		void OnProductListReq(Session s, ProductListReq req)
		{
			var ans = new ProductListAns();
			if (req.sync != null)
				ans.purchaseId = syncPurchases(s, req.sync);
			Send(s, MessageId.PRODUCT_LIST_ANS, ans);
		}

		void OnPurchaseSyncReq(Session s, PurchaseSyncReq req)
		{
			var ans = new PurchaseSyncAns();
			ans.purchaseId = syncPurchases(s, req);
			Send(s, MessageId.PURCHASE_SYNC_ANS, ans);
		}

		// The offline purchases are taken as told; the answer is the highest purchase id.
		uint syncPurchases(Session s, PurchaseSyncReq req)
		{
			account(s, req.udid).Gem = req.nowGem;
			uint purchaseId = 0;
			foreach (var info in req.infos)
				purchaseId = Math.Max(purchaseId, info.purchaseId);
			return purchaseId;
		}

		// A cash product (one with an IAP id in the game's product table) goes to billing with a new
		// transaction id; the others are paid in game currency: NOERROR.
		void OnProductBuyReq(Session s, ProductBuyReq req)
		{
			var ans = new ProductBuyAns();
			ans.errorCode = cashProducts().Contains(req.productCode) ? ProductBuyAns.Error.GOOGLE_CREDIT_CODE_NEEDED : ProductBuyAns.Error.NOERROR;
			ans.trid = ans.errorCode == ProductBuyAns.Error.NOERROR ? 0 : ++_lastTrid;
			Send(s, MessageId.PRODUCT_BUY_ANS, ans);
		}

		uint _lastTrid;
		HashSet<uint> _cashProducts;

		HashSet<uint> cashProducts()
		{
			if (_cashProducts == null)
			{
				_cashProducts = new HashSet<uint>();
				string table = Path.Combine(AppContext.BaseDirectory, "Resources", "ShopProductTable.csv");
				foreach (List<object> row in new PridaRix.CSVTableReader(File.ReadAllText(table)).GetTable("IAPIDTable"))
					_cashProducts.Add(uint.Parse(string.Format("{0}", row[0])));
			}
			return _cashProducts;
		}

		// Billing stays unpaid: verification fails.
		void OnPurchaseVerificationReq(Session s, PurchaseVerificationReq req)
		{
			var ans = new PurchaseVerificationAns();
			ans.success = false;
			ans.iapId = req.iapId ?? string.Empty;
			ans.orderId = req.orderId ?? string.Empty;
			ans.trid = req.trid ?? string.Empty;
			ans.statusCode = 1;
			ans.addGem = 0;
			ans.addGold = 0;
			Send(s, MessageId.PURCHASE_VERIFICATION_ANS, ans);
		}

		// The free gem offer (CPI) never pays.
		void OnCheckGiftReq(Session s, CheckGiftReq req)
		{
			var ans = new CheckGiftAns();
			ans.success = false;
			ans.giftGem = 0;
			Send(s, MessageId.CHECK_GIFT_ANS, ans);
		}

		// -> OpGiftNoti with the gifts queued for the account (none unless given; see
		// Server.QueueGift and the console's "gift" command), no events.
		void OnCheckOpGiftReq(Session s, CheckOpGiftReq req)
		{
			var noti = new OpGiftNoti();
			noti.eventTower = false;
			noti.eventDeathMatch = false;
			noti.eventBossRaid = false;
			noti.antiAddiction = false;
			if (s.Account != null)
				noti.gifts.AddRange(_world.PendingGifts(s.Account.Usn));
			Send(s, MessageId.OP_GIFT_NOTI, noti);
		}

		// -> OpRecvGiftAns on OP_RECV_GIFT_NOTI: the gift is taken once.
		void OnOpRecvGiftReq(Session s, OpRecvGiftReq req)
		{
			var ans = new OpRecvGiftAns();
			ans.success = s.Account != null && _world.TakeGift(s.Account.Usn, req.giftId);
			Send(s, MessageId.OP_RECV_GIFT_NOTI, ans);
		}
		#endregion
	}

	public partial class Server
	{
		// Seeds the servers' random draws (enchant chances, boxes, stones of a break ...), so that the
		// draws after it are always the same.
		public void SetRandomSeed(int seed)
		{
			lock (Sync)
			{
				World.SetRandomSeed(seed);
			}
		}
	}
}
