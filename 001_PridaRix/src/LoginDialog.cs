/*
 * A login dialog that resolves the server on wake, falling back to server setting 1. It shows that
 * server's IP with a fixed test ID. On login it passes the fixed ID and an empty password to
 * AccountManager, whatever the fields contain.
 */
using UnityEngine;
using obritia;

public class LoginDialog : MonoBehaviour
{
	Network.ServerInfo	_serverInfo = null;
	
	public	UITextField		_editId = null;
	public	UITextField		_editIp = null;

	void Awake()
	{
		_serverInfo = Network.Instance.GetServerInfo();
		
		if( null == _serverInfo )
		{
			PridaRix.ZensaDexData.Settings_Server = 1;
			_serverInfo = Network.Instance.GetServerInfo();
		}
	}

	public void	Show()
	{
		_editIp.Text = _serverInfo._serverIp;
		_editId.Text = "test99";
	}

	void OnBtnLogin()
	{
		startLogin();
	}
	
	private void startLogin()
	{
		string serverip = _serverInfo._serverIp;
		string jdid = "test99";
		string passwd = string.Empty;

		AccountManager.Instance.OnClientLoginOK( jdid, passwd );
	}	
}
