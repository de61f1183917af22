using System.Collections.Generic;
using System.ComponentModel;
namespace obritia.Shop {
  using ProtoBuf;
  using ProtoBuf.Meta;
  [ProtoContract]
  public class ChatReq {
    public enum Category {
      ROOM = 0,
      GLOBAL = 1,
      SYSTEM = 2,
    }
    private string _charName;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public string charName {
      get { return _charName; }
      set { _charName = value; }
    }
    private uint _chnlNo;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint chnlNo {
      get { return _chnlNo; }
      set { _chnlNo = value; }
    }
    private uint _classType;
    [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint classType {
      get { return _classType; }
      set { _classType = value; }
    }
    private TorchStringTable.LangID _lang;
    [ProtoMember(4, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public TorchStringTable.LangID lang {
      get { return _lang; }
      set { _lang = value; }
    }
    private string _message;
    [ProtoMember(5, IsRequired = true, DataFormat = DataFormat.Default)]
    public string message {
      get { return _message; }
      set { _message = value; }
    }
    private Category _category;
    [ProtoMember(6, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public Category category {
      get { return _category; }
      set { _category = value; }
    }
    private uint _objectId;
    [ProtoMember(7, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint objectId {
      get { return _objectId; }
      set { _objectId = value; }
    }
  }
  [ProtoContract]
  public class SwitchChatReq {
    private bool _onOff;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool onOff {
      get { return _onOff; }
      set { _onOff = value; }
    }
  }
  [ProtoContract]
  public class SwitchChatAns {
    private bool _onOff;
    [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.Default)]
    public bool onOff {
      get { return _onOff; }
      set { _onOff = value; }
    }
    private uint _chatRoomNo;
    [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.TwosComplement)]
    public uint chatRoomNo {
      get { return _chatRoomNo; }
      set { _chatRoomNo = value; }
    }
  }
}
