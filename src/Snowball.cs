/*
 * Launches a snowball from one of two fixed ground points each time it is enabled, pushing it
 * toward the other side. FixedUpdate recycles it after 2.5 seconds. Hitting the player hides the
 * sprite until that recycle turns it back on.
 */
using UnityEngine;
using System.Collections;

public class Snowball : MonoBehaviour {
	float ballTime = 2.5f;
	
	void OnEnable(){
		StartCoroutine("ThrowProjectile");
	}

	void OnDisable(){
		StopAllCoroutines();
	}
	
	IEnumerator ThrowProjectile(){
		// The side is chosen by the spawn x: positive x moves it to x 6.65 and pushes it left;
		// zero or less moves it to x -6.65 and pushes it right.
		if(transform.position.x > 0){
			transform.position = new Vector3(6.65f,
			                                 -3.2f,
			                                 0.0f);
			// The integer range gives a leftward force of 500 to 550.
			GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-550,-500), 0f));
		}else{
			transform.position = new Vector3(-6.65f,
			                                 -3.2f,
			                                 0.0f);
			GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(550,500), 0f));
		}

		yield return 0;
	}//end IEnumerator ThrowProjectile()

	void FixedUpdate(){
		ballTime-=Time.deltaTime;
		if(ballTime <= 0){
			// ballTime is not reset on enable, so restoring it here gives each reuse the full 2.5
			// seconds.
			ballTime = 2.5f;
			GetComponent<SpriteRenderer>().enabled = true;
			this.Recycle<Snowball>();
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			GetComponent<SpriteRenderer>().enabled = false;
		}
	}

}
