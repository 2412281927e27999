/*
 * Works like the achievements button but opens the leaderboard view: visible and pressable only
 * while the main camera rests exactly on x = 0, 20, 40, 60, 80 or 100, with the pressed sprite
 * shown from touch start until release. A release on the collider calls CheckLog half a second
 * later through Invoke by name.
 */
using UnityEngine;

public class LeaderboardBtn : MonoBehaviour {
	public Collider2D btn;
	public Sprite idleSprite,pressSprite;
	
	void Start () {
	
	}

	void Update () {
		// Renderer and collider are switched together, so during a camera slide the button is
		// neither drawn nor hit.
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
					// Renaming CheckLog stops this call, because it is found by its string name.
					Invoke("CheckLog",.5f);
				}
			}
			else{
				// Touching elsewhere restores the idle sprite, and releasing there opens nothing.
				RestoreBtn();
			}
		}
	}

	public void CheckLog(){
		// The leaderboard opens only for an already authenticated user whose Authenticate callback
		// then reports success; others get a short toast asking them to log in.
		if(Social.localUser.authenticated == true){
			Social.localUser.Authenticate((bool success) => {
				if (success)
				{
					//LEADERBOARD 
					Social.ShowLeaderboardUI();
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
