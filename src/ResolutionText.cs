/*
 * At start, writes the current screen resolution into the GUI text as width, then "x", then
 * height.
 */
using UnityEngine;

public class ResolutionText : MonoBehaviour {

	public GUIText resoTxt;
		
	// Use this for initialization
	void Start () {
		 resoTxt.text = Screen.currentResolution.width.ToString() +'x'+ Screen.currentResolution.height.ToString();
	}
		
	void Update () {
	}
}
