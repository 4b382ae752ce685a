/*
 * Shows Unity Ads from buttons chosen by object name: a rewarded video that credits gems, and an
 * interstitial on the end-game object after several restarts. The object persists across scene
 * loads, and ads are initialized only where supported.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class Advertising : MonoBehaviour 
{
	public Sprite KeyOn;
	public Sprite KeyOff;
	private const string ID = "YOUR_UNITY_ADS_GAME_ID";

	void Start()
	{
		if (Advertisement.isSupported)
		{
			Advertisement.Initialize (ID, false);
		}

		if (this.gameObject.name == "GameBuyAds") 
		{
			StartCoroutine (ShowAdsCOR ());
		}

		if (this.gameObject.name == "GameEndAds") 
		{
			StartCoroutine (ShowAdsCOR2 ());
		}

		DontDestroyOnLoad (gameObject);
	}

	IEnumerator ShowAdsCOR()
	{
		yield return new WaitForSeconds (1f);
			while (!Advertisement.IsReady("rewardedVideo")) yield return null;
	}

	IEnumerator ShowAdsCOR2()
	{
		yield return new WaitForSeconds (1f);
		while (!Advertisement.IsReady())	yield return null;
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

	void Update()
	{
		// Fires once RestartAds exceeds 2, and ButtonsWindow raises it on each restart, so the
		// third restart triggers it; the counter resets even when no ad is ready, so that chance
		// is skipped, not deferred.
		if (this.gameObject.name == "GameEndAds" && global.Ads == "true" && global.RestartAds > 2) 
		{
			if (Advertisement.IsReady ()) 
			{
				Advertisement.Show ();
			}

			global.RestartAds = 0;
		}
	}

	void OnMouseUpAsButton () 
	{
		switch (this.gameObject.name) 
		{

		case "FreeGems":

			if (Advertisement.IsReady ("rewardedVideo")) 
			{
				// Gems rise by 15 only on a finished view; skipped or failed views still resave
				// the current total.
				var options = new ShowOptions { resultCallback = result => 
					{
						if (result == ShowResult.Finished) 
						{
							global.Gems += 15;
						}

						PlayerPrefs.SetInt ("GEMS", global.Gems);
					}
				};
				Advertisement.Show ("rewardedVideo", options);
			}

			break;
		}
	}
}
