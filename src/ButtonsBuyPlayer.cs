/*
 * Buy buttons for skins 2 to 15, matching the ground buttons in ButtonsBuyBG but tied to
 * global.BuyPlayer and the Inspection flag. A click stores the skin's price and slot in shared
 * fields, then creates the backdrop and window in which ButtonsWindow completes the purchase.
 */
using UnityEngine;

public class ButtonsBuyPlayer : MonoBehaviour 
{
	public GameObject BG;
	public GameObject Window;

	private bool Inspect;

	void Start()
	{
		// A nonzero BuyPlayer entry means owned; for example, BuyPlayer12 hides when BuyPlayer[12]
		// is nonzero. Deactivation also stops this object's Update.
		for (int i = 2; i <= 15; i++) 
		{
			if (this.gameObject.name == "BuyPlayer" + i && global.BuyPlayer[i] != 0) {gameObject.SetActive (false);}
		}
	}

	void OnMouseDown()
	{
		if (global.Sound == "true") {GetComponent<AudioSource> ().Play ();}	
	}

	void OnMouseUpAsButton()
	{
		switch (this.gameObject.name) 
		{
			// Skins use the same price ladder as grounds: 30, 50, 80, 120, 170, 230, 300, 380,
			// 470, 580, 690, 810, 940 and 1080 for skins 2 to 15. The NameUI label shows PriceName
			// "SKIN".
			case "BuyPlayer2":

				global.PriceName = "SKIN";
				global.Price = 30;

				// MiniBuy writes BuyPlayer[SelectBuy] and the key "BUYPLAYER" plus this number, so
				// buying from BuyPlayer5 saves "BUYPLAYER5".
				global.SelectBuy = 2;

				// This is set before the instantiations, so any BgDestroy on the new objects finds
				// it true on their first Update; MiniBack and MiniBuy set it false to close the
				// backdrop.
				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);

				break;

			case "BuyPlayer3":

				global.PriceName = "SKIN";
				global.Price = 50;

				global.SelectBuy = 3;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);

				break;

			case "BuyPlayer4":

				global.PriceName = "SKIN";
				global.Price = 80;

				global.SelectBuy = 4;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);

				break;

			case "BuyPlayer5":

				global.PriceName = "SKIN";
				global.Price = 120;

				global.SelectBuy = 5;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);

				break;

			case "BuyPlayer6":

				global.PriceName = "SKIN";
				global.Price = 170;

				global.SelectBuy = 6;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);

				break;

			case "BuyPlayer7":

				global.PriceName = "SKIN";
				global.Price = 230;

				global.SelectBuy = 7;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);

				break;

			case "BuyPlayer8":

				global.PriceName = "SKIN";
				global.Price = 300;

				global.SelectBuy = 8;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);

				break;

			case "BuyPlayer9":

				global.PriceName = "SKIN";
				global.Price = 380;

				global.SelectBuy = 9;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);

				break;
		
			case "BuyPlayer10":

				global.PriceName = "SKIN";
				global.Price = 470;

				global.SelectBuy = 10;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);

				break;

			case "BuyPlayer11":

				global.PriceName = "SKIN";
				global.Price = 580;

				global.SelectBuy = 11;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);

				break;
			case "BuyPlayer12":

				global.PriceName = "SKIN";
				global.Price = 690;

				global.SelectBuy = 12;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);

				break;

			case "BuyPlayer13":

				global.PriceName = "SKIN";
				global.Price = 810;

				global.SelectBuy = 13;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);

				break;

			case "BuyPlayer14":

				global.PriceName = "SKIN";
				global.Price = 940;

				global.SelectBuy = 14;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);

				break;

			case "BuyPlayer15":

				global.PriceName = "SKIN";
				global.Price = 1080;

				global.SelectBuy = 15;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);

				break;
		}
	}

	void Update()
	{
		// After a successful skin purchase Inspection is true, so each remaining button rechecks
		// ownership and the owned one hides. Inspect resets after the pass but is raised again
		// while Inspection stays true.
		if (global.Inspection == true) {Inspect = true;}

		if (Inspect == true) 
		{
			for (int i = 2; i <= 15; i++) 
			{
				if (this.gameObject.name == "BuyPlayer" + i && global.BuyPlayer[i] != 0) {gameObject.SetActive (false);}
			}

			Inspect = false;
		}
	}
}
