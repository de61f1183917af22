using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Game {
  using ProtoBuf;
  using ProtoBuf.Meta;
  // The scripts name each mode several ways; the names of one mode share its value.
  // The stage table gives the single-play modes as numbers (0 normal, 1 time attack).
  public enum RoomType {
    ROOMTYPE_SINGLE_NORMAL = 0,
    NORMAL = ROOMTYPE_SINGLE_NORMAL,
    ROOMTYPE_SINGLE_TIME_ATTACK = 1,
    TIME_ATTACK = ROOMTYPE_SINGLE_TIME_ATTACK,
    ROOMTYPE_MULTI_TIME_ATETACK = 2,
    ROOMTYPE_PVP = 3,
    PVP = ROOMTYPE_PVP,
    PVP_01Vs01 = ROOMTYPE_PVP,
    DEATH_MATCH = ROOMTYPE_PVP,
    DeathMath = ROOMTYPE_PVP,
    ROOMTYPE_BOSSRAID = 4,
    BOSS_RAID = ROOMTYPE_BOSSRAID,
    BossRaid = ROOMTYPE_BOSSRAID,
    BossMode = ROOMTYPE_BOSSRAID,
    ROOMTYPE_UNLIMITED_TOWER = 5,
    UNLIMIT_TOWER = ROOMTYPE_UNLIMITED_TOWER,
    UnlimitedTower = ROOMTYPE_UNLIMITED_TOWER,
    Tower = ROOMTYPE_UNLIMITED_TOWER,
  }
  public enum RoomState {
    WAIT = 0,
    PLAYING = 1,
  }
  // Numbered like TorchMobAIController.AIState, which it is cast to.
  public enum AIState {
    e_Spawning = 0,
    CHASING = 2,
    ATTACKING = 3,
  }
  [ProtoContract]
  public class Vector {
    private int _x;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int x {
      get { return _x; }
      set { _x = value; }
    }
    private int _z;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int z {
      get { return _z; }
      set { _z = value; }
    }
  }
  [ProtoContract]
  public class MoveCommand {
    private Vector _curPos;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector curPos {
      get { return _curPos; }
      set { _curPos = value; }
    }
    private Vector _destPos;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector destPos {
      get { return _destPos; }
      set { _destPos = value; }
    }
    private float _rot_y;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float rot_y {
      get { return _rot_y; }
      set { _rot_y = value; }
    }
  }
  [ProtoContract]
  public class ItemOption {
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
    private bool _locked;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool locked {
      get { return _locked; }
      set { _locked = value; }
    }
    private uint _questId;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint questId {
      get { return _questId; }
      set { _questId = value; }
    }
    private uint _questCount;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint questCount {
      get { return _questCount; }
      set { _questCount = value; }
    }
  }
  [ProtoContract]
  public class ItemInstance {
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
    private uint _minVal;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint minVal {
      get { return _minVal; }
      set { _minVal = value; }
    }
    private uint _maxVal;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint maxVal {
      get { return _maxVal; }
      set { _maxVal = value; }
    }
    private readonly List<ItemOption> _options = new List<ItemOption>();
    [ProtoMember(6, DataFormat = DataFormat.Default)]
    public List<ItemOption> options {
      get { return _options; }
    }
  }
  [ProtoContract]
  public class EquipedItemInfo {
    private bool _equiped;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool equiped {
      get { return _equiped; }
      set { _equiped = value; }
    }
    private ItemInstance _info;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public ItemInstance info {
      get { return _info; }
      set { _info = value; }
    }
    private ulong _iid;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public ulong iid {
      get { return _iid; }
      set { _iid = value; }
    }
  }
  [ProtoContract]
  public class EquipedSkillInfo {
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
  }
  [ProtoContract]
  public class CharacterSimpleInfo {
    private uint _usn;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint usn {
      get { return _usn; }
      set { _usn = value; }
    }
    private string _name;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private TorchStringTable.LangID _langId;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public TorchStringTable.LangID langId {
      get { return _langId; }
      set { _langId = value; }
    }
    private uint _objectType;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectType {
      get { return _objectType; }
      set { _objectType = value; }
    }
    private uint _level;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
    private ulong _exp;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public ulong exp {
      get { return _exp; }
      set { _exp = value; }
    }
    private uint _charNo;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint charNo {
      get { return _charNo; }
      set { _charNo = value; }
    }
    private string _udid;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.Default)]
    public string udid {
      get { return _udid; }
      set { _udid = value; }
    }
  }
  [ProtoContract]
  public class CharacterInstanceInfo {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _curHp;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint curHp {
      get { return _curHp; }
      set { _curHp = value; }
    }
    private uint _curMp;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint curMp {
      get { return _curMp; }
      set { _curMp = value; }
    }
    private MoveCommand _move;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public MoveCommand move {
      get { return _move; }
      set { _move = value; }
    }
  }
  [ProtoContract]
  public class CharacterTotalInfo {
    private CharacterSimpleInfo _simpleInfo;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public CharacterSimpleInfo simpleInfo {
      get { return _simpleInfo; }
      set { _simpleInfo = value; }
    }
    private CharacterInstanceInfo _instanceInfo;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public CharacterInstanceInfo instanceInfo {
      get { return _instanceInfo; }
      set { _instanceInfo = value; }
    }
    private readonly List<EquipedItemInfo> _items = new List<EquipedItemInfo>();
    [ProtoMember(3, DataFormat = DataFormat.Default)]
    public List<EquipedItemInfo> items {
      get { return _items; }
    }
    private readonly List<EquipedSkillInfo> _skills = new List<EquipedSkillInfo>();
    [ProtoMember(4, DataFormat = DataFormat.Default)]
    public List<EquipedSkillInfo> skills {
      get { return _skills; }
    }
    private bool _redTeam;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool redTeam {
      get { return _redTeam; }
      set { _redTeam = value; }
    }
    private bool _ready;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool ready {
      get { return _ready; }
      set { _ready = value; }
    }
  }
  [ProtoContract]
  public class KeepAliveReq {
    private uint _usn;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint usn {
      get { return _usn; }
      set { _usn = value; }
    }
  }
}
