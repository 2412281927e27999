/*
 * Sets the camera aspect in Start from the display resolution. A width/height ratio in (1.7, 1.8]
 * gets 16:9 and any other ratio gets 5:3; for example, 1920x1080 gives 1.78, so 16:9.
 */
using UnityEngine;

public class CameraAdjust : MonoBehaviour {
	
	float ratioCalc;

	void Start () {
		ratioCalc = (float)Screen.currentResolution.width / Screen.currentResolution.height;
		
		if(ratioCalc <= 1.7f){
			GetComponent<Camera>().aspect = 5f/3f;
		}else if(ratioCalc >  1.7f && ratioCalc <= 1.8f){
			GetComponent<Camera>().aspect = 16f/9f;
		}else{
			GetComponent<Camera>().aspect = 5f/3f;
		}
	}
}
