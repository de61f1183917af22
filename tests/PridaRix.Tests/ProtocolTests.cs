using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using obritia.Login;
using Xunit;

public class ProtocolTests
{
	[Fact]
	public void RequestArrivesFramedAndAnswerReachesTheDispatcher()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		ushort port = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
		var serializer = new MessageSerializer();

		var client = new SEPNetClient();
		SocketError connectResult = SocketError.SocketError;
		Assert.True(client.AsyncConnect("127.0.0.1", port, err => connectResult = err, () => { }));
		TcpClient peer = listener.AcceptTcpClient();
		WaitFor(() => client.IsConnected());
		Assert.Equal(SocketError.Success, connectResult);

		var req = new LoginReq { id = "tester", pw = "pw", clientVersion = 7, platform = Platform.ANDROID };
		var body = new MemoryStream();
		serializer.Serialize(body, req);
		Assert.True(client.SendPacket(68, 3, body.ToArray(), (ushort)body.Length));

		// The server side reads the frame with the project's own parser.
		var parser = new AppProtoParser();
		NetworkStream peerStream = peer.GetStream();
		MemoryStream received = null;
		while (received == null)
			received = parser.Do(peerStream);
		Assert.Equal(68, parser.GetMsgId());
		Assert.Equal(3, parser.GetRoomNo());
		received.Position = 0;
		var gotReq = (LoginReq)serializer.Deserialize(received, null, typeof(LoginReq));
		Assert.Equal("tester", gotReq.id);
		Assert.Equal(7u, gotReq.clientVersion);
		Assert.Equal(Platform.ANDROID, gotReq.platform);

		// The answer goes back framed the same way and is dispatched by its id.
		var ans = new LoginAns { errorCode = LoginAns.Error.eNONE, key = 0x1234567890UL, usn = 42 };
		var ansBody = new MemoryStream();
		serializer.Serialize(ansBody, ans);
		byte[] frame = Frame(69, ansBody.ToArray());
		peerStream.Write(frame, 0, frame.Length);

		LoginAns gotAns = null;
		var dispatcher = new NetDispatcher();
		dispatcher.AddPacketHandler(69, s => gotAns = (LoginAns)serializer.Deserialize(s, null, typeof(LoginAns)));
		WaitFor(() => {
			ushort msgId = 0;
			MemoryStream s = client.RecvPacket(ref msgId);
			if (s != null)
				dispatcher.Dispatch(msgId, s);
			return gotAns != null;
		});
		Assert.Equal(0x1234567890UL, gotAns.key);
		Assert.Equal(42u, gotAns.usn);

		client.Close();
		peer.Close();
		listener.Stop();
	}

	static byte[] Frame(ushort msgId, byte[] body)
	{
		var frame = new byte[12 + body.Length];
		frame[0] = (byte)(frame.Length >> 8);
		frame[1] = (byte)frame.Length;
		frame[4] = (byte)(msgId >> 8);
		frame[5] = (byte)msgId;
		Array.Copy(body, 0, frame, 12, body.Length);
		return frame;
	}

	static void WaitFor(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done()) {
			Assert.True(DateTime.Now < end, "timed out");
			Thread.Sleep(5);
		}
	}
}
