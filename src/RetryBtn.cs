/*
 * Acts as a retry button. It plays a select sound and shows the pressed sprite while the first
 * touch is on it, and reloads scene 3 when that touch is released over it.
 */
using UnityEngine;

public class RetryBtn : MonoBehaviour {
	public Sprite idleSprite;
	public Sprite pressSprite;

	public SpriteRenderer sr;

	public Collider2D btnCol;
	public Camera cam;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount >=1)
		{
			Touch myTouch = Input.GetTouch(0);
			// Uses the assigned camera rather than Camera.main to map the touch into world space.
			Vector3 touchPositionWorld = cam.ScreenToWorldPoint(myTouch.position);
			Vector2 touchPos = new Vector2(touchPositionWorld.x,touchPositionWorld.y);
			if(btnCol == Physics2D.OverlapPoint(touchPos))
			{
				if (myTouch.phase == TouchPhase.Began) {
					SoundManager.SoundInstance.PlaySelect ();
					sr.sprite = pressSprite;
				}
				if(myTouch.phase == TouchPhase.Stationary)
				{
					sr.sprite = pressSprite;
				}
				if(myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Canceled)
				{
					sr.sprite = idleSprite;
					//Retry Level
					Application.LoadLevel(3);
				}
			}
			else
			{
				// Sliding off the button restores the idle sprite. A release off the button misses
				// the collider, so no scene loads.
				sr.sprite = idleSprite;
			}
		}
	}
}
