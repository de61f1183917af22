// Stand-in for the game's servers: one TCP port and the client connections on it.
// A packet is the 12 byte header the client's SEPNetClient writes (big-endian u16 total length
// with the header, u16 seq, u16 message id, u16 room number, u32 checksum) and a protobuf body;
// frames are read with the project's AppProtoParser and bodies (de)serialized with its
// MessageSerializer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	abstract class Listener
	{
		protected readonly Server _server;
		protected readonly World _world;
		readonly List<Session> _sessions = new List<Session>();
		TcpListener _listener;
		volatile bool _stopped;

		public int Port { get; private set; }

		protected Listener(Server server)
		{
			_server = server;
			_world = server.World;
		}

		// Sessions currently connected (read under the server lock).
		protected List<Session> Sessions { get { return _sessions; } }

		public void Listen(int port)
		{
			_listener = new TcpListener(IPAddress.Loopback, port);
			_listener.Start();
			Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
			var thread = new Thread(RunAccept);
			thread.IsBackground = true;
			thread.Name = GetType().Name + " accept";
			thread.Start();
		}

		public void Stop()
		{
			_stopped = true;
			_listener.Stop();
			List<Session> open;
			lock (_server.Sync)
			{
				open = new List<Session>(_sessions);
			}
			foreach (var s in open)
				s.Close();
		}

		void RunAccept()
		{
			while (!_stopped)
			{
				Socket socket;
				try
				{
					socket = _listener.AcceptSocket();
				}
				catch (SocketException)
				{
					break;
				}
				catch (ObjectDisposedException)
				{
					break;
				}
				socket.NoDelay = true;
				socket.SendTimeout = 5000; // a client that stops reading is dropped rather than stalling the others
				var session = new Session(this, socket);
				lock (_server.Sync)
				{
					_sessions.Add(session);
				}
				session.Start();
			}
		}

		internal void Received(Session s, ushort msgId, ushort roomNo, MemoryStream body)
		{
			lock (_server.Sync)
			{
				try
				{
					Dispatch(s, msgId, roomNo, body);
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine(string.Format("{0}: message {1}: {2}", GetType().Name, msgId, ex));
				}
			}
		}

		internal void Disconnected(Session s)
		{
			lock (_server.Sync)
			{
				if (!_sessions.Remove(s))
					return;
				try
				{
					Closed(s);
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine(string.Format("{0}: close: {1}", GetType().Name, ex));
				}
			}
		}

		protected abstract void Dispatch(Session s, ushort msgId, ushort roomNo, MemoryStream body);
		protected abstract void Closed(Session s);

		protected static T Read<T>(MemoryStream body) where T : class
		{
			body.Position = 0;
			return Wire.Serializer.Deserialize(body, null, typeof(T)) as T;
		}
	}

	static class Wire
	{
		public const int HeaderSize = 12;
		public const int MaxPacketSize = 16383;
		public static readonly MessageSerializer Serializer = new MessageSerializer();

		public static byte[] Body(object msg)
		{
			var ms = new MemoryStream();
			Serializer.Serialize(ms, msg);
			return ms.ToArray();
		}
	}

	class Session
	{
		readonly Listener _port;
		readonly Socket _socket;
		readonly object _sendLock = new object();
		ushort _seq;
		volatile bool _closed;

		// login/game server
		public Account Account;
		public uint Usn;
		public Room Room;
		public Member Member;

		// shop server
		public bool ShopLogined;
		public bool ChatOn;
		public uint ChatRoomNo;

		public Session(Listener port, Socket socket)
		{
			_port = port;
			_socket = socket;
		}

		public void Start()
		{
			var thread = new Thread(RunReceive);
			thread.IsBackground = true;
			thread.Name = "GameServer session";
			thread.Start();
		}

		public void Send(ushort msgId, object msg, uint roomNo = 0)
		{
			Send(msgId, Wire.Body(msg), roomNo);
		}

		public void Send(ushort msgId, byte[] body, uint roomNo)
		{
			if (_closed)
				return;
			int total = Wire.HeaderSize + body.Length;
			if (total > Wire.MaxPacketSize)
			{
				Console.Error.WriteLine(string.Format("message {0} too large: {1} bytes", msgId, total));
				return;
			}
			byte[] frame = new byte[total];
			lock (_sendLock)
			{
				WriteUInt16(frame, 0, (ushort)total);
				WriteUInt16(frame, 2, ++_seq);
				WriteUInt16(frame, 4, msgId);
				WriteUInt16(frame, 6, (ushort)roomNo);
				Buffer.BlockCopy(body, 0, frame, Wire.HeaderSize, body.Length);
				try
				{
					int sent = 0;
					while (sent < total)
						sent += _socket.Send(frame, sent, total - sent, SocketFlags.None);
				}
				catch (SocketException)
				{
					Close();
				}
				catch (ObjectDisposedException)
				{
				}
			}
		}

		public void Close()
		{
			if (_closed)
				return;
			_closed = true;
			try
			{
				_socket.Shutdown(SocketShutdown.Both);
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			_socket.Close();
		}

		void RunReceive()
		{
			var parser = new AppProtoParser();
			byte[] frame = new byte[Wire.MaxPacketSize + 1];
			try
			{
				while (!_closed)
				{
					if (!ReadFull(frame, 0, 2))
						break;
					int length = ((frame[0] << 8) | frame[1]) & Wire.MaxPacketSize;
					if (length < Wire.HeaderSize)
						break; // not this protocol
					if (!ReadFull(frame, 2, length - 2))
						break;
					MemoryStream body = parser.Do(frame);
					if (body == null)
						break;
					body.Position = 0;
					_port.Received(this, parser.GetMsgId(), parser.GetRoomNo(), body);
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			Close();
			_port.Disconnected(this);
		}

		bool ReadFull(byte[] buffer, int offset, int count)
		{
			while (count > 0)
			{
				int received = _socket.Receive(buffer, offset, count, SocketFlags.None);
				if (received <= 0)
					return false;
				offset += received;
				count -= received;
			}
			return true;
		}

		static void WriteUInt16(byte[] buffer, int offset, ushort value)
		{
			buffer[offset] = (byte)(value >> 8);
			buffer[offset + 1] = (byte)value;
		}
	}
}
