/*
 * Unlocks the volcano level once the PapersToVolcan key reaches 80 and the Kaiju level has been
 * played at least once. On the first unlock it also saves the flag and runs the camera pan and
 * unlock animation.
 */
using UnityEngine;

public class VolcanLock : LvlLock {

	void Start () {
		if(PlayerPrefs.GetInt("PapersToVolcan") >= 80){
			if(GameData.gameData.GetKaijuPlays() >= 1){
				if(GameData.gameData.GetVolcanLock() == 0){
					GameData.gameData.SetVolcanLock();
					// After the 0.2 s delay and 0.75 s pan, iTween calls "Unlock" on this object,
					// so the particles and animation start once the camera arrives.
					iTween.MoveTo(Camera.main.gameObject, iTween.Hash("x", transform.position.x, "delay", 0.2f, "time",0.75f, "oncomplete", "Unlock", "oncompletetarget", gameObject));
					ChangeLock();
					GameData.gameData.UpdateData();
				}else{
					ChangeLock();
					GetComponent<SpriteRenderer>().enabled = false;
				}
			}
			GameData.gameData.UpdateData();
		}
	}
}
