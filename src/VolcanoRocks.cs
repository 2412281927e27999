/*
 * Moves a pooled rock down 0.15 units each physics step; below y -5.5 it spawns lava 1.5 units
 * above that point and returns itself to the pool.
 */
using UnityEngine;

public class VolcanoRocks : MonoBehaviour {
	private float fireTimer;

	private bool fireActive;
	public float minX,maxX;
	public Animator anim;
	public Fire fire;
	public Lava lava;
	public Volcan volcan;

	void Start () {

	}

	void FixedUpdate () {
		transform.position = new Vector3(transform.position.x, transform.position.y-.15f, transform.position.z);
		if (transform.position.y < -5.5){
			lava.Spawn(new Vector3(transform.position.x,transform.position.y + 1.5f, transform.position.z));
			this.Recycle();
		}
	}
}
