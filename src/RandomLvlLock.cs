/*
 * Has the same members as LvlLock but is bound to a RandomDaySelect, whose isLocked flag
 * ChangeLock clears. Unlock places the particles at this lock, plays them, and fires the Unlock
 * trigger.
 */
using UnityEngine;

public class RandomLvlLock : MonoBehaviour {

    public Animator anim;
    public RandomDaySelect daySelect;
    public ParticleSystem part;

    public void Unlock() {
        part.transform.position = transform.position;
        part.Play();
        anim.SetTrigger("Unlock");
    }

    public void LockDestroy() {
        Destroy(gameObject);
    }

    public void ChangeLock() {
        daySelect.isLocked = false;
    }
}
