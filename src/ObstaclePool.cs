/*
 * Spawns falling obstacles at random x positions, but only between StartFalling and StopFalling,
 * which Kong calls. When PlayerPrefs "IsRandom" is 1, the spawn gap shrinks every 15 seconds.
 */
using UnityEngine;

public class ObstaclePool : MonoBehaviour {
	public Obstacle obstaclePrefab;
	
	private bool ready;
	private float fallTimer;
	private float posX;
	
	public PlayerMovement player;
	private bool playerDead;

	private float randomTimer = 15f;
	private float randomMinSpawn = 0.5f;
	private float randomMaxSpawn = 1f;

	// Use this for initialization
	void Start () {
		obstaclePrefab.CreatePool<Obstacle>();
		// The first obstacle drops 0.5 seconds after StartFalling.
		fallTimer = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		playerDead = player.GetDead();
		if(ready && !playerDead){
			fallTimer-=Time.deltaTime ;

			if(PlayerPrefs.GetInt("IsRandom")==1){
				randomTimer-=Time.deltaTime;
				if(randomTimer<=0){
					randomTimer = 15f;
					// With ||, reductions go on until both limits pass their thresholds. From 0.5
					// and 1.0 they end near 0.2 and 0.7 after about six steps of 15 seconds each.
					if(randomMinSpawn >= 0.2f || randomMaxSpawn >= 0.75f){
						randomMinSpawn -= 0.05f;
						randomMaxSpawn -= 0.05f;
					}
				}
			
				if(fallTimer <= 0){
					posX = Random.Range(-7f,7.5f);
					
					obstaclePrefab.Spawn(new Vector3(posX, transform.position.y, transform.position.z));
					// Unlike IceSpikes, these gaps are used unrounded.
					fallTimer = Random.Range(randomMinSpawn,randomMaxSpawn);
				}
			}else{
				if(fallTimer <= 0){
					posX = Random.Range(-7f,7.5f);
					
					obstaclePrefab.Spawn(new Vector3(posX, transform.position.y, transform.position.z));
					fallTimer = Random.Range(0.5f,1f);
				}
			}
		}
	}
	
	public void StartFalling(){
		ready = true;
	}
	
	public void StopFalling(){
		ready = false;
	}
}
