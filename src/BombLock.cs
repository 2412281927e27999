/*
 * Unlocks the bomb level on level select once the PapersToBomb key reaches 100 and the ice level
 * has been played. On the first unlock it saves the flag and pans the camera to this lock. On
 * later visits it only clears the lock and hides the sprite.
 */
using UnityEngine;

public class BombLock : LvlLock {

	void Start () {
		if(PlayerPrefs.GetInt("PapersToBomb") >= 100){
			if(GameData.gameData.GetIcePlays() >= 1){
				if(GameData.gameData.GetBombLock() == 0){
					GameData.gameData.SetBombLock();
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
