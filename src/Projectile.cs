/*
 * Pushes the rigidbody once, up and to one side, each time the object is enabled.
 */
using UnityEngine;
using System.Collections;

public class Projectile : MonoBehaviour {
	public float vX;
	public float vY;
	private int rand;


	void OnEnable(){
		StartCoroutine("ThrowProjectile");
	}
	
	void OnDisable(){
		StopAllCoroutines();
	}

	IEnumerator ThrowProjectile(){
		// The integer range gives 0 to 5. Values 0 to 3, four of six, push right; 4 and 5 push
		// left.
		rand = Random.Range(0,6);
		if(rand <= 3){
			GetComponent<Rigidbody2D>().AddForce(new Vector2(100f, 200f));
		}else{
			GetComponent<Rigidbody2D>().AddForce(new Vector2(-100f, 200f));
		}
		yield return 0;
	}//end IEnumerator ThrowProjectile()
	
	
}
