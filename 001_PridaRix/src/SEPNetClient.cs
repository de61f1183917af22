using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

// The client transport of the login/game server (Network) and the shop server (ShopClient).
//
// A packet is a 12 byte header followed by the protobuf body, as AppProtoParser reads it; the
// 16 bit fields are big-endian:
//   0  u16  total length in bytes, header included (bit 15 compressed, bit 14 encrypted: never set)
//   2  u16  sequence number
//   4  u16  message id
//   6  u16  room number
//   8  u32  checksum (written as 0, not checked)
//   12      body
//
// Connecting and receiving run on background threads. What they produce (the connect result,
// received packets, a close by the remote side) is queued and handed to the owner on its own
// thread, in arrival order: connect and close callbacks run from IsConnected(), RecvPacket(),
// AsyncConnect() and Close(); packets are returned by RecvPacket().
public class SEPNetClient
{
    public const int HEADER_SIZE = 12;
    public const int MAX_PACKET_SIZE = 16383;

    class TcpConnection
    {
        public Socket socket;
        public IPEndPoint endPoint;
        public volatile bool closed;
    }

    class UdpConnection
    {
        public UdpClient client;
        public volatile bool closed;
    }

    enum EventKind
    {
        CONNECTED,
        PACKET,
        CLOSED
    }

    class NetEvent
    {
        public EventKind kind;
        public object owner;
        public SocketError error;
        public ushort msgId;
        public MemoryStream body;
    }

    private readonly object lock_ = new object();
    private readonly Queue<NetEvent> events_ = new Queue<NetEvent>();

    private TcpConnection tcp_;
    private UdpConnection udp_;
    private bool connected_;
    private Action<SocketError> onConnected_;
    private Action onClosed_;
    private string errorMessage_ = string.Empty;
    private ushort seq_;

    private long lastSendTicks_ = DateTime.Now.Ticks;
    private long lastRecvTicks_ = DateTime.Now.Ticks;

    // Starts connecting; an open connection is closed first. onConnected runs once the attempt
    // ends, with SocketError.Success or the error. Returns false if the attempt cannot start.
    public bool AsyncConnect(string ip, ushort port, Action<SocketError> onConnected, Action onClosed)
    {
        Close();

        IPAddress address;
        if (!IPAddress.TryParse(ip, out address))
        {
            try
            {
                address = Dns.GetHostAddresses(ip)[0];
            }
            catch (Exception ex)
            {
                errorMessage_ = string.Format("cannot resolve {0}: {1}", ip, ex.Message);
                return false;
            }
        }

        var conn = new TcpConnection();
        conn.endPoint = new IPEndPoint(address, port);
        try
        {
            conn.socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            conn.socket.NoDelay = true;
        }
        catch (SocketException ex)
        {
            errorMessage_ = ex.Message;
            return false;
        }

        tcp_ = conn;
        onConnected_ = onConnected;
        onClosed_ = onClosed;
        errorMessage_ = string.Empty;

        var thread = new Thread(() => RunTcp(conn));
        thread.IsBackground = true;
        thread.Name = "SEPNetClient TCP";
        thread.Start();
        return true;
    }

    public bool IsConnected()
    {
        DeliverEvents(false);
        return connected_;
    }

    // Closes the connection; if it was connected, its close callback runs before this returns.
    // A connect still in progress is dropped without a callback.
    public void Close()
    {
        var conn = tcp_;
        bool wasConnected = connected_;
        tcp_ = null;
        connected_ = false;
        if (conn != null)
        {
            CloseSocket(conn);
        }
        if (wasConnected)
        {
            var onClosed = onClosed_;
            if (onClosed != null)
                onClosed();
        }
    }

    public string GetErrorMessage()
    {
        return errorMessage_;
    }

    public bool SendPacket(uint msgId, uint roomNo, byte[] buffer, ushort length, bool udp = false)
    {
        int total = HEADER_SIZE + length;
        if (total > MAX_PACKET_SIZE)
        {
            errorMessage_ = string.Format("packet too large: msgId {0}, {1} bytes", msgId, total);
            return false;
        }

        byte[] frame = new byte[total];
        WriteUInt16(frame, 0, (ushort)total);
        WriteUInt16(frame, 2, ++seq_);
        WriteUInt16(frame, 4, (ushort)msgId);
        WriteUInt16(frame, 6, (ushort)roomNo);
        Buffer.BlockCopy(buffer, 0, frame, HEADER_SIZE, length);

        try
        {
            if (udp)
            {
                var u = udp_;
                if (u == null)
                    return false;
                u.client.Send(frame, total);
            }
            else
            {
                var conn = tcp_;
                if (!connected_ || conn == null)
                    return false;
                int sent = 0;
                while (sent < total)
                {
                    sent += conn.socket.Send(frame, sent, total - sent, SocketFlags.None);
                }
            }
        }
        catch (SocketException ex)
        {
            errorMessage_ = ex.Message;
            return false;
        }
        catch (ObjectDisposedException ex)
        {
            errorMessage_ = ex.Message;
            return false;
        }

        SetLastSendTime();
        return true;
    }

    // Returns the body of the next received packet and its message id, or null if none is waiting.
    public MemoryStream RecvPacket(ref ushort msgId)
    {
        NetEvent ev = DeliverEvents(true);
        if (ev == null)
            return null;
        msgId = ev.msgId;
        ev.body.Position = 0;
        return ev.body;
    }

    // Opens UDP to the given port of the TCP server's address; packets sent over it use the
    // same header, and packets arriving on it are returned by RecvPacket like TCP ones.
    public bool ConnectUDP(ushort port)
    {
        DisconnectUDP();
        var conn = tcp_;
        if (conn == null)
        {
            errorMessage_ = "UDP needs a TCP connection";
            return false;
        }

        var u = new UdpConnection();
        try
        {
            u.client = new UdpClient(conn.endPoint.AddressFamily);
            u.client.Connect(conn.endPoint.Address, port);
        }
        catch (SocketException ex)
        {
            errorMessage_ = ex.Message;
            if (u.client != null)
                u.client.Close();
            return false;
        }

        udp_ = u;
        var thread = new Thread(() => RunUdp(u));
        thread.IsBackground = true;
        thread.Name = "SEPNetClient UDP";
        thread.Start();
        return true;
    }

    public void DisconnectUDP()
    {
        var u = udp_;
        udp_ = null;
        if (u != null)
        {
            u.closed = true;
            u.client.Close();
        }
    }

    public void SetLastSendTime()
    {
        Interlocked.Exchange(ref lastSendTicks_, DateTime.Now.Ticks);
    }

    public DateTime GetLastSendTime()
    {
        return new DateTime(Interlocked.Read(ref lastSendTicks_));
    }

    public void SetLastRecvTime()
    {
        Interlocked.Exchange(ref lastRecvTicks_, DateTime.Now.Ticks);
    }

    public DateTime GetLastRecvTime()
    {
        return new DateTime(Interlocked.Read(ref lastRecvTicks_));
    }

    // Runs the queued connect/close callbacks of the current connections; with takePacket it
    // goes on to return the first packet waiting, otherwise it stops in front of it.
    private NetEvent DeliverEvents(bool takePacket)
    {
        while (true)
        {
            NetEvent ev;
            lock (lock_)
            {
                if (events_.Count == 0)
                    return null;
                ev = events_.Peek();
                bool current = (ev.owner == tcp_ && tcp_ != null) || (ev.owner == udp_ && udp_ != null);
                if (current && ev.kind == EventKind.PACKET && !takePacket)
                    return null;
                events_.Dequeue();
                if (!current)
                    continue;
            }

            switch (ev.kind)
            {
                case EventKind.PACKET:
                    return ev;
                case EventKind.CONNECTED:
                    if (ev.error == SocketError.Success)
                    {
                        connected_ = true;
                    }
                    else
                    {
                        errorMessage_ = string.Format("connect failed: {0}", ev.error);
                        CloseSocket(tcp_);
                        tcp_ = null;
                    }
                    var onConnected = onConnected_;
                    if (onConnected != null)
                        onConnected(ev.error);
                    break;
                case EventKind.CLOSED:
                    errorMessage_ = "connection closed";
                    Close();
                    break;
            }
        }
    }

    private void Push(NetEvent ev)
    {
        lock (lock_)
        {
            events_.Enqueue(ev);
        }
    }

    private static void CloseSocket(TcpConnection conn)
    {
        conn.closed = true;
        try
        {
            conn.socket.Shutdown(SocketShutdown.Both);
        }
        catch (SocketException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
        conn.socket.Close();
    }

    private void RunTcp(TcpConnection conn)
    {
        try
        {
            conn.socket.Connect(conn.endPoint);
        }
        catch (SocketException ex)
        {
            Push(new NetEvent { kind = EventKind.CONNECTED, owner = conn, error = ex.SocketErrorCode });
            return;
        }
        catch (ObjectDisposedException)
        {
            return;
        }
        Push(new NetEvent { kind = EventKind.CONNECTED, owner = conn, error = SocketError.Success });

        var parser = new AppProtoParser();
        byte[] frame = new byte[MAX_PACKET_SIZE + 1];
        try
        {
            while (!conn.closed)
            {
                if (!ReadFull(conn.socket, frame, 0, 2))
                    break;
                int length = ((frame[0] << 8) | frame[1]) & MAX_PACKET_SIZE;
                if (length < HEADER_SIZE)
                    break; // not this protocol
                if (!ReadFull(conn.socket, frame, 2, length - 2))
                    break;
                MemoryStream body = parser.Do(frame);
                if (body == null)
                    break;
                SetLastRecvTime();
                Push(new NetEvent { kind = EventKind.PACKET, owner = conn, msgId = parser.GetMsgId(), body = body });
            }
        }
        catch (SocketException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
        if (!conn.closed)
            Push(new NetEvent { kind = EventKind.CLOSED, owner = conn });
    }

    private static bool ReadFull(Socket socket, byte[] buffer, int offset, int count)
    {
        while (count > 0)
        {
            int received = socket.Receive(buffer, offset, count, SocketFlags.None);
            if (received <= 0)
                return false;
            offset += received;
            count -= received;
        }
        return true;
    }

    private void RunUdp(UdpConnection u)
    {
        var parser = new AppProtoParser();
        while (!u.closed)
        {
            byte[] datagram;
            try
            {
                IPEndPoint from = null;
                datagram = u.client.Receive(ref from);
            }
            catch (SocketException)
            {
                continue; // e.g. the port is unreachable; later datagrams may still arrive
            }
            catch (ObjectDisposedException)
            {
                break;
            }
            if (datagram.Length < HEADER_SIZE)
                continue;
            MemoryStream body = parser.Do(datagram);
            if (body == null)
                continue;
            SetLastRecvTime();
            Push(new NetEvent { kind = EventKind.PACKET, owner = u, msgId = parser.GetMsgId(), body = body });
        }
    }

    private static void WriteUInt16(byte[] buffer, int offset, ushort value)
    {
        buffer[offset] = (byte)(value >> 8);
        buffer[offset + 1] = (byte)value;
    }
}
