/*
 * An object tagged "Throw" entering the trigger plays the glass particles and hides the window. It
 * also disables the collider, so the window breaks only once.
 */
using UnityEngine;

public class Window : MonoBehaviour {
	public ParticleSystem glass;
	public SpriteRenderer window;
	public BoxCollider2D coll;

	void OnTriggerEnter2D (Collider2D other)
	{
		if(other.tag == "Throw")
		{
			glass.Play();
			coll.enabled = false;
			window.enabled = false;
		}
	}
}
