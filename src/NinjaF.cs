/*
 * Moves a ninja down 0.1 per frame after a random start delay. Once it passes y -6, it jumps back
 * to y 6 near its starting x with a new delay. Trigger contacts tagged "NinjaAtk" play its attack,
 * and contacts tagged "SmokePart" puff smoke at ground level. Dissapear stops the descent and,
 * half a second later, hides the sprite and moves the log object onto it.
 */
using UnityEngine;

public class NinjaF : MonoBehaviour {
	private float startTimer;
	
	private float iniPosX;
	
	private bool isReady;
	
	public Animator anim;

	public ParticleSystem smoke;

	public GameObject ninjaLog;

	public PlayerMovement player;
	private bool playerDead;

	// Use this for initialization
	void Start () {
		
		// The first delay is 1 to 2 seconds; later ones are 1.25 to 2.
		startTimer = Random.Range(1.0f,2.0f);
		
		iniPosX = transform.position.x;
		
		isReady = true;
		
	}
	
	// Update is called once per frame
	void Update () {
		playerDead = player.GetDead();
		
		if(!playerDead)
			startTimer-=Time.deltaTime;
		
		// The descent does not check playerDead, so once the delay has passed it keeps falling
		// even while the player is dead.
		if(startTimer < 0 && isReady){
			transform.position = new Vector3(transform.position.x,
			                                 transform.position.y - 0.1f,
			                                 transform.position.z);
		}
		
		if(transform.position.y < -6){
			startTimer = Random.Range(1.25f,2.0f);
			// The integer Random.Range(-2, 2) gives -2 to 1, so the restart x ranges from 2 left
			// to 1 right of the start. Vector2 sets z to 0.
			transform.position = new Vector2(iniPosX + Random.Range(-2, 2), 6);
		}
		
	}

	void OnTriggerEnter2D(Collider2D other){
		
		if(other.tag == "NinjaAtk"){
			anim.Play("NinjaAttack");
		}

		if(other.tag == "SmokePart" && isReady){
			smoke.Play();
			smoke.transform.position = new Vector2(transform.position.x,
			                                       -4.85f);
		}
		
	}


	public void Dissapear(){
		isReady = false;
		smoke.transform.position = new Vector3(transform.position.x,
		                                       transform.position.y-0.15f);
		PlaySmoke();
		Invoke("DisableRender", 0.5f);
	}

	public void DisableRender(){
		GetComponent<SpriteRenderer>().enabled = false;
		// The animator keeps running at half speed after the sprite is hidden.
		anim.speed = 0.5f;
		ninjaLog.transform.position = new Vector3(transform.position.x,
		                                          transform.position.y+0.1f);
	}

	public void PlaySmoke(){
		smoke.Play();
	}
	
}
