public class JDGlobal {
	// the version the client reports to the servers (the same as Network's login requests).
	public const string AppVersion = "1.2.0";
}
