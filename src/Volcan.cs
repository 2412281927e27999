/*
 * Runs a volcano hazard: it pools rocks with their fire and lava, counts down eruption and rock
 * timers while started and the player lives, and drops rocks from a random x above itself. In
 * random mode the interval range shrinks by 0.05 every 15 seconds; otherwise intervals stay 1.75
 * to 3 seconds.
 */
using UnityEngine;

public class Volcan : MonoBehaviour {
	
	public Animator anim;
	public ParticleSystem parts;
	
	public VolcanoRocks rocks;
	private float eruptionTimer;
	private float rockTimer;

	private bool ready;
	private float posX;

	public PlayerMovement player;
	private bool playerDead;
	private float randomTimer = 15;
	private float randomMinSpawn = 1.5f;
	private float randomMaxSpawn = 2f;
	
	void Start () {
		// The pools are built here before any rock can spawn, and the rock timer starts at 5 so
		// nothing drops early.
		rocks.CreatePool();
		rocks.fire.CreatePool();
		rocks.lava.CreatePool();
		
		ready = false;
		eruptionTimer = 4f;
		rockTimer = 5f;
	}

	void Update () {
		playerDead = player.GetDead();

		if (ready && !playerDead) {
			eruptionTimer -= Time.deltaTime;
			rockTimer -= Time.deltaTime;
		}
		// Eruption is called every frame while this stays at or below zero, until SetEruptionTimer
		// resets it to 4.5 to 5 seconds.
		if(eruptionTimer <= 0){
			Eruption();
		}

		// This 15-second timer runs whether or not the volcano is started or the player is alive.
		if(PlayerPrefs.GetInt("IsRandom") == 1){
			randomTimer -= Time.deltaTime;
			if(randomTimer <= 0){
				randomTimer = 15;
				// Shrinking goes on while either bound is at its floor or above, so it stops only
				// when the max falls below 1, after about 20 steps, with the min then near 0.5.
				if(randomMinSpawn >= .75f || randomMaxSpawn >= 1f){
					randomMinSpawn -= .05f;
					randomMaxSpawn -= .05f;
				}
			}

			if(rockTimer <= 0){
				posX = Random.Range(-4.5f,4.5f);
				// Rocks appear 2 units above the volcano, anywhere from x -4.5 to 4.5.
				rocks.Spawn(new Vector3(posX,transform.position.y + 2f,transform.position.z));
				// The interval is rounded to two decimals, as the other spawners round theirs.
				rockTimer = RoundFloat.Round(Random.Range(randomMinSpawn,randomMaxSpawn));
			} 
		} else {

			if(rockTimer <= 0){
				// Outside random mode the x position is also rounded to two decimals.
				posX = RoundFloat.Round(Random.Range(-4.5f,4.5f));
				rocks.Spawn(new Vector3(posX,transform.position.y + 2f,transform.position.z));
				rockTimer = RoundFloat.Round(Random.Range(1.75f,3f));
			} 
		}
	}

	public bool IsReady(){
		return ready;
	}

	public void StartWorking(){
		ready = true;
	}

	public void StopWorking(){
		ready = false;
		parts.Stop();
	}

	public void Eruption(){
		anim.Play("Eruption");
	}

	public void ParticleStart(){
		parts.Play();
	}

	public void SetEruptionTimer(){
		eruptionTimer = Random.Range(4.5f, 5f);
	}

	public void CameraShake(){
		SoundManager.SoundInstance.PlayVolcano();
		iTween.ShakePosition(Camera.main.gameObject, new Vector3(0.35f,0f,0f), 2f);
	}
}
