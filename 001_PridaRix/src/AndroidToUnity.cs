using System;

using UnityEngine;

using System.Security.Cryptography;

public class AndroidToUnity : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void onGetGift(String arg)
    {
        TorchLogger.Log("onGetGift JSON Data : \"" + arg);
        RalratiaManager.Instance.SendGiftCheckToServer(arg);
    }
    public void onGetGiftFailed(String arg)
    {
        TorchLogger.Log("onGetGiftFailed arg : \"" + arg);
    }

    private void RalratiaLiveOnEvent(string arg)
    {
        TorchLogger.Log("RalratiaLiveOnEvent arg : \"" + arg);

        var result = RalratiaManager.LoginCode.LIVE_EVENT_LOGIN_FAIL;

        if (arg == "LIVE_EVENT_LOGIN_START")
        {
            result = RalratiaManager.LoginCode.LIVE_EVENT_LOGIN_START;
        }
        else if (arg == "LIVE_EVENT_LOGIN_SUCCESS")
        {
            result = RalratiaManager.LoginCode.LIVE_EVENT_LOGIN_SUCCESS;
        }
        else if (arg == "LIVE_PHONEBOOK_PROCESS_END")
        {
            result = RalratiaManager.LoginCode.LIVE_PHONEBOOK_PROCESS_END;
        }
        else if (arg == "LIVE_EVENT_LOGIN_FAIL")
        {
            result = RalratiaManager.LoginCode.LIVE_EVENT_LOGIN_FAIL;
        }
        else if (arg == "LIVE_EVENT_LOGIN_CANCEL")
        {
            result = RalratiaManager.LoginCode.LIVE_EVENT_LOGIN_CANCEL;
        }

        RalratiaManager.Instance._loginCallback(result);
    }

    private void onPause(string arg)
    {
        RalratiaManager.Instance.OnPauseGame();
    }

    private void onGameResume(string arg)
    {
        TorchLogger.Log("[onGameResume] arg : \"" + arg);
    }

    private void onResume(string arg)
    {
        RalratiaManager.Instance.OnResumeGame();
    }
}
