/*
 * Unlocks the ice level once the PapersToIce key reaches 90 and the volcano level has been played,
 * using the same first-unlock and later-visit steps as BombLock.
 */
using UnityEngine;

public class IceLock : LvlLock {

	void Start () {
		if(PlayerPrefs.GetInt("PapersToIce") >= 90){
			if(GameData.gameData.GetVolcanPlays() >= 1){
				if(GameData.gameData.GetIceLock() == 0){
					GameData.gameData.SetIceLock();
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
