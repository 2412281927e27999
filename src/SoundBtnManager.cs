/*
 * Toggles game sound when its collider is touched, saves the choice to the "Sound" preference and
 * mutes or unmutes both SoundManager and MusicManager. The button shows only while the camera
 * rests on one of the selection panels.
 */
using UnityEngine;

public class SoundBtnManager : MonoBehaviour {
	public Collider2D coll;
	public Sprite idleSprite, pushSprite;
	public SpriteRenderer spriteR;
	int value = 1;

	void Start(){
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			spriteR.sprite = idleSprite;
		} else {
			spriteR.sprite = pushSprite;
		}
	}

	void Update () {
		if(Input.touchCount >= 1){
			// Only the first touch is checked; the toggle fires on release over the button, 0.05 s
			// later.
			Touch myTouch = Input.GetTouch(0);
			
			Vector3 touchPos = Camera.main.ScreenToWorldPoint(myTouch.position);
			Vector2 wp = new Vector2(touchPos.x,touchPos.y);
			if(coll == Physics2D.OverlapPoint (wp)){
				if(myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Canceled)
					Invoke("ChangeVolume", 0.05f);
			}
		}

		// Because x is compared exactly, the button hides at any other camera x, including
		// positions between panels.
		if (Camera.main.transform.position.x == 0) {
			coll.enabled = true;
			GetComponent<SpriteRenderer>().enabled = true;
		}
		else if (Camera.main.transform.position.x == 20) {
			coll.enabled = true;
			GetComponent<SpriteRenderer>().enabled = true;
		}
		else if (Camera.main.transform.position.x == 40){
			coll.enabled = true;
			GetComponent<SpriteRenderer>().enabled = true;
		}
		else if (Camera.main.transform.position.x == 60) {
			coll.enabled = true;
			GetComponent<SpriteRenderer>().enabled = true;
		}
		else if (Camera.main.transform.position.x == 80) {
			coll.enabled = true;
			GetComponent<SpriteRenderer>().enabled = true;
		}
		else if (Camera.main.transform.position.x == 100) {
			coll.enabled = true;
			GetComponent<SpriteRenderer>().enabled = true;
		}
		else{
			coll.enabled = false;
			GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	void ChangeVolume(){
		// The saved value before toggling decides the mute: 1 (sound on) mutes and 0 unmutes. The
		// sprite and the preference are then flipped to match.
		value = PlayerPrefs.GetInt ("Sound");
		SoundManager.SoundInstance.Mute (value);
		MusicManager.MusicInstance.Mute (value);
		if (spriteR.sprite == idleSprite) {
			spriteR.sprite = pushSprite;
			PlayerPrefs.SetInt ("Sound", 0);
		}
		else {
			spriteR.sprite = idleSprite;
			PlayerPrefs.SetInt ("Sound", 1);
		}
	}
}
