/*
 * Runs the game in-process through Program.Load and Program.Click and asserts on the active scene,
 * the visible objects, global's fields and PlayerPrefs. Because this state is static and shared,
 * the assembly attribute turns off parallel runs. For the same reason the constructor wipes the
 * save, restores global's public fields to their first captured values, stops the store paying and
 * redirects the console into log before loading the menu. NextStart runs the built game as a child
 * process to check what a fresh start reads back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using OnePF;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game afresh, with nothing saved, and clicks through the example's scenes as a player does.
public class GameTests
{
	static object[] start;
	StringWriter log = new StringWriter ();

	public GameTests ()
	{
		File.Delete ("PlayerPrefs.txt");
		PlayerPrefs.prefs.Clear ();
		FieldInfo[] fields = typeof (global).GetFields ();
		// Arrays are cloned when captured and when restored, so a test that writes into BuyBG or
		// BuyPlayer cannot change the next test's start.
		Func<object, object> copy = v => v is int[] ? ((int[])v).Clone () : v;
		// Captured once, by the first test, after the save was wiped, so these are the values
		// global reads from an empty save.
		start = start ?? fields.Select (f => copy (f.GetValue (null))).ToArray ();
		for (int i = 0; i < fields.Length; i++) {fields [i].SetValue (null, copy (start [i]));}
		OpenIAB.pays = false;
		// Debug.Log and OpenURL print to the console, so log gathers the lines the tests search.
		Console.SetOut (log);
		Program.Load ();
	}

	// A new start of the game in this folder, with these clicks piped in: what it prints.
	static string NextStart (string clicks)
	{
		ProcessStartInfo game = new ProcessStartInfo ("dotnet", Path.Combine (AppContext.BaseDirectory, "Game.dll"));
		game.RedirectStandardInput = game.RedirectStandardOutput = true;
		Process p = Process.Start (game);
		p.StandardInput.Write (clicks);
		// Closed input makes the child's ReadLine return null, which ends its loop after the
		// clicks; it runs in this folder, so it reads this test's save.
		p.StandardInput.Close ();
		string output = p.StandardOutput.ReadToEnd ();
		p.WaitForExit ();
		return output;
	}

	[Fact]
	public void StartBeginsARunAndSavesTheGamesPlayed ()
	{
		global.Score = 7;
		global.LocalGems = 3;
		Click ("Start");
		Assert.Equal ("GamePlay", SceneManager.activeScene);
		Assert.True (Shown ("MiniRestart"));
		Assert.Equal (0, global.Score);
		Assert.Equal (0, global.LocalGems);
		Assert.Equal (1, PlayerPrefs.GetInt ("PLAYGAMES", 0));
	}

	[Fact]
	public void SoundOnAndOffSwapAreKeptAndSilenceClicks ()
	{
		AudioSource url = GameObject.Find ("URL").GetComponent<AudioSource> ();
		Engine.Click (url.gameObject);
		Assert.True (url.isPlaying);
		Click ("SoundOn");
		Assert.False (Shown ("SoundOn"));
		Engine.Click (url.gameObject);
		Assert.False (url.isPlaying);
		// A fresh process prints only its opening Show, so the sound button listed there reflects
		// the SOUND value just saved.
		string next = NextStart ("");
		Assert.Contains ("SoundOff", next);
		Assert.DoesNotContain ("SoundOn", next);

		Click ("SoundOff");
		Assert.Equal ("true", PlayerPrefs.GetString ("SOUND", ""));
		Assert.True (Shown ("SoundOn"));
		Assert.False (Shown ("SoundOff"));
	}

	[Fact]
	public void ShopAndSkinReplaceTheMenuAndRaiseTheTitle ()
	{
		Transform title = GameObject.Find ("GameName").transform;
		Click ("Shop");
		Assert.False (Shown ("Start"));
		Assert.True (Shown ("Bg1"));
		// Compared at one decimal place, after the click's second of frames.
		Assert.Equal (4.4f, title.position.y, 1);
		Click ("Back");
		Assert.True (Shown ("Start"));
		Assert.False (Shown ("Bg1"));
		Assert.Equal (3.1f, title.position.y, 1);
		Click ("Skin");
		Assert.True (Shown ("BuyPlayer2"));
		Assert.False (Shown ("Start"));
		Click ("Back");
		Assert.False (Shown ("BuyPlayer2"));
		Assert.True (Shown ("Start"));
	}

	[Fact]
	public void EndGameQuitsAndTheLinksOpen ()
	{
		bool quit = false;
		Action onQuit = () => quit = true;
		Application.quitting += onQuit;
		Click ("URL", "ButtonURL", "EndGame");
		Application.quitting -= onQuit;
		Assert.True (quit);
		Assert.Contains ("Open https://play.google.com/store/apps/details?id=", log.ToString ());
		Assert.Contains ("Open http://audionautix.com/Music/Roboskater.mp3", log.ToString ());
	}

	[Fact]
	public void TheEndWindowRestartsOrGoesHome ()
	{
		Click ("Start");
		global.Score = 5;
		Click ("MiniRestart");
		Assert.Equal ("GamePlay", SceneManager.activeScene);
		Assert.Equal (0, global.Score);
		Assert.Equal (2, PlayerPrefs.GetInt ("PLAYGAMES", 0));
		Click ("MiniHome");
		Assert.Equal ("Menu", SceneManager.activeScene);
		Assert.True (Shown ("Start"));
	}

	[Fact]
	public void TheMenuLinesSlideInTowardZero ()
	{
		float x = GameObject.Find ("Line02").transform.position.x;
		// Line02 sits right of zero and Line01 at the mirror position, and one more second must at
		// least halve Line02's distance.
		Assert.InRange (x, 0.01f, 6.3f);
		Assert.Equal (-x, GameObject.Find ("Line01").transform.position.x);
		Program.Second ();
		Assert.InRange (GameObject.Find ("Line02").transform.position.x, 0f, x / 2);
	}

	[Fact]
	public void BuyingAGroundSpendsTheGemsAndStaysBought ()
	{
		global.Gems = 100;
		Click ("Shop", "BuyBg3");
		Assert.True (Shown ("BG"));
		Assert.Equal ("GROUND", Text ("NameUI"));
		Assert.Equal ("GEMS 50", Text ("PriceUI"));
		Click ("MiniBuy");
		Assert.Equal (1, global.BuyBG [3]);
		Assert.False (Shown ("Window") || Shown ("BG") || Shown ("BuyBg3"));
		Assert.True (Shown ("BuyBg2"));
		// Ground 3 costs 50, so 100 gems leave 50; the fresh process reads BUYBG3 and lists no
		// BuyBg3 in the shop.
		string next = NextStart ("Shop\n");
		Assert.Contains ("gems 50", next);
		Assert.DoesNotContain ("BuyBg3", next);
	}

	[Fact]
	public void TooFewGemsBuyNothingAndMiniBackClosesTheWindow ()
	{
		Click ("Shop", "BuyBg2", "MiniBuy");
		// With 0 gems the buy only sets NotGems to 1 and keeps the window open.
		Assert.Equal (1f, global.NotGems);
		Assert.True (Shown ("Window"));
		Click ("MiniBack");
		Assert.False (Shown ("Window") || Shown ("BG"));
		Assert.Equal (0, global.BuyBG [2]);
		Assert.True (Shown ("BuyBg2"));
	}

	[Fact]
	public void BuyingASkinSpendsTheGemsAndStaysBought ()
	{
		global.Gems = 100;
		Click ("Skin", "BuyPlayer2");
		Assert.Equal ("SKIN", Text ("NameUI"));
		Assert.Equal ("GEMS 30", Text ("PriceUI"));
		Click ("MiniBuy");
		// Skin 2 costs 30, so 100 gems leave the 70 that are saved.
		Assert.Equal (70, PlayerPrefs.GetInt ("GEMS", 0));
		Assert.Equal (1, PlayerPrefs.GetInt ("BUYPLAYER2", 0));
		Assert.False (Shown ("Window") || Shown ("BuyPlayer2"));
		Click ("Back", "Skin");
		Assert.False (Shown ("BuyPlayer2"));
	}

	[Fact]
	public void AGroundBoughtAfterTheSkinsScreenIsAGround ()
	{
		global.Gems = 100;
		// Visits the skins screen first; the later buy must still count as ground 2, not skin 2.
		Click ("Skin", "Back", "Shop", "BuyBg2", "MiniBuy");
		Assert.Equal (1, global.BuyBG [2]);
		Assert.Equal (0, global.BuyPlayer [2]);
		Assert.False (Shown ("BuyBg2"));
	}

	[Fact]
	public void PickingAGroundSavesItAndMarksItActive ()
	{
		Click ("Shop");
		Assert.Equal ("KeyActive", Sprite ("Bg1"));
		Click ("Bg5");
		Assert.Equal ("Bg5", PlayerPrefs.GetString ("BG", ""));
		Assert.Equal ("KeyActive", Sprite ("Bg5"));
		Assert.Equal ("KeyOff", Sprite ("Bg1"));
	}

	[Fact]
	public void GemPacksGoUnpaidAndAPaidPackIsCreditedOnce ()
	{
		// Unpaid purchases fail, so gems stay 0 and ads stay on; once paid, the packs add 500,
		// 1500 and 4000 for 6000 in all, and by the end ads are off.
		Click ("Shop", "500Gems");
		Assert.Contains ("Purchase failed", log.ToString ());
		Assert.Equal (0, global.Gems);
		Assert.Equal ("true", global.Ads);
		OpenIAB.pays = true;
		Click ("500Gems");
		Assert.Equal (500, global.Gems);
		Click ("1500Gems");
		Assert.Equal (2000, global.Gems);
		Click ("4000Gems");
		Assert.Equal (6000, PlayerPrefs.GetInt ("GEMS", 0));
		Assert.Equal ("false", PlayerPrefs.GetString ("ADS", ""));
	}

	[Fact]
	public void AWatchedRewardedAdGivesFifteenGems ()
	{
		Click ("Shop", "FreeGems");
		Assert.Equal (15, PlayerPrefs.GetInt ("GEMS", 0));
	}

	[Fact]
	public void AnAdShowsAfterMoreThanTwoRestartsWhileAdsAreOn ()
	{
		// Start and two restarts show no ad; the third restart shows one and resets RestartAds.
		Click ("Start", "MiniRestart", "MiniRestart");
		Assert.DoesNotContain ("Ad shown", log.ToString ());
		Click ("MiniRestart");
		Assert.Contains ("Ad shown", log.ToString ());
		Assert.Equal (0, global.RestartAds);
		global.Ads = "false";
		Click ("MiniRestart", "MiniRestart", "MiniRestart");
		// Two pieces mean one ad in all, so with Ads false the three restarts above showed none.
		Assert.Equal (2, log.ToString ().Split ("Ad shown").Length);
	}

	[Fact]
	public void GameBuyAdsWaitsForTheRewardedAd ()
	{
		Click ("Shop");
		Program.Second ();
		Assert.Empty (GameObject.Find ("GameBuyAds").GetComponent<Advertising> ().routines);
	}

	static void Click (params string[] names)
	{
		foreach (string name in names) {Assert.True (Program.Click (name), "no active " + name);}
	}

	static bool Shown (string name)
	{
		// Find searches only Engine.Objects, so this is true just for an object in the scene whose
		// ancestors are all active.
		return GameObject.Find (name) != null;
	}

	static string Text (string name)
	{
		return GameObject.Find (name).GetComponent<TextMesh> ().text;
	}

	static string Sprite (string name)
	{
		return GameObject.Find (name).GetComponent<SpriteRenderer> ().sprite.name;
	}
}
