/*
 * Slides Line01 in from the left and Line02 from the right as X decays toward zero.
 */
using UnityEngine;

public class MenuEffects : MonoBehaviour 
{
	private float X = 6.3f;

	void Update()
	{
		// At 60 fps X shrinks by 5% a frame, approaching 0 without reaching it.
		if (X > 0f) {X -= X * 3f * Time.deltaTime;}

		switch (this.gameObject.name) 
		{
			case "Line01":

				transform.position = new Vector3 (-X, transform.position.y, transform.position.z);

				break;

			case "Line02":

				transform.position = new Vector3 (X, transform.position.y, transform.position.z);

				break;				
		}
	}
}
