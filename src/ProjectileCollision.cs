using UnityEngine;

public class ProjectileCollision : MonoBehaviour {
	public Projectile parent;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Floor"){
			// Recycles the parent projectile, not this collider object, on hitting the floor.
			ObjectPool.Recycle<Projectile>(parent);
		}
	}//end OnTriggerEnter2D
}
