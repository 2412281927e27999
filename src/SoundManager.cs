/*
 * Holds the game's sound effect sources and publishes itself as the static SoundInstance, which
 * other scripts call to play effects. Awake sets muting from the stored Sound setting before
 * publishing. The Play methods each start one source. Mute applies a single flag to all eleven
 * sources.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioSource filed;
	public AudioSource hit;
	public AudioSource kong;
	public AudioSource select;
	public AudioSource locked;
	public AudioSource stamp;
	public AudioSource jump;
	public AudioSource volcano;
	public AudioSource shuriken;
	public AudioSource floorHit1;
	public AudioSource maxIndicator;

	/// <summary>
	/// Each Awake overwrites this, so the most recently awakened manager receives every call.
	/// </summary>
	static public SoundManager SoundInstance { get; private set; }

	public void Awake ()
	{
		// Sound 1, as SplashScreen stores it, unmutes. A missing key reads 0, and any value other
		// than 1 mutes.
		if(PlayerPrefs.GetInt("Sound") == 1)
			Mute(0);
		else
			Mute(1);
		SoundInstance = this;
	}

	/// <summary>
	/// Each Play method starts its own source, restarting it if already playing.
	/// </summary>
	public void PlayFiled(){ filed.Play(); }
	public void PlayHit(){ hit.Play(); }
	public void PlayKong(){ kong.Play(); }
	public void PlaySelect(){ select.Play(); }
	public void PlayLocked(){ locked.Play(); }
	public void PlayStamp(){ stamp.Play(); }
	public void PlayJump(){ jump.Play(); }
	public void PlayVolcano(){ volcano.Play(); }
	public void PlayShuriken(){ shuriken.Play(); }
	public void PlayFloorHit1(){ floorHit1.Play(); }
	public void PlayMax(){ maxIndicator.Play(); }

	/// <summary>
	/// A value of 0 makes all sources audible, and any other value mutes them.
	/// </summary>
	public void Mute(int value)
	{
		bool mute;
		if(value == 0)
			mute = false;
		else
			mute = true;
		
		filed.mute = mute;
		hit.mute = mute;
		kong.mute = mute;
		select.mute = mute;
		locked.mute = mute;
		stamp.mute = mute;
		jump.mute = mute;
		volcano.mute = mute;
		shuriken.mute = mute;
		floorHit1.mute = mute;
		maxIndicator.mute = mute;
	}
}
