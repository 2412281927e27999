/*
 * Moves the object right by 0.005 units every fixed physics step, keeping y and z.
 */
using UnityEngine;

public class Nubes : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		this.transform.position = new Vector3(this.transform.position.x+0.005f, this.transform.position.y, this.transform.position.z);
	}
}
