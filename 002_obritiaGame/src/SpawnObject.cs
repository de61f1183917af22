/*
 * Defines protobuf-net message contracts for the object lifecycle: spawning a batch of objects,
 * destroying or regenerating one by id, and a request and answer pair for using an object.
 * SpawnObjectNoti wraps a list of SpawnObjectInfo records. Each record carries a required type, id
 * and position, plus optional state fields that are dropped from the stream when they equal their
 * DefaultValue. UseObjectAns has the same two id fields as UseObjectReq, plus an error code taken
 * from its nested Error enum.
 */
using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Game {
  using ProtoBuf;
  using ProtoBuf.Meta;
  [ProtoContract]
  public class SpawnObjectInfo {
    private uint _objectType;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectType {
      get { return _objectType; }
      set { _objectType = value; }
    }
    private uint _objectId;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private Vector _pos;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector pos {
      get { return _pos; }
      set { _pos = value; }
    }
    private float _rot_y = 0F;
    [ProtoMember(4, IsRequired = false, DataFormat = DataFormat.FixedSize)]
    [DefaultValue(default(float))]
    public float rot_y {
      get { return _rot_y; }
      set { _rot_y = value; }
    }
    /// <summary>
    /// Unlike the other optional members, this default is e_Spawning rather than zero. The
    /// initializer and DefaultValue must stay equal; otherwise a state equal to the attribute's
    /// value would be skipped on write and read back as the initializer's state.
    /// </summary>
    private AIState _aiState = AIState.e_Spawning;
    [DefaultValue(AIState.e_Spawning)]
    [ProtoMember(5, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
    public AIState aiState {
      get { return _aiState; }
      set { _aiState = value; }
    }
    private uint _targetObjectId = 0;
    [ProtoMember(6, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint targetObjectId {
      get { return _targetObjectId; }
      set { _targetObjectId = value; }
    }
    /// <summary>
    /// An hp of 0 is not sent and reads back as 0, exactly like a message that never set it. The
    /// same holds for mp, maxHp and maxMp.
    /// </summary>
    private uint _hp = 0;
    [ProtoMember(7, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint hp {
      get { return _hp; }
      set { _hp = value; }
    }
    private uint _mp = 0;
    [ProtoMember(8, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint mp {
      get { return _mp; }
      set { _mp = value; }
    }
    private uint _skillIndex = 0;
    [ProtoMember(9, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint skillIndex {
      get { return _skillIndex; }
      set { _skillIndex = value; }
    }
    private bool _bgObjectUsed = false;
    [ProtoMember(10, IsRequired = false, DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool bgObjectUsed {
      get { return _bgObjectUsed; }
      set { _bgObjectUsed = value; }
    }
    /// <summary>
    /// Null by default and omitted while null. When set, it is written as a nested message whose
    /// three floats are all required.
    /// </summary>
    private DefenceModeContext _defenceModeContext = null;
    [ProtoMember(11, IsRequired = false, DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public DefenceModeContext defenceModeContext {
      get { return _defenceModeContext; }
      set { _defenceModeContext = value; }
    }
    private uint _level = 0;
    [ProtoMember(12, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
    private float _speed = 0F;
    [ProtoMember(13, IsRequired = false, DataFormat = DataFormat.FixedSize)]
    [DefaultValue(default(float))]
    public float speed {
      get { return _speed; }
      set { _speed = value; }
    }
    private uint _phaseIndex = 0;
    [ProtoMember(14, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint phaseIndex {
      get { return _phaseIndex; }
      set { _phaseIndex = value; }
    }
    private uint _maxHp = 0;
    [ProtoMember(15, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint maxHp {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    private uint _maxMp = 0;
    [ProtoMember(16, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint maxMp {
      get { return _maxMp; }
      set { _maxMp = value; }
    }
    /// <summary>
    /// Vector is a reference type here, since null is assigned to it. A null spawnerPos sends
    /// nothing, and it reads back as null.
    /// </summary>
    private Vector _spawnerPos = null;
    [ProtoMember(17, IsRequired = false, DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public Vector spawnerPos {
      get { return _spawnerPos; }
      set { _spawnerPos = value; }
    }
    private uint _bgObjState = 0;
    [ProtoMember(18, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint bgObjState {
      get { return _bgObjState; }
      set { _bgObjState = value; }
    }
    [ProtoContract]
    public class DefenceModeContext {
      private float _probInCalm;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.FixedSize)]
      public float probInCalm {
        get { return _probInCalm; }
        set { _probInCalm = value; }
      }
      private float _probInUpset;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.FixedSize)]
      public float probInUpset {
        get { return _probInUpset; }
        set { _probInUpset = value; }
      }
      private float _upsetDuration;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.FixedSize)]
      public float upsetDuration {
        get { return _upsetDuration; }
        set { _upsetDuration = value; }
      }
    }
  }
  [ProtoContract]
  public class SpawnObjectNoti {
    /// <summary>
    /// The list is get-only and filled in place on read. An empty list writes nothing and
    /// deserializes back to an empty, non-null list.
    /// </summary>
    private readonly List<SpawnObjectInfo> _objects = new List<SpawnObjectInfo>();
    [ProtoMember(1, DataFormat = DataFormat.Default)]
    public List<SpawnObjectInfo> objects {
      get { return _objects; }
    }
    private uint _usn = 0;
    [ProtoMember(2, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint usn {
      get { return _usn; }
      set { _usn = value; }
    }
  }
  [ProtoContract]
  public class DestroyObjectNoti {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
  }
  [ProtoContract]
  public class UseObjectReq {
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
    private uint _actionIndex = 0;
    [ProtoMember(3, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint actionIndex {
      get { return _actionIndex; }
      set { _actionIndex = value; }
    }
  }
  [ProtoContract]
  public class UseObjectAns {
    /// <summary>
    /// Encoded as a TwosComplement varint through errorCode. E_OK is 0, but because errorCode is
    /// required, success is still written explicitly.
    /// </summary>
    public enum Error {
      E_OK = 0,
      E_FAIL = 1,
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
  }
  [ProtoContract]
  public class RegenObjectNoti {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
  }
}
