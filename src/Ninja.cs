/*
 * Controls a ninja that starts as a log with its animator frozen. It unfreezes after 2 seconds
 * and, once SetReady marks it idle, throws shurikens along a fixed height and jumps away on a
 * timer. After each jump it waits 7 seconds before the animator is unfrozen again. Disappear stops
 * all of this, plays smoke and, half a second later, hides the sprite and moves the log object
 * onto the ninja. Everything pauses while the player is dead.
 */
using UnityEngine;

public class Ninja : MonoBehaviour {

	public SpriteRenderer spriteRend;
	public Sprite logSprite;

	public Animator ninjaAnim;
	public PlayerMovement player;
	private bool playerDead;

	public Shuriken  shurikens;
	public GameObject ninjaLog;
	
	private float posX;
	private float ninjaAppear;
	private float ninjaTimer;
	private float ninjaJump;
	private float shurikenTimer;
	private float shurikenMov;
	
	private bool isReady;
	private bool isJumping;
	public bool isInLeft;
	private bool isIdle;

	public ParticleSystem smokePart;


	// Use this for initialization
	void Start () {
		shurikens.CreatePool<Shuriken>();
		// Speed 0 freezes the animator until ninjaAppear runs out below.
		ninjaAnim.speed = 0;

		ninjaAppear = 2f;
		ninjaTimer = 7.0f;
		shurikenTimer = 2.0f;
		
		isReady = true;
		isIdle = false;

		spriteRend.sprite = logSprite;
	}
	
	// Update is called once per frame
	void Update () {
		playerDead = player.GetDead();
		if(!playerDead && isReady){
			
			if(isIdle){
				
				shurikenTimer-=Time.deltaTime;
				ninjaTimer-=Time.deltaTime;
				
				if(shurikenTimer <= 0){

					// Shurikens always spawn at y -3.25 whatever the ninja's height, and they read
					// isInLeft to choose their direction.
					shurikens.Spawn(new Vector3(transform.position.x,
					                            -3.25f,
					                            transform.position.z));
					SoundManager.SoundInstance.PlayShuriken();
					// This gap is not rounded, unlike the timers in the other spawners.
					shurikenTimer = Random.Range(0.75f,2.0f);
				}//ShurikenTimer
				
				if(ninjaTimer <= 0){
					
					isIdle = false;
					// Leaving idle resets the jump countdown to 5 seconds; SetTimer sets 7
					// instead.
					ninjaTimer = 5.0f;
					ninjaAnim.SetTrigger("Jump");
					
				}//NinjaTimer

				
			}else{
				ninjaAppear-=Time.deltaTime;
				if(ninjaAppear <= 0){
					ninjaAnim.speed = 1;
					// After the first 2 second wait, later reappearances wait 7 seconds.
					ninjaAppear = 7.0f;
				}
			}//!isIdle
			
		}//!playerDead
	}

	
	
	public void AppearNinjaR(){
		ninjaAnim.Play ("NinjaAppearingR");
	}
	
	public void AppearNinjaL(){
		ninjaAnim.Play ("NinjaAppearingL");
	}
	
	public void IsInLeft(){
		isInLeft = true;
	}
	
	public void IsInRight(){
		isInLeft = false;
	}
	
	public void SetReady(){
			isIdle = true;
	}
	
	public void PauseAnim(){
		ninjaAnim.speed = 0;
	}

	public void SetTimer(){
		ninjaTimer = 7.0f;
	}

	public void Disappear(){
		isReady = false;
		PlaySmoke ();
		Invoke ("DisableRender", 0.5f);
	}

	public void DisableRender(){
		GetComponent<SpriteRenderer>().enabled = false;
		// The log is placed 0.1 above the ninja, and the two-argument Vector3 puts it at z 0.
		ninjaLog.transform.position = new Vector3(transform.position.x, 
		                                          transform.position.y+0.1f);
	}

	public void PlaySmoke(){
		smokePart.Play ();
	}
	
}
