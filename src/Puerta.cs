/*
 * Plays a door's opening animation by firing the Open trigger on its Animator.
 */
using UnityEngine;

public class Puerta : MonoBehaviour {

	public Animator anim;

	public void Open(){
		anim.SetTrigger("Open");
	}
}
