/*
 * Fades the cloud sprite a little each frame and wraps it back to -limite after it passes limite.
 */
using UnityEngine;

public class Nube : MonoBehaviour {
	public float limite;
	// Use this for initialization
	void Start () {
	
	}
	
	void LateUpdate () {
		// RGB is reset to white and alpha drops 0.00025 per frame, so alpha goes from 1 to 0 after
		// 4000 frames.
		GetComponent<SpriteRenderer>().color = new Color(1,1,1, GetComponent<SpriteRenderer>().color.a - 0.00025f);
		if(this.transform.position.x > limite)
		{
			// The two-argument Vector3 sets z to 0.
			this.transform.position = new Vector3(-limite, this.transform.position.y);
		}
	}
}
