/*
 * Purchase-window and end-of-run buttons dispatched by object name; MiniBuy spends gems on the
 * item chosen by ButtonsBuyBG or ButtonsBuyPlayer, and the NameUI and PriceUI labels mirror the
 * shared price fields every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonsWindow : MonoBehaviour 
{
	public Sprite KeyOn;
	public Sprite KeyOff;

	public GameObject Window;
	public GameObject End;
	public GameObject Kill;

	void OnMouseDown()
	{
		GetComponent<SpriteRenderer>().sprite = KeyOn;

		if (global.Sound == "true") {GetComponent<AudioSource> ().Play ();}
	}

	void OnMouseUp()
	{
		GetComponent<SpriteRenderer>().sprite = KeyOff;	
	}

	void OnMouseUpAsButton()
	{
		switch (this.gameObject.name) 
		{
			case "MiniHome":

				SceneManager.LoadScene ("Menu");

				break;

			case "MiniRestart":

				global.Score = 0;
				global.LocalGems = 0;

				global.PlayGames++;
				// RestartAds drives the interstitial in Advertising, which shows after the third
				// restart.
				global.RestartAds++;
				PlayerPrefs.SetInt ("PLAYGAMES", global.PlayGames);

				SceneManager.LoadScene ("GamePlay");

				break;		

			case "MiniBack":

				global.BGDestroy = false;
				Destroy (Window);

				break;						

			case "MiniBuy":

				if (global.SG == true) 
				{
					// With 100 gems and Price 80, 20 remain and the item is marked owned; with 50
					// gems NotGems becomes 1 and the window stays open.
					if (global.Gems >= global.Price) 
					{
						global.Gems -= global.Price;

						global.BuyPlayer [global.SelectBuy] = 1;
						PlayerPrefs.SetInt ("GEMS", global.Gems);

						PlayerPrefs.SetInt ("BUYPLAYER" + global.SelectBuy, 1);

						global.Inspection = true;

						// Clearing BGDestroy lets BgDestroy remove the backdrop on its next
						// Update.
						global.BGDestroy = false;
						Destroy (Window);
					} 
					else {global.NotGems = 1f;}
				} 
				else 
				{
					if (global.Gems >= global.Price) 
					{
						global.Gems -= global.Price;

						global.BuyBG [global.SelectBuy] = 1;
						PlayerPrefs.SetInt ("GEMS", global.Gems);

						PlayerPrefs.SetInt ("BUYBG" + global.SelectBuy, 1);
						
						global.Inspection2 = true;
					
						global.BGDestroy = false;
						Destroy (Window);
					} 
					else {global.NotGems = 1f;}
				}

				break;
		}
	}

	void Update()
	{
		switch (this.gameObject.name) 
		{
			case "NameUI":

				GetComponent<TextMesh>().text = global.PriceName;
				
			break;

			case "PriceUI":

				// For example, Price 300 shows "GEMS 300".
				GetComponent<TextMesh>().text = "GEMS " + global.Price.ToString ();

			break;
		}
	}
}
