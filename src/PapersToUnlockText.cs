/*
 * Shows how many more papers are needed for the next unlock. The threshold is chosen by which of
 * five fixed x positions the main camera sits at, and any other position clears the text.
 */
using UnityEngine;

public class PapersToUnlockText : MonoBehaviour 
{

	public GUIText papersTxt;

	/// <summary>
	/// LateUpdate runs after every Update, so it sees where the camera ends up this frame. Each
	/// position pairs a threshold with a PlayerPrefs key: at x = 20 with PapersToIce = 35 the text
	/// reads PAPERS TO NEXT: 55, and an absent key reads as 0.
	/// </summary>
	void LateUpdate(){
		if (Camera.main.transform.position.x == 0) 
		{
			papersTxt.text = "PAPERS TO NEXT: " + (80 - PlayerPrefs.GetInt ("PapersToVolcan"));
			// Once the stored count reaches or passes the threshold, the line is blanked instead
			// of showing zero or a negative number.
			if (80 - PlayerPrefs.GetInt ("PapersToVolcan") <= 0) {
				papersTxt.text = "";
			}
		}
		else if (Camera.main.transform.position.x == 20) 
		{
			papersTxt.text = "PAPERS TO NEXT: " + (90 - PlayerPrefs.GetInt ("PapersToIce"));
			if (90 - PlayerPrefs.GetInt ("PapersToIce") <= 0) {
				papersTxt.text = "";
			}
		}
		else if (Camera.main.transform.position.x == 40) 
		{
			papersTxt.text = "PAPERS TO NEXT: " + (100 - PlayerPrefs.GetInt ("PapersToBomb"));
			if (100 - PlayerPrefs.GetInt ("PapersToBomb") <= 0) {
				papersTxt.text = "";
			}
		}
		else if (Camera.main.transform.position.x == 60) 
		{
			papersTxt.text = "PAPERS TO NEXT: " + (110 - PlayerPrefs.GetInt ("PapersToZombie"));
			if (110 - PlayerPrefs.GetInt ("PapersToZombie") <= 0) {
				papersTxt.text = "";
			}
		}
		else if (Camera.main.transform.position.x == 80) 
		{
			papersTxt.text = "PAPERS TO NEXT: " + (120 - PlayerPrefs.GetInt ("PapersToRandom"));
			if (120 - PlayerPrefs.GetInt ("PapersToRandom") <= 0) {
				papersTxt.text = "";
			}
		}
		else
			papersTxt.text = "";
	}
}
