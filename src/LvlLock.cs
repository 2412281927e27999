/*
 * Base class for level-select locks. Unlock plays the particles at the lock and fires the
 * animator's Unlock trigger, and ChangeLock clears the isLocked flag on the linked DaySelect.
 */
using UnityEngine;

public class LvlLock : MonoBehaviour {
	
	public Animator anim;
	public DaySelect daySelect;
	public ParticleSystem part;
		
	public void Unlock(){
		part.transform.position = transform.position;
		part.Play();
		anim.SetTrigger("Unlock");
	}
	
	public void LockDestroy(){
		Destroy(gameObject);
	}

	public void ChangeLock() {
		daySelect.isLocked = false;
	}
}
