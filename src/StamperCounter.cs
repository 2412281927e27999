/*
 * Refreshes the stamp count text from PlayerMovement. The number shows only while it is below 10
 * and the player is neither dead nor finished; otherwise the text is blanked.
 */
using UnityEngine;

public class StamperCounter : MonoBehaviour {
	//cuenta de ui estampadores
	public GUIText countText;
	public PlayerMovement player;
	
	// Use this for initialization
	void Start () {
	
	}


	public void UpdateText(){
		if (player.GetCurrentStamps () < 10) {
			if (!player.GetDead ()) {
				if(!player.IsFinished())
				countText.text = player.GetCurrentStamps ().ToString ();
				else
				countText.text = "";
			}else
				countText.text = "";	
		} 
		else
			countText.text = "";

	}
}
