// Stand-in for the Google Play billing plugin, a billing service that is not rebuilt. It answers unpaid:
// init reports billing supported and every purchase fails. Only a test's own call on GoogleIABManager
// makes a purchase succeed or billing unsupported.
using System;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public static class GoogleIAB
{
	public static void init(string publicKey) { GoogleIABManager.billingSupported(); }

	public static void purchaseProduct(string productId)
	{
		Debug.Log("Billing: purchase of " + productId + " asked");
		GoogleIABManager.purchaseFailed(productId);
	}

	public static void consumeProduct(string productId) { Debug.Log("Billing: " + productId + " consumed"); }
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	public static void billingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	public static void billingNotSupported(string error) { if (billingNotSupportedEvent != null) billingNotSupportedEvent(error); }
	public static void purchaseSucceeded(GooglePurchase purchase) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
	public static void purchaseFailed(string productId) { if (purchaseFailedEvent != null) purchaseFailedEvent(productId); }
}
