// The example: plays Unity's part for the scripts in src/. It builds the templates (prefabs) as the editor would,
// puts each scene's objects in when it loads, and clicks the object named on each line of standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	static Dictionary<string, Sprite> sprites = new[] {"KeyOn", "KeyOff", "KeyActive"}.ToDictionary (n => n, n => new Sprite {name = n});
	static GameObject GameName, Menu, Shop, Skin, BG, Window, End;

	public static void Main ()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		Load ();
		Console.WriteLine (Show ());
		string line;
		while (!quit && (line = Console.ReadLine ()) != null)
		{
			Console.WriteLine ("> " + line);
			Console.WriteLine (Click (line) ? Show () : "No active object " + line);
		}
		if (quit) {Console.WriteLine ("The game quit");}
	}

	// Opens the Menu scene, as the game's start does.
	public static void Load ()
	{
		if (Menu == null)
		{
			Build ();
			SceneManager.sceneLoaded += Put;
		}
		SceneManager.LoadScene ("Menu");
		Second ();
	}

	// Taps the active object of that name and runs a second of frames; false where there is none.
	public static bool Click (string name)
	{
		GameObject target = GameObject.Find (name);
		if (target == null) {return false;}
		Engine.Click (target);
		Second ();
		return true;
	}

	public static void Second ()
	{
		for (int i = 0; i < 60; i++) {Engine.Frame ();}
	}

	static void Put (string scene)
	{
		if (scene == "Menu")
		{
			GameObject.Instantiate (GameName);
			GameObject.Instantiate (Menu);
		}
		if (scene == "GamePlay") {GameObject.Instantiate (End);}
	}

	static string Show ()
	{
		string s = SceneManager.activeScene + ", gems " + global.Gems;
		foreach (GameObject o in Engine.Objects ())
		{
			SpriteRenderer r = o.GetComponent<SpriteRenderer> ();
			TextMesh t = o.GetComponent<TextMesh> ();
			Vector3 p = o.transform.position;
			s += "\n  " + o.name + (r != null && r.sprite != null ? " " + r.sprite.name : "") + (t != null ? " \"" + t.text + "\"" : "");
			if (p.x != 0f || p.y != 0f || p.z != 0f) {s += string.Format (" ({0:0.0}, {1:0.0}, {2:0.0})", p.x, p.y, p.z);}
		}
		return s;
	}

	static void Build ()
	{
		GameName = new GameObject ("GameName");
		GameName.AddComponent<GameNameEffect> ();
		Menu = new GameObject ("Menu");
		Shop = new GameObject ("Shop");
		Skin = new GameObject ("Skin");
		BG = new GameObject ("BG");
		BG.AddComponent<BgDestroy> ();
		Window = new GameObject ("Window");
		End = new GameObject ("End");

		Screen (Menu, "Start", "Shop", "Skin", "EndGame", "URL", "ButtonURL");
		Add<MenuEffects> (Menu, "Line01");
		Add<MenuEffects> (Menu, "Line02");
		Screen (Shop, "Back");
		Screen (Skin, "Back");
		for (int i = 1; i <= 15; i++) {Add<BgSelect> (Shop, "Bg" + i);}
		for (int i = 2; i <= 15; i++)
		{
			ButtonsBuyBG ground = Add<ButtonsBuyBG> (Shop, "BuyBg" + i);
			ground.BG = BG;
			ground.Window = Window;
			ButtonsBuyPlayer skin = Add<ButtonsBuyPlayer> (Skin, "BuyPlayer" + i);
			skin.BG = BG;
			skin.Window = Window;
		}
		foreach (string name in new[] {"500Gems", "1500Gems", "4000Gems"}) {Add<Billing> (Shop, name);}
		Add<Advertising> (Shop, "FreeGems");
		Add<Advertising> (Shop, "GameBuyAds");

		foreach (string name in new[] {"MiniBuy", "MiniBack", "NameUI", "PriceUI"})
		{
			ButtonsWindow button = Add<ButtonsWindow> (Window, name);
			button.Window = Window;
			if (name.EndsWith ("UI")) {button.gameObject.AddComponent<TextMesh> ();}
		}
		Add<ButtonsWindow> (End, "MiniHome").Window = End;
		Add<ButtonsWindow> (End, "MiniRestart").Window = End;
		Add<Advertising> (End, "GameEndAds");
	}

	// A screen's Buttons: Menu, Shop and Skin at those templates, SoundOn and SoundOff at the screen's own pair.
	static void Screen (GameObject screen, params string[] names)
	{
		Buttons[] buttons = names.Concat (new[] {"SoundOn", "SoundOff"}).Select (n => Add<Buttons> (screen, n)).ToArray ();
		foreach (Buttons b in buttons)
		{
			b.Menu = Menu;
			b.Shop = Shop;
			b.Skin = Skin;
			b.SoundOn = buttons [buttons.Length - 2].gameObject;
			b.SoundOff = buttons [buttons.Length - 1].gameObject;
		}
	}

	// A button of the template: a sprite, a sound and its script, whose sprite fields get the sprites of their names.
	static T Add<T> (GameObject parent, string name) where T : MonoBehaviour, new()
	{
		GameObject button = new GameObject (name);
		button.transform.SetParent (parent.transform);
		button.AddComponent<SpriteRenderer> ().sprite = sprites ["KeyOff"];
		button.AddComponent<AudioSource> ();
		T script = button.AddComponent<T> ();
		foreach (FieldInfo f in typeof (T).GetFields ().Where (f => f.FieldType == typeof (Sprite))) {f.SetValue (script, sprites [f.Name]);}
		return script;
	}
}
