/*
 * Slides a camera sideways to a target's x, with y set to 0 and z kept, after the first touch is
 * released on a collider, and tints the sprite grey while the finger rests on it.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	
	public Collider2D colliderTri;
	public Transform target;
	public Camera cam;
	private float step;
	private bool isMoving;
	private float speed = 50f;
	
	void Start () {
	}

	void Update () {
		if(Input.touchCount >= 1)
		{
			Touch touch = Input.GetTouch(0);
			
			Vector3 wp = Camera.main.ScreenToWorldPoint(touch.position);
			Vector2 touchPos = new Vector2(wp.x, wp.y);
			
			if(colliderTri == Physics2D.OverlapPoint(touchPos)) {
				if(touch.phase == TouchPhase.Began){
					SoundManager.SoundInstance.PlaySelect();
				}
				if(touch.phase == TouchPhase.Stationary){
					GetComponent<SpriteRenderer>().color = new Color(.58f,.58f,.58f);
				}
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
					// A release starts the slide; later touches only recolour the sprite and do
					// not cancel it.
					isMoving = true;
					GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f);
				}
			} else {
				GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f);
			}
		}
		if(isMoving){
			// At 50 units per second a 20-unit move takes 0.4 seconds, about 0.83 units per frame
			// at 60 fps.
			step = speed * Time.deltaTime;
			cam.transform.position = Vector3.MoveTowards(cam.transform.position, new Vector3(target.position.x,0,cam.transform.position.z), step);
			// MoveTowards returns the target point exactly once it is within one step, so this
			// exact comparison does end the slide.
			if(cam.transform.position.x == target.transform.position.x){
				isMoving = false;
			}
		}
	}
}
