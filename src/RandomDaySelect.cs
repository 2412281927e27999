/*
 * Makes a tappable box that, when unlocked, picks a random day, stores it in PlayerPrefs and loads
 * scene 3 shortly after. When locked, it only plays a locked sound on touch.
 */
using UnityEngine;

public class RandomDaySelect : MonoBehaviour {
	public Collider2D colliderBox;
	private int day;
	public bool isLocked;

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
			if(colliderBox == Physics2D.OverlapPoint(touchPos))
			{
				if (myTouch.phase == TouchPhase.Began) {
					if (!isLocked) {
						SoundManager.SoundInstance.PlaySelect ();
					} else {
						SoundManager.SoundInstance.PlayLocked ();
					}
				}
				// Holding still greys the box as press feedback, while a Moved touch leaves the
				// colour as it was.
				if(myTouch.phase == TouchPhase.Stationary)
				{
					if(!isLocked)
						GetComponent<SpriteRenderer>().color = new Color(0.58f,0.58f,0.58f);
				}
				if(myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Canceled)
				{
					if(!isLocked)
					{
						// Random.Range with ints excludes the upper bound, so day is 0 to 4.
						day = Random.Range(0,5);
						GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f);
						MusicManager.MusicInstance.StopSelect();
						// Both values are saved before LoadDay runs, which happens 0.25 s later
						// through Invoke by name.
						PlayerPrefs.SetInt("IsRandom", 1);
						PlayerPrefs.SetInt("DaySelected", day);
						Invoke("LoadDay", 0.25f);
					}
				}
			}
			else
			{
				GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f);
			}
		}
	}

	public void LoadDay()
	{
		// LoadLevel takes a build index, and 3 is the same scene RetryBtn loads.
		Application.LoadLevel(3);
	}
}
