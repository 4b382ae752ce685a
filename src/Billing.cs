/*
 * Sells three gem packs through OpenIAB's Google store mapping; each button starts the purchase
 * named by its object, and a success credits gems, turns ads off and saves both to PlayerPrefs.
 * Handlers are attached in Awake and removed in OnDestroy, so a destroyed button stops receiving
 * store events.
 */
using UnityEngine;
using OnePF;
using UnityEngine.SceneManagement;

public class Billing : MonoBehaviour 
{
	public Sprite KeyOn;
	public Sprite KeyOff;

	private const string BuyName01 = "buy500";
	private const string BuyName02 = "buy1500";
	private const string BuyName03 = "buy4000";

	public const string Buy500 = "Buy_500";
	public const string Buy1500 = "Buy_1500";
	public const string Buy4000 = "Buy_4000";

	public const string googleKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

	void Awake()
	{
		// These events are static, so every live Billing button receives every callback.
		OpenIABEventManager.billingSupportedEvent += OnBillingSupported;
		OpenIABEventManager.billingNotSupportedEvent += OnBillingNotSupported;
		OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceded;
		OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;
		OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceeded;
		OpenIABEventManager.consumePurchaseFailedEvent += OnConsumePurchaseFailed;
		OpenIABEventManager.transactionRestoredEvent += OnTransactionRestored;
		OpenIABEventManager.restoreSucceededEvent += OnRestoreSucceeded;
		OpenIABEventManager.restoreFailedEvent += OnRestoreFailed;
	}

	void OnDestroy()
	{
		OpenIABEventManager.billingSupportedEvent -= OnBillingSupported;
		OpenIABEventManager.billingNotSupportedEvent -= OnBillingNotSupported;
		OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceded;
		OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailed;
		OpenIABEventManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceeded;
		OpenIABEventManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailed;
		OpenIABEventManager.transactionRestoredEvent -= OnTransactionRestored;
		OpenIABEventManager.restoreSucceededEvent -= OnRestoreSucceeded;
		OpenIABEventManager.restoreFailedEvent -= OnRestoreFailed;
	}

	void Start()
	{
		// Links the SKU names used for purchases (Buy500, Buy1500, Buy4000) to the Google store
		// product IDs.
		OpenIAB.mapSku (Buy500, OpenIAB_Android.STORE_GOOGLE, BuyName01);
		OpenIAB.mapSku (Buy1500, OpenIAB_Android.STORE_GOOGLE, BuyName02);
		OpenIAB.mapSku (Buy4000, OpenIAB_Android.STORE_GOOGLE, BuyName03);

		Options options = new Options ();
		// Only the Google store key is set in the options passed to init.
		options.storeKeys.Add (OpenIAB_Android.STORE_GOOGLE, googleKey);

		OpenIAB.init (options);
	}

	void OnMouseDown()
	{
		GetComponent<SpriteRenderer> ().sprite = KeyOn;

		if (global.Sound == "true") {GetComponent<AudioSource> ().Play ();}		
	}

	void OnMouseUp()
	{
		GetComponent<SpriteRenderer> ().sprite = KeyOff;	
	}

	void OnMouseUpAsButton () 
	{
		switch (this.gameObject.name) 
		{
			case "500Gems":

				// No extra payload is passed with the purchase.
				OpenIAB.purchaseProduct (Buy500, string.Empty);

				break;
				
			case "1500Gems":

				OpenIAB.purchaseProduct (Buy1500, string.Empty);

				break;				

			case "4000Gems":

				OpenIAB.purchaseProduct (Buy4000, string.Empty);

				break;
		}
	}

	/// <summary>
	/// Each button sees every success, so the name check lets only the button matching the bought
	/// SKU credit it; with three buttons, a Buy1500 success adds 1500 once, not three times. Any
	/// pack also sets Ads to "false" in memory and in PlayerPrefs, which stops the end-game
	/// interstitial in Advertising.
	/// </summary>
	void OnPurchaseSucceded(Purchase purchase)
	{
		if (purchase.Sku == Buy500 && this.gameObject.name == "500Gems")
		{
			// For example, 120 gems become 620.
			global.Gems += 500;
			global.Ads = "false";
			PlayerPrefs.SetString ("ADS", "false");
			PlayerPrefs.SetInt ("GEMS", global.Gems);
		}

		if (purchase.Sku == Buy1500 && this.gameObject.name == "1500Gems")
		{
			global.Gems += 1500;
			global.Ads = "false";
			PlayerPrefs.SetString ("ADS", "false");
			PlayerPrefs.SetInt ("GEMS", global.Gems);
		}

		if (purchase.Sku == Buy4000 && this.gameObject.name == "4000Gems")
		{
			global.Gems += 4000;
			global.Ads = "false";
			PlayerPrefs.SetString ("ADS", "false");
			PlayerPrefs.SetInt ("GEMS", global.Gems);
		}
	}

	/// <summary>
	/// The remaining handlers only log the store result; none of them changes gems or ad state.
	/// </summary>
	void OnBillingSupported()
	{
		Debug.Log("Billing is supported");
	}

	void OnBillingNotSupported(string error)
	{
		Debug.Log("Billing not supported: " + error);
	}

	void OnQueryInventoryFailed(string error)
	{
		Debug.Log("Query inventory failed: " + error);
	}

	/// <summary>
	/// A failed purchase leaves gems unchanged, and errorCode is not logged.
	/// </summary>
	void OnPurchaseFailed(int errorCode, string error)
	{
		Debug.Log("Purchase failed: " + error);
	}

	void OnConsumePurchaseSucceeded(Purchase purchase)
	{
		Debug.Log("Consume purchase succeded: " + purchase);
	}

	void OnConsumePurchaseFailed(string error)
	{
		Debug.Log("Consume purchase failed: " + error);
	}

	void OnTransactionRestored(string sku)
	{
		Debug.Log("Transaction restored: " + sku);
	}

	void OnRestoreSucceeded()
	{
		Debug.Log("Transactions restored successfully");
	}

	void OnRestoreFailed(string error)
	{
		Debug.Log("Transaction restore failed: " + error);
	}
}
