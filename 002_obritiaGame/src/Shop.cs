using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Shop {
  using ProtoBuf;
  using ProtoBuf.Meta;
  // Ids of the shop server packets (header msgId). The ones the game server also uses for the
  // same message keep the game server's number.
  public enum MessageId {
    CHAT_REQ = 9,
    KEEP_ALIVE_REQ = 12,
    RESURRECT_REQ = 40,
    RESURRECT_NOTI = 54,
    SHOP_LOGIN_REQ = 201,
    SHOP_LOGIN_ANS = 202,
    PRODUCT_LIST_REQ = 203,
    PRODUCT_LIST_ANS = 204,
    PRODUCT_BUY_REQ = 205,
    PRODUCT_BUY_ANS = 206,
    PURCHASE_SYNC_REQ = 207,
    PURCHASE_SYNC_ANS = 208,
    PURCHASE_VERIFICATION_REQ = 209,
    PURCHASE_VERIFICATION_ANS = 210,
    ENCHANT_ITEM_REQ = 211,
    ENCHANT_ITEM_ANS = 212,
    COMPOSE_ITEM_REQ = 213,
    COMPOSE_ITEM_ANS = 214,
    CHECK_GIFT_REQ = 215,
    CHECK_GIFT_ANS = 216,
    OPEN_GACHA_REQ = 217,
    OPEN_GACHA_ANS = 218,
    SAVE_CHAR_DATA_REQ = 219,
    SAVE_CHAR_DATA_ANS = 220,
    LOAD_CHAR_DATA_REQ = 221,
    LOAD_CHAR_DATA_ANS = 222,
    BUY_SKILL_REQ = 223,
    BUY_SKILL_ANS = 224,
    GET_NOTICE_REQ = 225,
    GET_NOTICE_ANS = 226,
    REMOVE_ITEM_REQ = 227,
    REMOVE_ITEM_ANS = 228,
    CREATE_CHAR_REQ = 229,
    CREATE_CHAR_ANS = 230,
    DELETE_CHAR_REQ = 231,
    DELETE_CHAR_ANS = 232,
    SWITCH_CHAT_REQ = 233,
    SWITCH_CHAT_ANS = 234,
    CHECK_OP_GIFT_REQ = 235,
    OP_GIFT_NOTI = 236,
    OP_RECV_GIFT_REQ = 237,
    OP_RECV_GIFT_NOTI = 238,
    LOAD_DATA_COMPLETE_REQ = 239,
    BAN_NOTI = 240,
    LOG_REQ = 241,
  }
  [ProtoContract]
  public class ShopLoginReq {
    private string _udid;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string udid {
      get { return _udid; }
      set { _udid = value; }
    }
    private TorchStringTable.LangID _lang;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public TorchStringTable.LangID lang {
      get { return _lang; }
      set { _lang = value; }
    }
    private uint _charNo;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
    private string _charName;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public string charName {
      get { return _charName; }
      set { _charName = value; }
    }
    private uint _classType;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
    private uint _level;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
    private bool _logined;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool logined {
      get { return _logined; }
      set { _logined = value; }
    }
    private string _id;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.Default)]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _appVersion;
    [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.Default)]
    public string appVersion {
      get { return _appVersion; }
      set { _appVersion = value; }
    }
    private string _phoneModel;
    [ProtoMember(10, IsRequired = true, DataFormat = DataFormat.Default)]
    public string phoneModel {
      get { return _phoneModel; }
      set { _phoneModel = value; }
    }
    private uint _platform;
    [ProtoMember(11, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint platform {
      get { return _platform; }
      set { _platform = value; }
    }
    private bool _chatOff;
    [ProtoMember(12, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool chatOff {
      get { return _chatOff; }
      set { _chatOff = value; }
    }
    private string _phoneNumber;
    [ProtoMember(13, IsRequired = true, DataFormat = DataFormat.Default)]
    public string phoneNumber {
      get { return _phoneNumber; }
      set { _phoneNumber = value; }
    }
    private string _deviceId;
    [ProtoMember(14, IsRequired = true, DataFormat = DataFormat.Default)]
    public string deviceId {
      get { return _deviceId; }
      set { _deviceId = value; }
    }
    private bool _idbased;
    [ProtoMember(15, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool idbased {
      get { return _idbased; }
      set { _idbased = value; }
    }
    private string _accessToken;
    [ProtoMember(16, IsRequired = true, DataFormat = DataFormat.Default)]
    public string accessToken {
      get { return _accessToken; }
      set { _accessToken = value; }
    }
  }
  [ProtoContract]
  public class ShopLoginAns {
    public enum Error {
      NOERROR = 0,
      BLOCK_CHINA_IP = 1,
    }
    private Error _errorCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    private uint _chatRoomNo;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint chatRoomNo {
      get { return _chatRoomNo; }
      set { _chatRoomNo = value; }
    }
    private readonly List<string> _notice = new List<string>();
    [ProtoMember(3, DataFormat = DataFormat.Default)]
    public List<string> notice {
      get { return _notice; }
    }
    private uint _usn;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint usn {
      get { return _usn; }
      set { _usn = value; }
    }
  }
  [ProtoContract]
  public class BanNoti {
  }
  [ProtoContract]
  public class ItemInfo {
    private uint _itemType;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemType {
      get { return _itemType; }
      set { _itemType = value; }
    }
    private uint _stackCount;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint stackCount {
      get { return _stackCount; }
      set { _stackCount = value; }
    }
  }
  [ProtoContract]
  public class ProductInfo {
    private uint _productCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint productCode {
      get { return _productCode; }
      set { _productCode = value; }
    }
    private uint _classType;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
    private string _name;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private string _desc;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public string desc {
      get { return _desc; }
      set { _desc = value; }
    }
    private string _iconName;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public string iconName {
      get { return _iconName; }
      set { _iconName = value; }
    }
    private readonly List<ItemInfo> _items = new List<ItemInfo>();
    [ProtoMember(6, DataFormat = DataFormat.Default)]
    public List<ItemInfo> items {
      get { return _items; }
    }
    private uint _bpPrice;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint bpPrice {
      get { return _bpPrice; }
      set { _bpPrice = value; }
    }
    private uint _gemPrice;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint gemPrice {
      get { return _gemPrice; }
      set { _gemPrice = value; }
    }
    private uint _goldPrice;
    [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint goldPrice {
      get { return _goldPrice; }
      set { _goldPrice = value; }
    }
    private uint _dollarPrice;
    [ProtoMember(10, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint dollarPrice {
      get { return _dollarPrice; }
      set { _dollarPrice = value; }
    }
    private uint _piecePrice;
    [ProtoMember(11, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint piecePrice {
      get { return _piecePrice; }
      set { _piecePrice = value; }
    }
    private string _cashPrice = "";
    [ProtoMember(12, IsRequired = false, DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string cashPrice {
      get { return _cashPrice; }
      set { _cashPrice = value; }
    }
    private string _iapId;
    [ProtoMember(13, IsRequired = true, DataFormat = DataFormat.Default)]
    public string iapId {
      get { return _iapId; }
      set { _iapId = value; }
    }
    private bool _forceServer;
    [ProtoMember(14, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool forceServer {
      get { return _forceServer; }
      set { _forceServer = value; }
    }
    private int _flag;
    [ProtoMember(15, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int flag {
      get { return _flag; }
      set { _flag = value; }
    }
  }
  [ProtoContract]
  public class PurchaseInfo {
    public enum Type {
      e_Resurrect = 1,
    }
    [ProtoContract]
    public class ResurrectInfo {
      private uint _roomType;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint roomType {
        get { return _roomType; }
        set { _roomType = value; }
      }
      private uint _stageNo;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint stageNo {
        get { return _stageNo; }
        set { _stageNo = value; }
      }
    }
    private uint _purchaseId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint purchaseId {
      get { return _purchaseId; }
      set { _purchaseId = value; }
    }
    private Type _purchaseType;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Type purchaseType {
      get { return _purchaseType; }
      set { _purchaseType = value; }
    }
    private uint _charNo;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
    private uint _classType;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
    private uint _level;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
    private string _localTime;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.Default)]
    public string localTime {
      get { return _localTime; }
      set { _localTime = value; }
    }
    private ResurrectInfo _resurrect;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.Default)]
    public ResurrectInfo resurrect {
      get { return _resurrect; }
      set { _resurrect = value; }
    }
  }
  [ProtoContract]
  public class PurchaseSyncReq {
    private string _udid;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string udid {
      get { return _udid; }
      set { _udid = value; }
    }
    private uint _nowGem;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint nowGem {
      get { return _nowGem; }
      set { _nowGem = value; }
    }
    private readonly List<PurchaseInfo> _infos = new List<PurchaseInfo>();
    [ProtoMember(3, DataFormat = DataFormat.Default)]
    public List<PurchaseInfo> infos {
      get { return _infos; }
    }
  }
  [ProtoContract]
  public class PurchaseSyncAns {
    private uint _purchaseId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint purchaseId {
      get { return _purchaseId; }
      set { _purchaseId = value; }
    }
  }
  [ProtoContract]
  public class ProductListReq {
    private uint _classType;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
    private TorchStringTable.LangID _lang;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public TorchStringTable.LangID lang {
      get { return _lang; }
      set { _lang = value; }
    }
    private PurchaseSyncReq _sync;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public PurchaseSyncReq sync {
      get { return _sync; }
      set { _sync = value; }
    }
  }
  [ProtoContract]
  public class ProductListAns {
    private uint _purchaseId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint purchaseId {
      get { return _purchaseId; }
      set { _purchaseId = value; }
    }
  }
  [ProtoContract]
  public class ProductBuyReq {
    private string _udid;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string udid {
      get { return _udid; }
      set { _udid = value; }
    }
    private uint _productCode;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint productCode {
      get { return _productCode; }
      set { _productCode = value; }
    }
    private string _charName;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public string charName {
      get { return _charName; }
      set { _charName = value; }
    }
    private uint _classType;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
    private uint _charNo;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
    private string _localDateTime;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.Default)]
    public string localDateTime {
      get { return _localDateTime; }
      set { _localDateTime = value; }
    }
    private uint _charLevel;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charLevel {
      get { return _charLevel; }
      set { _charLevel = value; }
    }
  }
  [ProtoContract]
  public class ProductBuyAns {
    public enum Error {
      NOERROR = 0,
      GOOGLE_CREDIT_CODE_NEEDED = 1,
    }
    private Error _errorCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    private ulong _trid;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public ulong trid {
      get { return _trid; }
      set { _trid = value; }
    }
  }
  [ProtoContract]
  public class PurchaseVerificationReq {
    private string _iapId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string iapId {
      get { return _iapId; }
      set { _iapId = value; }
    }
    private string _orderId;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public string orderId {
      get { return _orderId; }
      set { _orderId = value; }
    }
    private string _trid;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public string trid {
      get { return _trid; }
      set { _trid = value; }
    }
    private string _signature;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public string signature {
      get { return _signature; }
      set { _signature = value; }
    }
    private string _originalData;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public string originalData {
      get { return _originalData; }
      set { _originalData = value; }
    }
    private uint _level;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
    private uint _price;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint price {
      get { return _price; }
      set { _price = value; }
    }
  }
  [ProtoContract]
  public class PurchaseVerificationAns {
    private bool _success;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool success {
      get { return _success; }
      set { _success = value; }
    }
    private string _iapId;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public string iapId {
      get { return _iapId; }
      set { _iapId = value; }
    }
    private string _orderId;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public string orderId {
      get { return _orderId; }
      set { _orderId = value; }
    }
    private string _trid;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public string trid {
      get { return _trid; }
      set { _trid = value; }
    }
    private uint _statusCode;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint statusCode {
      get { return _statusCode; }
      set { _statusCode = value; }
    }
    private uint _addGem;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint addGem {
      get { return _addGem; }
      set { _addGem = value; }
    }
    private uint _addGold;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint addGold {
      get { return _addGold; }
      set { _addGold = value; }
    }
  }
  [ProtoContract]
  public class EnchantItemReq {
    private string _udid;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string udid {
      get { return _udid; }
      set { _udid = value; }
    }
    private uint _charNo;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
    private string _charName;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public string charName {
      get { return _charName; }
      set { _charName = value; }
    }
    private uint _classType;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
    private string _localDateTime;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public string localDateTime {
      get { return _localDateTime; }
      set { _localDateTime = value; }
    }
    private ulong _iid;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public ulong iid {
      get { return _iid; }
      set { _iid = value; }
    }
    private uint _itemIndex;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemIndex {
      get { return _itemIndex; }
      set { _itemIndex = value; }
    }
    private uint _itemType;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemType {
      get { return _itemType; }
      set { _itemType = value; }
    }
    private uint _enchantLevel;
    [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint enchantLevel {
      get { return _enchantLevel; }
      set { _enchantLevel = value; }
    }
    private uint _minVal;
    [ProtoMember(10, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint minVal {
      get { return _minVal; }
      set { _minVal = value; }
    }
    private uint _maxVal;
    [ProtoMember(11, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint maxVal {
      get { return _maxVal; }
      set { _maxVal = value; }
    }
    private bool _useGem;
    [ProtoMember(12, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool useGem {
      get { return _useGem; }
      set { _useGem = value; }
    }
  }
  [ProtoContract]
  public class EnchantItemAns {
    public enum Error {
      SUCCESS = 0,
      FAIL_ENCHANT = 1,
      FAIL_NOT_ENCHANTABLE_ITEM = 2,
      FAIL_MAX_ENCHANT_LEVEL = 3,
      FAIL_NOT_ENOUGH_GEM = 4,
      FAIL_NOT_ENOUGH_BP = 5,
      FAIL_SYSTEM_ERROR = 6,
    }
    private Error _errorCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    private ulong _iid;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public ulong iid {
      get { return _iid; }
      set { _iid = value; }
    }
    private uint _itemType;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemType {
      get { return _itemType; }
      set { _itemType = value; }
    }
    private uint _enchantLevel;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint enchantLevel {
      get { return _enchantLevel; }
      set { _enchantLevel = value; }
    }
    private uint _minVal;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint minVal {
      get { return _minVal; }
      set { _minVal = value; }
    }
    private uint _maxVal;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint maxVal {
      get { return _maxVal; }
      set { _maxVal = value; }
    }
    private bool _useGem;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool useGem {
      get { return _useGem; }
      set { _useGem = value; }
    }
  }
  [ProtoContract]
  public class ComposeItemReq {
    private string _udid;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string udid {
      get { return _udid; }
      set { _udid = value; }
    }
    private uint _charNo;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
    private uint _itemIndex;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemIndex {
      get { return _itemIndex; }
      set { _itemIndex = value; }
    }
    private uint _itemType;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemType {
      get { return _itemType; }
      set { _itemType = value; }
    }
    private bool _useGem;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool useGem {
      get { return _useGem; }
      set { _useGem = value; }
    }
  }
  [ProtoContract]
  public class ComposeItemAns {
    public enum Error {
      SUCCESS = 0,
      FAIL_COMPOSE = 1,
      FAIL_NOT_COMPOSITABLE_ITEM = 2,
      FAIL_NOT_ENOUGH_GEM = 3,
      FAIL_SYSTEM_ERROR = 4,
    }
    private Error _errorCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    private uint _itemIndex;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemIndex {
      get { return _itemIndex; }
      set { _itemIndex = value; }
    }
    private uint _itemType;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemType {
      get { return _itemType; }
      set { _itemType = value; }
    }
    private bool _useGem;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool useGem {
      get { return _useGem; }
      set { _useGem = value; }
    }
  }
  [ProtoContract]
  public class RemoveItemReq {
    public enum Type {
      SELL = 0,
      BREAK = 1,
    }
    private string _udid;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string udid {
      get { return _udid; }
      set { _udid = value; }
    }
    private ulong _iid;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public ulong iid {
      get { return _iid; }
      set { _iid = value; }
    }
    private Type _type;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Type type {
      get { return _type; }
      set { _type = value; }
    }
    private uint _charNo;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
  }
  [ProtoContract]
  public class RemoveItemAns {
    public enum Error {
      None = 0,
      NotExist = 1,
    }
    private RemoveItemReq.Type _type;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public RemoveItemReq.Type type {
      get { return _type; }
      set { _type = value; }
    }
    private Error _errorCode;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    private readonly List<ItemInfo> _items = new List<ItemInfo>();
    [ProtoMember(3, DataFormat = DataFormat.Default)]
    public List<ItemInfo> items {
      get { return _items; }
    }
  }
  [ProtoContract]
  public class OpenGachaReq {
    private uint _charNo;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
    private string _charName;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public string charName {
      get { return _charName; }
      set { _charName = value; }
    }
    private uint _classType;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
    private uint _level;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
    private uint _itemType;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemType {
      get { return _itemType; }
      set { _itemType = value; }
    }
    private uint _stackCount;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint stackCount {
      get { return _stackCount; }
      set { _stackCount = value; }
    }
    private string _localDateTime;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.Default)]
    public string localDateTime {
      get { return _localDateTime; }
      set { _localDateTime = value; }
    }
  }
  [ProtoContract]
  public class OpenGachaAns {
    private readonly List<ItemInfo> _items = new List<ItemInfo>();
    [ProtoMember(1, DataFormat = DataFormat.Default)]
    public List<ItemInfo> items {
      get { return _items; }
    }
  }
  [ProtoContract]
  public class BuySkillReq {
    private uint _charNo;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
    private uint _classType;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
    private uint _skillIndex;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint skillIndex {
      get { return _skillIndex; }
      set { _skillIndex = value; }
    }
    private uint _skillLevel;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint skillLevel {
      get { return _skillLevel; }
      set { _skillLevel = value; }
    }
    private bool _useGem;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool useGem {
      get { return _useGem; }
      set { _useGem = value; }
    }
  }
  [ProtoContract]
  public class BuySkillAns {
    public enum Error {
      SUCCESS = 0,
      FAIL_NOT_ENOUGH_GEM = 1,
      FAIL_NOT_ENOUGH_BP = 2,
      FAIL_SYSTEM_ERROR = 3,
    }
    private Error _errorCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
  }
  [ProtoContract]
  public class BuyTowerKeyAns {
  }
  [ProtoContract]
  public class CheckGiftReq {
    private string _jsonData;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string jsonData {
      get { return _jsonData; }
      set { _jsonData = value; }
    }
  }
  [ProtoContract]
  public class CheckGiftAns {
    private bool _success;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool success {
      get { return _success; }
      set { _success = value; }
    }
    private uint _giftGem;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint giftGem {
      get { return _giftGem; }
      set { _giftGem = value; }
    }
  }
  [ProtoContract]
  public class CheckOpGiftReq {
    private uint _charNo;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
    private uint _classType;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
    private TorchStringTable.LangID _lang;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public TorchStringTable.LangID lang {
      get { return _lang; }
      set { _lang = value; }
    }
    private uint _level;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
    private uint _stage;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint stage {
      get { return _stage; }
      set { _stage = value; }
    }
  }
  [ProtoContract]
  public class OpGiftNoti {
    [ProtoContract]
    public class GiftInfo {
      private uint _giftId;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint giftId {
        get { return _giftId; }
        set { _giftId = value; }
      }
      private string _message;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
      public string message {
        get { return _message; }
        set { _message = value; }
      }
      private uint _itemType;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint itemType {
        get { return _itemType; }
        set { _itemType = value; }
      }
      private uint _stackCount;
      [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint stackCount {
        get { return _stackCount; }
        set { _stackCount = value; }
      }
    }
    private bool _eventTower;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool eventTower {
      get { return _eventTower; }
      set { _eventTower = value; }
    }
    private bool _eventDeathMatch;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool eventDeathMatch {
      get { return _eventDeathMatch; }
      set { _eventDeathMatch = value; }
    }
    private bool _eventBossRaid;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool eventBossRaid {
      get { return _eventBossRaid; }
      set { _eventBossRaid = value; }
    }
    private bool _antiAddiction;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool antiAddiction {
      get { return _antiAddiction; }
      set { _antiAddiction = value; }
    }
    private readonly List<GiftInfo> _gifts = new List<GiftInfo>();
    [ProtoMember(5, DataFormat = DataFormat.Default)]
    public List<GiftInfo> gifts {
      get { return _gifts; }
    }
  }
  [ProtoContract]
  public class OpRecvGiftReq {
    private uint _giftId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint giftId {
      get { return _giftId; }
      set { _giftId = value; }
    }
    private uint _classType;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
    private uint _charNo;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
  }
  [ProtoContract]
  public class OpRecvGiftAns {
    private bool _success;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool success {
      get { return _success; }
      set { _success = value; }
    }
  }
  [ProtoContract]
  public class GetNoticeReq {
    private TorchStringTable.LangID _lang;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public TorchStringTable.LangID lang {
      get { return _lang; }
      set { _lang = value; }
    }
    private obritia.Common.NoticeType _type;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public obritia.Common.NoticeType type {
      get { return _type; }
      set { _type = value; }
    }
  }
  [ProtoContract]
  public class GetNoticeAns {
    private readonly List<string> _notice = new List<string>();
    [ProtoMember(1, DataFormat = DataFormat.Default)]
    public List<string> notice {
      get { return _notice; }
    }
  }
  [ProtoContract]
  public class LogReq {
    private uint _logCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint logCode {
      get { return _logCode; }
      set { _logCode = value; }
    }
    private string _message;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public string message {
      get { return _message; }
      set { _message = value; }
    }
  }
  [ProtoContract]
  public class LoadDataCompleteReq {
    private string _localDateTime;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string localDateTime {
      get { return _localDateTime; }
      set { _localDateTime = value; }
    }
  }
  [ProtoContract]
  public class CreateCharReq {
    private string _charName;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string charName {
      get { return _charName; }
      set { _charName = value; }
    }
    private uint _classType;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
    private TorchStringTable.LangID _langId;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public TorchStringTable.LangID langId {
      get { return _langId; }
      set { _langId = value; }
    }
    private uint _slotNo;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint slotNo {
      get { return _slotNo; }
      set { _slotNo = value; }
    }
    private uint _level;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
    private uint _exp;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint exp {
      get { return _exp; }
      set { _exp = value; }
    }
  }
  [ProtoContract]
  public class CreateCharAns {
    public enum Error {
      Success = 0,
      NickDouble = 1,
      MaxCharCountOver = 2,
      Gem_Is_Not_Enough = 3,
      Slot_Is_Full = 4,
    }
    private Error _errorCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    private uint _charNo;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
  }
  [ProtoContract]
  public class DeleteCharReq {
    private string _charName;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string charName {
      get { return _charName; }
      set { _charName = value; }
    }
    private uint _charNo;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
    private uint _slotNo;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint slotNo {
      get { return _slotNo; }
      set { _slotNo = value; }
    }
  }
  [ProtoContract]
  public class DeleteCharAns {
    public enum Error {
      ERROR_SUCCESS = 0,
      ERROR_WRONG_SELECTED_SLOT = 1,
      ERROR_CHAR_NOT_FOUND = 2,
    }
    private Error _errorCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
  }
  [ProtoContract]
  public class CharSyncData {
    [ProtoContract]
    public class PerOption {
      private uint _index;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint index {
        get { return _index; }
        set { _index = value; }
      }
      private int _val;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int val {
        get { return _val; }
        set { _val = value; }
      }
    }
    [ProtoContract]
    public class PerItemInfo {
      private uint _serial;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint serial {
        get { return _serial; }
        set { _serial = value; }
      }
      private uint _itemType;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint itemType {
        get { return _itemType; }
        set { _itemType = value; }
      }
      private uint _stackCount;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint stackCount {
        get { return _stackCount; }
        set { _stackCount = value; }
      }
      private uint _enchantLevel;
      [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint enchantLevel {
        get { return _enchantLevel; }
        set { _enchantLevel = value; }
      }
      private bool _equiped;
      [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
      public bool equiped {
        get { return _equiped; }
        set { _equiped = value; }
      }
      private uint _minVal;
      [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint minVal {
        get { return _minVal; }
        set { _minVal = value; }
      }
      private uint _maxVal;
      [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint maxVal {
        get { return _maxVal; }
        set { _maxVal = value; }
      }
      private ulong _iid;
      [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public ulong iid {
        get { return _iid; }
        set { _iid = value; }
      }
      private readonly List<PerOption> _options = new List<PerOption>();
      [ProtoMember(9, DataFormat = DataFormat.Default)]
      public List<PerOption> options {
        get { return _options; }
      }
    }
    [ProtoContract]
    public class PerCharData {
      private uint _charNo;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint charNo {
        get { return _charNo; }
        set { _charNo = value; }
      }
      private uint _slotNo;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint slotNo {
        get { return _slotNo; }
        set { _slotNo = value; }
      }
      private string _name;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
      public string name {
        get { return _name; }
        set { _name = value; }
      }
      private uint _classType;
      [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint classType {
        get { return _classType; }
        set { _classType = value; }
      }
      private uint _level;
      [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint level {
        get { return _level; }
        set { _level = value; }
      }
      private uint _exp;
      [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint exp {
        get { return _exp; }
        set { _exp = value; }
      }
      private uint _curStageNo;
      [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint curStageNo {
        get { return _curStageNo; }
        set { _curStageNo = value; }
      }
      private bool _dirtyInven;
      [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.Default)]
      public bool dirtyInven {
        get { return _dirtyInven; }
        set { _dirtyInven = value; }
      }
      private bool _dirtySkill;
      [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.Default)]
      public bool dirtySkill {
        get { return _dirtySkill; }
        set { _dirtySkill = value; }
      }
      private uint _towerLevel;
      [ProtoMember(10, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint towerLevel {
        get { return _towerLevel; }
        set { _towerLevel = value; }
      }
      private uint _invenSize;
      [ProtoMember(11, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint invenSize {
        get { return _invenSize; }
        set { _invenSize = value; }
      }
      private readonly List<PerItemInfo> _items = new List<PerItemInfo>();
      [ProtoMember(12, DataFormat = DataFormat.Default)]
      public List<PerItemInfo> items {
        get { return _items; }
      }
      private readonly List<obritia.Game.JDSaveData_v1.PerSkillInfo> _skills = new List<obritia.Game.JDSaveData_v1.PerSkillInfo>();
      [ProtoMember(13, DataFormat = DataFormat.Default)]
      public List<obritia.Game.JDSaveData_v1.PerSkillInfo> skills {
        get { return _skills; }
      }
    }
    private int _ver;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int ver {
      get { return _ver; }
      set { _ver = value; }
    }
    private uint _gold;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint gold {
      get { return _gold; }
      set { _gold = value; }
    }
    private uint _gem;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint gem {
      get { return _gem; }
      set { _gem = value; }
    }
    private uint _battlePoint;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint battlePoint {
      get { return _battlePoint; }
      set { _battlePoint = value; }
    }
    private readonly List<uint> _existCharNos = new List<uint>();
    [ProtoMember(5, DataFormat = DataFormat.TwosComplement)]
    public List<uint> existCharNos {
      get { return _existCharNos; }
    }
    private uint _curCharNo;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint curCharNo {
      get { return _curCharNo; }
      set { _curCharNo = value; }
    }
    private uint _curPurchaseId;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint curPurchaseId {
      get { return _curPurchaseId; }
      set { _curPurchaseId = value; }
    }
    private uint _curItemSerial;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint curItemSerial {
      get { return _curItemSerial; }
      set { _curItemSerial = value; }
    }
    private uint _lastRunDay;
    [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint lastRunDay {
      get { return _lastRunDay; }
      set { _lastRunDay = value; }
    }
    private PerCharData _curChar;
    [ProtoMember(10, IsRequired = true, DataFormat = DataFormat.Default)]
    public PerCharData curChar {
      get { return _curChar; }
      set { _curChar = value; }
    }
  }
  [ProtoContract]
  public class SaveCharDataReq {
    [ProtoContract]
    public class StageResult {
      private uint _stageNo;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint stageNo {
        get { return _stageNo; }
        set { _stageNo = value; }
      }
      private bool _timeAttack;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
      public bool timeAttack {
        get { return _timeAttack; }
        set { _timeAttack = value; }
      }
      private obritia.Game.JDSaveData_v1.PerStageInfo.Rank _rank;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public obritia.Game.JDSaveData_v1.PerStageInfo.Rank rank {
        get { return _rank; }
        set { _rank = value; }
      }
    }
    private string _id;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _ver;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public string ver {
      get { return _ver; }
      set { _ver = value; }
    }
    private int _dataVer;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int dataVer {
      get { return _dataVer; }
      set { _dataVer = value; }
    }
    private bool _autoSave;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool autoSave {
      get { return _autoSave; }
      set { _autoSave = value; }
    }
    private StageResult _stageResult;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public StageResult stageResult {
      get { return _stageResult; }
      set { _stageResult = value; }
    }
    private CharSyncData _data;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.Default)]
    public CharSyncData data {
      get { return _data; }
      set { _data = value; }
    }
  }
  [ProtoContract]
  public class LoadCharDataReq {
    private string _ver;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string ver {
      get { return _ver; }
      set { _ver = value; }
    }
    private uint _charNo;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
    private int _dataVer;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int dataVer {
      get { return _dataVer; }
      set { _dataVer = value; }
    }
  }
}
