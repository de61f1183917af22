using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Game {
  using ProtoBuf;
  using ProtoBuf.Meta;
  [ProtoContract]
  public class BossRaidRecord {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _point;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint point {
      get { return _point; }
      set { _point = value; }
    }
    private uint _paneltyPer;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint paneltyPer {
      get { return _paneltyPer; }
      set { _paneltyPer = value; }
    }
  }
  [ProtoContract]
  public class BossRaidInfoReq {
    private int _dummy;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int dummy {
      get { return _dummy; }
      set { _dummy = value; }
    }
  }
  [ProtoContract]
  public class BossRaidInfoAns {
    [ProtoContract]
    public class ChannelItem {
      [ProtoContract]
      public class RewardInfo {
        private uint _startLevel;
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint startLevel {
          get { return _startLevel; }
          set { _startLevel = value; }
        }
        private uint _endLevel;
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint endLevel {
          get { return _endLevel; }
          set { _endLevel = value; }
        }
        private uint _itemType1;
        [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint itemType1 {
          get { return _itemType1; }
          set { _itemType1 = value; }
        }
        private uint _stackCount1;
        [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint stackCount1 {
          get { return _stackCount1; }
          set { _stackCount1 = value; }
        }
        private uint _itemType2;
        [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint itemType2 {
          get { return _itemType2; }
          set { _itemType2 = value; }
        }
        private uint _stackCount2;
        [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint stackCount2 {
          get { return _stackCount2; }
          set { _stackCount2 = value; }
        }
        private uint _itemType3;
        [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint itemType3 {
          get { return _itemType3; }
          set { _itemType3 = value; }
        }
        private uint _stackCount3;
        [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint stackCount3 {
          get { return _stackCount3; }
          set { _stackCount3 = value; }
        }
        private uint _itemType4_10;
        [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint itemType4_10 {
          get { return _itemType4_10; }
          set { _itemType4_10 = value; }
        }
        private uint _stackCount4_10;
        [ProtoMember(10, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint stackCount4_10 {
          get { return _stackCount4_10; }
          set { _stackCount4_10 = value; }
        }
        private uint _itemType10Per;
        [ProtoMember(11, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint itemType10Per {
          get { return _itemType10Per; }
          set { _itemType10Per = value; }
        }
        private uint _stackCount10Per;
        [ProtoMember(12, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint stackCount10Per {
          get { return _stackCount10Per; }
          set { _stackCount10Per = value; }
        }
        private uint _itemType30Per;
        [ProtoMember(13, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint itemType30Per {
          get { return _itemType30Per; }
          set { _itemType30Per = value; }
        }
        private uint _stackCount30Per;
        [ProtoMember(14, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint stackCount30Per {
          get { return _stackCount30Per; }
          set { _stackCount30Per = value; }
        }
        private uint _itemType50Per;
        [ProtoMember(15, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint itemType50Per {
          get { return _itemType50Per; }
          set { _itemType50Per = value; }
        }
        private uint _stackCount50Per;
        [ProtoMember(16, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint stackCount50Per {
          get { return _stackCount50Per; }
          set { _stackCount50Per = value; }
        }
        private uint _itemType100Per;
        [ProtoMember(17, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint itemType100Per {
          get { return _itemType100Per; }
          set { _itemType100Per = value; }
        }
        private uint _stackCount100Per;
        [ProtoMember(18, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
        public uint stackCount100Per {
          get { return _stackCount100Per; }
          set { _stackCount100Per = value; }
        }
      }
      private uint _stageIndex;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint stageIndex {
        get { return _stageIndex; }
        set { _stageIndex = value; }
      }
      private uint _restBossCount;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint restBossCount {
        get { return _restBossCount; }
        set { _restBossCount = value; }
      }
      private uint _maxBossCount;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint maxBossCount {
        get { return _maxBossCount; }
        set { _maxBossCount = value; }
      }
      private uint _userCount;
      [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint userCount {
        get { return _userCount; }
        set { _userCount = value; }
      }
      private RewardInfo _reward;
      [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
      public RewardInfo reward {
        get { return _reward; }
        set { _reward = value; }
      }
    }
    private float _restTime;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float restTime {
      get { return _restTime; }
      set { _restTime = value; }
    }
    private bool _closed;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool closed {
      get { return _closed; }
      set { _closed = value; }
    }
    private int _restKey;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int restKey {
      get { return _restKey; }
      set { _restKey = value; }
    }
    private readonly List<ChannelItem> _channels = new List<ChannelItem>();
    [ProtoMember(4, DataFormat = DataFormat.Default)]
    public List<ChannelItem> channels {
      get { return _channels; }
    }
  }
  [ProtoContract]
  public class BossRaidBuyKeyReq {
    private uint _count;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint count {
      get { return _count; }
      set { _count = value; }
    }
  }
  [ProtoContract]
  public class BossRaidBuyKeyAns {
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
    private int _restKey;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int restKey {
      get { return _restKey; }
      set { _restKey = value; }
    }
  }
  [ProtoContract]
  public class BossRaidPhaseNoti {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _phaseIndex;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint phaseIndex {
      get { return _phaseIndex; }
      set { _phaseIndex = value; }
    }
  }
  [ProtoContract]
  public class BossRaidEndNoti {
    [ProtoContract]
    public class RewardInfo {
      private uint _objectId;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint objectId {
        get { return _objectId; }
        set { _objectId = value; }
      }
      private uint _bp;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint bp {
        get { return _bp; }
        set { _bp = value; }
      }
      private uint _xp;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint xp {
        get { return _xp; }
        set { _xp = value; }
      }
      private uint _gold;
      [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint gold {
        get { return _gold; }
        set { _gold = value; }
      }
      private uint _point;
      [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint point {
        get { return _point; }
        set { _point = value; }
      }
      private uint _paneltyPer;
      [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint paneltyPer {
        get { return _paneltyPer; }
        set { _paneltyPer = value; }
      }
    }
    private bool _timeout;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool timeout {
      get { return _timeout; }
      set { _timeout = value; }
    }
    private readonly List<RewardInfo> _rewards = new List<RewardInfo>();
    [ProtoMember(2, DataFormat = DataFormat.Default)]
    public List<RewardInfo> rewards {
      get { return _rewards; }
    }
  }
}
