using System;
using System.IO;
using ProtoBuf.Meta;

// The message model: turns the protocol classes (obritia.*) into protobuf bytes and back.
// Used for the network packets and for the files kept on the device (save data, boosters,
// pending purchases). Every instance shares protobuf-net's default runtime model.
public class MessageSerializer
{
    private readonly TypeModel model_ = RuntimeTypeModel.Default;

    public void Serialize(Stream dest, object value)
    {
        model_.Serialize(dest, value);
    }

    // Reads a message of the given type from the rest of the stream; when value is not null
    // the fields read are merged into it.
    public object Deserialize(Stream source, object value, Type type)
    {
        return model_.Deserialize(source, value, type);
    }
}
