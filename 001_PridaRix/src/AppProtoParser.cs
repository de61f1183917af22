/*
 * Reads framed packets, either from a network stream or from a byte array. Each packet has a
 * 12-byte big-endian header (length, sequence, message id, room number and four checksum bytes)
 * followed by a body of length minus 12 bytes. The stream overload is a resumable state machine:
 * phase_ and offset_ persist across calls, so a caller keeps calling Do until it returns a
 * non-null body, then reads that packet's header fields through the getters. The array overload
 * parses a whole packet in one call, but it uses the same offset_ and header fields.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;

public class AppProtoParser
{
    /// <summary>
    /// Header fields in wire order; BODY is the last phase before the parser wraps back to LENGTH.
    /// </summary>
    enum ParsePhase: int
    {
        LENGTH,
        SEQ,
        MSGID,   
        ROOMNO,
        CHECKSUM,
        BODY
    }
    
    /// <summary>
    /// Holds the field currently being assembled: each header field is read into its start, and the
    /// body overwrites it from index 0.
    /// </summary>
    byte[] recvBuf_ = new byte[16384];
    ushort len_;
    ushort seq_;
    ushort msgId_;
    ushort roomNo_;

    /// <summary>
    /// Counts the bytes of the current field received so far; it goes back to 0 whenever a field
    /// completes.
    /// </summary>
    ushort offset_ = 0;
    ParsePhase phase_ = ParsePhase.LENGTH;
    
    public ushort GetMsgId()
    {
        return msgId_;
    }

    public ushort GetRoomNo()
    {
        return roomNo_;
    }

    public ushort GetSeq()
    {
        return seq_;
    }

    /// <summary>
    /// Returns null both when a read comes up short and when Read returns 0 or less. A partial
    /// field stays buffered, and the next call asks only for its remaining bytes.
    /// </summary>
    public MemoryStream Do(NetworkStream s)
    {   
        if (phase_ == ParsePhase.LENGTH)
        {
            int received = s.Read(recvBuf_, offset_, 2-offset_);
            if (received <= 0)
            {
                return null;
            }

            offset_ += (ushort)received;
            if (offset_ < 2)
            {
                DebugConsole.Log(String.Format("AppProtoParser: need more bytes (pahse:{0})", phase_));
                return null;
            }

            // The value is big-endian on the wire: bytes 0xC0 0x20 give 0xC020, and masking with
            // 16383 keeps the low 14 bits, 32. That figure counts the whole packet, including the
            // 12 header bytes.
            len_ = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(recvBuf_, 0));
            len_ &= (16383);
            
            offset_ = 0;
            phase_ = ParsePhase.SEQ;
        }

        if (phase_ == ParsePhase.SEQ)
        {
            int received = s.Read(recvBuf_, offset_, 2-offset_);
            if (received <= 0)
            {
                return null;
            }

            offset_ += (ushort)received;
            if (offset_ < 2)
            {
                DebugConsole.Log(String.Format("AppProtoParser: need more bytes (pahse:{0})", phase_));
                return null;
            }
            
            seq_ = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(recvBuf_, 0));            

            offset_ = 0;
            phase_ = ParsePhase.MSGID;
        }

        if (phase_ == ParsePhase.MSGID)
        {
            int received = s.Read(recvBuf_, offset_, 2-offset_);
            if (received <= 0)
            {
                return null;
            }

            offset_ += (ushort)received;
            if (offset_ < 2)
            {
                DebugConsole.Log(String.Format("AppProtoParser: need more bytes (pahse:{0})", phase_));
                return null;
            }
            
            msgId_ = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(recvBuf_, 0));            

            offset_ = 0;
            phase_ = ParsePhase.ROOMNO;
        }

        if (phase_ == ParsePhase.ROOMNO)
        {
            int received = s.Read(recvBuf_, offset_, 2-offset_);
            if (received <= 0)
            {
                return null;
            }

            offset_ += (ushort)received;
            if (offset_ < 2)
            {
                DebugConsole.Log(String.Format("AppProtoParser: need more bytes (pahse:{0})", phase_));
                return null;
            }
            
            roomNo_ = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(recvBuf_, 0));            

            offset_ = 0;
            phase_ = ParsePhase.CHECKSUM;
        }
        
        if (phase_ == ParsePhase.CHECKSUM)
        {
            // The four checksum bytes are consumed so that the body starts at the right stream
            // position; nothing reads them afterwards.
            int received = s.Read(recvBuf_, offset_, 4-offset_);
            if (received <= 0)
            {
                return null;
            }

            offset_ += (ushort)received;
            if (offset_ < 4)
            {
                DebugConsole.Log(String.Format("AppProtoParser: need more bytes (pahse:{0})", phase_));
                return null;
            }
            
            offset_ = 0;            
            phase_ = ParsePhase.BODY;
        }

        if (phase_ == ParsePhase.BODY)
        {
            // Subtracts the 8 bytes of length, seq, msgId and roomNo plus the 4 checksum bytes, so
            // a length of 32 leaves a 20-byte body.
            int bodysize = len_ - 8 - 4;            
            if (bodysize < 0)
            {
                // wrong protocol..
                return null;
            }
            else if (bodysize == 0)
            {
                // A header-only packet still completes: it yields an empty stream and resets the
                // parser for the next packet.
                offset_ = 0;
                phase_ = ParsePhase.LENGTH;
                return new MemoryStream();
            }

            if (offset_ + (bodysize-offset_) > recvBuf_.Length)
            {
                TorchLogger.LogError(String.Format("[ERROR] argument out of range - {0}, {1}", offset_, bodysize));
                offset_ = 0;
                phase_ = ParsePhase.LENGTH;
                return null;
            }
            int received = s.Read(recvBuf_, offset_, bodysize-offset_);
            if (received <= 0)
            {
                return null;
            }

            offset_ += (ushort)received;
            if (offset_ < bodysize)
            {
                DebugConsole.Log(String.Format("AppProtoParser: need more bytes (pahse:{0})", phase_));
                return null;
            }

            var inBuf = new MemoryStream();
            // MemoryStream.Write leaves Position at bodysize, so a reader must rewind before
            // reading the body.
            inBuf.Write(recvBuf_, 0, bodysize);            
            
            offset_ = 0;
            phase_ = ParsePhase.LENGTH;
            return inBuf;            
        }

        return null;
    }

    /// <summary>
    /// Expects buffer to start at a packet header and offset_ to be 0, because offset_ is the
    /// cursor shared with the stream overload. Every return path sets it back to 0.
    /// </summary>
    public MemoryStream Do(byte[] buffer)
    {        
        len_ = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(buffer, 0));            
        offset_ += 2;
        var compressed = (len_ & (1<<15)) != 0;
        var encrypted = (len_ & (1<<14)) != 0;
        len_ &= (16383);
        // len_ is the packet length including the header, so a buffer shorter than that is
        // rejected before any later field is read.
        if (len_ > buffer.Length)
        {
            offset_ = 0;
            return null;
        }
        
        seq_ = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(buffer, offset_));            
        offset_ += 2;

        msgId_ = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(buffer, offset_));            
        offset_ += 2;
        
        roomNo_ = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(buffer, offset_));            
        offset_ += 2;        
        
        offset_ += 4;
        
        // offset_ is 12 here, so a length of 32 copies buffer bytes 12 through 31.
        int bodysize = len_ - offset_;                    
        if (bodysize < 0)
        {
            // wrong protocol..
            offset_ = 0;
            return null;
        }

        var inBuf = new MemoryStream();
        inBuf.Write(buffer, offset_, bodysize);            
        
        offset_ = 0;
        return inBuf;            
    }
}
