/*
 * Each time a pooled zombie is enabled it picks a facing and starts a walk that pushes it along
 * that facing after StartWalk, keeping horizontal speed under 6. Once it leaves the band between x
 * -9 and 9 it is moved to a start point, set not ready and recycled.
 */
using UnityEngine;
using System.Collections;

public class Zombie : MonoBehaviour {
	private int randDirection;
	private bool ready;
	public Animator anim;
	
	void OnEnable() {
		// Integer Range excludes 5, giving 0 to 4, so 0 and 1, two chances in five, face toward
		// negative x.
		randDirection = Random.Range(0,5);
		//Zombie Direction
		if(randDirection <= 1){
			// The facing comes from the scale's size alone, so a reused zombie does not keep its
			// facing from the previous use.
			transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x),transform.localScale.y,transform.localScale.z);
		} else {
			transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x),transform.localScale.y,transform.localScale.z);
		}

		StartCoroutine(Walk());
	}

	void OnDisable(){
		// Stopping the walk on disable keeps a recycled zombie from being pushed or recycled
		// again.
		StopAllCoroutines();
	}

	IEnumerator Walk() {
		int power = 200;
		while (transform.position.x < 9f && transform.position.x > -9f){
			 print(rigidbody2D.velocity.x);
			if(ready){
				
				if(transform.localScale.x < 0){
					if(rigidbody2D.velocity.x > -6){
						
						// The force is scaled by frame time, so at 60 fps each frame adds about
						// 3.3 units.
						rigidbody2D.AddForce(-Vector2.right*power*Time.deltaTime);
					}
				} else {
					if(rigidbody2D.velocity.x < 6){
						rigidbody2D.AddForce(Vector2.right*power*Time.deltaTime);
					}
				}
			} 
			
			yield return 0;
		}

		transform.position = new Vector3(-5f,-3.9f,0f);
		// Clearing ready makes the next use wait for StartWalk again.
		ready = false;
		this.Recycle();
	}

	public void StartWalk(){
		ready = true;
	}

	public void PlaySound(){
		SoundManager.SoundInstance.PlayMax();
	}

	public void Disappear(){
		anim.SetTrigger("Done");
	}
}
