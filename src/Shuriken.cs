/*
 * Slides a shuriken 0.05 per frame along x until it passes x 10 or -10, then recycles it. A hit on
 * the player recycles it 0.1 seconds later. Disabling it snaps it back to the object tagged
 * "Ninja".
 */
using UnityEngine;
using System.Collections;

public class Shuriken : MonoBehaviour {

	public Ninja ninjaX;

	private float posX;




	void OnEnable(){
		StartCoroutine("ThrowShuriken");
	}
	
	void OnDisable(){
		transform.position = GameObject.FindGameObjectWithTag ("Ninja").transform.position;
		StopAllCoroutines();
	}
	
	IEnumerator ThrowShuriken(){

		// The direction is read once when the throw starts, so a shuriken in flight keeps its
		// direction even if the ninja changes sides.
		if(GameObject.FindGameObjectWithTag ("Ninja").GetComponent<Ninja>().isInLeft){
			
			while(transform.position.x < 10){
			
			
				transform.position = new Vector3(transform.position.x + 0.05f,
			                                 transform.position.y, 
			                                 transform.position.z);

				yield return 0;
			}
		}else{
			
			while(transform.position.x > -10){
				
				
				transform.position = new Vector3(transform.position.x - 0.05f,
				                                 transform.position.y, 
				                                 transform.position.z);
				
				yield return 0;
			}
		}

		this.Recycle<Shuriken>();
	}//Throwshuriken()

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			// The 0.1 second delay leaves the shuriken visible briefly after it hits the player.
			Invoke("CallRecycle", 0.1f);
		}
	}

	public void CallRecycle(){
		this.Recycle<Shuriken>();
	}
	
}
