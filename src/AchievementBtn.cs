/*
 * Shows a sprite button only while the main camera rests exactly on x = 0, 20, 40, 60, 80 or 100,
 * and opens the platform's achievements view half a second after the first touch is released on
 * its collider. Update first sets the collider and renderer together, then swaps to the pressed
 * sprite on touch start and back to the idle one on release; CheckLog is reached only through a
 * delayed Invoke by name.
 */
using UnityEngine;

public class AchievementBtn : MonoBehaviour {
	public Collider2D btn;
	public Sprite idleSprite,pressSprite;
	
	void Start () {
	
	}

	void Update () {
		// The comparisons are exact, so while the camera slides between these stops the button is
		// hidden and its collider is off, and it cannot be pressed.
		if(Camera.main.transform.position.x == 0f){
			btn.enabled = true;
			GetComponent<SpriteRenderer>().enabled = true;
		} else if(Camera.main.transform.position.x == 20f){
			btn.enabled = true;
			GetComponent<SpriteRenderer>().enabled = true;
		} else if(Camera.main.transform.position.x == 40f){
			btn.enabled = true;
			GetComponent<SpriteRenderer>().enabled = true;
		} else if(Camera.main.transform.position.x == 60f){
			btn.enabled = true;
			GetComponent<SpriteRenderer>().enabled = true;
		} else if(Camera.main.transform.position.x == 80f){
			btn.enabled = true;
			GetComponent<SpriteRenderer>().enabled = true;
		} else if(Camera.main.transform.position.x == 100f){
			btn.enabled = true;
			GetComponent<SpriteRenderer>().enabled = true;
		} else {
			btn.enabled = false;
			GetComponent<SpriteRenderer>().enabled = false;
		}

		if(Input.touchCount >= 1)
		{
			Touch touch = Input.GetTouch(0);
			Vector3 wp = Camera.main.ScreenToWorldPoint(touch.position);
			Vector2 touchPos = new Vector2(wp.x, wp.y);
			
			if(btn == Physics2D.OverlapPoint(touchPos))
			{
				if(touch.phase == TouchPhase.Began)
				{
					SoundManager.SoundInstance.PlaySelect();
					GetComponent<SpriteRenderer>().sprite = pressSprite;
				}
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					RestoreBtn();
					// The method is named as a string, so renaming CheckLog stops this delayed
					// call from reaching it.
					Invoke("CheckLog",.5f);
				}
			}
			else{
				// A touch anywhere off the collider puts the idle sprite back, and a release there
				// does not open anything.
				RestoreBtn();
			}
		}
	}

	public void CheckLog(){
		// The view opens only when the user is already authenticated and the Authenticate callback
		// then reports success; otherwise a short toast asks the user to log in.
		if(Social.localUser.authenticated == true){
			Social.localUser.Authenticate((bool success) => {
				if (success)
				{
					//ACHIEVEMENTS 
					Social.ShowAchievementsUI();
				}
				else
				{
					Debug.Log("Error");
				}
			});
		} else {
			Toast.showText("Please Log in",Toast.LENGTH_SHORT);
		}
	}
	
	void RestoreBtn(){
		GetComponent<SpriteRenderer>().sprite = idleSprite;
	}
}
