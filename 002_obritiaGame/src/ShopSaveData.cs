using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Shop {
  using ProtoBuf;
  using ProtoBuf.Meta;
  [ProtoContract]
  public class BoosterData {
    [ProtoContract]
    public class BoosterInfo {
      private uint _charNo;
      [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public uint charNo {
        get { return _charNo; }
        set { _charNo = value; }
      }
      private long _startTick;
      [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
      public long startTick {
        get { return _startTick; }
        set { _startTick = value; }
      }
      private float _restTimeInSec;
      [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.FixedSize)]
      public float restTimeInSec {
        get { return _restTimeInSec; }
        set { _restTimeInSec = value; }
      }
    }
    private int _ver;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int ver {
      get { return _ver; }
      set { _ver = value; }
    }
    private readonly List<BoosterInfo> _expBoosterInfos = new List<BoosterInfo>();
    [ProtoMember(2, DataFormat = DataFormat.Default)]
    public List<BoosterInfo> expBoosterInfos {
      get { return _expBoosterInfos; }
    }
  }
  [ProtoContract]
  public class Transaction {
    public enum State {
      Invalid = 0,
      OrderStarted = 1,
      OrderFailed = 2,
      OrderCanceled = 3,
      Verificationg = 4,
      VerificationFailed = 5,
      Verified = 6,
      HackDetected = 7,
      Consuming = 8,
      ConsumeFailed = 9,
      ConsumeSucceeded = 10,
    }
    private string __productId;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string _productId {
      get { return __productId; }
      set { __productId = value; }
    }
    private string __orderId;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.Default)]
    public string _orderId {
      get { return __orderId; }
      set { __orderId = value; }
    }
    private string __developerPayload;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.Default)]
    public string _developerPayload {
      get { return __developerPayload; }
      set { __developerPayload = value; }
    }
    private string __signature;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.Default)]
    public string _signature {
      get { return __signature; }
      set { __signature = value; }
    }
    private string __originalJson;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public string _originalJson {
      get { return __originalJson; }
      set { __originalJson = value; }
    }
    private State __state;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public State _state {
      get { return __state; }
      set { __state = value; }
    }
  }
  [ProtoContract]
  public class SavedTransactions {
    private int _ver;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public int ver {
      get { return _ver; }
      set { _ver = value; }
    }
    private readonly List<Transaction> _trs = new List<Transaction>();
    [ProtoMember(2, DataFormat = DataFormat.Default)]
    public List<Transaction> trs {
      get { return _trs; }
    }
  }
}
