/*
 * At start, stores Scene 0 so the menu treats the next visit as the first, and turns sound on with
 * Sound 1.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {

	void Start () {
		PlayerPrefs.SetInt("Scene",0);
		PlayerPrefs.SetInt("Sound",1);
	}
}
