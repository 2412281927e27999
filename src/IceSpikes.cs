/*
 * Drops ice spikes at random x positions from this object's height on a countdown run in
 * FixedUpdate. When PlayerPrefs "IsRandom" is 1, the spawn gap shrinks every 15 seconds.
 * StopWorking clears isReady, which ends spawning while the countdown itself keeps running.
 */
using UnityEngine;

public class IceSpikes : MonoBehaviour {
	public IceSpike spikesPrefab;
	private bool ready;
	private float fallTimer;
	private float posX;

	public PlayerMovement player;
	private bool playerDead;

	private bool isReady;

	private float randomTimer = 15f;
	private float randomMinSpawn = 1.5f;
	private float randomMaxSpawn = 2f;

	// Use this for initialization
	void Start () {
		spikesPrefab.CreatePool<IceSpike>();
		fallTimer = 2.5f;
		isReady = true;
	}
	
	void FixedUpdate () {
		playerDead = player.GetDead();
		// The countdown pauses while the player is dead, but the spawn checks below still run.
		if(!playerDead)
			fallTimer-=Time.deltaTime ;

		if(PlayerPrefs.GetInt("IsRandom")==1){
			randomTimer-=Time.deltaTime;
			if(randomTimer<=0){
				randomTimer = 15f;
				// Because the test uses ||, the gap keeps shrinking until both limits pass their
				// thresholds. Starting from 1.5 and 2.0, that takes about 21 steps, ending near
				// 0.45 and 0.95, roughly five minutes in.
				if(randomMinSpawn >= 0.75f || randomMaxSpawn >= 1.0f){
					randomMinSpawn -= 0.05f;
					randomMaxSpawn -= 0.05f;
				}
			}

			if(fallTimer <= 0 && isReady){
				// Random mode uses a wider x range than normal mode, -7 to 7.5 against -6 to 7.
				posX = Random.Range(-7f,7.5f);
				
				spikesPrefab.Spawn(new Vector3(posX, transform.position.y, transform.position.z), 
				            new Quaternion(0,0,0,0));
				fallTimer = RoundFloat.Round(Random.Range(randomMinSpawn,randomMaxSpawn));
			}

		}else{
			if(fallTimer <= 0 && isReady){
				posX = Random.Range(-6f,7f);
				
				spikesPrefab.Spawn(new Vector3(posX, transform.position.y, transform.position.z), 
				            new Quaternion(0,0,0,0));
				// In normal mode the gap stays between 1.0 and 2.75 seconds before rounding.
				fallTimer = RoundFloat.Round(Random.Range(1.0f,2.75f));
			}
		}
	}

	public void StopWorking(){
		isReady = false;
	}

}
