/*
 * Swaps a button's sprite as the first touch presses and releases it. One second after a release
 * over the button, it reports full progress on an achievement through Unity's Social API. Each
 * frame the first touch is converted to world space and hit-tested with Physics2D.OverlapPoint
 * against the assigned collider.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class BackBtn : MonoBehaviour {
	public Sprite idleSprite;
	public Sprite pressSprite;

	public SpriteRenderer sr;
	public Collider2D btn;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount >=1)
		{
			Touch myTouch = Input.GetTouch(0);
			Vector3 touchPositionWorld = Camera.main.ScreenToWorldPoint(myTouch.position);
			Vector2 touchPos = new Vector2(touchPositionWorld.x,touchPositionWorld.y);
			if(btn == Physics2D.OverlapPoint(touchPos))
			{
				if (myTouch.phase == TouchPhase.Began) {
					sr.sprite = pressSprite;
				}
				if(myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Canceled)
				{
					sr.sprite = idleSprite;

					// Invoke calls ReportAchievement by name after one second. The report is
					// skipped entirely when the local user is not authenticated.
					Invoke("ReportAchievement", 1f);
				}
			}
			else
			{
				sr.sprite = idleSprite;
			}
		}
	}

	private void ReportAchievement(){
		if (Social.localUser.authenticated) {
			//Rehabilitado
			Social.ReportProgress ("ACHIEVEMENT_ID_PLACEHOLDER", 100f, (bool success) => {
				if (success == true) {
					Debug.Log ("New achievement");
				} else {
					Debug.Log ("Already");
				}
			});
		}
	}
}
