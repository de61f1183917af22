using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Game {
  using ProtoBuf;
  using ProtoBuf.Meta;
  [ProtoContract]
  public class LoadSceneCompleteReq {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
  }
  [ProtoContract]
  public class LoadSceneCompleteAns {
    [ProtoContract]
    public class UsingItemInfo {
      private uint _objectId;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint objectId {
        get { return _objectId; }
        set { _objectId = value; }
      }
      private uint _itemType;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint itemType {
        get { return _itemType; }
        set { _itemType = value; }
      }
      private float _restTime;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.FixedSize)]
      public float restTime {
        get { return _restTime; }
        set { _restTime = value; }
      }
    }
    private readonly List<CharacterInstanceInfo> _infos = new List<CharacterInstanceInfo>();
    [ProtoMember(1, DataFormat = DataFormat.Default)]
    public List<CharacterInstanceInfo> infos {
      get { return _infos; }
    }
    private readonly List<UsingItemInfo> _usingItemInfos = new List<UsingItemInfo>();
    [ProtoMember(2, DataFormat = DataFormat.Default)]
    public List<UsingItemInfo> usingItemInfos {
      get { return _usingItemInfos; }
    }
  }
  [ProtoContract]
  public class LoadSceneCompleteNoti {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private CharacterInstanceInfo _info;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public CharacterInstanceInfo info {
      get { return _info; }
      set { _info = value; }
    }
  }
  [ProtoContract]
  public class MoveReq2 {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private Vector _curPos;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector curPos {
      get { return _curPos; }
      set { _curPos = value; }
    }
    private Vector _destPos;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector destPos {
      get { return _destPos; }
      set { _destPos = value; }
    }
  }
  [ProtoContract]
  public class MoveNoti {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private Vector _destPos;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector destPos {
      get { return _destPos; }
      set { _destPos = value; }
    }
  }
  [ProtoContract]
  public class SkillReq {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private Vector _pos;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector pos {
      get { return _pos; }
      set { _pos = value; }
    }
    private Vector _skillTargetPos;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector skillTargetPos {
      get { return _skillTargetPos; }
      set { _skillTargetPos = value; }
    }
    private float _rot_y;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float rot_y {
      get { return _rot_y; }
      set { _rot_y = value; }
    }
    private int _skillIndex;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int skillIndex {
      get { return _skillIndex; }
      set { _skillIndex = value; }
    }
    private uint _comboIndex;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint comboIndex {
      get { return _comboIndex; }
      set { _comboIndex = value; }
    }
    private uint _targetObjectId;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint targetObjectId {
      get { return _targetObjectId; }
      set { _targetObjectId = value; }
    }
    private float _chargeRatio;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float chargeRatio {
      get { return _chargeRatio; }
      set { _chargeRatio = value; }
    }
  }
  [ProtoContract]
  public class SkillReq2 {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private Vector _pos;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector pos {
      get { return _pos; }
      set { _pos = value; }
    }
    private Vector _skillTargetPos;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector skillTargetPos {
      get { return _skillTargetPos; }
      set { _skillTargetPos = value; }
    }
    private float _rot_y;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float rot_y {
      get { return _rot_y; }
      set { _rot_y = value; }
    }
    private int _skillIndex;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int skillIndex {
      get { return _skillIndex; }
      set { _skillIndex = value; }
    }
    private uint _comboIndex;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint comboIndex {
      get { return _comboIndex; }
      set { _comboIndex = value; }
    }
    private uint _targetObjectId;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint targetObjectId {
      get { return _targetObjectId; }
      set { _targetObjectId = value; }
    }
    private float _chargeRatio;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float chargeRatio {
      get { return _chargeRatio; }
      set { _chargeRatio = value; }
    }
  }
  [ProtoContract]
  public class SkillEndReq {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private Vector _pos;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector pos {
      get { return _pos; }
      set { _pos = value; }
    }
    private float _rot_y;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float rot_y {
      get { return _rot_y; }
      set { _rot_y = value; }
    }
    private uint _skillIndex;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint skillIndex {
      get { return _skillIndex; }
      set { _skillIndex = value; }
    }
  }
  [ProtoContract]
  public class SkillEndReq2 {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private Vector _pos;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector pos {
      get { return _pos; }
      set { _pos = value; }
    }
    private float _rot_y;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float rot_y {
      get { return _rot_y; }
      set { _rot_y = value; }
    }
    private uint _skillIndex;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint skillIndex {
      get { return _skillIndex; }
      set { _skillIndex = value; }
    }
  }
  [ProtoContract]
  public class SyncPosRotReq2 {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private Vector _pos;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector pos {
      get { return _pos; }
      set { _pos = value; }
    }
    private float _rot_y;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float rot_y {
      get { return _rot_y; }
      set { _rot_y = value; }
    }
    private bool _actionEnded;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool actionEnded {
      get { return _actionEnded; }
      set { _actionEnded = value; }
    }
  }
  [ProtoContract]
  public class DropItemNoti {
    [ProtoContract]
    public class DropItemInfo {
      private uint _objectId;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint objectId {
        get { return _objectId; }
        set { _objectId = value; }
      }
      private uint _itemId;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint itemId {
        get { return _itemId; }
        set { _itemId = value; }
      }
      private ItemInstance _info;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
      public ItemInstance info {
        get { return _info; }
        set { _info = value; }
      }
      private bool _publicItem;
      [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
      public bool publicItem {
        get { return _publicItem; }
        set { _publicItem = value; }
      }
      private Vector _pos;
      [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
      public Vector pos {
        get { return _pos; }
        set { _pos = value; }
      }
    }
    private readonly List<DropItemInfo> _items = new List<DropItemInfo>();
    [ProtoMember(1, DataFormat = DataFormat.Default)]
    public List<DropItemInfo> items {
      get { return _items; }
    }
  }
  [ProtoContract]
  public class PickUpItemReq {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _itemId;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemId {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private uint _itemType;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemType {
      get { return _itemType; }
      set { _itemType = value; }
    }
    private string _localDateTime;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public string localDateTime {
      get { return _localDateTime; }
      set { _localDateTime = value; }
    }
  }
  [ProtoContract]
  public class PickUpItemAns {
    private bool _success;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool success {
      get { return _success; }
      set { _success = value; }
    }
    private uint _objectId;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _itemId;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemId {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private uint _itemType;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemType {
      get { return _itemType; }
      set { _itemType = value; }
    }
    private ulong _iid;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public ulong iid {
      get { return _iid; }
      set { _iid = value; }
    }
  }
  [ProtoContract]
  public class UseItemReq {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _targetObjectId;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint targetObjectId {
      get { return _targetObjectId; }
      set { _targetObjectId = value; }
    }
    private uint _itemCategory;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemCategory {
      get { return _itemCategory; }
      set { _itemCategory = value; }
    }
    private uint _itemType;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemType {
      get { return _itemType; }
      set { _itemType = value; }
    }
    private uint _count;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint count {
      get { return _count; }
      set { _count = value; }
    }
  }
  [ProtoContract]
  public class UseItemAns {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _itemType;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint itemType {
      get { return _itemType; }
      set { _itemType = value; }
    }
    private uint _restCount;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint restCount {
      get { return _restCount; }
      set { _restCount = value; }
    }
  }
  [ProtoContract]
  public class TriggerNoti {
    private string _triggerName;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string triggerName {
      get { return _triggerName; }
      set { _triggerName = value; }
    }
  }
  [ProtoContract]
  public class RageReq {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private bool _apply;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool apply {
      get { return _apply; }
      set { _apply = value; }
    }
  }
  [ProtoContract]
  public class LevelUpReq {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _level;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
  }
  [ProtoContract]
  public class TestAllKillReq {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
  }
  [ProtoContract]
  public class ResurrectReq {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _targetObjectId;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint targetObjectId {
      get { return _targetObjectId; }
      set { _targetObjectId = value; }
    }
    private RoomType _gameType;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public RoomType gameType {
      get { return _gameType; }
      set { _gameType = value; }
    }
  }
  [ProtoContract]
  public class ResurrectNoti {
    public enum Error {
      eNONE = 0,
      NOERROR = eNONE,
      eNO_GEM = 1,
      NOT_ENOUGH_GEM = eNO_GEM,
    }
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _targetObjectId;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint targetObjectId {
      get { return _targetObjectId; }
      set { _targetObjectId = value; }
    }
    private Error _errorCode;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    private uint _resultGem;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint resultGem {
      get { return _resultGem; }
      set { _resultGem = value; }
    }
    private uint _resultHp;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint resultHp {
      get { return _resultHp; }
      set { _resultHp = value; }
    }
    private uint _resultMp;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint resultMp {
      get { return _resultMp; }
      set { _resultMp = value; }
    }
    private Vector _pos;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector pos {
      get { return _pos; }
      set { _pos = value; }
    }
    private float _rot_y;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float rot_y {
      get { return _rot_y; }
      set { _rot_y = value; }
    }
  }
  [ProtoContract]
  public class ObjectStateChangeNoti {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _stateType;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint stateType {
      get { return _stateType; }
      set { _stateType = value; }
    }
    private uint _onOff;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint onOff {
      get { return _onOff; }
      set { _onOff = value; }
    }
  }
  [ProtoContract]
  public class TimeSyncNoti {
    private float _restTime;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float restTime {
      get { return _restTime; }
      set { _restTime = value; }
    }
  }
  [ProtoContract]
  public class TimeAttackStartNoti {
  }
  [ProtoContract]
  public class TimeAttackEndNoti {
  }
}
