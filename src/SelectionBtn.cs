/*
 * Works like RetryBtn but loads scene 2 on release. The select sound and pressed sprite show while
 * the first touch is on the collider, and the idle sprite returns when the touch leaves it.
 */
using UnityEngine;

public class SelectionBtn : MonoBehaviour {
	public Sprite idleSprite;
	public Sprite pressSprite;
	
	public SpriteRenderer sr;
	
	public Collider2D btnCol;
	public Camera cam;
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount >=1)
		{
			Touch myTouch = Input.GetTouch(0);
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
				// A Canceled touch over the button loads the scene just as a normal lift does.
				if(myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Canceled)
				{
					sr.sprite = idleSprite;
					//Selection
					Application.LoadLevel(2);
				}
			}
			else
			{
				sr.sprite = idleSprite;
			}
		}
	}
}
