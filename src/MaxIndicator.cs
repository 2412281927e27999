/*
 * While the player is alive and not finished, shows an animation when the player holds exactly 10
 * stamps inside a stamp zone, and hides it otherwise.
 */
using UnityEngine;

public class MaxIndicator : MonoBehaviour {
	public PlayerMovement player;
	public Animator anim;

	void Update () {
		// Once the player dies or finishes, Show keeps its last value.
		if(!player.GetDead() && !player.IsFinished()){
			if(player.GetCurrentStamps() == 10 && player.IsInStampZone()){
				anim.SetBool("Show",true);
			} else {
				anim.SetBool("Show",false);
			}
		}
	}

	public void PlaySound(){
		SoundManager.SoundInstance.PlayMax();
	}
}
