/*
 * Drives a boss that jumps on a random timer and starts the falling obstacles after its first
 * jump. The countdown runs only while ready and the player is alive. The Jump trigger is set every
 * frame once the timer is at or below zero, until SetJumpTimer draws a new delay. StopWorking
 * stops the obstacles and plays the leaving state.
 */
using UnityEngine;

public class Kong : MonoBehaviour {

	public Animator anim;
	public ObstaclePool obstacles;
	public PlayerMovement player;
	
	private float jumpTimer;
	private int jumpCount;

	private bool ready;
	private bool playerDead;
	// Use this for initialization
	void Start () {
		jumpCount = 0;
		// The first jump comes 3 seconds after StartWorking sets ready.
		jumpTimer = 3f;
		ready = false;
	}

	// Update is called once per frame
	void Update () {
		playerDead = player.GetDead();
		if(ready && !playerDead){
			jumpTimer-=Time.deltaTime;
		}

		if(jumpTimer<=0){
			Jump();
		}

	}

	void Jump(){
		
		anim.SetTrigger("Jump");
	}
	
	public void SetJumpTimer(){
		jumpTimer = Random.Range(1.75f, 4.5f);
		jumpCount+=1;
		// jumpCount equals 1 only on the first call, so the obstacles are started once.
		if(jumpCount == 1){
			ActivateStones();
		}

	}

	public void ActivateStones(){
		obstacles.StartFalling();
	}

	public void StartWorking(){
		ready = true;
	}

	public bool IsReady(){
		return ready;
	}

	public void StopWorking(){
		ready = false;
		obstacles.StopFalling();

		// The leaving state is played directly by its hashed name rather than through a trigger.
		anim.Play (Animator.StringToHash ("KongLeaving"));
	}

	public void CameraShake(){
		SoundManager.SoundInstance.PlayKong ();
		iTween.ShakePosition (Camera.main.gameObject, 
			new Vector3(0.35f, 0.35f, 0.0f) , 0.5f);
	}
}
