// Shows the chat and error lines by channel ("Chat", "Error"): each line goes to the log.
public class MessageManager {
	static MessageManager _instance = null;
	public static MessageManager Instance() {
		if (_instance == null) {
			_instance = new MessageManager();
		}
		return _instance;
	}

	public void Message(string channel, string text) {
		TorchLogger.Log("[" + channel + "] " + text);
	}
}
