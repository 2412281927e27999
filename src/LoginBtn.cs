/*
 * Activates Google Play Games on start and treats a touch released on its collider as a login
 * request. DoLogin starts authentication only when the user is not signed in, and every outcome is
 * reported in a toast.
 */
using UnityEngine;
using GooglePlayGames;

public class LoginBtn : MonoBehaviour {
	private bool mWaitingForAuth = false;
	public Collider2D logColl;
	
	void Start () {
		// Activate makes Play Games the Social.Active platform, which the Social calls here and in
		// the achievement and leaderboard buttons use.
		PlayGamesPlatform.Activate();
	}

	void Update () {
		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			
			Vector3 wp = Camera.main.ScreenToWorldPoint(touch.position);
			Vector2 touchPos = new Vector2(wp.x, wp.y);
			
			if(logColl == Physics2D.OverlapPoint(touchPos)){
				if(touch.phase == TouchPhase.Began){
					SoundManager.SoundInstance.PlaySelect();
				}
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
					DoLogin();
				}
			}
		}
	}
	
	private void DoLogin(){
		if (!Social.localUser.authenticated) {
			mWaitingForAuth = true;
			Social.localUser.Authenticate((bool success) => {
				mWaitingForAuth = false;
				if (success) {
					Toast.showText("Logged In!",2);
				} else {
					Toast.showText("Couldn't Log in",2);
				}
			});
		}
		else{
			Toast.showText("Already Logged In",2);
		}
	}
}
