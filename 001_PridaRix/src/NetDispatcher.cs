using System;
using System.Collections.Generic;
using System.IO;

public class NetDispatcher
{
    public delegate void OnPacket(MemoryStream stream);
    Dictionary<ushort, OnPacket> _packetHandlerMap = new Dictionary<ushort, OnPacket>();

    public void AddPacketHandler(ushort msgId, OnPacket handler)
    {
        _packetHandlerMap.Add(msgId, handler);
    }

    public void Dispatch(ushort msgId, MemoryStream s)
    {
        try
        {
            OnPacket handler = _packetHandlerMap[msgId];
            if (handler != null)
                handler(s);
        }
        catch (KeyNotFoundException ex)
        {
            DebugConsole.LogWarning(String.Format("NetDispatcher: msgId {0}, exception {1}", msgId, ex.Message));              
        }        
    }
}
