/*
 * Holds the game's state in static fields that all scripts share; the sound, ads, ground, gem and
 * games-played values start from PlayerPrefs when the class is first used, and the sound and ads
 * flags are kept as text.
 */
using UnityEngine;

public static class global
{
	public static string Sound = PlayerPrefs.GetString ("SOUND", "true");
	public static string Ads = PlayerPrefs.GetString ("ADS", "true");
	public static string BGName = PlayerPrefs.GetString ("BG", "Bg1");
	public static string PriceName = "";

	public static int Gems = PlayerPrefs.GetInt ("GEMS", 0);
	public static int Score;
	public static int LocalGems;
	public static int PlayGames = PlayerPrefs.GetInt ("PLAYGAMES", 0);
	public static int RestartAds;
	public static int Price;
	public static int SelectBuy;

	public static float GameNameY = 3.1f;
	public static float X;
	public static float NotGems;

	public static bool BGDestroy;
	public static bool SG;
	public static bool Inspection;
	public static bool Inspection2;

	public static int[] BuyBG = new int[16];
	public static int[] BuyPlayer = new int[16];

	static global()
	{
		// Only indexes 2 to 15 are read, so slots 0 and 1 stay 0, and index i pairs with key BUYBG
		// i or BUYPLAYER i.
		for (int i = 2; i <= 15; i++) 
		{
			BuyBG [i] = PlayerPrefs.GetInt ("BUYBG" + i, 0);
			BuyPlayer [i] = PlayerPrefs.GetInt ("BUYPLAYER" + i, 0);
		}
	}
}
