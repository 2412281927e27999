/*
 * Sets a skip flag when it starts the MainGui camera, and forwards an animation event to Open on
 * the Puerta reference.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class PlayerSplash : MonoBehaviour {
	public MainGui cam;
	public Animator anim;
	public Puerta puerta;
	private bool skipped = false;

	public void CallCamera(){
		SetSkip (true);
		cam.StartCamera ();
	}

	public void SetSkip(bool value){
		skipped = value;
	}

	public bool GetSkip(){
		return skipped;
	}

	//AnimEvents
	public void CallPuerta(){
		puerta.Open ();
	}
}
