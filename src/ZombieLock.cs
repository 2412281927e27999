/*
 * Once PapersToZombie reaches 110 and GetBombPlays is at least 1, the first visit records the lock
 * change, pans the camera to this object's x over 0.75 s and calls Unlock when the move ends;
 * later visits hide the sprite.
 */
using UnityEngine;

public class ZombieLock : LvlLock {

	void Start(){
		if (PlayerPrefs.GetInt ("PapersToZombie") >= 110) {
			if (GameData.gameData.GetBombPlays() >= 1){
				if(GameData.gameData.GetZombieLock() == 0){
					GameData.gameData.SetZombieLock();
					iTween.MoveTo(Camera.main.gameObject, iTween.Hash("x", this.transform.position.x, "delay", 0.2f, "time", 0.75f, "oncomplete", "Unlock", "oncompletetarget", this.gameObject));
					ChangeLock();
					GameData.gameData.UpdateData();
				}
				else{
					ChangeLock();
					GetComponent<SpriteRenderer>().enabled = false;
				}
			}

			GameData.gameData.UpdateData();

		}
	}
	
}
