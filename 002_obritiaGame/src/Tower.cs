using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Game {
  using ProtoBuf;
  using ProtoBuf.Meta;
  [ProtoContract]
  public class TowerInfoReq {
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
    private TorchStringTable.LangID _langId;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public TorchStringTable.LangID langId {
      get { return _langId; }
      set { _langId = value; }
    }
    private uint _level;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
  }
  [ProtoContract]
  public class TowerInfoAns {
  }
  [ProtoContract]
  public class TowerStartReq {
    private uint _startLevel;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint startLevel {
      get { return _startLevel; }
      set { _startLevel = value; }
    }
    private string _charName;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public string charName {
      get { return _charName; }
      set { _charName = value; }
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
    private TorchStringTable.LangID _langId;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public TorchStringTable.LangID langId {
      get { return _langId; }
      set { _langId = value; }
    }
    private bool _useElevator;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool useElevator {
      get { return _useElevator; }
      set { _useElevator = value; }
    }
  }
  [ProtoContract]
  public class TowerStartAns {
    private uint _keyNo;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint keyNo {
      get { return _keyNo; }
      set { _keyNo = value; }
    }
  }
  [ProtoContract]
  public class TowerBuyKeyReq {
    private uint _useGem;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint useGem {
      get { return _useGem; }
      set { _useGem = value; }
    }
  }
  [ProtoContract]
  public class TowerBuyKeyAns {
    public enum Error {
      OK = 0,
      Req = 1,
      NotEnoughGem = 2,
    }
    private Error _errorCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    private uint _resultGem;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint resultGem {
      get { return _resultGem; }
      set { _resultGem = value; }
    }
  }
  [ProtoContract]
  public class TowerResultReq {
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
    private TorchStringTable.LangID _langId;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public TorchStringTable.LangID langId {
      get { return _langId; }
      set { _langId = value; }
    }
    private uint _classType;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
    private uint _point;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint point {
      get { return _point; }
      set { _point = value; }
    }
    private uint _keyNo;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint keyNo {
      get { return _keyNo; }
      set { _keyNo = value; }
    }
  }
  [ProtoContract]
  public class TowerResultAns {
    private uint _eventLevel;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint eventLevel {
      get { return _eventLevel; }
      set { _eventLevel = value; }
    }
  }
  [ProtoContract]
  public class TowerEndNoti {
    [ProtoContract]
    public class BonusInfo {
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
      private ulong _iid;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public ulong iid {
        get { return _iid; }
        set { _iid = value; }
      }
    }
    private readonly List<BonusInfo> _bonus = new List<BonusInfo>();
    [ProtoMember(1, DataFormat = DataFormat.Default)]
    public List<BonusInfo> bonus {
      get { return _bonus; }
    }
  }
}
