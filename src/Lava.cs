/*
 * Fades the sprite by 0.01 alpha every frame and recycles it once alpha drops below 0.15, which
 * takes about 86 frames from full opacity. The collider is turned off at that point.
 */
using UnityEngine;

public class Lava : MonoBehaviour {

	private float val = 0.01f;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f, GetComponent<SpriteRenderer>().color.a - val);

			if(GetComponent<SpriteRenderer>().color.a < 0.15f) {
				GetComponent<BoxCollider2D>().enabled = false;

				this.Recycle<Lava>();

				// Alpha is reset to 1 after Recycle so a reused instance starts opaque; OnEnable
				// turns its collider back on.
				GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f, 1f);
			}
	}

	void OnEnable(){

		GetComponent<BoxCollider2D>().enabled = true;

	}

}
