/*
 * Shows a banner ad in Awake, then opens the selection screen on the panel of the last chosen day,
 * starts the select music and records Scene 2.
 */
using UnityEngine;

public class SelectScreen : MonoBehaviour {

	void Awake(){
		AdmobMIRETRA._showBanner ();
	}

	// Use this for initialization
	void Start () {
		// Panels sit 20 units apart on x, one for each DaySelected from 0 to 4, so day 3 opens at
		// x 60; random mode uses x 100, and an unknown day falls back to 0.
		if (PlayerPrefs.GetInt ("IsRandom") == 0) {
			if (PlayerPrefs.GetInt ("DaySelected") == 0) {
							Camera.main.transform.position = new Vector3 (0.0f, 0.0f, -10.0f);
					} else if (PlayerPrefs.GetInt ("DaySelected") == 1) {
							Camera.main.transform.position = new Vector3 (20.0f, 0.0f, -10.0f);
					} else if (PlayerPrefs.GetInt ("DaySelected") == 2) {
							Camera.main.transform.position = new Vector3 (40.0f, 0.0f, -10.0f);
					} else if (PlayerPrefs.GetInt ("DaySelected") == 3) {
							Camera.main.transform.position = new Vector3 (60.0f, 0.0f, -10.0f);
					} else if (PlayerPrefs.GetInt ("DaySelected") == 4) {
							Camera.main.transform.position = new Vector3 (80.0f, 0.0f, -10.0f);
					} else {
							Camera.main.transform.position = new Vector3 (0.0f, 0.0f, -10.0f);
					}
		} else {
			Camera.main.transform.position = new Vector3 (100.0f, 0.0f, -10.0f);
		}

		MusicManager.MusicInstance.PlaySelect ();

		PlayerPrefs.SetInt ("Scene", 2);
	}
}
