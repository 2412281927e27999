using UnityEngine;

public class SnowThrower : MonoBehaviour {
	
	public Animator anim;
	public Snowball snowball;
	public SnowThrowerL snowBros;
	
	private float throwTimer;
	
	private bool ready;
	
	public PlayerMovement player;
	private bool playerDead;

	// Use this for initialization
	void Start () {
		snowball.CreatePool<Snowball>();
		// The collider stays off until StartWorking.
		GetComponent<BoxCollider2D>().enabled = false;
		throwTimer = 2.0f;
	}
	
	// Update is called once per frame
	void Update () {
		playerDead = player.GetDead();
		if(ready && !playerDead){
			throwTimer-=Time.deltaTime;
			if(throwTimer <= 0){
					anim.SetTrigger("Throw");
					// Next throw about 1.5 to 2.5 seconds, rounded.
					throwTimer = RoundFloat.Round(Random.Range(1.5f, 2.5f));
			}
		}

		// Recomputed each frame: active only while the player is on the left half and not
		// finished, so StopWorking is undone on the next frame unless IsFinished is true.
		if(player.transform.position.x <= 0 && !player.IsFinished()){
			ready = true;
		}else{
			ready = false;
		}
		
	}
	
	public void Appear(){
		// Called from animation; shows the thrower only while ready.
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
	}
	
}
