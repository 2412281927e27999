/*
 * Triggers the explosion animation, and hands itself to Recycle in Restore.
 */
using UnityEngine;

public class Boom : MonoBehaviour {
	public Animator anim;

	public void Restore(){
		this.Recycle();
	}

	void Start ()
	{

	}

	public void Explode()
	{
		anim.SetTrigger("Explode");
	}
}
