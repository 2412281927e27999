/*
 * Plays the select sound when a touch begins over playColl and loads scene 2 when that touch ends
 * or is cancelled there; NextScene loads the same scene directly.
 */
using UnityEngine;

public class PlayBtn : MonoBehaviour {

	public Collider2D playColl;

	void Start () {

	}

	void Update () {
		if(Input.touchCount >= 1)
		{
			Touch touch = Input.GetTouch (0);
			Vector3 point = Camera.main.ScreenToWorldPoint (touch.position);
			Vector2 touchPos = new Vector2 (point.x, point.y);
			
			if (playColl == Physics2D.OverlapPoint(touchPos)) {
				if (touch.phase == TouchPhase.Began) {
					SoundManager.SoundInstance.PlaySelect();
				}
				
				if (touch.phase==TouchPhase.Ended|| touch.phase==TouchPhase.Canceled){
					Application.LoadLevel (2);
				}


			} 
		}	
	}

	public void NextScene()
	{
		Application.LoadLevel (2);
	}
}
