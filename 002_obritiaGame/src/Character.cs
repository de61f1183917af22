/*
 * Defines protobuf-net message contracts for combat traffic: hit requests, damage and HP/MP change
 * notifications, chase and attack notices, skill attach requests and position syncs. Each class
 * only holds data, and its ProtoMember tag numbers fix the wire layout, so sender and receiver
 * must agree on every tag. Members marked IsRequired are written on every serialization, even when
 * they hold zero or false. Optional members with a DefaultValue are skipped when equal to that
 * default, and keep their field initializer when absent on read. Repeated fields are get-only
 * lists that deserialization fills in place, and HitReq and DamageNoti each nest their own
 * per-target record.
 */
using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Game {
  using ProtoBuf;
  using ProtoBuf.Meta;
  [ProtoContract]
  public class HpChangeNoti {
    /// <summary>
    /// The list is readonly and has no setter, so callers add to it rather than replace it. On
    /// read, protobuf-net appends decoded elements to this same instance, so reusing a message
    /// object accumulates entries.
    /// </summary>
    private readonly List<uint> _objectId = new List<uint>();
    [ProtoMember(1, DataFormat = DataFormat.TwosComplement)]
    public List<uint> objectId {
      get { return _objectId; }
    }
    private readonly List<int> _hpDelta = new List<int>();
    /// <summary>
    /// Signed deltas use TwosComplement varints. A positive delta of 30 takes one byte, but a
    /// negative delta such as -30 is written as a ten-byte varint.
    /// </summary>
    [ProtoMember(2, DataFormat = DataFormat.TwosComplement)]
    public List<int> hpDelta {
      get { return _hpDelta; }
    }
    private readonly List<bool> _critical = new List<bool>();
    /// <summary>
    /// Default bool encoding is a one-byte varint. The list is not marked packed, so each element
    /// also carries its own field tag.
    /// </summary>
    [ProtoMember(3, DataFormat = DataFormat.Default)]
    public List<bool> critical {
      get { return _critical; }
    }
    private readonly List<uint> _resultHp = new List<uint>();
    [ProtoMember(4, DataFormat = DataFormat.TwosComplement)]
    public List<uint> resultHp {
      get { return _resultHp; }
    }
  }
  [ProtoContract]
  public class MpChangeNoti {
    private readonly List<uint> _objectId = new List<uint>();
    [ProtoMember(1, DataFormat = DataFormat.TwosComplement)]
    public List<uint> objectId {
      get { return _objectId; }
    }
    private readonly List<int> _mpDelta = new List<int>();
    [ProtoMember(2, DataFormat = DataFormat.TwosComplement)]
    public List<int> mpDelta {
      get { return _mpDelta; }
    }
    private readonly List<uint> _resultMp = new List<uint>();
    [ProtoMember(3, DataFormat = DataFormat.TwosComplement)]
    public List<uint> resultMp {
      get { return _resultMp; }
    }
  }
  [ProtoContract]
  public class ChaseTargetNoti {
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
    private Vector _pos;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector pos {
      get { return _pos; }
      set { _pos = value; }
    }
    private float _rot_y;
    /// <summary>
    /// FixedSize writes the float as four raw bytes, which is the only wire form protobuf offers
    /// for floats.
    /// </summary>
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float rot_y {
      get { return _rot_y; }
      set { _rot_y = value; }
    }
    private float _speed;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float speed {
      get { return _speed; }
      set { _speed = value; }
    }
  }
  [ProtoContract]
  public class AttackTargetNoti {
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
    private uint _skillIndex;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint skillIndex {
      get { return _skillIndex; }
      set { _skillIndex = value; }
    }
    private Vector _pos;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector pos {
      get { return _pos; }
      set { _pos = value; }
    }
    private float _rot_y;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float rot_y {
      get { return _rot_y; }
      set { _rot_y = value; }
    }
    private bool _critical;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool critical {
      get { return _critical; }
      set { _critical = value; }
    }
    private uint _delay;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint delay {
      get { return _delay; }
      set { _delay = value; }
    }
  }
  [ProtoContract]
  public class HitReq {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _skillIndex;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint skillIndex {
      get { return _skillIndex; }
      set { _skillIndex = value; }
    }
    private uint _comboIndex;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint comboIndex {
      get { return _comboIndex; }
      set { _comboIndex = value; }
    }
    private uint _hitDetectIndex;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint hitDetectIndex {
      get { return _hitDetectIndex; }
      set { _hitDetectIndex = value; }
    }
    private Vector _attackerPos;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector attackerPos {
      get { return _attackerPos; }
      set { _attackerPos = value; }
    }
    [ProtoContract]
    public class TargetInfo {
      private uint _objectId;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint objectId {
        get { return _objectId; }
        set { _objectId = value; }
      }
      private float _attackRotation;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.FixedSize)]
      public float attackRotation {
        get { return _attackRotation; }
        set { _attackRotation = value; }
      }
      private bool _critical;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
      public bool critical {
        get { return _critical; }
        set { _critical = value; }
      }
      private Vector _pos;
      [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
      public Vector pos {
        get { return _pos; }
        set { _pos = value; }
      }
      /// <summary>
      /// The initializer matches the DefaultValue attribute, and the two must stay equal. If they
      /// differed, a value equal to the attribute's default would be skipped on write and then read
      /// back as the initializer's value.
      /// </summary>
      private bool _isAirHit = false;
      [ProtoMember(5, IsRequired = false, DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool isAirHit {
        get { return _isAirHit; }
        set { _isAirHit = value; }
      }
      private bool _isLocalGotoHitState = false;
      [ProtoMember(6, IsRequired = false, DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool isLocalGotoHitState {
        get { return _isLocalGotoHitState; }
        set { _isLocalGotoHitState = value; }
      }
      private bool _isLocalPushBack = false;
      [ProtoMember(7, IsRequired = false, DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool isLocalPushBack {
        get { return _isLocalPushBack; }
        set { _isLocalPushBack = value; }
      }
    }
    private readonly List<TargetInfo> _targets = new List<TargetInfo>();
    /// <summary>
    /// Tag 6 here belongs to HitReq and does not clash with tag 6 inside TargetInfo, because tag
    /// numbers are scoped to each contract.
    /// </summary>
    [ProtoMember(6, DataFormat = DataFormat.Default)]
    public List<TargetInfo> targets {
      get { return _targets; }
    }
    /// <summary>
    /// Required, so false is still sent explicitly instead of being inferred from absence.
    /// </summary>
    private bool _noDamage;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool noDamage {
      get { return _noDamage; }
      set { _noDamage = value; }
    }
    /// <summary>
    /// With IsRequired false and a DefaultValue of 0, a ratio of exactly 0 is not written at all.
    /// Any other value, such as 0.5, is sent as four fixed bytes.
    /// </summary>
    private float _chargeRatio = 0F;
    [ProtoMember(8, IsRequired = false, DataFormat = DataFormat.FixedSize)]
    [DefaultValue(default(float))]
    public float chargeRatio {
      get { return _chargeRatio; }
      set { _chargeRatio = value; }
    }
    /// <summary>
    /// Zero doubles as unset: a value of 0 is omitted on write and reads back as 0. An object id of
    /// 0 therefore cannot be told apart from absence.
    /// </summary>
    private uint _ringOutObjId = 0;
    [ProtoMember(9, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint ringOutObjId {
      get { return _ringOutObjId; }
      set { _ringOutObjId = value; }
    }
  }
  [ProtoContract]
  public class DamageNoti {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private Vector _attackPos;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public Vector attackPos {
      get { return _attackPos; }
      set { _attackPos = value; }
    }
    private uint _skillIndex;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint skillIndex {
      get { return _skillIndex; }
      set { _skillIndex = value; }
    }
    private uint _comboIndex;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint comboIndex {
      get { return _comboIndex; }
      set { _comboIndex = value; }
    }
    private uint _hitDetectIndex;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint hitDetectIndex {
      get { return _hitDetectIndex; }
      set { _hitDetectIndex = value; }
    }
    [ProtoContract]
    public class TargetInfo {
      private uint _objectId;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint objectId {
        get { return _objectId; }
        set { _objectId = value; }
      }
      /// <summary>
      /// Uses the same signed TwosComplement encoding as HpChangeNoti.hpDelta, so each negative
      /// delta costs ten bytes on the wire.
      /// </summary>
      private int _hpDelta;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public int hpDelta {
        get { return _hpDelta; }
        set { _hpDelta = value; }
      }
      private bool _critical;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
      public bool critical {
        get { return _critical; }
        set { _critical = value; }
      }
      private bool _dead;
      [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
      public bool dead {
        get { return _dead; }
        set { _dead = value; }
      }
      private Vector _pos;
      [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
      public Vector pos {
        get { return _pos; }
        set { _pos = value; }
      }
      /// <summary>
      /// Both pos and resultPos are required Vector members, so both positions are sent for every
      /// target even when they are equal.
      /// </summary>
      private Vector _resultPos;
      [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.Default)]
      public Vector resultPos {
        get { return _resultPos; }
        set { _resultPos = value; }
      }
      private bool _pushed;
      [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.Default)]
      public bool pushed {
        get { return _pushed; }
        set { _pushed = value; }
      }
      private bool _gotoHitState;
      [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.Default)]
      public bool gotoHitState {
        get { return _gotoHitState; }
        set { _gotoHitState = value; }
      }
      private uint _resultHp;
      [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint resultHp {
        get { return _resultHp; }
        set { _resultHp = value; }
      }
      private uint _elementalType;
      [ProtoMember(10, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint elementalType {
        get { return _elementalType; }
        set { _elementalType = value; }
      }
      /// <summary>
      /// The three elemental fields share one rule: a value of 0 is omitted on write and reads back
      /// as 0, so zero and unset look the same to the receiver.
      /// </summary>
      private uint _elementalDuration10 = 0;
      [ProtoMember(11, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint elementalDuration10 {
        get { return _elementalDuration10; }
        set { _elementalDuration10 = value; }
      }
      private uint _elementalInterval10 = 0;
      [ProtoMember(12, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint elementalInterval10 {
        get { return _elementalInterval10; }
        set { _elementalInterval10 = value; }
      }
      private uint _elementalValue100 = 0;
      [ProtoMember(13, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint elementalValue100 {
        get { return _elementalValue100; }
        set { _elementalValue100 = value; }
      }
      private uint _ringOutObjId = 0;
      [ProtoMember(14, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint ringOutObjId {
        get { return _ringOutObjId; }
        set { _ringOutObjId = value; }
      }
      private bool _isAirHit = false;
      [ProtoMember(15, IsRequired = false, DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool isAirHit {
        get { return _isAirHit; }
        set { _isAirHit = value; }
      }
    }
    /// <summary>
    /// Repeated and not packed; an empty list writes nothing and reads back as an empty list, never
    /// null.
    /// </summary>
    private readonly List<TargetInfo> _targets = new List<TargetInfo>();
    [ProtoMember(6, DataFormat = DataFormat.Default)]
    public List<TargetInfo> targets {
      get { return _targets; }
    }
    /// <summary>
    /// Omitted when 0, so the message carries no extra bytes when no points are sent.
    /// </summary>
    private uint _bossRaidPoint = 0;
    [ProtoMember(7, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint bossRaidPoint {
      get { return _bossRaidPoint; }
      set { _bossRaidPoint = value; }
    }
  }
  [ProtoContract]
  public class SkillAttachReq {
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
    private uint _skillIndex;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint skillIndex {
      get { return _skillIndex; }
      set { _skillIndex = value; }
    }
  }
  [ProtoContract]
  public class SyncPosNoti {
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
    private bool _actionEnded = false;
    [ProtoMember(4, IsRequired = false, DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool actionEnded {
      get { return _actionEnded; }
      set { _actionEnded = value; }
    }
  }
}
