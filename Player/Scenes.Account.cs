// The host's part for the online jobs. The SDK's calls into the game (Android's UnitySendMessage to the listener
// object). And the pace: a device runs its frames in real time, while the start program runs them as fast as it
// can, so a wait of a few simulated seconds for a server's answer would be over before the answer could come.
// While the game has a connection open or opening, each frame takes at least a millisecond of real time.
using System.Reflection;
using System.Threading;
using UnityEngine;

namespace PridaRixPlayer
{
	public static partial class Scenes
	{
		// The object the game names to the publisher SDK as its listener (RalratiaManager.Init, setUnityListerner).
		public const string AndroidListener = "RalratiaManager";

		// Kept from the logo scene on (DontDestroyOnLoad).
		static void AddNetworkPacer()
		{
			New("NetworkPacer", typeof(NetworkPacer));
		}

		// What the SDK's Java side does to reach the game (UnitySendMessage): the method called on the listener
		// object by name, with its one string argument (e.g. onPause, onResume, onGetGift JSON).
		public static string AndroidMessage(string method, string arg)
		{
			GameObject listener = GameObject.Find(AndroidListener);
			if (listener == null)
				return "no object named " + AndroidListener;
			listener.SendMessage(method, arg ?? "", SendMessageOptions.DontRequireReceiver);
			return "sent " + method + " to " + AndroidListener;
		}
	}

	public class NetworkPacer : MonoBehaviour
	{
		static readonly FieldInfo Tcp = typeof(SEPNetClient).GetField("tcp_", BindingFlags.Instance | BindingFlags.NonPublic);

		void Awake()
		{
			DontDestroyOnLoad(gameObject);
		}

		void Update()
		{
			if (Open(Network.Instance != null ? Network.Instance.GetSocket() : null) || Open(ShopClient.Instance != null ? ShopClient.Instance.GetSocket() : null))
				Thread.Sleep(1);
		}

		static bool Open(SEPNetClient socket)
		{
			return socket != null && Tcp != null && Tcp.GetValue(socket) != null;
		}
	}
}
