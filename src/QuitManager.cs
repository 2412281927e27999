/*
 * Keeps a single instance across scene loads and handles the back key. On scene 1 it signs out of
 * Google Play Games and quits one second later; in any other scene it stops the level music and
 * loads the previous scene.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class QuitManager : MonoBehaviour {
	public static QuitManager _quitManager {get; private set;}

	void Awake(){
		if (_quitManager != null && _quitManager != this) {
						Destroy (this.gameObject);
						return;
				}
		
		_quitManager = this;
		DontDestroyOnLoad (this.gameObject);
	}

	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape)){
			if(Application.loadedLevel == 1){
				PlayGamesPlatform.Instance.SignOut();
				Invoke ("QuitGame", 1.0f);
			}
			else{
				MusicManager.MusicInstance.StopLevel();
				PlayerPrefs.SetInt("Scene", 2);
				Application.LoadLevel(Application.loadedLevel - 1);	
			}
		}
	}
	
	public void QuitGame(){
		Application.Quit ();
	}
}
