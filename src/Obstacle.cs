/*
 * Drops a debris sprite 0.15 per frame from the moment it is enabled until it reaches y -4.5, then
 * recycles it. A random sprite is picked on each enable.
 */
using UnityEngine;
using System.Collections;

public class Obstacle : MonoBehaviour {

	private float startTimer;

	public float minX;
	public float maxX;
	
	public SpriteRenderer currentSprite;
	public Sprite escombro_1;
	public Sprite escombro_2;
	public Sprite escombro_3;
	public Sprite escombro_4;
	
	void OnEnable(){
		ChangeSprite();
		StartCoroutine("Fall");
	}

	void OnDisable(){
		StopAllCoroutines();
	}

	IEnumerator Fall(){

			while(transform.position.y > -4.5f){
				transform.position = new Vector3(transform.position.x,
				                                 transform.position.y - 0.15f,
				                                 transform.position.z);
				yield return 0;
			}
			ChangeSprite();
			this.Recycle<Obstacle>();

	}

	public void ChangeSprite(){
		// The integer Random.Range(1, 5) returns 1 to 4, so exactly one of the four branches sets
		// the sprite.
		var _random = Random.Range(1,5);

		if(_random == 1){
			currentSprite.sprite = escombro_1;
		}

		if(_random == 2){
			currentSprite.sprite = escombro_2;
		}

		if(_random == 3){
			currentSprite.sprite = escombro_3;
		}

		if(_random == 4){
			currentSprite.sprite = escombro_4;
		}
	}

}
