/*
 * Runs the main menu. The camera position is the shared state: x 0 is the menu, x 30 is the
 * tutorial and y 31 is the raised view. Start and the Space key snap the camera up, while
 * StartCamera climbs there gradually. Touches on the help and back colliders start coroutines that
 * slide the camera between menu and tutorial and start or stop the tutorial character and buttons.
 * Each frame the ad banner is shown or hidden from the camera's x position.
 */
using UnityEngine;
using System.Collections;

public class MainGui : MonoBehaviour {
	private const float FontSizeMult = 0.05f;

	public Collider2D helpBtn;
	public SpriteRenderer noBtn;
	public Collider2D back;
	public PlayerSplash player;
	public PlayerMovement tutoPJ;
	public GameObject tutoBox;
	public TutoBtns tuto;

	void Awake ()
	{

	}
	void Start () {
		// DaySelected is set to 5, which matches neither branch in FloorPart, so floor hits here
		// play sound without particles.
		PlayerPrefs.SetInt("DaySelected",5);
		// SplashScreen resets Scene to 0, so the first menu visit only records 1 and leaves the
		// camera in place. Later visits skip straight to the raised view.
		if(PlayerPrefs.GetInt("Scene") == 0)
		{
			PlayerPrefs.SetInt("Scene",1);
		}
		else
		{
			Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, 31, Camera.main.transform.position.z);
			MusicManager.MusicInstance.PlaySelect();
		}
	}

	void Update(){
		// The banner shows near the menu at x 0 and hides once the camera passes x 10 on its way
		// to 30. This check runs every frame, even mid-slide.
		if(Camera.main.transform.position.x >= 10)
		{
			AdmobMIRETRA._hideBanner();
		}else
		{
			AdmobMIRETRA._showBanner();
		}

		// Only the first touch is examined.
		if(Input.touchCount >= 1)
		{
			Touch touch = Input.GetTouch(0);
			Vector3 pos = Camera.main.ScreenToWorldPoint(touch.position);
			Vector2 pos2 = new Vector2(pos.x,pos.y);
			// OverlapPoint returns whichever collider is under the touch, so comparing it to a
			// field tells which button was hit.
			if(helpBtn == Physics2D.OverlapPoint(pos2))
			{
				// Pressing only plays the click. Releasing starts the tutorial: the character
				// works, the player walks and the camera slides right.
				if(touch.phase == TouchPhase.Began)
				{
					SoundManager.SoundInstance.PlaySelect();
				}
				else if(touch.phase == TouchPhase.Ended)
				{
					tutoPJ.StartWorking();
					player.anim.SetTrigger("Walk");
					StartCoroutine("MoveToTutorial");
					tuto.StartCoroutine("ShowLeft");
				}
			}
			if(back == Physics2D.OverlapPoint(pos2))
			{
				// The teardown runs on press so the tutorial box and buttons vanish at once. The
				// camera slide back starts on release or cancel.
				if(touch.phase == TouchPhase.Began)
				{
					SoundManager.SoundInstance.PlaySelect();
					AdmobMIRETRA._showBanner();
					// The box is parked back at its tutorial spot before being deactivated.
					tutoBox.transform.position = new Vector3(30,29,0);
					tutoBox.SetActive(false);
					tutoPJ.StopWorking();
					tuto.DisableBtns();
					player.anim.SetTrigger("Walk");
				}
				else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					StartCoroutine("MoveToMenu");
				}
			}
		}
		if(Input.GetKeyDown(KeyCode.Space))
		{
			// The first Space press records the skip and starts the select music. Later presses
			// only re-snap the camera.
			if(player.GetSkip()==false)
			{
				player.SetSkip(true);
				Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, 31, Camera.main.transform.position.z);
				MusicManager.MusicInstance.PlaySelect();
			}
			else
				Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, 31, Camera.main.transform.position.z);
		}
		// Same transition as the help button, but without starting the tutorial character's work.
		if(Input.GetKeyDown(KeyCode.A))
		{
			player.anim.SetTrigger("Walk");
			StartCoroutine("MoveToTutorial");
			tuto.StartCoroutine("ShowLeft");
		}
	}
	public void StartCamera()
	{
		// The exact y 0 check keeps repeated calls from stacking climbs or restarting music once
		// the camera has moved.
		if(Camera.main.transform.position.y == 0)
		{
			StartCoroutine("MoveCamera");
			MusicManager.MusicInstance.PlaySelect();
		}
	}
	IEnumerator MoveCamera ()
	{
		// The climb is 0.1 per frame, about 310 frames from y 0. Float steps can leave y
		// marginally above 31 when the loop stops.
		while(Camera.main.transform.position.y < 31)
		{
			Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y + 0.1f, Camera.main.transform.position.z);
			yield return 0;
		}
	}
	IEnumerator MoveToTutorial ()
	{
		// The tutorial character is placed before the 1.5 second wait. The camera then moves 0.5
		// per frame, so from x 0 it reaches 30 in 60 frames.
		tutoPJ.transform.position = new Vector3(30, 28, 0);
		yield return new WaitForSeconds(1.5f);
		while(Camera.main.transform.position.x < 30)
		{
			Camera.main.transform.position = new Vector3(Camera.main.transform.position.x + 0.5f, Camera.main.transform.position.y, Camera.main.transform.position.z);
			yield return 0;
		}
	}
	IEnumerator MoveToMenu ()
	{
		// After a 0.75 second pause, the camera returns at 0.5 per frame, 60 frames from x 30 to
		// 0.
		yield return new WaitForSeconds(0.75f);
		while(Camera.main.transform.position.x > 0)
		{
			Camera.main.transform.position = new Vector3(Camera.main.transform.position.x - 0.5f, Camera.main.transform.position.y, Camera.main.transform.position.z);
			yield return 0;
		}
	}

	public void NextScene()
	{
		// Loads the scene at build index 2.
		Application.LoadLevel(2);
	}
}
