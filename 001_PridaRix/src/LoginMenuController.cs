/*
 * Logs in automatically when the menu starts, using a phase machine that Update advances. It
 * connects to the login server, sends the login and waits for a room key, then connects to the
 * game server, sends its login and waits for a user number. It then opens the unlimited tower,
 * boss raid or room list menu. Any failure returns the phase to BEGIN, so the login button can
 * start over.
 */
using UnityEngine;
using obritia;

public class LoginMenuController : MonoBehaviour
{
	/// <summary>
	/// Phases advance in declaration order, and startLogin accepts a new attempt only in BEGIN.
	/// </summary>
	enum	LoginPhase
	{
		BEGIN,
		CONNECTING_LOGIN_SERVER
		,	WAIT_LOGIN_SERVER_ANS
		,	CONNECTING_GAME_SERVER
		,	WAIT_GAME_SERVER_ANS
	};
	
	LoginPhase _phase;

	string _serverip;

	Network.ServerInfo	_serverInfo = null;

	public	ConnectingDialog	_dialog = null;
	
	public	GameObject			_debugLogin = null;
	public	UITextField		_editId = null;
	public	UITextField		_editIp = null;

	void Awake()
	{
		_serverInfo = Network.Instance.GetServerInfo();
		
		// When no server info resolves, server setting 1 is selected and the lookup is repeated.
		if( null == _serverInfo )
		{
			PridaRix.ZensaDexData.Settings_Server = 1;
			_serverInfo = Network.Instance.GetServerInfo();
		}
		
		_phase = LoginPhase.BEGIN;
		_dialog.gameObject.SetActiveRecursively(false);
	}
	
	void Start()
	{
		showLoginProgressDialog(true);
		
		startLogin();
	}

	void OnEnable()
	{
		// While the login screen is up, the other menus, chat, 3D background and debug login panel
		// are hidden.
		transform.BroadcastMessage( "PositionOnScreen", SendMessageOptions.DontRequireReceiver );

		MenuManager.Instance.HideLocalPC();
        MenuManager.Instance.ShowMenuButtons(false);
		MenuManager.Instance.ShowChatButton(false);
		MenuManager.Instance.Toggle3DBackGround(false);
		
		_debugLogin.SetActiveRecursively(false);
	}
	
	void OnBtnLogin()
	{
		TorchLogger.Log("OnBtnLogin");
		
		startLogin();
	}
	
	private void showLoginProgressDialog( bool isShow )
	{
		_dialog.gameObject.SetActiveRecursively(isShow);
	}

	private void OnCancelConnect( ModalDialogController dialog )
	{
		Network.Instance.GracefulClose();
		
		MenuManager.Instance.MenuBack();
	}
	
	void startLogin()
	{
		if( LoginPhase.BEGIN != _phase )
		{
			TorchLogger.LogError("[ERROR] startLogin: already connecting...");
			return ;
		}

		string serverip = _serverInfo._serverIp;
		string deviceId = PridaRix.ZensaDexData.GetInstallId();

		// Account-based users skip the login-server connection and wait for a room key directly.
		// Others connect on port 9997 and use the install ID as the login ID.
		if( PridaRix.ZensaDexData.IsAccountBased() )
		{
			_phase = LoginPhase.WAIT_LOGIN_SERVER_ANS;
		}
		else
		{
			Network.Instance.AsyncConnectLoginServer( serverip, 9997 );
			JDConfig.Instance._id = deviceId;
			_phase = LoginPhase.CONNECTING_LOGIN_SERVER;
		}
		
		_serverip = serverip;
	}

	/// <summary>
	/// Polled every frame. Each branch needs both its phase and the expected network state, so at
	/// most one step runs per frame.
	/// </summary>
	void Update()
	{
		if( LoginPhase.CONNECTING_LOGIN_SERVER == _phase
    		&& Network.Instance.GetSocket().IsConnected() )
		{
			if( false == Network.Instance.SendLoginToLoginServer( JDConfig.Instance._id, string.Empty, PridaRix.ZensaDexData.GetUUID() ) )
			{
				TorchLogger.Log("SendLoginToLoginServer failed");
				
				_phase = LoginPhase.BEGIN;
				return ;
			}
			
			_phase = LoginPhase.WAIT_LOGIN_SERVER_ANS;
		}
		else if( LoginPhase.WAIT_LOGIN_SERVER_ANS == _phase
    		&& Network.Instance._roomContext.key_ > 0 )
		{
			if( false == Network.Instance.AsyncConnectGameServer() )
			{
				// A failed game-server connect shows a notice whose OK closes the socket and goes
				// back one menu.
				ModalDialogController box = UIRootController.CreateSimpleModalDialog( UIManager.instance.uiCameras[0].camera.transform, 2.0f );
				
				box._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
				box._textMessage.Text = TorchStringTable.Instance.GetString("connect_fail");
				box._btnOK.Text = TorchStringTable.Instance.GetString("ok");

				box._flag = ModalDialogController.MB_OK;
				box._callbackOK = OnCancelConnect;
				box.Show(true);
				
				_phase = LoginPhase.BEGIN;
				return ;
			}
			
			_phase = LoginPhase.CONNECTING_GAME_SERVER;
		}
		else if( LoginPhase.CONNECTING_GAME_SERVER == _phase
    		&& Network.Instance.GetSocket().IsConnected() )
		{
			if( false == Network.Instance.SendLoginToGameServer() )
			{
				TorchLogger.Log("SendLoginToLoginServer failed");
				
				_phase = LoginPhase.BEGIN;
				return ;
			}
			
			_phase = LoginPhase.WAIT_GAME_SERVER_ANS;
		}
		else if( LoginPhase.WAIT_GAME_SERVER_ANS == _phase
    		&& Network.Instance._roomContext.usn_ > 0 )
		{
		    if (JDConfig.Instance.IsUnlimitTower())
		    {
		        _phase = LoginPhase.BEGIN;
		        MenuManager.Instance.ChangeMenu("unlimitedtower");
		    }
            else if (JDConfig.Instance.IsBossRaid())
            {
                _phase = LoginPhase.BEGIN;
                MenuManager.Instance.ChangeMenu("bossraid");
            }
		    else
		    {
		        _phase = LoginPhase.BEGIN;
		        MenuManager.Instance.ChangeMenu("roomlist");
		    }
            
			showLoginProgressDialog( false );
		}
	}
}
