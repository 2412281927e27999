/*
 * Sets the target frame rate to -1 on awake, which leaves the platform's default rate.
 */
using UnityEngine;

public class FPSAdjust : MonoBehaviour {

	void Awake () {
		Application.targetFrameRate = -1;
	}
}
