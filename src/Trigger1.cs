/*
 * On Player contact, reveals the tutorial's right button and moves itself to (23, 38). Reposition,
 * called by TutoBtns.DisableBtns, returns it to (23, 27).
 */
using UnityEngine;

public class Trigger1 : MonoBehaviour {

	public TutoBtns tuto;

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player")
		{
			tuto.ShowRightBtn();
			transform.position = new Vector3(23f,38f,0f);
		}
	}

	public void Reposition(){
		transform.position = new Vector3(23f,27f,0f);
	}

}
