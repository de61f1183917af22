using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Game {
  using ProtoBuf;
  using ProtoBuf.Meta;
  [ProtoContract]
  public class RoomListReq {
    private RoomType _type;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public RoomType type {
      get { return _type; }
      set { _type = value; }
    }
  }
  [ProtoContract]
  public class RoomListAns {
    [ProtoContract]
    public class RoomInfo {
      private uint _roomNo;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint roomNo {
        get { return _roomNo; }
        set { _roomNo = value; }
      }
      private RoomState _state;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public RoomState state {
        get { return _state; }
        set { _state = value; }
      }
      private uint _mapLevelIndex;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint mapLevelIndex {
        get { return _mapLevelIndex; }
        set { _mapLevelIndex = value; }
      }
      private uint _playerCount;
      [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint playerCount {
        get { return _playerCount; }
        set { _playerCount = value; }
      }
      private uint _maxPlayerCount;
      [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint maxPlayerCount {
        get { return _maxPlayerCount; }
        set { _maxPlayerCount = value; }
      }
    }
    private readonly List<RoomInfo> _rooms = new List<RoomInfo>();
    [ProtoMember(1, DataFormat = DataFormat.Default)]
    public List<RoomInfo> rooms {
      get { return _rooms; }
    }
  }
  [ProtoContract]
  public class EnterRoomReq {
    private uint _usn;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint usn {
      get { return _usn; }
      set { _usn = value; }
    }
    private RoomType _type;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public RoomType type {
      get { return _type; }
      set { _type = value; }
    }
    private uint _playerCount;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint playerCount {
      get { return _playerCount; }
      set { _playerCount = value; }
    }
    private bool _fastEnter;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool fastEnter {
      get { return _fastEnter; }
      set { _fastEnter = value; }
    }
    private bool _friendlyMatch;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool friendlyMatch {
      get { return _friendlyMatch; }
      set { _friendlyMatch = value; }
    }
    private uint _roomNo;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint roomNo {
      get { return _roomNo; }
      set { _roomNo = value; }
    }
    private uint _levelIndex;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint levelIndex {
      get { return _levelIndex; }
      set { _levelIndex = value; }
    }
    private uint _timeLimit;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint timeLimit {
      get { return _timeLimit; }
      set { _timeLimit = value; }
    }
    private uint _goalPoint;
    [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint goalPoint {
      get { return _goalPoint; }
      set { _goalPoint = value; }
    }
    private uint _towerLevel;
    [ProtoMember(10, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint towerLevel {
      get { return _towerLevel; }
      set { _towerLevel = value; }
    }
    private uint _towerKeyNo;
    [ProtoMember(11, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint towerKeyNo {
      get { return _towerKeyNo; }
      set { _towerKeyNo = value; }
    }
    private uint _bossRaidStageIndex;
    [ProtoMember(12, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint bossRaidStageIndex {
      get { return _bossRaidStageIndex; }
      set { _bossRaidStageIndex = value; }
    }
    private uint _curHp;
    [ProtoMember(13, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint curHp {
      get { return _curHp; }
      set { _curHp = value; }
    }
    private CharacterTotalInfo _charInfo;
    [ProtoMember(14, IsRequired = true, DataFormat = DataFormat.Default)]
    public CharacterTotalInfo charInfo {
      get { return _charInfo; }
      set { _charInfo = value; }
    }
  }
  [ProtoContract]
  public class EnterRoomAns {
    public enum Error {
      eNONE = 0,
      OK = eNONE,
      RoomNotFound = 1,
      BossRaidClosed = 2,
      NotEnoughKey = 3,
      InvalidClientVersion = 4,
    }
    private Error _errorCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    private bool _fastEnter;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool fastEnter {
      get { return _fastEnter; }
      set { _fastEnter = value; }
    }
    private bool _friendlyMatch;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool friendlyMatch {
      get { return _friendlyMatch; }
      set { _friendlyMatch = value; }
    }
    private uint _roomNo;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint roomNo {
      get { return _roomNo; }
      set { _roomNo = value; }
    }
    private uint _mapLevelIndex;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint mapLevelIndex {
      get { return _mapLevelIndex; }
      set { _mapLevelIndex = value; }
    }
    private uint _timeLimitMin;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint timeLimitMin {
      get { return _timeLimitMin; }
      set { _timeLimitMin = value; }
    }
    private uint _targetScore;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint targetScore {
      get { return _targetScore; }
      set { _targetScore = value; }
    }
    private uint _hostObjectId;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint hostObjectId {
      get { return _hostObjectId; }
      set { _hostObjectId = value; }
    }
    private RoomState _roomState;
    [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public RoomState roomState {
      get { return _roomState; }
      set { _roomState = value; }
    }
    private readonly List<CharacterTotalInfo> _players = new List<CharacterTotalInfo>();
    [ProtoMember(10, DataFormat = DataFormat.Default)]
    public List<CharacterTotalInfo> players {
      get { return _players; }
    }
    private readonly List<DeathMatchRecord> _deathMatchRecs = new List<DeathMatchRecord>();
    [ProtoMember(11, DataFormat = DataFormat.Default)]
    public List<DeathMatchRecord> deathMatchRecs {
      get { return _deathMatchRecs; }
    }
    private readonly List<BossRaidRecord> _bossRaidRecs = new List<BossRaidRecord>();
    [ProtoMember(12, DataFormat = DataFormat.Default)]
    public List<BossRaidRecord> bossRaidRecs {
      get { return _bossRaidRecs; }
    }
    private uint _udpPort;
    [ProtoMember(13, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint udpPort {
      get { return _udpPort; }
      set { _udpPort = value; }
    }
  }
  [ProtoContract]
  public class EnterRoomNoti {
    private CharacterTotalInfo _player;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public CharacterTotalInfo player {
      get { return _player; }
      set { _player = value; }
    }
    private DeathMatchRecord _deathMatchRec;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public DeathMatchRecord deathMatchRec {
      get { return _deathMatchRec; }
      set { _deathMatchRec = value; }
    }
    private BossRaidRecord _bossRaidRec;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public BossRaidRecord bossRaidRec {
      get { return _bossRaidRec; }
      set { _bossRaidRec = value; }
    }
  }
  [ProtoContract]
  public class LeaveRoomReq {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
  }
  [ProtoContract]
  public class LeaveRoomNoti {
    private uint _usn;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint usn {
      get { return _usn; }
      set { _usn = value; }
    }
    private uint _objectId;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _hostObjectId;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint hostObjectId {
      get { return _hostObjectId; }
      set { _hostObjectId = value; }
    }
  }
  [ProtoContract]
  public class ReadyGameReq {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private bool _ready;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool ready {
      get { return _ready; }
      set { _ready = value; }
    }
  }
  [ProtoContract]
  public class StartGameReq {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private bool _timer;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool timer {
      get { return _timer; }
      set { _timer = value; }
    }
  }
  [ProtoContract]
  public class StartGameNoti {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private bool _success;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool success {
      get { return _success; }
      set { _success = value; }
    }
  }
  [ProtoContract]
  public class ChangeTeamReq {
    private uint _objectId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private bool _redTeam;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool redTeam {
      get { return _redTeam; }
      set { _redTeam = value; }
    }
  }
  [ProtoContract]
  public class ChangeTeamAns {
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
    private bool _redTeam;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool redTeam {
      get { return _redTeam; }
      set { _redTeam = value; }
    }
  }
  [ProtoContract]
  public class ResetRoomNoti {
  }
  [ProtoContract]
  public class RegisterUDPReq {
    private uint _usn;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint usn {
      get { return _usn; }
      set { _usn = value; }
    }
    private uint _objectId;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
    private uint _roomNo;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint roomNo {
      get { return _roomNo; }
      set { _roomNo = value; }
    }
  }
  [ProtoContract]
  public class RegisterUDPAns {
    private uint _usn;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint usn {
      get { return _usn; }
      set { _usn = value; }
    }
  }
}
