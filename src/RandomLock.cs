/*
 * Unlocks the random level once the PapersToRandom key reaches 120 and the bomb level has been
 * played. On the first unlock it saves RandomLock and pans the camera here; iTween then calls
 * Unlock on this object when the pan ends, and the RandomDaySelect is unlocked. Later visits only
 * clear the lock and hide the sprite.
 */
using UnityEngine;

public class RandomLock : RandomLvlLock {

    void Start()
    {
        if (PlayerPrefs.GetInt("PapersToRandom") >= 120)
        {
            if (GameData.gameData.GetBombPlays() >= 1)
            {
                if (GameData.gameData.GetRandomLock() == 0)
                {
                    GameData.gameData.SetRandomLock();
                    iTween.MoveTo(Camera.main.gameObject, iTween.Hash("x", transform.position.x, "delay", 0.2f, "time", 0.75f, "oncomplete", "Unlock", "oncompletetarget", gameObject));
                    ChangeLock();
                    GameData.gameData.UpdateData();
                }
                else
                {
                    ChangeLock();
                    GetComponent<SpriteRenderer>().enabled = false;
                }
            }
            GameData.gameData.UpdateData();
        }
    }
}
