/*
 * Hides the sprite on Awake and shows it whenever enabled.
 */
using UnityEngine;

public class FinalPapers : MonoBehaviour {

	void Awake () {
		GetComponent<SpriteRenderer>().enabled = false;
	}
	void OnEnable ()
	{
		GetComponent<SpriteRenderer>().enabled = true;
	}
}
