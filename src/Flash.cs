/*
 * Shows a GUI texture for a given number of seconds, lowering its alpha 0.005 every frame, then
 * hides it and resets the alpha to 0.45 for the next Flashing call.
 */
using UnityEngine;

public class Flash : MonoBehaviour {

	float val = .005f;

	void Start () {
		guiTexture.enabled = false;
		print (guiTexture.color);
	}

	void Update () {
		if(guiTexture.enabled){
		guiTexture.color = new Color(1f,1f,1f,guiTexture.color.a - val);
		}
	}

	public void Flashing(float duration){
		guiTexture.enabled = true;
		Invoke("Cancel",duration);
	}

	public void Call(){
		print ("HEY");
	}

	public void Cancel(){
		guiTexture.color = new Color(1f,1f,1f,.45f);
		guiTexture.enabled = false;
	}
}
