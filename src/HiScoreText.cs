/*
 * Shows the stored score for the level whose screen the camera rests on, where camera x 0, 20, 40,
 * 60, 80 and 100 map to Level1HiScore through Level6HiScore. A stored 0, which GetInt also returns
 * for a missing key, shows as 00000, and any other x clears the text.
 */
using UnityEngine;

public class HiScoreText : MonoBehaviour {
	public GUIText scoreTxt;
	
	/// <summary>
	/// LateUpdate reads the camera after this frame's movement, and the exact comparisons leave the
	/// text empty while the camera slides.
	/// </summary>
	void LateUpdate () {
		if(Camera.main.transform.position.x == 0f){
			if(PlayerPrefs.GetInt("Level1HiScore") != 0){
				// Stored scores are shown without padding, so 450 appears as 450 while an empty
				// score shows five zeros.
				scoreTxt.text = "YOUR  SCORE: " + PlayerPrefs.GetInt("Level1HiScore").ToString();
			} else {
				scoreTxt.text = "YOUR  SCORE: 00000";
			}
		} else if(Camera.main.transform.position.x == 20f){
			if(PlayerPrefs.GetInt("Level2HiScore") != 0){
				scoreTxt.text = "YOUR  SCORE: " + PlayerPrefs.GetInt("Level2HiScore").ToString();
			} else {
				scoreTxt.text = "YOUR  SCORE: 00000";
			}
		} else if(Camera.main.transform.position.x == 40f){
			if(PlayerPrefs.GetInt("Level3HiScore") != 0){
				scoreTxt.text = "YOUR  SCORE: " + PlayerPrefs.GetInt("Level3HiScore").ToString();
			} else {
				scoreTxt.text = "YOUR  SCORE: 00000";
			}
		} else if(Camera.main.transform.position.x == 60f){
			if(PlayerPrefs.GetInt("Level4HiScore") != 0){
				scoreTxt.text = "YOUR  SCORE: " + PlayerPrefs.GetInt("Level4HiScore").ToString();
			} else {
				scoreTxt.text = "YOUR  SCORE: 00000";
			}
		} else if(Camera.main.transform.position.x == 80f){
			if(PlayerPrefs.GetInt("Level5HiScore") != 0){
				scoreTxt.text = "YOUR  SCORE: " + PlayerPrefs.GetInt("Level5HiScore").ToString();
			} else {
				scoreTxt.text = "YOUR  SCORE: 00000";
			}
		} else if(Camera.main.transform.position.x == 100f){
			if(PlayerPrefs.GetInt("Level6HiScore") != 0){
				scoreTxt.text = "YOUR  SCORE: " + PlayerPrefs.GetInt("Level6HiScore").ToString();
			} else {
				scoreTxt.text = "YOUR  SCORE: 00000";
			}
		} else {
			scoreTxt.text = string.Empty;
		}
	}
}
