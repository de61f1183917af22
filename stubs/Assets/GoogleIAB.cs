// Stand-in for the Android in-app billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo):
// billing answers unpaid. init reports billing supported, an inventory query answers with no purchases and lists
// each asked product by its id (the stand-in store has no titles or prices), every purchase fails and every
// consume fails. The answers come on the next frame, as the plug-in's
// answers come back from the Java side, through the static events.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId = "";
	public string orderId = "";
	public string developerPayload = "";
	public string signature = "";
	public string originalJson = "";

	public override string ToString()
	{
		return string.Format("<GooglePurchase> productId: {0}, orderId: {1}, developerPayload: {2}", productId, orderId, developerPayload);
	}
}

public class GoogleSkuInfo
{
	public string productId = "";
	public string title = "";
	public string description = "";
	public string price = "";
}

public class GoogleIAB
{
	public static void init(string publicKey)
	{
		GoogleIABManager.Post(GoogleIABManager.OnBillingSupported);
	}

	public static void queryInventory(string[] skus)
	{
		GoogleIABManager.Post(delegate { GoogleIABManager.OnQueryInventorySucceeded(skus); });
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		GoogleIABManager.Post(delegate { GoogleIABManager.OnPurchaseFailed("Purchase failed: billing is not available (" + sku + ")."); });
	}

	public static void consumeProduct(string sku)
	{
		GoogleIABManager.Post(delegate { GoogleIABManager.OnConsumePurchaseFailed("Consume failed: " + sku + " is not owned."); });
	}
}

// Receives the plug-in's answers and raises them as events on its next Update.
public class GoogleIABManager : MonoBehaviour
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	static GoogleIABManager s_instance;
	static readonly List<Action> s_pending = new List<Action>();

	internal static void Post(Action answer)
	{
		s_pending.Add(answer);
		if (s_instance == null)
		{
			GameObject go = new GameObject("GoogleIABManager");
			DontDestroyOnLoad(go);
			s_instance = go.AddComponent<GoogleIABManager>();
		}
	}

	internal static void OnBillingSupported()
	{
		if (billingSupportedEvent != null)
			billingSupportedEvent();
	}

	internal static void OnQueryInventorySucceeded(string[] skus)
	{
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		foreach (string sku in skus)
			infos.Add(new GoogleSkuInfo { productId = sku });
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent(new List<GooglePurchase>(), infos);
	}

	internal static void OnPurchaseFailed(string error)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(error);
	}

	internal static void OnConsumePurchaseFailed(string error)
	{
		if (consumePurchaseFailedEvent != null)
			consumePurchaseFailedEvent(error);
	}

	void Update()
	{
		Action[] answers = s_pending.ToArray();
		s_pending.Clear();
		foreach (Action answer in answers)
		{
			try
			{
				answer();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}
}
