using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using obritia.Common;
using obritia.Game;
using obritia.Login;
using obritia.Shop;


public class ShopClient : MonoBehaviour
{
	public delegate void OnProductListAns(ProductListAns ans);
	public delegate void OnProductBuyAns(ProductBuyAns ans);
	public delegate void OnEnchantItemAns(EnchantItemAns ans);
	public delegate void OnBuyTowerKeyAns(BuyTowerKeyAns ans);
	public delegate void OnComposeItemAns(ComposeItemAns ans);
	public delegate void OnOpRecvGiftAns(OpRecvGiftAns ans);
	public delegate void OnOpenGachaAns(OpenGachaAns ans);
	public delegate void OnSwitchChatAns(SwitchChatAns ans);
	public delegate void OnGetNoticeAns(GetNoticeAns ans);
	public delegate void OnCreateCharAns(CreateCharAns ans);
	public delegate void OnDeleteCharAns(DeleteCharAns ans);

	static ShopClient _instance = null;
	public static ShopClient Instance
	{
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(ShopClient)) as ShopClient;
			}
			return _instance;
		}
	}

	private bool			isConnecting_ = false;
	private ShopClient.OnProductListAns productListCallback_ = null;
	private ShopClient.OnProductBuyAns productBuyCallback_ = null;
	private ShopClient.OnEnchantItemAns enchantItemCallback_ = null;
	private ShopClient.OnBuyTowerKeyAns _buyTowerKeyAns = null;
	private ShopClient.OnComposeItemAns composeItemCallback_ = null;
	private Network.ServerInfo _serverInfo = null;
	private uint			_chatRoomId = 0;
	private bool			_retainConnection = false;
	private List<string>	_notices = new List<string>();
	private bool			_logined = false;
	private bool			_needSendDailyReport = false;
	private bool			_blockChinaIp = false;
	private bool			_inited = false;
	private ShopClient.OnOpRecvGiftAns _opRecvGiftAnsCallback = null;
	private ShopClient.OnOpenGachaAns _openGachaAnsCallback = null;
	private ShopClient.OnSwitchChatAns _onSwitchChatAns = null;

	private AutoResetEvent	asyncConnectEvent_ = new AutoResetEvent(false);

	private NetDispatcher	dispatcher_ = new NetDispatcher();
	private MessageSerializer serializer_ = new MessageSerializer();
	private MemoryStream	sendStream_ = new MemoryStream();

	public TextAsset		_assetShopProductTable;

	private float			retryConnectElpased = 0f;
	
	// shopserver connection data
	private SEPNetClient	sock = new SEPNetClient();
	private byte[]			recvBuffer = new byte[1024];
	private string			ip_ = "192.168.0.1";
	private ushort			port_ = 9995;

	// product db
	public List<ProductInfo> _products = new List<ProductInfo>();

	// save data callback
	private SaveDataMgmtDialog.OnSaveDataAns	_onSaveDataAns = null;
	private SaveDataMgmtDialog.OnLoadDataAns	_onLoadDataAns = null;
	private SkillMenuController.OnBuySkillAns	_onBuySkillAns = null;
	private ShopClient.OnGetNoticeAns			_onGetNoticeAns = null;
	private ShopClient.OnCreateCharAns			_onCreateCharAns = null;
	private ShopClient.OnDeleteCharAns			_onDeleteCharAns = null;

	enum ProductTableRow
	{
		e_Code		= 0,
		e_ClassType	= 1,
		e_Disable	= 2,
		e_PriceBP	= 3,
		e_PriceGem	= 4,
		e_PriceGold	= 5,
		e_IAP_ID	= 6,
		e_IconName	= 7,
		e_Item1		= 8,
		e_Item2		= 9,
		e_Item3		= 10,
		e_Item4		= 11,
		e_Item5		= 12,
		e_DescKo	= 13,
		e_DescEn	= 14,
		e_DescJp	= 15,
		e_DescCs	= 16,
		e_DescCt	= 17,
		e_ForceServer = 18,
		e_PriceDollar = 19
	};
	enum IAPTableRow
	{
		e_iapKey = 0,
		e_iapIOS = 1,
		e_iapGoogle = 2,
		e_iapDollarPrice = 3,
		e_iapYuanPrice = 4
	};
	public uint ChatRoomNo {
		get { return _chatRoomId % 1000;}
	}
	public bool IsChinaIp {
		get { return _blockChinaIp; }
	}
    public SEPNetClient GetSocket()
    {
        return sock;
    }
	void Serialize(object req)
	{
		sendStream_.Position = 0;
		serializer_.Serialize(sendStream_, req);
	}
	T Deserialize<T>(MemoryStream s) where T : class
	{
		return serializer_.Deserialize(s, null, typeof(T)) as T;
	}

	void Awake()
	{
		_instance = this;
		GameObject.DontDestroyOnLoad(transform.gameObject);
		DontDestroyOnLoad(this);
	}

	Dictionary<uint, string> loadIAPIdList(PridaRix.CSVTableReader reader)
	{
		Dictionary<uint, string> ret = new Dictionary<uint, string>();
		List<List<object>> rows = reader.GetTable("IAPIDTable");
		foreach (List<object> row in rows) {
			uint productKey = uint.Parse(string.Format("{0}", row[(int)IAPTableRow.e_iapKey]));
			#if UNITY_IOS
			string iapId = string.Format("{0}", row[(int)IAPTableRow.e_iapIOS]);
			#else
			string iapId = string.Format("{0}", row[(int)IAPTableRow.e_iapGoogle]);
			#endif
			ret.Add(productKey, iapId);
		}
		return ret;
	}

	void initProducts()
	{
		IAPManager.Instance.Init();
		PridaRix.CSVTableReader reader = new PridaRix.CSVTableReader(_assetShopProductTable.text);
		List<List<object>> rows = reader.GetTable("ProductTable");

		Dictionary<uint, string> iapIdList = loadIAPIdList(reader);

		foreach (List<object> row in rows) {
			int disable = int.Parse(string.Format("{0}", row[(int)ProductTableRow.e_Disable]));
			if (disable == 1) {
				continue;
			}
			ProductInfo product = new ProductInfo();
			product.productCode = uint.Parse(string.Format("{0}", row[(int)ProductTableRow.e_Code]));
			product.classType = uint.Parse(string.Format("{0}", row[(int)ProductTableRow.e_ClassType]));
			uint price = 0;
			if (uint.TryParse(string.Format("{0}", row[(int)ProductTableRow.e_PriceBP]), out price)) {
				product.bpPrice = price;
			}
			if (uint.TryParse(string.Format("{0}", row[(int)ProductTableRow.e_PriceGem]), out price)) {
				product.gemPrice = price;
			}
			if (uint.TryParse(string.Format("{0}", row[(int)ProductTableRow.e_PriceGold]), out price)) {
				product.goldPrice = price;
			}
			if (iapIdList.ContainsKey(product.productCode)) {
				product.iapId = iapIdList[product.productCode];
				IAPManager.Instance.AddProductId(product.iapId);
			}
			else {
				product.iapId = string.Empty;
			}
			product.iconName = string.Format("{0}", row[(int)ProductTableRow.e_IconName]);
			for (int i = (int)ProductTableRow.e_Item1; i <= (int)ProductTableRow.e_Item5 ; i ++) {
				if(row[i] == null) continue;
				string itemStr = string.Format("{0}", row[i]);
				if (itemStr.Length == 0) continue;
				string[] splits = itemStr.Split ('*');
				ItemInfo info = new ItemInfo ();
				if (!uint.TryParse (splits [0], out price))
					continue;
				info.itemType = price;
				if (splits.Length == 1) {
					info.stackCount = 1;
				}
				else {
					info.stackCount = uint.Parse(splits[1]);
				}
				product.items.Add (info);
			}
			string name = string.Empty;
			switch(TorchStringTable.GetLangId()) {
			case TorchStringTable.LangID.e_Korean:
				name = string.Format("{0}", row[(int)ProductTableRow.e_DescKo]);
				break;
			case TorchStringTable.LangID.e_English:
				name = string.Format("{0}", row[(int)ProductTableRow.e_DescEn]);
				break;
			case TorchStringTable.LangID.e_Japanese:
				name = string.Format("{0}", row[(int)ProductTableRow.e_DescJp]);
				break;
			case TorchStringTable.LangID.e_Chinese_Simplified:
				name = string.Format("{0}", row[(int)ProductTableRow.e_DescCs]);
				break;
			case TorchStringTable.LangID.e_Chinese_Traditional:
				name = string.Format("{0}", row[(int)ProductTableRow.e_DescCt]);
				break;
			}
			name = name.Replace("\\n", "\n");
			string[] lines = name.Split('\n');
			product.name = lines [0];
			if (lines.Length > 1) {
				product.desc = lines[1];
			}
			int nForceServer = 0;
			int.TryParse(string.Format("{0}", row[(int)ProductTableRow.e_ForceServer]), out nForceServer);
			product.forceServer = (nForceServer==0) ? false : true;

			int nPriceDollar = 0;
			if(product.iapId.Length > 0){
				int.TryParse(string.Format("{0}", row[(int)ProductTableRow.e_PriceDollar]), out nPriceDollar);
			}
			product.dollarPrice = (uint)nPriceDollar;

			// 상품 추가
			_products.Add (product);
		}
		StartCoroutine ("Process_QueryInventory");
	}

	IEnumerator Process_QueryInventory()
	{
		while (IAPManager.Instance.IsInited() == false) {
			yield return new WaitForSeconds(0.1f);
		}
		if (IAPManager.Instance.CanPurchase() == true ) {
			IAPManager.Instance.QueryInventory ();
		}
	}

	public ProductInfo GetCashProduct(string productId)
	{
		foreach (ProductInfo info in _products) {
			if(info.iapId.Length > 0 && info.iapId == productId) {
				return info;
			}
		}
		return null;
	}


	
	bool AsyncConnect()
	{
		TorchLogger.Log(string.Format("AsyncConnect to {0}:{1}", ip_, port_));
		asyncConnectEvent_.Reset();
        if (!sock.AsyncConnect(ip_, port_, OnConnected, OnClosed))
        {
            TorchLogger.LogError(string.Format("Fail to connect shop server: {0}", sock.GetErrorMessage()));
            isConnecting_ = false;
            return false;
        }
		isConnecting_ = true;
		return true;
	}

	public void Disconnect()
	{
		TorchLogger.Log("Close socket to shop server");
        sock.Close();
		_logined = false;

		if (isConnecting_) {
			asyncConnectEvent_.Set();
			isConnecting_ = false;
		}
	}

	// Use this for initialization
	void Start ()
	{
		initProducts ();

		dispatcher_.AddPacketHandler((ushort)MessageId.SHOP_LOGIN_ANS, OnMessage_ShopLoginAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.PRODUCT_BUY_ANS, OnMessage_ProductBuyAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.PRODUCT_LIST_ANS, OnMessage_ProductListAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.PURCHASE_SYNC_ANS, OnMessage_PurchaseSyncAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.ENCHANT_ITEM_ANS, OnMessage_EnchantItemAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.COMPOSE_ITEM_ANS, OnMessage_ComposeItemAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.CHAT_REQ, OnMessage_ChatReq);
		dispatcher_.AddPacketHandler((ushort)MessageId.CHECK_GIFT_ANS, OnMessage_CheckGiftAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.PURCHASE_VERIFICATION_ANS, OnMessage_PurchaseVerificationAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.OP_GIFT_NOTI, OnMessage_OpGiftNoti);
		dispatcher_.AddPacketHandler((ushort)MessageId.OP_RECV_GIFT_NOTI, OnMessage_OpRecvGiftAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.OPEN_GACHA_ANS, OnMessage_OpenGachaAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.KEEP_ALIVE_REQ, OnMessage_KeepAliveReq);
		dispatcher_.AddPacketHandler((ushort)MessageId.SAVE_CHAR_DATA_ANS, OnMessage_SaveCharDataAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.LOAD_CHAR_DATA_ANS, OnMessage_LoadCharDataAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.BUY_SKILL_ANS, OnMessage_BuySkillAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.GET_NOTICE_ANS, OnMessage_GetNoticeAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.REMOVE_ITEM_ANS, OnMessage_RemoveItemAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.RESURRECT_NOTI, OnMessage_ResurrectNoti);
		dispatcher_.AddPacketHandler((ushort)MessageId.CREATE_CHAR_ANS, OnMessage_CreateCharAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.DELETE_CHAR_ANS, OnMessage_DeleteCharAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.SWITCH_CHAT_ANS, OnMessage_SwitchChatAns);
		dispatcher_.AddPacketHandler((ushort)MessageId.BAN_NOTI, OnMessage_BanNoti);
	}

	public void Init()
	{
		_inited = true;
		PridaRix.ZensaDexData.GetInstallId();
		_serverInfo = Network.Instance.GetServerInfo();
		if (_serverInfo != null) {
			ip_ = _serverInfo._serverIp;
			_retainConnection = true;
			StartCoroutine("Process_Connect");
		}
	}

	public void Uninit()
	{
		_retainConnection = false;
		StopCoroutine("Process_Connect");
		Disconnect();
		_inited = false;
	}

	public void Reconnect()
	{
		StopCoroutine("Process_Connect");
		Disconnect();
		retryConnectElpased = 3f;
	}

	public bool IsConnecting()
	{
		return isConnecting_;
	}

	public bool IsConnected()
	{
		return sock.IsConnected();
	}

	public bool IsLogined()
	{
		return _logined;
	}

	IEnumerator Process_Connect()
	{
		isConnecting_ = true;
		if (sock.IsConnected()) {
			isConnecting_ = false;
			if (productListCallback_ != null) {
				SendProductListReq();
			}
			yield break;
		}
		if (AsyncConnect () == true) {
			while (!asyncConnectEvent_.WaitOne(0)) {
				yield return null;
			}
			isConnecting_ = false;

			if (sock.IsConnected()) {
				TorchLogger.Log(string.Format("ShopClient: connect OK. {0}:{1}", ip_, port_));
				SendLoginReq ();
				if (productListCallback_ != null) {
					SendProductListReq();
				}
				else if (PridaRix.ZensaDexData.IsAccountBased() == false) {
					SendOfflineRecords();
				}
				StopCoroutine("Process_KeepAlive");
				StartCoroutine("Process_KeepAlive");
			}
			else {
				TorchLogger.LogError(string.Format("ShopClient: connect failed. {0}:{1}", ip_, port_));
				if (productListCallback_ != null) {
					if (productListCallback_ != null) {
						productListCallback_ (null);
						productListCallback_ = null;
					}
				}
				yield break;
			}
		}
	}

	IEnumerator Process_KeepAlive()
	{
		while(true) {
			yield return new WaitForSeconds(5);
			if (sendKeepAlive () == false) {
				break;
			}
		}
	}
	bool sendKeepAlive()
	{
		KeepAliveReq req = new KeepAliveReq();
		req.usn = Network.Instance._roomContext.usn_;
		Serialize (req);
		return sock.SendPacket((uint)MessageId.KEEP_ALIVE_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}

	public List<string> GetNotices()
	{
		return _notices;
	}

	public static obritia.Login.Platform GetPlatform()
	{
		return obritia.Login.Platform.GOOGLE;
	}

	public bool SendLoginReq()
	{
		ShopLoginReq req = new ShopLoginReq ();
		req.udid = PridaRix.ZensaDexData.GetUUID();
		req.lang = TorchStringTable.GetLangId();
		JDSaveData_v1.PerCharData charData = PridaRix.ZensaDexData.GetSelectedCharData();
		if (charData != null) {
			req.charNo = charData.charNo;
			req.charName = charData.name;
			req.classType = charData.classType;
			req.level = charData.level;
		}
		else {
			req.charNo = 0;
			req.charName = string.Empty;
			req.classType = 0;
			req.level = 0;
		}
		req.logined = true;
		req.id = PridaRix.ZensaDexData.GetInstallId ();
		req.appVersion = JDGlobal.AppVersion;
		req.phoneModel = SystemInfo.deviceModel;
		req.platform = (uint)GetPlatform ();
		req.chatOff = !PridaRix.ZensaDexData.Settings_ShowChat;
		req.phoneNumber = RalratiaManager.Instance.GetPhoneNumber();
		req.deviceId = RalratiaManager.Instance.GetUDID();

		if (PridaRix.ZensaDexData.IsAccountBased()) {
			req.id = JDConfig.Instance._id;
			req.idbased = true;
			req.accessToken = AccountManager.Instance.AccessToken;
		}

		Serialize (req);
		return sock.SendPacket ((uint)MessageId.SHOP_LOGIN_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}

	PurchaseSyncReq createPurchaseSyncReq()
	{
		PurchaseSyncReq req = new PurchaseSyncReq();
		req.udid = PridaRix.ZensaDexData.GetUUID();
		req.nowGem = PridaRix.ZensaDexData.Gem;
		List<PurchaseInfo> records = PridaRix.ZensaDexData.GetOfflinePurchaseRecords();
		foreach (PurchaseInfo info in records) {
			req.infos.Add(info);
		}
		return req;
	}

	bool SendOfflineRecords()
	{
		PurchaseSyncReq req = createPurchaseSyncReq();
		TorchLogger.Log(string.Format("[DEBUG] SendOfflineRecords - count {0}", req.infos.Count));
		if (req.infos.Count == 0) {
			return true;
		}
		Serialize (req);
		bool ret = sock.SendPacket((uint)MessageId.PURCHASE_SYNC_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
		TorchLogger.Log(string.Format("[DEBUG] SendOfflineRecords - send {0}", ret?"OK":"failed!!"));
		return ret;
	}

	bool SendProductListReq()
	{
		ProductListReq req = new ProductListReq ();
		req.classType = PridaRix.ZensaDexData.GetSelCharClassType();
		req.lang = TorchStringTable.GetLangId ();
		req.sync = createPurchaseSyncReq();
		Serialize (req);
		bool ret = sock.SendPacket ((uint)MessageId.PRODUCT_LIST_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
		TorchLogger.Log(string.Format("[DEBUG] SendProductListReq - send {0}", ret?"OK":"failed!!"));
		return ret;
	}

	// productlist request
	public bool SendProductListReq(ShopClient.OnProductListAns callback)
	{
			productListCallback_ = callback;
		StopCoroutine("Process_Connect");
		StartCoroutine("Process_Connect");
		return true;
	}

	public void SendOfflineRecordsSync()
	{
		if (gameObject.activeSelf) {
			StopCoroutine("Process_Connect");
			StartCoroutine("Process_Connect");
		}
	}


	public bool SendEnchantReq(ShopClient.OnEnchantItemAns callback, JDSaveData_v1.PerItemInfo itemInfo, uint itemIndex, bool useGem)
	{
		enchantItemCallback_ = callback;

		if (!sock.IsConnected()) {
			TorchLogger.LogError("[Error] shop server not connected...");
			return false;
		}
		EnchantItemReq req = new EnchantItemReq();
		req.iid = itemInfo.iid;
		req.charNo = PridaRix.ZensaDexData.GetSelectedCharData().charNo;
		req.charName = PridaRix.ZensaDexData.GetSelectedCharData().name;
		req.localDateTime = System.DateTime.UtcNow.ToString("yyyy/MM/dd hh:mm:ss");
		req.classType = PridaRix.ZensaDexData.GetSelCharClassType();
		req.itemIndex = itemIndex;
		req.itemType = itemInfo.itemType;
		req.enchantLevel = itemInfo.enchantLevel;
		req.udid = PridaRix.ZensaDexData.GetUUID();
		req.useGem = useGem;
		req.minVal = itemInfo.minVal;
		req.maxVal = itemInfo.maxVal;
		Serialize(req);
		return sock.SendPacket((uint)MessageId.ENCHANT_ITEM_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}

	public bool SendComposeItemReq(ShopClient.OnComposeItemAns callback, JDSaveData_v1.PerItemInfo itemInfo, uint itemIndex, bool useGem)
	{
		composeItemCallback_ = callback;

		if (!sock.IsConnected()) {
			TorchLogger.LogError("[Error] shop server not connected...");
			return false;
		}
		ComposeItemReq req = new ComposeItemReq();
		req.charNo = PridaRix.ZensaDexData.GetSelectedCharData().charNo;
		req.itemIndex = itemIndex;
		req.itemType = itemInfo.itemType;
		req.udid = PridaRix.ZensaDexData.GetUUID();
		req.useGem = useGem;
		Serialize(req);
		return sock.SendPacket((uint)MessageId.COMPOSE_ITEM_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}
	public bool SendLogReq(uint logCode, string message="")
	{
		LogReq req = new LogReq ();
		req.logCode = logCode;
		req.message = message;
		Serialize (req);
		return sock.SendPacket ((uint)MessageId.LOG_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}
	public bool SendRemoveItemReq(ulong iid, bool isSell)
	{
		RemoveItemReq req = new RemoveItemReq ();
		req.udid = PridaRix.ZensaDexData.GetUUID();
		req.iid = iid;
		req.type = isSell ? RemoveItemReq.Type.SELL : RemoveItemReq.Type.BREAK;
		req.charNo = PridaRix.ZensaDexData.GetSelectedCharData().charNo;
		Serialize (req);
		return sock.SendPacket ((uint)MessageId.REMOVE_ITEM_REQ, 0, sendStream_.GetBuffer (), (ushort)sendStream_.Position);
	}
	public bool SendRecvOpGiftReq(uint giftId, ShopClient.OnOpRecvGiftAns callback)
	{
		_opRecvGiftAnsCallback = callback;
		OpRecvGiftReq req = new OpRecvGiftReq ();
		req.giftId = giftId;
		req.classType = PridaRix.ZensaDexData.GetSelCharClassType ();
		req.charNo = PridaRix.ZensaDexData.GetSelectedCharData ().charNo;
		Serialize (req);
		if (sock.SendPacket ((uint)MessageId.OP_RECV_GIFT_REQ, 0, sendStream_.GetBuffer (), (ushort)sendStream_.Position)) {
			TorchLogger.Log ("[DEBUG] send OpRecvGiftReq OK - giftId = " + giftId.ToString ());
			return true;
		}
		return false;
	}
	public bool SendOpenGachaReq(uint itemType, uint stackCount, ShopClient.OnOpenGachaAns callback)
	{
		_openGachaAnsCallback = callback;
		OpenGachaReq req = new OpenGachaReq ();
		req.itemType = itemType;
		req.localDateTime = System.DateTime.UtcNow.ToString("yyyy/MM/dd hh:mm:ss");
		req.classType = PridaRix.ZensaDexData.GetSelCharClassType ();
		req.charNo = PridaRix.ZensaDexData.GetSelectedCharData ().charNo;
		req.level = PridaRix.ZensaDexData.Level;
		req.charName = PridaRix.ZensaDexData.GetSelectedCharData ().name;
		req.stackCount = stackCount;
		Serialize (req);
		if (sock.SendPacket ((uint)MessageId.OPEN_GACHA_REQ, 0, sendStream_.GetBuffer (), (ushort)sendStream_.Position)) {
			return true;
		}
		return false;
	}
	public bool SendSwitchChatReq(bool onOff, ShopClient.OnSwitchChatAns callback)
	{
		_onSwitchChatAns = callback;
		SwitchChatReq req = new SwitchChatReq ();
		req.onOff = onOff;
		Serialize (req);
		if (sock.SendPacket ((uint)MessageId.SWITCH_CHAT_REQ, 0, sendStream_.GetBuffer (), (ushort)sendStream_.Position)) {
			return true;
		}
		return false;
	}
	void OnMessage_ShopLoginAns(MemoryStream s)
	{
		ShopLoginAns ans = Deserialize<ShopLoginAns> (s);
		TorchLogger.Log ("recv ShopLoginAns - " + ans.errorCode);

		if (ans.errorCode != ShopLoginAns.Error.NOERROR && ans.errorCode != ShopLoginAns.Error.BLOCK_CHINA_IP) {
			if (PridaRix.ZensaDexData.IsAccountBased() == true) {
				_inited = false;
				ErrorPopup.ShowCustomError(ans.errorCode.ToString());
				sock.Close();
				AccountManager.Instance.OnServerLoginFail();
			}
			return;
		}
		_chatRoomId = ans.chatRoomNo;
		_notices = ans.notice;
		_logined = true;
		if (ans.errorCode == ShopLoginAns.Error.BLOCK_CHINA_IP) {
			_blockChinaIp = true;
		}
		else {
			_blockChinaIp = false;

		}

		if (PridaRix.ZensaDexData.IsAccountBased() == false) {
			if (ans.usn > 0) {
				TorchLogger.Log("[ShopLoginAns] recv USN = " + ans.usn);
				AccountManager.Instance.USN = ans.usn;
			}
		}
	}

	void OnMessage_ProductBuyAns(MemoryStream s)
	{
		ProductBuyAns ans = Deserialize<ProductBuyAns> (s);
		TorchLogger.Log ("recv ProductBuyAns");
		if (productBuyCallback_ != null) {
			productBuyCallback_(ans);
		}
	}
	
	void OnMessage_ProductListAns(MemoryStream s)
	{
		ProductListAns ans = Deserialize<ProductListAns> (s);
		TorchLogger.Log ("recv ProductListAns");

		purchaseSync (ans.purchaseId);

		if (productListCallback_ != null) {
			productListCallback_(ans);
			productListCallback_ = null;
		}
	}
	void purchaseSync(uint purchaseId)
	{
		PurchaseInfo[] pendings = PridaRix.ZensaDexData.GetOfflinePurchaseRecords().ToArray();
		foreach (PurchaseInfo info in pendings) {
			if(info.purchaseId <= purchaseId) {
				PridaRix.ZensaDexData.GetOfflinePurchaseRecords().Remove(info);
				PridaRix.ZensaDexData.SetDirty();
			}
		}
		PridaRix.ZensaDexData.Flush();
	}

	void OnMessage_PurchaseSyncAns(MemoryStream s)
	{
		PurchaseSyncAns ans = Deserialize<PurchaseSyncAns> (s);
		TorchLogger.Log (string.Format("ShopClient: recv purchse sync ans - purchaseId {0}", ans.purchaseId));
		purchaseSync (ans.purchaseId);
	}

	void OnMessage_EnchantItemAns(MemoryStream s)
	{
		EnchantItemAns ans = Deserialize<EnchantItemAns> (s);
		if (enchantItemCallback_ != null) {
			enchantItemCallback_ (ans);
		}
	}
	void OnMessage_ComposeItemAns(MemoryStream s)
	{
		ComposeItemAns ans = Deserialize<ComposeItemAns> (s);
		TorchLogger.Log(string.Format("ShopClient: recv compose item ans - itemIndex {0}, itemType {1}, errorcode {2}", ans.itemIndex, (TorchItemDef.ItemType)ans.itemType, ans.errorCode));
		if (composeItemCallback_ != null) {
			composeItemCallback_(ans);
		}
	}
	void OnMessage_ChatReq(MemoryStream s)
	{
		ChatReq ans = Deserialize<ChatReq> (s);

		TorchLogger.Log(string.Format("ShopClient: recv chatting message - charName {0}, message {1}", ans.charName, ans.message));

		if(Network.Instance._roomContext.roomNo_ > 0 && ans.category == ChatReq.Category.GLOBAL) {
			TorchLogger.Log(string.Format("ShopClient: ignore global chat message - charName {0}, message {1}", ans.charName, ans.message));
			return;
		}

		if(null != ChatController.Instance) {
			ChatController.Instance.AddMessage(ans.charName, ans.message, (ans.category == ChatReq.Category.SYSTEM) ? true : false);
		}
	}

	void OnMessage_CheckGiftAns(MemoryStream s)
	{
		CheckGiftAns ans = Deserialize<CheckGiftAns> (s);

		if (ans.success == true) {
			TorchLogger.Log(string.Format("ShopClient: recv gift success - add gem {0}", ans.giftGem));
			if(null != MenuManager.Instance) {
				MenuManager.Instance.ShowCPIResult(ans.giftGem);
			}
		}
		else {
			TorchLogger.Log(string.Format("ShopClient: recv gift failed"));
		}
	}
	void OnMessage_PurchaseVerificationAns(MemoryStream s)
	{
		PurchaseVerificationAns ans = Deserialize<PurchaseVerificationAns> (s);

		if (ans.success == true) {
			TorchLogger.Log(string.Format("[IAP_Purchase] purchase verification OK: productId - {0}, orderId - {1}, addGem - {2}", ans.iapId, ans.orderId, ans.addGem));
		}
		else {
			TorchLogger.Log(string.Format("[IAP_Purchase] failed purchase verification: productId - {0}, orderId - {1}, statusCode - {2}", ans.iapId, ans.orderId, ans.statusCode));
		}
		IAPManager.Instance.SetVerificationResult(ans.iapId, ans.orderId, ans.trid, ans.success, ans.statusCode, ans.addGem, ans.addGold);
	}
	
	void OnMessage_OpGiftNoti(MemoryStream s)
	{
		OpGiftNoti noti = Deserialize<OpGiftNoti> (s);

		StopCoroutine("Process_OpGift");
		StartCoroutine("Process_OpGift", noti);
	}
	IEnumerator Process_OpGift(OpGiftNoti noti)
	{
		while(null == MenuManager.Instance || MenuManager.Instance.IsInMenu() == false) {
			yield return null;
		}
		MenuManager.Instance.ShowOpGiftPopup(noti); 
	}
	void OnMessage_OpRecvGiftAns(MemoryStream s)
	{
		OpRecvGiftAns ans = Deserialize<OpRecvGiftAns> (s);

		if (null != MenuManager.Instance && _opRecvGiftAnsCallback != null) {
			_opRecvGiftAnsCallback(ans);
		}
	}
	void OnMessage_OpenGachaAns(MemoryStream s)
	{
		OpenGachaAns ans = Deserialize<OpenGachaAns> (s);
		
		if (null != MenuManager.Instance && _openGachaAnsCallback != null) {
			_openGachaAnsCallback(ans);
		}
	}
	void OnMessage_KeepAliveReq(MemoryStream s)
	{
	}
	void OnMessage_SaveCharDataAns(MemoryStream s)
	{
		SaveCharDataAns ans = Deserialize<SaveCharDataAns> (s);

		if (_onSaveDataAns != null) {
			_onSaveDataAns(ans);
		}
	}
	void OnMessage_LoadCharDataAns(MemoryStream s)
	{
		LoadCharDataAns ans = Deserialize<LoadCharDataAns> (s);

		if(null != MenuManager.Instance && _onLoadDataAns != null) {
			_onLoadDataAns(ans);
		}
	}
	void OnMessage_BuySkillAns(MemoryStream s)
	{
		BuySkillAns ans = Deserialize<BuySkillAns> (s);
		
		if(null != MenuManager.Instance && _onBuySkillAns != null) {
			_onBuySkillAns(ans);
		}
	}
	void OnMessage_GetNoticeAns(MemoryStream s)
	{
		GetNoticeAns ans = Deserialize<GetNoticeAns> (s);
		
		if(null != MenuManager.Instance && _onGetNoticeAns != null) {
			_onGetNoticeAns(ans);
		}
	}
	void OnMessage_RemoveItemAns(MemoryStream s)
	{
		RemoveItemAns ans = Deserialize<RemoveItemAns> (s);

		if (ans.type == RemoveItemReq.Type.BREAK) {
			if(null != BreakItemResultDialog.Instance) {
				BreakItemResultDialog.Instance.OnBreakItemAns(ans);
			}
		}
		else if(ans.type == RemoveItemReq.Type.SELL) {
		}
	}
	void OnMessage_ResurrectNoti(MemoryStream s)
	{
		ResurrectNoti noti = Deserialize<ResurrectNoti>(s);
		
		TorchSpinner.Instance.ShowSpinner(false);
		if (noti.errorCode != ResurrectNoti.Error.NOERROR) {
			if(noti.errorCode == ResurrectNoti.Error.NOT_ENOUGH_GEM) {
				PridaRix.ZensaDexData.Gem = noti.resultGem;
				PridaRix.ZensaDexData.Flush();
				GoldGemBPController.Instance.UpdateUI();
				
				ErrorPopup.ShowNotEnoughGem();
			}
			else {
				ErrorPopup.ShowRequestFailed();
			}
			return;
		}
		PridaRix.ZensaDexData.Gem = noti.resultGem;
		PridaRix.ZensaDexData.Flush();
		GoldGemBPController.Instance.UpdateUI();
		
		Transform target = ObjectManager.Instance.FindObject(noti.targetObjectId);
		if (null == target) {
			TorchLogger.LogError(string.Format("ResurrectNoti: not exist target object - objectId = {0}", noti.targetObjectId));
			return;
		}
		
		TorchCharacterController script = target.GetComponent<TorchCharacterController>();
		if (script._isPC == true) {
			if(JDConfig.Instance.IsUnlimitTower()) {
				TimeAttackContext.Instance.AddBonusTime(30f);
			}
			else if(JDConfig.Instance.IsTimeAttack()) {
				TimeAttackContext.Instance.ResumeTimer();
			}
			if (noti.resultHp == 0) {
				script.Resurrect((int)script._MaxHP, (int)script._MaxMana);
			}
			else {
				script.Resurrect((int)noti.resultHp, (int)noti.resultMp);
			}
		}
	}
	void OnMessage_CreateCharAns(MemoryStream s)
	{
		CreateCharAns ans = Deserialize<CreateCharAns> (s);
		
		if(_onCreateCharAns != null) {
			_onCreateCharAns(ans);
			_onCreateCharAns = null;
		}
	}
	void OnMessage_DeleteCharAns(MemoryStream s)
	{
		DeleteCharAns ans = Deserialize<DeleteCharAns> (s);
		
		if(_onDeleteCharAns != null) {
			_onDeleteCharAns(ans);
			_onDeleteCharAns = null;
		}
	}
	void OnMessage_SwitchChatAns(MemoryStream s)
	{
		SwitchChatAns ans = Deserialize<SwitchChatAns> (s);

		if(_onSwitchChatAns != null) {
			if(ans.onOff == true) {
				_chatRoomId = ans.chatRoomNo;
			}
			TorchLogger.Log(string.Format("[SwitchChatAns] recv onOff = {0}, chatRoomId = {1}", ans.onOff, ans.chatRoomNo));
			_onSwitchChatAns(ans);
			_onSwitchChatAns = null;
		}
	}
	void OnMessage_BanNoti(MemoryStream s)
	{
		BanNoti noti = Deserialize<BanNoti> (s);
		
		ErrorPopup.ShowBanNoti();
		Instance.Uninit();
		Network.Instance.GracefulClose();
	}

	void OnConnected(SocketError errorCode)
	{
		asyncConnectEvent_.Set();
	}

	void OnClosed()
	{
		TorchLogger.Log("Disconnected from shop server!!");
		_logined = false;
	}

	void Update ()
	{
		if (!_inited) {
			return ;
		}
		retryConnectElpased += Time.deltaTime;
		if (sock.IsConnected () == false && retryConnectElpased > 2.0f) {
			retryConnectElpased = 0;
			if(_retainConnection == false) {
				return ;
			}
			if(isConnecting_) {
				return ;
			}
			StartCoroutine("Process_Connect");
			return ;
		}

		ushort packetId = 0;
		MemoryStream ms;
		while(null != (ms = sock.RecvPacket(ref packetId))) {
			ms.Position = 0;
			dispatcher_.Dispatch(packetId, ms);
		}
	}

	void OnApplicationQuit() {
        sock.Close();
	}

	public bool SendProductBuyReq(uint productCode, ShopClient.OnProductBuyAns callback)
	{
		if(!sock.IsConnected()) {
			return false;
		}

		ProductBuyReq req = new ProductBuyReq();
		req.udid = PridaRix.ZensaDexData.GetUUID();
		req.productCode = productCode;
		req.charName = PridaRix.ZensaDexData.GetSelectedCharData().name;
		req.classType = PridaRix.ZensaDexData.GetSelCharClassType();
		req.charNo = PridaRix.ZensaDexData.GetSelectedCharData().charNo;
		req.localDateTime = System.DateTime.UtcNow.ToString("yyyy/MM/dd hh:mm:ss");
		req.charLevel = PridaRix.ZensaDexData.Level;
		Serialize(req);
		if (sock.SendPacket((uint)MessageId.PRODUCT_BUY_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position)) {
			productBuyCallback_ = callback;
			return true;
		}
		return false;
	}

	public bool SendChatReq(string message, bool isSystem=false)
	{
		if(!sock.IsConnected()) {
			return false;
		}

		if(_chatRoomId == 0) {
			return false;
		}
		
		JDSaveData_v1.PerCharData slotData = PridaRix.ZensaDexData.GetSelectedCharData();
		if (null == slotData) {
			return false;
		}
		ChatReq req = new ChatReq();
		req.charName = slotData.name;
		req.chnlNo = _chatRoomId;
		req.classType = slotData.classType;
		req.lang = TorchStringTable.GetLangId();
		req.message = message;
		req.category = (isSystem == false)? ChatReq.Category.GLOBAL : ChatReq.Category.SYSTEM;
		Serialize(req);
		return sock.SendPacket((uint)MessageId.CHAT_REQ, _chatRoomId, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}

	public bool SendCheckGiftReq(string jsonData)
	{
		if (!sock.IsConnected()) {
			return false;
		}
		TorchLogger.Log ("[DEBUG] CPI request - " + jsonData);
		CheckGiftReq req = new CheckGiftReq ();
		req.jsonData = jsonData;
		Serialize(req);	
		return sock.SendPacket((uint)MessageId.CHECK_GIFT_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}
	public bool SendCheckOpGiftReq()
	{
		if (!sock.IsConnected()) {
			return false;
		}

		if(PridaRix.ZensaDexData.GetCharCount() == 0) {
			return false;
		}

		TorchLogger.Log("[DEBUG] SendCheckOpGiftReq ");
		CheckOpGiftReq req = new CheckOpGiftReq ();

		req.charNo = PridaRix.ZensaDexData.GetSelectedCharData().charNo;
		req.classType = PridaRix.ZensaDexData.GetSelCharClassType();
		req.lang = TorchStringTable.GetLangId();
		req.level = PridaRix.ZensaDexData.Level;
		req.stage = PridaRix.ZensaDexData.Stage;
		Serialize(req);
		return sock.SendPacket((uint)MessageId.CHECK_OP_GIFT_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}
	public bool SendPurchaseVerification(Transaction tr)
	{
		if (!sock.IsConnected()) {
			return false;
		}
		string iapId = tr._productId;
		string orderId = tr._orderId;
		string devPayload = tr._developerPayload;
		string signature = tr._signature;
		string originalJson = tr._originalJson;
		
		PurchaseVerificationReq req = new PurchaseVerificationReq ();
		req.iapId = iapId;
		req.orderId = orderId;
		req.trid = devPayload;
		req.signature = signature;
		req.originalData = originalJson;
		req.level = PridaRix.ZensaDexData.Level;
		foreach (ProductInfo product in _products) {
			if(product.iapId == iapId) {
				req.price = product.dollarPrice;
				break;
			}
		}
		TorchLogger.Log(string.Format("[DEBUG] Send Purchase Verification: productId - {0}, orderId - {1}, payload - {2}, signature - {3}, priceDollar - {4}", iapId, orderId, devPayload, signature, req.price));	

		Serialize(req);	
		return sock.SendPacket((uint)MessageId.PURCHASE_VERIFICATION_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}

	public bool SendSaveDataReq(SaveDataMgmtDialog.OnSaveDataAns callback, ref bool tooLargeData, bool autoSave, uint stageNo=0, JDSaveData_v1.PerStageInfo.Rank rank=JDSaveData_v1.PerStageInfo.Rank.E)
	{
		if (!sock.IsConnected()) {
			return false;
		}
		_onSaveDataAns = callback;
		TorchLogger.Log ("[DEBUG] SendSaveDataReq");
		JDSaveData_v1 sd = PridaRix.ZensaDexData.GetSaveData();

		SaveCharDataReq req = new SaveCharDataReq ();
		req.id = PridaRix.ZensaDexData.GetInstallId ();
		req.ver = "1.2.0";
		req.dataVer = 1;
		req.autoSave = autoSave;
		if (stageNo > 0) {
			req.stageResult = new SaveCharDataReq.StageResult();
			req.stageResult.stageNo = stageNo;
			req.stageResult.timeAttack = JDConfig.Instance.IsSingleTimeAttack();
			req.stageResult.rank = rank;
		}

		req.data = new CharSyncData ();
		req.data.ver = 1;
		req.data.gold = PridaRix.ZensaDexData.Gold;
		req.data.gem = PridaRix.ZensaDexData.Gem;
		req.data.battlePoint = PridaRix.ZensaDexData.BP;
		for (uint i=1; i<=4; ++i) {
			JDSaveData_v1.PerCharData data = PridaRix.ZensaDexData.GetCharData(i);
			if(data != null) {
				req.data.existCharNos.Add(data.charNo);
			}
		}
		req.data.curCharNo = sd.curCharNo;
		req.data.curPurchaseId = sd.curPurchaseId;
		req.data.curItemSerial = sd.curItemSerial;
		req.data.lastRunDay = sd.lastRunDay;

		JDSaveData_v1.PerCharData cd = PridaRix.ZensaDexData.GetSelectedCharData();
		if(cd != null) {
			req.data.curChar = new CharSyncData.PerCharData();
			req.data.curChar.charNo = cd.charNo;
			req.data.curChar.name = cd.name;
			req.data.curChar.level = cd.level;
			req.data.curChar.exp = cd.exp;

			foreach(JDSaveData_v1.PerItemInfo src in cd.items) {
				TorchItemDef.ItemData itemData = PridaRix.JDItemTable.GetItemData((TorchItemDef.ItemType)src.itemType);
				if(null == itemData) {
					continue;
				}
				if(src.iid > 0 && src.equiped == false && (int)itemData.grade >= (int)TorchItemDef.ItemData.Grade.ADVANCED) {
					continue;
				}
				CharSyncData.PerItemInfo dest = new CharSyncData.PerItemInfo();
				dest.enchantLevel = src.enchantLevel;
				dest.equiped = src.equiped;
				dest.iid = src.iid;
				dest.itemType = src.itemType;
				dest.maxVal = src.maxVal;
				dest.minVal = src.minVal;
				dest.serial = src.serial;
				dest.stackCount = src.stackCount;
				if(itemData.grade == TorchItemDef.ItemData.Grade.MAGIC) {
					foreach(ItemOption itemOption in src.options) {
						CharSyncData.PerOption option = new CharSyncData.PerOption();
						option.index = itemOption.index;
						option.val = itemOption.val;
						dest.options.Add(option);
					}
				}
				req.data.curChar.items.Add(dest);
			}

			req.data.curChar.classType = cd.classType;
			req.data.curChar.slotNo = cd.slotNo;
			req.data.curChar.curStageNo = cd.curStageNo;
			req.data.curChar.dirtyInven = cd.dirtyInven;
			req.data.curChar.dirtySkill = cd.dirtySkill;
			req.data.curChar.towerLevel = cd.towerLevel;
			req.data.curChar.invenSize = cd.invenSize;
			if(TorchStaticConfig.IS_360 == false && cd.classType == 1) {//랜스는 웨폰 슬롯이 하나
				req.data.curChar.skills.AddRange(cd.skills);
			}
			else {
				foreach(JDSaveData_v1.PerSkillInfo info in cd.skills) {
					if(info.equiped == true && info.skillIndex < 1000) {
						req.data.curChar.skills.Add(info);
					}
				}
			}
		}

		Serialize (req);

		if (sendStream_.Position > 16000) {
			tooLargeData = true;
			return false;
		}
		else {
			TorchLogger.Log ("[SendCharDataReq] packet size = " + sendStream_.Position);
			return sock.SendPacket((uint)MessageId.SAVE_CHAR_DATA_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
		}
	}
	public bool SendAutoSaveDataReq()
	{
		if (PridaRix.ZensaDexData.Level >= 10) {
			bool tooLargeData = false;
			return ShopClient.Instance.SendSaveDataReq (null, ref tooLargeData, true);
		}
		return false;
	}

	public bool SendLoadDataReq(SaveDataMgmtDialog.OnLoadDataAns callback)
	{
		if (!sock.IsConnected()) {
			return false;
		}
		_onLoadDataAns = callback;

		TorchLogger.Log ("[DEBUG] SendLoadDataReq");
		LoadCharDataReq req = new LoadCharDataReq ();
		req.ver = "1.2.0";
		req.charNo = 0;
		req.dataVer = 1;
		req.ver = "1.2.0";
		
		Serialize (req);		
		return sock.SendPacket((uint)MessageId.LOAD_CHAR_DATA_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}

	public bool SendLoadDataCompleteReq()
	{
		if (!sock.IsConnected()) {
			return false;
		}

		TorchLogger.Log ("[DEBUG] SendLoadDataCompleteReq");
		LoadDataCompleteReq req = new LoadDataCompleteReq ();
		req.localDateTime = System.DateTime.UtcNow.ToString("yyyy/MM/dd hh:mm:ss");
		Serialize (req);	
		return sock.SendPacket((uint)MessageId.LOAD_DATA_COMPLETE_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}

	public bool SendBuySkillReq(uint skillIndex, uint skillLevel, bool isGem, SkillMenuController.OnBuySkillAns callback)
	{
		if (!sock.IsConnected()) {
			return false;
		}
		_onBuySkillAns = callback;
		TorchLogger.Log ("[DEBUG] SendBuySkillReq");
		BuySkillReq req = new BuySkillReq ();
		req.charNo = PridaRix.ZensaDexData.GetSelectedCharData().charNo;
		req.classType = PridaRix.ZensaDexData.GetSelCharClassType();
		req.skillIndex = skillIndex;
		req.skillLevel = skillLevel;
		req.useGem = isGem;
		Serialize (req);	
		return sock.SendPacket((uint)MessageId.BUY_SKILL_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}

	public bool SendGetNoticeReq(NoticeType locType, ShopClient.OnGetNoticeAns callback)
	{
		if (!sock.IsConnected()) {
			return false;
		}
		_onGetNoticeAns = callback;
		TorchLogger.Log ("[DEBUG] SendGetNoticeReq");
		GetNoticeReq req = new GetNoticeReq ();
		req.lang = TorchStringTable.GetLangId();
		req.type = locType;
		Serialize (req);	
		return sock.SendPacket((uint)MessageId.GET_NOTICE_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}
	
	public bool SendResurrectReq()
	{
		if (!sock.IsConnected()) {
			return false;
		}
		TorchLogger.Log ("[DEBUG] SendGetNoticeReq");
		ResurrectReq req = new ResurrectReq ();
		req.objectId = ObjectManager.Instance.GetLocalPCObjectId();
		req.targetObjectId = req.objectId;
		req.gameType = JDConfig.Instance._roomType;
		Serialize (req);	
		return sock.SendPacket((uint)MessageId.RESURRECT_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}

	public bool SendCreateCharReq(string charName, uint classType, uint slotNo, uint level, uint exp, ShopClient.OnCreateCharAns onCreateCharAns)
	{
		_onCreateCharAns = onCreateCharAns;
		if (!sock.IsConnected()) {
			return false;
		}

		TorchLogger.Log ("[DEBUG] SendCreateCharReq");
		CreateCharReq req = new CreateCharReq ();
		req.charName = charName;
		req.classType = classType;
		req.langId = TorchStringTable.GetLangId();
		req.slotNo = slotNo;
		req.level = level;
		req.exp = exp;
		Serialize (req);
		return sock.SendPacket((uint)MessageId.CREATE_CHAR_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}
	public bool SendDeleteCharReq(string charName, uint charNo, uint slotNo, ShopClient.OnDeleteCharAns onDeleteCharAns)
	{
		if (!sock.IsConnected()) {
			return false;
		}
		_onDeleteCharAns = onDeleteCharAns;
		TorchLogger.Log ("[DEBUG] SendDeleteCharReq");
		DeleteCharReq req = new DeleteCharReq ();
		req.charName = charName;
		req.charNo = charNo;
		req.slotNo = slotNo;
		Serialize (req);
		return sock.SendPacket((uint)MessageId.DELETE_CHAR_REQ, 0, sendStream_.GetBuffer(), (ushort)sendStream_.Position);
	}
}
