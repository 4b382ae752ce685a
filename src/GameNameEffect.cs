/*
 * Eases this object toward (0, GameNameY, 0) each frame; velocity is kept between frames because
 * SmoothDamp updates it by reference.
 */
using UnityEngine;

public class GameNameEffect : MonoBehaviour 
{
	private Vector3 target;
	public float smoothTime = 0.3F;

	private Vector3 velocity = Vector3.zero;

	void Update()
	{
		target = new Vector3 (0f, global.GameNameY, 0f);

		transform.position = Vector3.SmoothDamp (transform.position, target, ref velocity, smoothTime);
	}
}
