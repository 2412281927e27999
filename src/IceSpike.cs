/*
 * Moves a spike straight down from the moment it is enabled and recycles it when the loop ends;
 * disabling it stops the move.
 */
using UnityEngine;
using System.Collections;

public class IceSpike : MonoBehaviour {

	private float startTimer;
	private bool ready;

	void OnEnable(){
		StartCoroutine("Fall");
	}
	
	void OnDisable(){
		StopAllCoroutines();
	}

	IEnumerator Fall(){

		var travelledDistance = 0f;
		var speed = 5f;
		
		while(travelledDistance < 8){
			
			// The loop count comes from 5 units per second of game time reaching 8, so it runs
			// about 1.6 seconds. The position drops a fixed 0.15 per frame, so the distance fallen
			// depends on frame rate.
			travelledDistance += speed * Time.deltaTime;
			transform.position = new Vector3(transform.position.x, transform.position.y - 0.15f, transform.position.z);
			yield return 0;
				
		}

		this.Recycle<IceSpike>();

	}


}
