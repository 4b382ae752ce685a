// Stand-in for the OpenIAB store plug-in (OnePF): no store is reached, and a purchase goes unpaid
// unless a test's own call has set the stand-in to pay.
using System;
using System.Collections.Generic;

namespace OnePF
{
	public class Options
	{
		public Dictionary<string, string> storeKeys = new Dictionary<string, string> ();
	}

	public class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Purchase
	{
		public string Sku;
	}

	public static class OpenIABEventManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<Purchase> purchaseSucceededEvent;
		public static Action<int, string> purchaseFailedEvent;
		public static Action<Purchase> consumePurchaseSucceededEvent;
		public static Action<string> consumePurchaseFailedEvent;
		public static Action<string> transactionRestoredEvent;
		public static Action restoreSucceededEvent;
		public static Action<string> restoreFailedEvent;
	}

	public static class OpenIAB
	{
		static HashSet<string> skus = new HashSet<string> ();
		static bool ready;
		// Only the tests (InternalsVisibleTo) set it; the store answers unpaid otherwise.
		internal static bool pays;

		public static void mapSku (string sku, string storeName, string storeSku) {skus.Add (sku);}

		public static void init (Options options)
		{
			ready = options.storeKeys.Count > 0;
			if (ready) {OpenIABEventManager.billingSupportedEvent?.Invoke ();}
			else {OpenIABEventManager.billingNotSupportedEvent?.Invoke ("no store key");}
		}

		public static void purchaseProduct (string sku, string developerPayload)
		{
			if (!ready || !skus.Contains (sku)) {OpenIABEventManager.purchaseFailedEvent?.Invoke (-1, "unknown product " + sku);}
			else if (!pays) {OpenIABEventManager.purchaseFailedEvent?.Invoke (1, "not paid");}
			else {OpenIABEventManager.purchaseSucceededEvent?.Invoke (new Purchase {Sku = sku});}
		}
	}
}
