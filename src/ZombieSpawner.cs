/*
 * Builds the zombie pool, then spawns one at y -3.9 and a random x from -5 to 3, first after 2.5
 * seconds and then every 1.5 to 3 seconds, until StopWorking.
 */
using UnityEngine;

public class ZombieSpawner : MonoBehaviour {
	public Zombie zombies;
	private float spawnTimer;
	private float posX;
	private bool ready;

	void Start () {
		zombies.CreatePool();
		spawnTimer = 2.5f;
		ready = true;
	}
	
	void Update () {
		if(ready){
			spawnTimer -= Time.deltaTime;
			if(spawnTimer <= 0){
				posX = Random.Range(-5f,3f);
				spawnTimer = Random.Range(1.5f,3f);
				zombies.Spawn(new Vector3(posX,-3.9f,0f));
			}
		}
	}
	
	public void StopWorking(){
		ready = false;
	}
}
