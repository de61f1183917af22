using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Game {
  using ProtoBuf;
  using ProtoBuf.Meta;
  [ProtoContract]
  public class Statistics {
    private uint _goldUseEnchant;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint goldUseEnchant {
      get { return _goldUseEnchant; }
      set { _goldUseEnchant = value; }
    }
    private uint _goldUseComposition;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint goldUseComposition {
      get { return _goldUseComposition; }
      set { _goldUseComposition = value; }
    }
    private uint _normalStageStartCount;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint normalStageStartCount {
      get { return _normalStageStartCount; }
      set { _normalStageStartCount = value; }
    }
    private uint _timeAttackStartCount;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint timeAttackStartCount {
      get { return _timeAttackStartCount; }
      set { _timeAttackStartCount = value; }
    }
    private uint _deathMatchStartCount;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint deathMatchStartCount {
      get { return _deathMatchStartCount; }
      set { _deathMatchStartCount = value; }
    }
    private uint _deathMatchWinCount;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint deathMatchWinCount {
      get { return _deathMatchWinCount; }
      set { _deathMatchWinCount = value; }
    }
    private uint _deathMatchLoseCount;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint deathMatchLoseCount {
      get { return _deathMatchLoseCount; }
      set { _deathMatchLoseCount = value; }
    }
  }
  [ProtoContract]
  public class JDSaveData_v1 {
    [ProtoContract]
    public class PerItemInfo {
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
      private uint _enchantLevel;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint enchantLevel {
        get { return _enchantLevel; }
        set { _enchantLevel = value; }
      }
      private bool _equiped;
      [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
      public bool equiped {
        get { return _equiped; }
        set { _equiped = value; }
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
      private ulong _iid;
      [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public ulong iid {
        get { return _iid; }
        set { _iid = value; }
      }
      private uint _serial;
      [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint serial {
        get { return _serial; }
        set { _serial = value; }
      }
      private readonly List<ItemOption> _options = new List<ItemOption>();
      [ProtoMember(9, DataFormat = DataFormat.Default)]
      public List<ItemOption> options {
        get { return _options; }
      }
      private int _dummy1;
      [ProtoMember(10, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int dummy1 {
        get { return _dummy1; }
        set { _dummy1 = value; }
      }
      private int _dummy2;
      [ProtoMember(11, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int dummy2 {
        get { return _dummy2; }
        set { _dummy2 = value; }
      }
      private int _dummy3;
      [ProtoMember(12, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int dummy3 {
        get { return _dummy3; }
        set { _dummy3 = value; }
      }
      private int _dummy4;
      [ProtoMember(13, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int dummy4 {
        get { return _dummy4; }
        set { _dummy4 = value; }
      }
      private int _dummy5;
      [ProtoMember(14, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int dummy5 {
        get { return _dummy5; }
        set { _dummy5 = value; }
      }
    }
    [ProtoContract]
    public class PerSkillInfo {
      private uint _skillIndex;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint skillIndex {
        get { return _skillIndex; }
        set { _skillIndex = value; }
      }
      private uint _skillLevel;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint skillLevel {
        get { return _skillLevel; }
        set { _skillLevel = value; }
      }
      private bool _equiped;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
      public bool equiped {
        get { return _equiped; }
        set { _equiped = value; }
      }
    }
    [ProtoContract]
    public class PerStageInfo {
      // S/A/B are 3/2/1 (the rank mark picks its tile by 3 - rank); the spellings of "no rank" are 0;
      // INVALID (a failed run) stays below every kept rank.
      public enum Rank {
        INVALID = -1,
        NONE = 0,
        None = NONE,
        e_None = NONE,
        RANK_NONE = NONE,
        NORMAL = NONE,
        B = 1,
        A = 2,
        S = 3,
        E = -3,
        F = -2,
      }
      private uint _stageNo;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint stageNo {
        get { return _stageNo; }
        set { _stageNo = value; }
      }
      private Rank _normalRank;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public Rank normalRank {
        get { return _normalRank; }
        set { _normalRank = value; }
      }
      private Rank _timeAttackRank;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public Rank timeAttackRank {
        get { return _timeAttackRank; }
        set { _timeAttackRank = value; }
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
      private uint _towerBestScore;
      [ProtoMember(11, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint towerBestScore {
        get { return _towerBestScore; }
        set { _towerBestScore = value; }
      }
      private uint _towerRestTryCount;
      [ProtoMember(12, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint towerRestTryCount {
        get { return _towerRestTryCount; }
        set { _towerRestTryCount = value; }
      }
      private uint _invenSize;
      [ProtoMember(13, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint invenSize {
        get { return _invenSize; }
        set { _invenSize = value; }
      }
      private Statistics _statistics;
      [ProtoMember(14, IsRequired = true, DataFormat = DataFormat.Default)]
      public Statistics statistics {
        get { return _statistics; }
        set { _statistics = value; }
      }
      private readonly List<PerItemInfo> _items = new List<PerItemInfo>();
      [ProtoMember(15, DataFormat = DataFormat.Default)]
      public List<PerItemInfo> items {
        get { return _items; }
      }
      private readonly List<PerSkillInfo> _skills = new List<PerSkillInfo>();
      [ProtoMember(16, DataFormat = DataFormat.Default)]
      public List<PerSkillInfo> skills {
        get { return _skills; }
      }
      private readonly List<PerStageInfo> _stages = new List<PerStageInfo>();
      [ProtoMember(17, DataFormat = DataFormat.Default)]
      public List<PerStageInfo> stages {
        get { return _stages; }
      }
      private readonly List<uint> _newItemSerials = new List<uint>();
      [ProtoMember(18, DataFormat = DataFormat.TwosComplement)]
      public List<uint> newItemSerials {
        get { return _newItemSerials; }
      }
      private int _intl;
      [ProtoMember(19, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int intl {
        get { return _intl; }
        set { _intl = value; }
      }
      private int _def;
      [ProtoMember(20, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int def {
        get { return _def; }
        set { _def = value; }
      }
      private int _dummy1;
      [ProtoMember(21, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int dummy1 {
        get { return _dummy1; }
        set { _dummy1 = value; }
      }
      private int _dummy2;
      [ProtoMember(22, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int dummy2 {
        get { return _dummy2; }
        set { _dummy2 = value; }
      }
      private int _dummy3;
      [ProtoMember(23, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int dummy3 {
        get { return _dummy3; }
        set { _dummy3 = value; }
      }
      private int _dummy4;
      [ProtoMember(24, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int dummy4 {
        get { return _dummy4; }
        set { _dummy4 = value; }
      }
      private int _dummy5;
      [ProtoMember(25, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int dummy5 {
        get { return _dummy5; }
        set { _dummy5 = value; }
      }
      private int _dummy6;
      [ProtoMember(26, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int dummy6 {
        get { return _dummy6; }
        set { _dummy6 = value; }
      }
      private int _dummy7;
      [ProtoMember(27, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int dummy7 {
        get { return _dummy7; }
        set { _dummy7 = value; }
      }
      private int _dummy8;
      [ProtoMember(28, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int dummy8 {
        get { return _dummy8; }
        set { _dummy8 = value; }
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
    private uint _curCharNo;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint curCharNo {
      get { return _curCharNo; }
      set { _curCharNo = value; }
    }
    private uint _curPurchaseId;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint curPurchaseId {
      get { return _curPurchaseId; }
      set { _curPurchaseId = value; }
    }
    private uint _curItemSerial;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint curItemSerial {
      get { return _curItemSerial; }
      set { _curItemSerial = value; }
    }
    private uint _lastRunDay;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint lastRunDay {
      get { return _lastRunDay; }
      set { _lastRunDay = value; }
    }
    private bool _recvStarGrade;
    [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool recvStarGrade {
      get { return _recvStarGrade; }
      set { _recvStarGrade = value; }
    }
    private readonly List<PerCharData> _chars = new List<PerCharData>();
    [ProtoMember(10, DataFormat = DataFormat.Default)]
    public List<PerCharData> chars {
      get { return _chars; }
    }
    private readonly List<obritia.Shop.PurchaseInfo> _purchases = new List<obritia.Shop.PurchaseInfo>();
    [ProtoMember(11, DataFormat = DataFormat.Default)]
    public List<obritia.Shop.PurchaseInfo> purchases {
      get { return _purchases; }
    }
    private int _dummy1;
    [ProtoMember(12, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int dummy1 {
      get { return _dummy1; }
      set { _dummy1 = value; }
    }
    private int _dummy2;
    [ProtoMember(13, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int dummy2 {
      get { return _dummy2; }
      set { _dummy2 = value; }
    }
    private int _dummy3;
    [ProtoMember(14, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int dummy3 {
      get { return _dummy3; }
      set { _dummy3 = value; }
    }
    private int _dummy4;
    [ProtoMember(15, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int dummy4 {
      get { return _dummy4; }
      set { _dummy4 = value; }
    }
  }
  [ProtoContract]
  public class SaveCharDataAns {
    public enum Error {
      e_OK = 0,
      e_FAIL = 1,
    }
    private Error _errorCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
  }
  [ProtoContract]
  public class LoadCharDataAns {
    public enum Error {
      noErr = 0,
      noSaveData = 1,
      corrupted = 2,
      versionError = 3,
      noToday = 4,
    }
    private Error _errorCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    private uint _curCharIndex;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint curCharIndex {
      get { return _curCharIndex; }
      set { _curCharIndex = value; }
    }
    private uint _totalCharCount;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint totalCharCount {
      get { return _totalCharCount; }
      set { _totalCharCount = value; }
    }
    private obritia.Shop.CharSyncData _data;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public obritia.Shop.CharSyncData data {
      get { return _data; }
      set { _data = value; }
    }
  }
}
