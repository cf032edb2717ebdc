// Stand-in for the in-app billing plug-in, not the plug-in itself. It answers unpaid: every
// purchase fails, and an inventory holds only what a test's own call put in GoogleIAB.owned.
// Its events are raised at once, from within the call.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
	public override string ToString() { return "GooglePurchase " + productId; }
}

public class GoogleSkuInfo
{
	public string productId;
	public override string ToString() { return "GoogleSkuInfo " + productId; }
}

public static class GoogleIAB
{
	/// <summary>Purchases the inventory holds; only tests add to it.</summary>
	public static List<GooglePurchase> owned = new List<GooglePurchase>();

	public static void queryInventory(string[] skus)
	{
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		foreach (string sku in new HashSet<string>(skus))
			infos.Add(new GoogleSkuInfo { productId = sku });
		GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(owned), infos);
	}

	public static void purchaseProduct(string sku)
	{
		string error = "Billing unavailable: the billing stand-in answers unpaid (" + sku + ")";
		Debug.Log("GoogleIAB: purchase failed: " + error);
		GoogleIABManager.purchaseFailed(error, 3);
	}
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;

	/// <summary>A purchase only succeeds by a test's own call of this.</summary>
	public static void purchaseSucceeded(GooglePurchase purchase)
	{
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(purchase);
	}

	internal static void purchaseFailed(string error, int response)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(error, response);
	}

	internal static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent(purchases, skus);
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)obj)
				items.Add(item.ToString());
			Debug.Log("[" + string.Join(", ", items) + "]");
		}
	}
}
