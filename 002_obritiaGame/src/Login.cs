using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Login {
  using ProtoBuf;
  using ProtoBuf.Meta;
  public enum Platform {
    GOOGLE = 0,
    ANDROID = 1,
  }
  [ProtoContract]
  public class LoginReq {
    private string _id;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _pw;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public string pw {
      get { return _pw; }
      set { _pw = value; }
    }
    private string _udid;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public string udid {
      get { return _udid; }
      set { _udid = value; }
    }
    private uint _clientVersion;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint clientVersion {
      get { return _clientVersion; }
      set { _clientVersion = value; }
    }
    private string _appVersion;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public string appVersion {
      get { return _appVersion; }
      set { _appVersion = value; }
    }
    private int _comVersion;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int comVersion {
      get { return _comVersion; }
      set { _comVersion = value; }
    }
    private Platform _platform;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Platform platform {
      get { return _platform; }
      set { _platform = value; }
    }
    private bool _idBased;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool idBased {
      get { return _idBased; }
      set { _idBased = value; }
    }
    private obritia.Common.ServerType _serverType;
    [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public obritia.Common.ServerType serverType {
      get { return _serverType; }
      set { _serverType = value; }
    }
  }
  [ProtoContract]
  public class LoginByKeyReq {
    private string _id;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private ulong _key;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public ulong key {
      get { return _key; }
      set { _key = value; }
    }
    private uint _clientVersion;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint clientVersion {
      get { return _clientVersion; }
      set { _clientVersion = value; }
    }
    private string _appVersion;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public string appVersion {
      get { return _appVersion; }
      set { _appVersion = value; }
    }
    private uint _usn;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint usn {
      get { return _usn; }
      set { _usn = value; }
    }
    private string _udid;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.Default)]
    public string udid {
      get { return _udid; }
      set { _udid = value; }
    }
    private int _comVersion;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int comVersion {
      get { return _comVersion; }
      set { _comVersion = value; }
    }
    private Platform _platform;
    [ProtoMember(8, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Platform platform {
      get { return _platform; }
      set { _platform = value; }
    }
    private bool _idBased;
    [ProtoMember(9, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool idBased {
      get { return _idBased; }
      set { _idBased = value; }
    }
  }
  [ProtoContract]
  public class ServerListAns {
    [ProtoContract]
    public class ServerInfo {
      private string _ip;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
      public string ip {
        get { return _ip; }
        set { _ip = value; }
      }
      private uint _port;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint port {
        get { return _port; }
        set { _port = value; }
      }
      private obritia.Common.ServerType _serverType;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public obritia.Common.ServerType serverType {
        get { return _serverType; }
        set { _serverType = value; }
      }
    }
    private readonly List<ServerInfo> _servers = new List<ServerInfo>();
    [ProtoMember(1, DataFormat = DataFormat.Default)]
    public List<ServerInfo> servers {
      get { return _servers; }
    }
  }
  [ProtoContract]
  public class LoginAns {
    public enum Error {
      eNONE = 0,
      e_PACKET = 1,
      e_U_DBF = 2,
      e_U_AUTH = 3,
      e_KAKAO_AUTH = 4,
      e_BILLING_MAINTENANCE = 5,
      e_GAME_MAINTENANCE = 6,
    }
    private Error _errorCode;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Error errorCode {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    private ulong _key;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public ulong key {
      get { return _key; }
      set { _key = value; }
    }
    private uint _usn;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint usn {
      get { return _usn; }
      set { _usn = value; }
    }
    private ServerListAns _serverList;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public ServerListAns serverList {
      get { return _serverList; }
      set { _serverList = value; }
    }
    private string _id;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private string _accessToken;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.Default)]
    public string accessToken {
      get { return _accessToken; }
      set { _accessToken = value; }
    }
    private string _userName;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.Default)]
    public string userName {
      get { return _userName; }
      set { _userName = value; }
    }
  }
}
