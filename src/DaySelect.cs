/*
 * Makes a sprite a day-selection button: a release on its collider, when unlocked, stops the
 * selection music, stores the day and a non-random mode in PlayerPrefs and loads scene 3 a quarter
 * second later. A locked button only plays the locked sound.
 */
using UnityEngine;

public class DaySelect : MonoBehaviour {
	public int day;
	public Collider2D colliderBox;
	public bool isLocked;
	
	void Start () {
	
	}

	void Update () {
		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			
			Vector3 wp = Camera.main.ScreenToWorldPoint(touch.position);
			Vector2 touchPos = new Vector2(wp.x, wp.y);
			
			if(colliderBox == Physics2D.OverlapPoint(touchPos)) {
				if(touch.phase == TouchPhase.Began){
					if(!isLocked){
						SoundManager.SoundInstance.PlaySelect();
					} else {
						SoundManager.SoundInstance.PlayLocked();
					}
				}
				if(touch.phase == TouchPhase.Stationary){
					if(!isLocked)
					GetComponent<SpriteRenderer>().color = new Color(.58f,.58f,.58f);
				}
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
					if(!isLocked){
						GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f);
						MusicManager.MusicInstance.StopSelect();
						// GameOver and Volcan change behaviour only when IsRandom is 1, so writing
						// 0 here gives the fixed-day rules.
						PlayerPrefs.SetInt("IsRandom",0);
						PlayerPrefs.SetInt("DaySelected",day);
						// LoadDay is named as a string, so renaming it stops this delayed call
						// from reaching it.
						Invoke("LoadDay",.25f);
					}
				}
			} else {
				GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f);
			}
		}
	}

	public void LoadDay(){
		Application.LoadLevel(3);
	}
}
