using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Game {
  using ProtoBuf;
  using ProtoBuf.Meta;
  [ProtoContract]
  public class DeathMatchRecord {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _kill;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint kill {
      get { return _kill; }
      set { _kill = value; }
    }
    private uint _death;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint death {
      get { return _death; }
      set { _death = value; }
    }
  }
  [ProtoContract]
  public class DeathMatchInfoReq {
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
  public class DeathMatchInfoAns {
  }
  [ProtoContract]
  public class DeathMatchInfoNoti {
    [ProtoContract]
    public class PerUserInfo {
      private uint _objectId;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint objectId {
        get { return _objectId; }
        set { _objectId = value; }
      }
      private uint _killCount;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint killCount {
        get { return _killCount; }
        set { _killCount = value; }
      }
      private uint _deathCount;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint deathCount {
        get { return _deathCount; }
        set { _deathCount = value; }
      }
      private uint _assistCount;
      [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint assistCount {
        get { return _assistCount; }
        set { _assistCount = value; }
      }
      private uint _point;
      [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint point {
        get { return _point; }
        set { _point = value; }
      }
      private uint _curStreakCount;
      [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint curStreakCount {
        get { return _curStreakCount; }
        set { _curStreakCount = value; }
      }
      private uint _maxStreakCount;
      [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint maxStreakCount {
        get { return _maxStreakCount; }
        set { _maxStreakCount = value; }
      }
      private uint _revengeCount;
      [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint revengeCount {
        get { return _revengeCount; }
        set { _revengeCount = value; }
      }
      private uint _lastKillMeObjectId;
      [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint lastKillMeObjectId {
        get { return _lastKillMeObjectId; }
        set { _lastKillMeObjectId = value; }
      }
    }
    [ProtoContract]
    public class PerTeamInfo {
      private uint _point;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint point {
        get { return _point; }
        set { _point = value; }
      }
      private readonly List<PerUserInfo> _userInfos = new List<PerUserInfo>();
      [ProtoMember(2, DataFormat = DataFormat.Default)]
      public List<PerUserInfo> userInfos {
        get { return _userInfos; }
      }
    }
    private PerTeamInfo _redTeam;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public PerTeamInfo redTeam {
      get { return _redTeam; }
      set { _redTeam = value; }
    }
    private PerTeamInfo _blueTeam;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public PerTeamInfo blueTeam {
      get { return _blueTeam; }
      set { _blueTeam = value; }
    }
    private uint _goalPoint;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint goalPoint {
      get { return _goalPoint; }
      set { _goalPoint = value; }
    }
    private float _restTime;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float restTime {
      get { return _restTime; }
      set { _restTime = value; }
    }
  }
  [ProtoContract]
  public class DeathMatchKillNoti {
    private DeathMatchInfoNoti.PerUserInfo _attacker;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public DeathMatchInfoNoti.PerUserInfo attacker {
      get { return _attacker; }
      set { _attacker = value; }
    }
    private DeathMatchInfoNoti.PerUserInfo _victim;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public DeathMatchInfoNoti.PerUserInfo victim {
      get { return _victim; }
      set { _victim = value; }
    }
    private readonly List<DeathMatchInfoNoti.PerUserInfo> _assisters = new List<DeathMatchInfoNoti.PerUserInfo>();
    [ProtoMember(3, DataFormat = DataFormat.Default)]
    public List<DeathMatchInfoNoti.PerUserInfo> assisters {
      get { return _assisters; }
    }
    private bool _redTeamAttack;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool redTeamAttack {
      get { return _redTeamAttack; }
      set { _redTeamAttack = value; }
    }
    private bool _ringOut;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool ringOut {
      get { return _ringOut; }
      set { _ringOut = value; }
    }
    private uint _redTeamPoint;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint redTeamPoint {
      get { return _redTeamPoint; }
      set { _redTeamPoint = value; }
    }
    private uint _blueTeamPoint;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint blueTeamPoint {
      get { return _blueTeamPoint; }
      set { _blueTeamPoint = value; }
    }
    private float _restTime;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.FixedSize)]
    public float restTime {
      get { return _restTime; }
      set { _restTime = value; }
    }
  }
  [ProtoContract]
  public class DeathMatchEndNoti {
    public enum Winner {
      e_NoGame = 0,
      e_RedTeam = 1,
      RED_TEAM_WIN = e_RedTeam,
      e_BlueTeam = 2,
      BLUE_TEAM_WIN = e_BlueTeam,
      e_Draw = 3,
      DRAW = e_Draw,
    }
    public enum EndType {
      e_Timeout = 0,
      e_GoalScore = 1,
    }
    [ProtoContract]
    public class BonusInfo {
      private uint _objectId;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint objectId {
        get { return _objectId; }
        set { _objectId = value; }
      }
      private uint _bonusBp;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint bonusBp {
        get { return _bonusBp; }
        set { _bonusBp = value; }
      }
    }
    private Winner _winner;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Winner winner {
      get { return _winner; }
      set { _winner = value; }
    }
    private EndType _endType;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public EndType endType {
      get { return _endType; }
      set { _endType = value; }
    }
    private uint _redBp;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint redBp {
      get { return _redBp; }
      set { _redBp = value; }
    }
    private uint _blueBp;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint blueBp {
      get { return _blueBp; }
      set { _blueBp = value; }
    }
    private readonly List<BonusInfo> _bonusInfos = new List<BonusInfo>();
    [ProtoMember(5, DataFormat = DataFormat.Default)]
    public List<BonusInfo> bonusInfos {
      get { return _bonusInfos; }
    }
    private readonly List<DeathMatchRecord> _deathMatchRecs = new List<DeathMatchRecord>();
    [ProtoMember(6, DataFormat = DataFormat.Default)]
    public List<DeathMatchRecord> deathMatchRecs {
      get { return _deathMatchRecs; }
    }
  }
}
