/*
 * Buy buttons for grounds 2 to 15: a button hides itself once its ground is owned, and a click
 * fills in the price fields shared with ButtonsWindow, then opens a backdrop and a purchase
 * window. Ownership lives in global.BuyBG, indexed by the number in the object name; ButtonsWindow
 * sets it and raises Inspection2 so that visible buttons recheck.
 */
using UnityEngine;

public class ButtonsBuyBG : MonoBehaviour 
{
	public GameObject BG;
	public GameObject Window;

	private bool Inspect;

	void Start()
	{
		// Matches the name against BuyBg2 to BuyBg15; a button named BuyBg7 hides when BuyBG[7] is
		// nonzero. Index 1 is never checked.
		for (int i = 2; i <= 15; i++) 
		{
			if (this.gameObject.name == "BuyBg" + i && global.BuyBG[i] != 0) {gameObject.SetActive (false);}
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
			// Every case sets the same fields and differs only in price and index; prices rise
			// from 30 for ground 2 to 1080 for ground 15.
			case "BuyBg2":

				global.PriceName = "GROUND";
				global.Price = 30;

				// SelectBuy is the array slot MiniBuy will mark, so it must match the number in
				// the name.
				global.SelectBuy = 2;

				// BGDestroy true keeps BgDestroy objects alive until MiniBack or a purchase sets
				// it false; NotGems, which MiniBuy sets to 1 when gems run short, is cleared for
				// the new window.
				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);
		
				break;

			case "BuyBg3":

				global.PriceName = "GROUND";
				global.Price = 50;

				global.SelectBuy = 3;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);
		
				break;

			case "BuyBg4":

				global.PriceName = "GROUND";
				global.Price = 80;

				global.SelectBuy = 4;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);
		
				break;

			case "BuyBg5":

				global.PriceName = "GROUND";
				global.Price = 120;

				global.SelectBuy = 5;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);
		
				break;

			case "BuyBg6":

				global.PriceName = "GROUND";
				global.Price = 170;

				global.SelectBuy = 6;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);
		
				break;

			case "BuyBg7":

				global.PriceName = "GROUND";
				global.Price = 230;

				global.SelectBuy = 7;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);
		
				break;

			case "BuyBg8":

				global.PriceName = "GROUND";
				global.Price = 300;

				global.SelectBuy = 8;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);
		
				break;

			case "BuyBg9":

				global.PriceName = "GROUND";
				global.Price = 380;

				global.SelectBuy = 9;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);
		
				break;

			case "BuyBg10":

				global.PriceName = "GROUND";
				global.Price = 470;

				global.SelectBuy = 10;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);
		
				break;

			case "BuyBg11":

				global.PriceName = "GROUND";
				global.Price = 580;

				global.SelectBuy = 11;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);
		
				break;
			case "BuyBg12":

				global.PriceName = "GROUND";
				global.Price = 690;

				global.SelectBuy = 12;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);
		
				break;

			case "BuyBg13":

				global.PriceName = "GROUND";
				global.Price = 810;

				global.SelectBuy = 13;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);
		
				break;

			case "BuyBg14":

				global.PriceName = "GROUND";
				global.Price = 940;

				global.SelectBuy = 14;

				global.BGDestroy = true;
				global.NotGems = 0f;

				Instantiate (BG);
				Instantiate (Window);
		
				break;

			case "BuyBg15":

				global.PriceName = "GROUND";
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
		// Inspect is cleared after one pass, but it is set again on each frame that
		// global.Inspection2 stays true; this class never clears that flag.
		if (global.Inspection2 == true) {Inspect = true;}

		if (Inspect == true) 
		{
			for (int i = 2; i <= 15; i++) 
			{
				if (this.gameObject.name == "BuyBg" + i && global.BuyBG[i] != 0) {gameObject.SetActive (false);}
			}
			
			Inspect = false;
		}
	}
}
