/*
 * Ground-selection button: on release it saves its object name as the chosen ground under "BG",
 * and each frame every other button reverts to its normal sprite.
 */
using UnityEngine;

public class BgSelect : MonoBehaviour 
{
	public Sprite KeyOn;
	public Sprite KeyOff;
	public Sprite KeyActive;

	private bool Anim;

	void Start()
	{
		if (this.gameObject.name == global.BGName) 
		{
			GetComponent<SpriteRenderer> ().sprite = KeyActive;
		}
	}

	void OnMouseDown()
	{
		Anim = true;
		GetComponent<SpriteRenderer> ().sprite = KeyOn;

		if (global.Sound == "true") {GetComponent<AudioSource> ().Play ();}
	}

	void OnMouseUp()
	{
		global.BGName = this.gameObject.name;
		PlayerPrefs.SetString ("BG", global.BGName);

		Anim = false;

		GetComponent<SpriteRenderer> ().sprite = KeyActive;
	}

	void Update()
	{
		// Anim keeps the pressed sprite while held.
		if (Anim == false && this.gameObject.name != global.BGName) 
		{
			GetComponent<SpriteRenderer> ().sprite = KeyOff;
		}
	}
}
