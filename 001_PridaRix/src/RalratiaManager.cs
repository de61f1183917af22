/*
 * Wraps static UnityToAndroid calls for banners, push notifications, live login, gifts, device
 * identifiers and an offer screen. It also reacts to the game pausing and resuming. The instance
 * is assigned only in Awake and is never created on demand, so Instance is null until one exists
 * in a scene. Init registers this GameObject as the native listener and marks the manager as
 * initialised; SetInitOK sets the flag without registering. Getters that may receive null from
 * native code return "0" or an empty string instead.
 */
using UnityEngine;

public class RalratiaManager : MonoBehaviour
{
	public enum LoginCode
	{
		LIVE_EVENT_LOGIN_START = 0,
		LIVE_EVENT_LOGIN_SUCCESS,
		LIVE_PHONEBOOK_PROCESS_END,
		LIVE_EVENT_LOGIN_FAIL,
		LIVE_EVENT_LOGIN_CANCEL
	}

	public delegate void OnLoginAns(LoginCode code);

	/// <summary>
	/// Banner ids handed to the native banner calls: the two full banners and the small one.
	/// </summary>
	private const int _fullBannerId1 = 2153;
	private const int _fullBannerId2 = 2154;
	private const int _smallBannerId = 2155;

	private GameObject m_GVListener;

	public string text;

	public OnLoginAns _loginCallback;
	private bool _inited;

	private static RalratiaManager _instance = null;

	public static RalratiaManager Instance
	{
		get
		{
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;

		DontDestroyOnLoad(transform.gameObject);
		DontDestroyOnLoad(this);
	}

	public void Init()
	{
		m_GVListener = this.gameObject;

		TorchLogger.Log("[DEBUG] call setUnityListener");
		// Registers this component's GameObject as the receiver of native callbacks.
		UnityToAndroid.setUnityListerner(m_GVListener);

		_inited = true;
	}

	public bool IsInited()
	{
		return _inited;
	}

	public void SetInitOK()
	{
		_inited = true;
	}

	/// <summary>
	/// The live button is shown and hidden as the small banner.
	/// </summary>
	public void ShowLiveButton(bool isShow)
	{
		ShowPartialBanner(isShow);
	}

	public void ShowOfferButton(bool isShow)
	{
		UnityToAndroid.showOfferButton(isShow);
	}

	public void ShowFullBanner_1(bool isShow)
	{
		UnityToAndroid.showNewsBanner(isShow, _fullBannerId1);
	}

	public void ShowFullBanner_2(bool isShow)
	{
		UnityToAndroid.showNewsBanner(isShow, _fullBannerId2);
	}

	public void ShowPartialBanner(bool isShow)
	{
		UnityToAndroid.showNewsBanner(isShow, _smallBannerId);
	}

	public bool IsShowFullBanner_1()
	{
		return UnityToAndroid.isNewsBannerVisible(_fullBannerId1);
	}

	public bool IsShowFullBanner_2()
	{
		return UnityToAndroid.isNewsBannerVisible(_fullBannerId2);
	}

	public bool IsShowPartialBanner()
	{
		return UnityToAndroid.isNewsBannerVisible(_smallBannerId);
	}

	public bool IsSetPushNotification()
	{
		return UnityToAndroid.isUserAcceptC2dm();
	}

	public void SetPushNotification(bool isSet)
	{
		UnityToAndroid.setUserAcceptC2dm(isSet);
	}

	/// <summary>
	/// Defaults are a single-space callback URL and 10 seconds, and they are passed through
	/// unchanged.
	/// </summary>
	public void SetLocalPushNotification(int pushId, string title, string sender, string message, string callbackURL = " ", int seconds = 10)
	{
		UnityToAndroid.setLocalPushNotification(pushId, title, sender, message, callbackURL, seconds);
	}

	public bool IsLiveLogined()
	{
		// Native code returns an int. Only 1 counts as logged in.
		return UnityToAndroid.isRalratiaLiveLogined() == 1 ? true : false;
	}

	public void RequestLiveLogin(OnLoginAns callback)
	{
		UnityToAndroid.requestRalratiaLiveLogin();
		// The callback is stored after the request has been sent.
		_loginCallback = callback;
	}

	/// <summary>
	/// Returns an empty string both when not logged in and when the native id is null.
	/// </summary>
	public string GetLoginId()
	{
		if (IsLiveLogined())
		{
			string id = UnityToAndroid.getRalratiaLiveID();
			if (id == null)
			{
				return string.Empty;
			}

			return id;
		}
		else
		{
			return string.Empty;
		}
	}

	public void RequestGift()
	{
		TorchLogger.Log("[DEBUG] *RALRATIA* RequestGift");

		UnityToAndroid.requestRalratiaGift();
	}

	public void SendGiftCheckToServer(string jsonData)
	{
		ShopClient.Instance.SendCheckGiftReq(jsonData);
	}

	public string GetUUID()
	{
		string id = UnityToAndroid.getUUID();

		if (id == null)
		{
			return "0";
		}

		return id;
	}

	public string GetUDID()
	{
		string id = UnityToAndroid.getUDID();

		if (id == null)
		{
			return "0";
		}

		return id;
	}

	public string GetMAC()
	{
		string mac = UnityToAndroid.getMacAddress();

		if (mac == null)
		{
			return "0";
		}

		return mac;
	}

	public string GetPhoneNumber()
	{
		string number = UnityToAndroid.getPhoneNumber();

		if (number == null)
		{
			return "0";
		}

		return number;
	}

	public bool IsCPIOfferWallEnabled()
	{
		return UnityToAndroid.getOfferwallEnabled();
	}

	public void ShowCPIOfferScreen()
	{
		UnityToAndroid.ShowOfferScreen();
	}

	/// <summary>
	/// Unlike the identifier getters, this returns the native value without a null check.
	/// </summary>
	public string GetDeviceLanguage()
	{
		string language = UnityToAndroid.getLanguage();

		return language;
	}

	public void OnPauseGame()
	{
		// Outside the menu phase it opens the pause menu on the local player's controller, if one
		// exists.
		if (!JDConfig.Instance._menuPhase)
		{
			Transform obj = ObjectManager.Instance.GetLocalPC();

			if (null != obj)
			{
				TorchPCLocalController ctrl = obj.GetComponent<TorchPCLocalController>();

				if (null != ctrl)
				{
					ctrl.PopupPauseMenu();
				}
			}
		}

		if (PridaRix.ZensaDexData.IsAccountBased())
		{
			// In account-based mode, an autosave with pending changes gets Show(false).
			if (AutoSaveManager.Instance.IsDirty())
			{
				AutoSaveManager.Instance.Show(false);
			}
		}

		AudioManager.Instance.Pause();

		TorchRaceContext.Instance.UnloadAllPrefab();

		TorchLogger.Log("[onPause]");
	}


	public void OnResumeGame()
	{
		TorchLogger.Log("[onResume]");

		AudioManager.Instance.Resume();

		// Requests the CPI reward only when the inventory menu exists and its free-gem flag is
		// set.
		if (null != InvenMenuController.Instance && InvenMenuController._freeGemRequested)
		{
			MenuManager.Instance.RequestCPIReward();
		}
	}
}
