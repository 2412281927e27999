/*
 * Fades a GUI texture from its starting alpha to clear in 0.025 steps every 0.02 seconds; only in
 * scene 0 it then waits 2.5 seconds and fades up to 0.65 before loading scene 1. FadeOutToContinue
 * rises the same way but loads nothing.
 */
using UnityEngine;

public class Fade : MonoBehaviour {
	float val = .025f;
	
	void Start () {
		FadeIn();
	}

	public void FadeIn(){
		guiTexture.color = new Color(1f,1f,1f,guiTexture.color.a - val);
		
		// From alpha 1 this takes 40 steps, about 0.8 seconds.
		if(guiTexture.color.a > 0){
			Invoke("FadeIn",.02f);
		} else {
			if(Application.loadedLevel == 0)
				Invoke ("FadeOut",2.5f);
		}
	
	}

	public void FadeOut(){
		guiTexture.color = new Color(1f,1f,1f,guiTexture.color.a + val);
		
		if(guiTexture.color.a < .65f){
			Invoke("FadeOut",.02f);
		} else {
			LoadNextLevel();
		}
		
	}

	public void FadeOutToContinue(){
		guiTexture.color = new Color(1f,1f,1f,guiTexture.color.a + val);
		
		if(guiTexture.color.a < .65f){
			Invoke("FadeOutToContinue",.02f);
		}
		
	}

	public void LoadNextLevel()
	{
		Application.LoadLevel(1);
	}

	public void LoadMenu(){
		Application.LoadLevel(1);
	}
}
