/*
 * Runs a bomb-throwing enemy that lowers itself on a rope, throws bombs on a random timer, drops
 * away when hit by fire and then comes back. Start sends both the rope and the enemy down with
 * iTween, and the completed move calls StartWorking, which sets ready. While ready and the player
 * is alive, Update counts throwTimer down and sets the "Throw" trigger once it reaches zero. That
 * trigger is set again every frame until ThrowBomb spawns a bomb and resets the timer. StopWorking
 * lifts the enemy and destroys it 0.25 seconds after that move ends.
 */
using UnityEngine;

public class Cleaner : MonoBehaviour {
	
	private float throwTimer;
	
	public Animator anim;
	public float delayTime;
	public PlayerMovement player;
	public Projectile projectile;
	
	private bool facingLeft;
	
	private bool ready;
	private bool playerDead;
	private bool hit;
	
	public float posX;
	
	public GameObject rope;
	public float ropeDelay;
	
	public Bomb bomb;
	public float bombTime;
	// Use this for initialization
	void Start () {

		// The bomb pool is set up here, before the first ThrowBomb tries to spawn from it.
		ObjectPool.CreatePool<Bomb>(bomb);

		// The first throw comes 2 seconds after StartWorking, because the countdown only runs once
		// ready is true.
		throwTimer = 2.0f;
		
		iTween.MoveTo(rope,iTween.Hash("y", 2.0f,
		                               "time", 2.0f,
		                               "delay", ropeDelay));
		iTween.MoveTo(gameObject,iTween.Hash("y", 1.0f,
		                                     "time", 2.0f,
		                                     "delay", delayTime,
		                                     "oncomplete", "StartWorking"));

	}
	
	// Update is called once per frame
	void Update () {
		playerDead = player.GetDead();
		if(ready && !playerDead){
			// While hit is set, the countdown pauses but ready stays true; only StartWorking
			// clears hit.
			if(!hit)
				throwTimer-=Time.deltaTime;
			if(throwTimer <= 0){
				anim.SetTrigger("Throw");
			}

		}
	}
	
	public void ThrowBomb(){
		if(ready){
			bomb.Spawn(transform.position, transform.rotation);

			// The next delay is drawn from bombTime to bombTime plus 1.5 and passed through
			// RoundFloat.Round. For example, bombTime 2 gives a value between 2 and 3.5 before
			// rounding.
			throwTimer = RoundFloat.Round(Random.Range(bombTime, bombTime+1.5f));
		}

	}
	
	void OnTriggerEnter2D(Collider2D other){
		// Only colliders tagged "Fire" start the fall, which drops the enemy to y -5 and then
		// calls Respawn.
		if(other.tag == "Fire"){
			hit = true;
			anim.SetTrigger("Fall");
			iTween.MoveTo(gameObject,iTween.Hash("y", -5.0f,
			                                     "time", 2.0f,
			                                     "oncomplete", "Respawn"));
		}
	}
	
	public void StartWorking(){
		ready = true;
		hit = false;
	}
	
	public void StopWorking(){
		ready = false;

		iTween.MoveTo(gameObject,iTween.Hash("y", 6.0f,
		                                     "time", 2.0f,
		                                     "delay", 0.25f,
		                                     "oncomplete", "EndCleaner"));
	}

	public void EndCleaner(){
		Destroy (gameObject, 0.25f);
	}

	public void Respawn(){
		// The enemy jumps back to the top at its own posX, then lowers to y 1 after a 2 second
		// pause, and StartWorking re-arms it.
		transform.position = new Vector3(posX, 6, 0);

		iTween.MoveTo(gameObject,iTween.Hash("y", 1.0f,
		                                     "time", 2.0f,
		                                     "delay", 2.0f,
		                                     "oncomplete", "StartWorking"));
	}

}
