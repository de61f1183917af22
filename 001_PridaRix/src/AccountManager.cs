/*
 * Runs the player's login and loads their save data before the main menu opens. Awake registers
 * the instance, and the instance survives scene loads. StartLogin takes one of two paths. In
 * account-based mode it shows a login dialog, and later calls drive the server login.
 * OnClientLoginOK starts an async connect and the Process_Login coroutine. That coroutine waits
 * for the socket, sends the login and waits for OnServerLoginOK to set _logined. It then starts
 * ShopClient and requests save data, whose answers arrive through OnRecvLoginData. Otherwise
 * StartLogin loads game data locally and finishes at once. Both paths end in OnLoginComplete.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using obritia.Game;

public class AccountManager : MonoBehaviour
{
	private string _id;
	private string _userName;
	private string _authCode;
	private string _accessToken;
	private uint _usn;
	private bool _logined;
	private bool _loginCompleted;
	private bool _checkAntiAddiction = true;
	private Transform _title;
	private GameObject _loginObj;
	/// <summary>
	/// Collects every LoadCharDataAns of one load request so the full set can be saved once the
	/// last one arrives.
	/// </summary>
	private List<LoadCharDataAns> _listLoadCharDatas = new List<LoadCharDataAns>();
	private static AccountManager _instance = null;

	public static AccountManager Instance
	{
		get
		{
			if (_instance == null)
			{
				// Uses an existing component in the scene first. Only if none exists does it build
				// a GameObject, add the component by name and search again. Awake on the new
				// component also assigns _instance.
				_instance = FindObjectOfType(typeof(AccountManager)) as AccountManager;
				if (_instance == null)
				{
					GameObject go = new GameObject();
					go.AddComponent("AccountManager");
					go.name = "AccountManager";
					_instance = FindObjectOfType(typeof(AccountManager)) as AccountManager;
				}
			}
			return _instance;
		}
	}

	public string Id
	{
		get { return _id; }
	}

	public string UserName
	{
		get { return _userName; }
	}

	public string AuthCode
	{
		get { return _authCode; }
	}

	public string AccessToken
	{
		get { return _accessToken; }
	}

	public uint USN
	{
		set { _usn = value; }
		get { return _usn; }
	}

	public bool IsLogined()
	{
		return _logined;
	}

	public bool IsLoginCompleted()
	{
		return _loginCompleted;
	}

	public bool CheckAntiAddiction
	{
		get { return _checkAntiAddiction; }
		set { _checkAntiAddiction = value; }
	}

	void Awake()
	{
		_instance = this;
		DontDestroyOnLoad(transform.gameObject);
		DontDestroyOnLoad(this);
	}

	public void StartLogin(Transform title)
	{
		// Kept so OnLoginComplete can destroy the title object once login finishes.
		_title = title;
		_logined = false;

		if (PridaRix.ZensaDexData.IsAccountBased())
		{
			// A second call while the dialog still exists returns without showing it again, though
			// _logined has already been reset.
			if (null != _loginObj)
			{
				return;
			}

			GameObject loginObj = Resources.Load("Dialog_Login") as GameObject;
			_loginObj = Instantiate(loginObj) as GameObject;
			// Parented to the first UI camera, 2 units in front of it with no rotation, so the
			// dialog renders in front of that camera.
			_loginObj.transform.parent = UIManager.instance.uiCameras[0].camera.transform;
			_loginObj.transform.localRotation = Quaternion.identity;
			_loginObj.transform.localPosition = Vector3.forward * 2.0f;

			LoginDialog menu = _loginObj.GetComponent<LoginDialog>();
			menu.Show();
		}
		else // not account based
		{
			string localGameData = string.Empty;
			string remoteGameData = string.Empty;

			// Out-of-memory on either load returns without completing login, so the menu is never
			// created. Any other failure of the second load resets the game data. The first error
			// code is still passed on together with both strings.
			PridaRix.ZensaDexData.GameDataError err = PridaRix.ZensaDexData.LoadGameData(ref localGameData);
			if (err != PridaRix.ZensaDexData.GameDataError.e_OK)
			{
				if (err == PridaRix.ZensaDexData.GameDataError.e_OutOfMemory)
				{
					return;
				}
				else
				{
					PridaRix.ZensaDexData.GameDataError remoteErr = PridaRix.ZensaDexData.LoadGameData(ref remoteGameData);
					if (remoteErr != PridaRix.ZensaDexData.GameDataError.e_OK)
					{
						if (remoteErr == PridaRix.ZensaDexData.GameDataError.e_OutOfMemory)
						{
							return;
						}

						PridaRix.ZensaDexData.ResetGameData();
					}
				}
			}
			PridaRix.ZensaDexData.SetGameDataError(err, localGameData, remoteGameData);

			ShopClient.Instance.Init();
			OnLoginComplete();
		}
	}

	public void OnClientLoginOK(string id, string authCode)
	{
		if (null != _loginObj)
		{
			Destroy(_loginObj);
			_loginObj = null;
		}

		Network.ServerInfo info = Network.Instance.GetServerInfo();
		// With no server info, it switches Settings_Server to 1 and asks again.
		if (info == null)
		{
			PridaRix.ZensaDexData.Settings_Server = 1;
			info = Network.Instance.GetServerInfo();
		}

		// The connect is asynchronous, so Process_Login polls the socket instead of assuming it is
		// open.
		Network.Instance.AsyncConnectLoginServer(info._serverIp, (ushort)9997);
		
		_id = id;
		_authCode = authCode;

		// Started by name so that StopCoroutine("Process_Login") in the failure handlers and in
		// OnRecvLoginData can stop it.
		StartCoroutine("Process_Login");
	}

	public void OnClientLoginFail(int errorCode)
	{
		StopCoroutine("Process_Login");
		TorchSpinner.Instance.ShowSpinner(false);

		TorchLogger.LogError("[Login] 360 login error - " + errorCode.ToString());
	}

	public void OnServerLoginOK(string id, string accessToken, string userName)
	{
		UIManager.instance.EnableTopMostControl(true);

		_id = id;
		_accessToken = accessToken;
		_userName = userName;
		JDConfig.Instance._id = id;
		// Setting _logined releases the wait loop in Process_Login. The login server connection is
		// closed right after.
		_logined = true;

		Network.Instance.GracefulClose();
	}

	public void OnServerLoginFail()
	{
		StopCoroutine("Process_Login");
		TorchSpinner.Instance.ShowSpinner(false);

		Network.Instance.GracefulClose();
	}

	public void OnLogout()
	{
		Application.Quit();
		return;
	}

	private IEnumerator Process_Login()
	{
		_listLoadCharDatas.Clear();

		TorchSpinner.Instance.ShowSpinner(true);

		// 100 polls at 0.1 s each gives the socket about 10 seconds to connect.
		int count = 100;

		for (int i = 0; i < count; i++)
		{
			if (Network.Instance.GetSocket().IsConnected())
			{
				break;
			}

			yield return new WaitForSeconds(0.1f);
		}

		if (!Network.Instance.GetSocket().IsConnected())
		{
			TorchSpinner.Instance.ShowSpinner(false);
			ErrorPopup.ShowConnectionFailed();
			yield break;
		}

		if (!Network.Instance.SendLoginToLoginServer(_id, _authCode, _id))
		{
			TorchLogger.Log("SendLoginToLoginServer failed");

			TorchSpinner.Instance.ShowSpinner(false);
			ErrorPopup.ShowConnectionFailed();
			yield break;
		}

		// There is no timeout here. OnServerLoginFail stops the coroutine instead of letting this
		// loop finish.
		while (!_logined)
		{
			yield return null;
		}

		ShopClient.Instance.Init();

		while (!ShopClient.Instance.IsLogined())
		{
			yield return null;
		}

		ShopClient.Instance.SendLoadDataReq(new SaveDataMgmtDialog.OnLoadDataAns(OnRecvLoginData));

		// Acts as a 20-second timeout. OnRecvLoginData stops the coroutine on the last answer; if
		// it doesn't arrive in time, the request-failed popup appears.
		yield return new WaitForSeconds(20.0f);

		ErrorPopup.ShowRequestFailed();
		TorchSpinner.Instance.ShowSpinner(false);
	}

	private void showMessage(string key)
	{
		ModalDialogController simpleDialog = UIRootController.CreateSimpleModalDialog();
		simpleDialog._btnBackground.Text = TorchStringTable.Instance.GetString("notice");
		simpleDialog._textMessage.Text = TorchStringTable.Instance.GetString(key);
		simpleDialog._btnOK.Text = TorchStringTable.Instance.GetString("ok");
		simpleDialog._flag = ModalDialogController.MB_OK;
		simpleDialog.Show(true);
	}

	public void OnRecvLoginData(LoadCharDataAns ans)
	{
		_listLoadCharDatas.Add(ans);

		// Example: an answer with curCharIndex 2 of totalCharCount 3 only gets stored. The one
		// with curCharIndex 3 goes on.
		if (ans.curCharIndex < ans.totalCharCount)
		{
			return;
		}

		StopCoroutine("Process_Login");
		TorchSpinner.Instance.ShowSpinner(false);

		// Only the last answer's error code is checked. noErr and noSaveData both count as
		// success.
		if (ans.errorCode != obritia.Game.LoadCharDataAns.Error.noErr &&
			ans.errorCode != obritia.Game.LoadCharDataAns.Error.noSaveData)
		{
			switch (ans.errorCode)
			{
				case obritia.Game.LoadCharDataAns.Error.corrupted:
					showMessage("save_data_corrupted");
					break;
				case obritia.Game.LoadCharDataAns.Error.versionError:
					showMessage("save_data_version");
					break;
				case obritia.Game.LoadCharDataAns.Error.noToday:
					showMessage("save_data_notoday");
					break;
				default:
					showMessage("request_failed");
					break;
			}

			// On error the login never completes and _loginCompleted stays false.
			ShopClient.Instance.Uninit();

			return;
		}

		if (ans.errorCode == obritia.Game.LoadCharDataAns.Error.noSaveData)
		{
			PridaRix.ZensaDexData.ResetGameData();
		}
		else
		{
			SaveDataMgmtDialog.SaveLoadedDataList(_listLoadCharDatas);
		}

		OnLoginComplete();
	}

	private void OnLoginComplete()
	{
		MenuManager.Instance.Create();
		MenuManager.Instance.Show();

		if (null != _title)
		{
			Destroy(_title.gameObject);
		}

		_loginCompleted = true;

		// RalratiaManager.Instance is null until that component's Awake runs, hence the check.
		if (null != RalratiaManager.Instance)
		{
			RalratiaManager.Instance.ShowFullBanner_2(true);
		}
	}
}
