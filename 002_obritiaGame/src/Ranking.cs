using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Game {
  using ProtoBuf;
  using ProtoBuf.Meta;
  [ProtoContract]
  public class RankInfo {
    private string _name;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private uint _rank;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint rank {
      get { return _rank; }
      set { _rank = value; }
    }
    private uint _point;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint point {
      get { return _point; }
      set { _point = value; }
    }
  }
  [ProtoContract]
  public class RankRangeReq {
    private uint _rankTable;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint rankTable {
      get { return _rankTable; }
      set { _rankTable = value; }
    }
    private uint _startRank;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint startRank {
      get { return _startRank; }
      set { _startRank = value; }
    }
    private uint _endRank;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint endRank {
      get { return _endRank; }
      set { _endRank = value; }
    }
    private uint _charNo;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
    private string _charName;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public string charName {
      get { return _charName; }
      set { _charName = value; }
    }
    private TorchStringTable.LangID _langId;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public TorchStringTable.LangID langId {
      get { return _langId; }
      set { _langId = value; }
    }
    private uint _classType;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
    private bool _reqMyRank;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool reqMyRank {
      get { return _reqMyRank; }
      set { _reqMyRank = value; }
    }
    private bool _reqRewardLater;
    [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool reqRewardLater {
      get { return _reqRewardLater; }
      set { _reqRewardLater = value; }
    }
  }
  [ProtoContract]
  public class RankRangeAns {
    [ProtoContract]
    public class RankReward {
      private uint _lastRank;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint lastRank {
        get { return _lastRank; }
        set { _lastRank = value; }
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
      private uint _rewardBp;
      [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint rewardBp {
        get { return _rewardBp; }
        set { _rewardBp = value; }
      }
      private uint _rewardGem;
      [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint rewardGem {
        get { return _rewardGem; }
        set { _rewardGem = value; }
      }
    }
    private bool _success;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool success {
      get { return _success; }
      set { _success = value; }
    }
    private bool _rewardExist;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool rewardExist {
      get { return _rewardExist; }
      set { _rewardExist = value; }
    }
    private RankReward _reward;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public RankReward reward {
      get { return _reward; }
      set { _reward = value; }
    }
    private bool _reqMyRank;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool reqMyRank {
      get { return _reqMyRank; }
      set { _reqMyRank = value; }
    }
    private RankInfo _myRank;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public RankInfo myRank {
      get { return _myRank; }
      set { _myRank = value; }
    }
    private uint _totalCount;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint totalCount {
      get { return _totalCount; }
      set { _totalCount = value; }
    }
    private readonly List<RankInfo> _infos = new List<RankInfo>();
    [ProtoMember(7, DataFormat = DataFormat.Default)]
    public List<RankInfo> infos {
      get { return _infos; }
    }
  }
  [ProtoContract]
  public class RankRewardReq {
    private uint _rankTable;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint rankTable {
      get { return _rankTable; }
      set { _rankTable = value; }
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
    private TorchStringTable.LangID _langId;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public TorchStringTable.LangID langId {
      get { return _langId; }
      set { _langId = value; }
    }
    private uint _classType;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
  }
  [ProtoContract]
  public class RankRewardAns {
    public enum Error {
      e_notError = 0,
      None = e_notError,
      e_rewardAlready = 1,
      WRONG_RANK_GET_WEEK = e_rewardAlready,
      e_notExist = 2,
      WRONG_RANK_RANGE = e_notExist,
    }
    private Error _errorCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
  }
  [ProtoContract]
  public class RankListReq {
    [ProtoContract]
    public class Item {
      private string _name;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
      public string name {
        get { return _name; }
        set { _name = value; }
      }
      private uint _rankTable;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint rankTable {
        get { return _rankTable; }
        set { _rankTable = value; }
      }
    }
    private readonly List<Item> _items = new List<Item>();
    [ProtoMember(1, DataFormat = DataFormat.Default)]
    public List<Item> items {
      get { return _items; }
    }
  }
  [ProtoContract]
  public class RankListAns {
  }
}
