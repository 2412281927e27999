/*
 * Shows the pushed sprite while the first touch rests on this button's collider, and the idle
 * sprite once the touch lifts or slides off. It changes only visuals and starts no action.
 */
using UnityEngine;

public class MenuBtns : MonoBehaviour 
{
	public Collider2D coll;
	public Sprite idleSprite;
	public Sprite pushSprite;

	public SpriteRenderer spriteR;

	// Update is called once per frame
	void Update () {
		if(Input.touchCount >=1)
		{
			Touch myTouch = Input.GetTouch(0);
			Vector3 touchPositionWorld = Camera.main.ScreenToWorldPoint(myTouch.position);
			Vector2 touchPos = new Vector2(touchPositionWorld.x,touchPositionWorld.y);
			if(coll == Physics2D.OverlapPoint(touchPos))
			{
				// A Moved touch matches neither branch, so the sprite keeps whatever it showed
				// last.
				if (myTouch.phase == TouchPhase.Began || myTouch.phase == TouchPhase.Stationary) {
					spriteR.sprite = pushSprite;
				}else if(myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Canceled)
				{
					spriteR.sprite = idleSprite;
				}
			}
			else
			{
				spriteR.sprite = idleSprite;
			}
		}
	}

	private void RestoreBtn(){
		spriteR.sprite = idleSprite;
	}
}
