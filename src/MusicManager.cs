/*
 * Holds the two music sources and applies the saved "Sound" setting in Awake; other scripts use
 * the static MusicInstance to start, stop or mute both tracks together.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	//MusicAssets
	public AudioSource selectMusic;
	public AudioSource levelMusic;

	//Singleton
	public static MusicManager MusicInstance {get; private set;}

	public void Awake(){
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			Mute (0);	
		}
		else{
			Mute (1);
		}

		MusicInstance = this;
	}
	
	public void PlaySelect(){
		selectMusic.Play ();
	}

	public void StopSelect(){
		selectMusic.Stop ();
	}

	public void PlayLevel(){
		levelMusic.Play ();
	}

	public void StopLevel(){
		levelMusic.Stop ();
	}

	/// <summary>
	/// 0 unmutes both sources, and any other value mutes them, so an absent "Sound" key (read as 0
	/// in Awake) leaves the music muted.
	/// </summary>
	public void Mute(int value){
		bool mute;

		if(value == 0)
			mute = false;
		else
			mute = true;

		selectMusic.mute = mute;
		levelMusic.mute = mute;
	}
}
