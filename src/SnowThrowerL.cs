using UnityEngine;

public class SnowThrowerL : MonoBehaviour {
	
	public Animator anim;
	public Snowball snowball;
	public SnowThrower snowBros;
	
	private float throwTimer;
	
	private bool ready;

	public PlayerMovement player;
	private bool playerDead;
	
	// Use this for initialization
	void Start () {
		snowball.CreatePool<Snowball>();
		GetComponent<BoxCollider2D>().enabled = false;
		throwTimer = 2.0f;
		// Starts inactive until the player crosses to the right.
		ready = false;
	}
	
	// Update is called once per frame
	void Update () {
		playerDead = player.GetDead();
		if(ready && !playerDead){
			throwTimer-=Time.deltaTime;
			if(throwTimer <= 0){
					anim.SetTrigger("Throw");
					throwTimer = RoundFloat.Round(Random.Range(1.5f, 2.5f));
			}
		}

		// Recomputed each frame: active only while the player is on the right half and not
		// finished, as SnowThrower does on the left.
		if(player.transform.position.x > 0 && !player.IsFinished()){
			ready = true;
		}else{
			ready = false;
		}
		
	}
	
	public void Appear(){
		if(ready){
			anim.SetBool("Available", true);
		}else{
			anim.SetBool("Available", false);
		}
	}
	
	public void ThrowBall(){
		SoundManager.SoundInstance.PlayShuriken ();
		snowball.Spawn (transform.position, transform.rotation);
	}
	
	public void StartWorking(){
		GetComponent<BoxCollider2D>().enabled = true;
		ready = true;
	}
	
	public void StopWorking(){
		ready = false;
		// Updates the animator right away so the thrower hides on stop.
		Appear();
	}
	
}
