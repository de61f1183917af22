using System;

using UnityEngine;

public class UnityToAndroid
{
	private static RuntimePlatform _platform;	

	static UnityToAndroid ()
	{		
		_platform = Application.platform;
	}

	public static void setUnityListerner ( GameObject listener )
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					activity.Call ("setUnityListerner", listener.name);
				}
			}
		}
	}
	
	public static String getPhoneNumber ()
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					return activity.Call<String>("getPhoneNumber");
				}
			}
		}

		return "0";
	}
	
	public static String getUUID ()
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					return activity.Call<String>("getUUID");
				}
			}
		}

		return "0";
	}
	
	public static String getUDID ()
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					return activity.Call<String>("getUDID");
				}
			}
		}

		return "0";
	}

	public static String getMacAddress ()
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					return activity.Call<String>("getMacAddress");
				}
			}
		}

		return null;
	}

	public static String getLanguage ()
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					return activity.Call<String>("getLanguage");
				}
			}
		}

		return null;
	}
		
	public static void showNewsBanner (bool show, int adressid)
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					if (show) 
					{
						activity.Call ("showNewsBanner", adressid);
					}
					else 
					{						
						activity.Call ("hideNewsBanner", adressid);
					}
				}
			}
		}
	}

	public static bool isNewsBannerVisible (int adressid)
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					return activity.Call<bool>("isNewsBannerVisible", adressid);
				}
			}
		}
		return false;
	}


	public static void hideAllNewsBanner () 
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					activity.Call("hideAllNewsBanner");
				}
			}
		}
	}
	
	
	public static bool isUserAcceptC2dm ()
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					return activity.Call<bool>("isUserAcceptC2dm");
				}
			}
		}
		
		return false;
	}

	public static void setUserAcceptC2dm (bool isAccept)
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					activity.Call("setUserAcceptC2dm", isAccept);
				}
			}
		}
	}

    public static void GameExit()
    {
        if (_platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    activity.Call("GameExit");
                }
            }
        }
    }

	public static void setLocalPushNotification (int iPushID, string strTitle, string strSender, string strMessage, string strCallBackURL, int iSeconds)
	{		
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					activity.Call ("setLocalPushNotification", iPushID, strTitle, strSender, strMessage, strCallBackURL, iSeconds);
				}
			}
		}
	}

	public static void cancelLocalPushNotification (int iPushID)
	{		
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					activity.Call ("cancelLocalPushNotification", iPushID);
				}
			}
		}
	}

	public static void showOfferButton (bool bShow)
	{
		if (_platform != RuntimePlatform.Android) return;
		
		using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
			{
				if (bShow)
				{
					activity.Call ("showOfferButton");
				}
				else
				{
					activity.Call ("hideOfferButton");
				}
			}
		}		
	}

    public static void ShowOfferScreen()
    {
        if (_platform != RuntimePlatform.Android) return;

        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ShowOfferScreen");
            }
        }		
    }

    public static void requestRalratiaGift()
    {
        if (_platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    activity.Call("requestRalratiaGift");
                }
            }
        }
    }

	public static bool getOfferwallEnabled(){
		if (_platform == RuntimePlatform.Android)
		{
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					return activity.Call<bool> ("GetOfferwallEnabled");
				}
			}
		}
		return false;
	}

	public static string getRalratiaLiveID() 
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					return activity.Call<string>("getRalratiaLiveID");
				}
			}
		}
		return null;
	}

	public static string getRalratiaLivePW() 
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					return activity.Call<string>("getRalratiaLivePW");
				}
			}
		}
		return null;
	}

	public static int isRalratiaLiveLogined ()
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					return activity.Call<int>("isRalratiaLiveLogined");
				}
			}
		}

		return 0;
	}

	public static void requestRalratiaLiveLogin() 
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					activity.Call("requestRalratiaLiveLogin");
				}
			}
		}
	}

	public static void requestRalratiaLiveOpen(GameObject listener) 
	{
		if (_platform == RuntimePlatform.Android) 
		{				
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
				{
					activity.Call("requestRalratiaLiveOpen");
				}
			}
		}
	}
	
	public static void showRalratiaLiveButton(bool bShow)
	{
		if (_platform != RuntimePlatform.Android) return;

		using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) 
			{
				if (bShow)
				{
					activity.Call ("showRalratiaLive");
				}
				else
				{
					activity.Call ("hideRalratiaLive");
				}
			}
		}		
	}
}
