/*
 * Menu buttons dispatched by object name: start a run, quit, open store and credit pages, toggle
 * sound, and swap the menu for the shop or skin panels. Sound and game count are saved to
 * PlayerPrefs as they change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour 
{
	public Sprite KeyOn;
	public Sprite KeyOff;

	public GameObject Menu;
	public GameObject Shop;
	public GameObject Skin;

	public GameObject SoundOn;
	public GameObject SoundOff;

	void Start()
	{
		// Only one of the two sound toggles is shown; any value other than "false" counts as sound
		// on.
		if (global.Sound == "false") {SoundOn.SetActive (false);} 
		else {SoundOff.SetActive (false);}
	}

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
			case "URL":
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.DordaLio.InfiniteZigzag2");

				break;

			case "ButtonURL":

				Application.OpenURL("http://audionautix.com/Music/Roboskater.mp3");
				
				break;	

			case "Start":
			
				// Score and LocalGems are per run and are cleared before GamePlay loads; PlayGames
				// counts every start and is saved at once.
				global.Score = 0;
				global.LocalGems = 0;

				global.PlayGames++;
				PlayerPrefs.SetInt ("PLAYGAMES", global.PlayGames);

				SceneManager.LoadScene ("GamePlay");

				break;

			case "EndGame":

				Application.Quit ();
				
				break;		

			case "SoundOn":

				global.Sound = "false";

				SoundOff.SetActive (true);
				SoundOn.SetActive (false);

				GetComponent<SpriteRenderer> ().sprite = KeyOff;

				PlayerPrefs.SetString ("SOUND", "false");

				break;	

			case "SoundOff":

				global.Sound = "true";

				SoundOn.SetActive (true);
				SoundOff.SetActive (false);

				GetComponent<SpriteRenderer> ().sprite = KeyOff;

				PlayerPrefs.SetString ("SOUND", "true");

				break;	

			case "Shop":

				// GameNameY 4.4 lifts the title, which GameNameEffect eases toward; SG false here
				// and true for Skin picks the ground or skin branch in ButtonsWindow's MiniBuy.
				global.GameNameY = 4.4f;
				global.SG = false;

				Instantiate (Shop);
				Destroy (Menu);

				break;	

			case "Skin":

				global.GameNameY = 4.4f;
				global.X = 6.3f;
				global.SG = true;

				Instantiate (Skin);
				Destroy (Menu);

				break;	

			case "Back":

				global.GameNameY = 3.1f;
				Instantiate (Menu);

				Destroy (Shop);
				Destroy (Skin);

				break;				

		}
	}
}
