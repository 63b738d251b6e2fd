// Stand-in for Google Play billing, the Prime31 plugin that JStore uses. No purchase is ever paid:
// purchaseProduct answers on the next frame with purchaseFailedEvent. Only the test assembly can
// raise a success or an inventory (the internal members below).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo
	{
	}

	public static class GoogleIAB
	{
		public static void init(string publicKey)
		{
			Debug.Log("billing: init");
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			Debug.Log("billing: " + sku + " not paid");
			Engine.later.Add(() => GoogleIABManager.purchaseFailed("not paid: " + sku, 1));
		}
	}

	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		internal static void purchaseFailed(string error, int response)
		{
			if (purchaseFailedEvent != null) purchaseFailedEvent(error, response);
		}

		internal static void purchaseSucceeded(GooglePurchase purchase)
		{
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
		}

		internal static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			foreach (object o in (IEnumerable)obj)
				foreach (var f in o.GetType().GetFields())
					Debug.Log(f.Name + ": " + f.GetValue(o));
		}
	}
}
