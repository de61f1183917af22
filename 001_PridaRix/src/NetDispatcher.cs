/*
 * Routes each parsed packet body to the handler registered for its message id.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class NetDispatcher
{
    public delegate void OnPacket(MemoryStream stream);
    Dictionary<ushort, OnPacket> _packetHandlerMap = new Dictionary<ushort, OnPacket>();

    public void AddPacketHandler(ushort msgId, OnPacket handler)
    {
        // Dictionary.Add throws if a second handler is registered for the same id.
        _packetHandlerMap.Add(msgId, handler);
    }

    public void Dispatch(ushort msgId, MemoryStream s)
    {
        OnPacket handler = null;
        try
        {
            // For an unregistered id, only a warning is logged and the packet is dropped.
            handler = _packetHandlerMap[msgId];
        }
        catch (KeyNotFoundException ex)
        {
            DebugConsole.LogWarning(String.Format("NetDispatcher: msgId {0}, exception {1}", msgId, ex.Message));              
        }        
        if (handler != null)
            handler(s);
    }
}
