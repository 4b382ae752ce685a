/*
 * Removes this object on any frame where global.BGDestroy is false.
 */
using UnityEngine;

public class BgDestroy : MonoBehaviour 
{
	void Update()
	{
		if (global.BGDestroy == false) {Destroy (gameObject);}
	}
}
