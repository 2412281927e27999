/*
 * Keeps one persistent GameData that mirrors play counters, paper thresholds and unlock flags from
 * PlayerPrefs, and records per-level high scores. Awake claims the singleton and loads every
 * field. UpdateData reloads only the play counters and calls PlayerPrefs.Save, so code that
 * changes a counter must call it before the getters show the change. The Set*Lock methods update
 * PlayerPrefs and the cached flag together, while the paperTo* fields are loaded only in Awake.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameData : MonoBehaviour {

    /// <summary>
    /// This is null until an Awake runs or the gameData getter finds an instance in the scene.
    /// </summary>
    private static GameData _gameData;
    /// <summary>
    /// These public fields hold the values loaded from the PlayerPrefs keys read in Awake. The
    /// paperTo* fields are not read anywhere else in this class.
    /// </summary>
    public int kaijuPlays;
    public int paperToVolcan;
    public int volcanPlays;
    public int volcanLock;
    public int paperToIce;
    public int icePlays;
    public int iceLock;
    public int paperToBomb;
    public int bombPlays;
    public int bombLock;
    public int paperToZombie;
    public int zombiePlays;
    public int zombieLock;
    public int paperToRandom;
    public int randomPlays;
    public int randomLock;

    /// <summary>
    /// If no Awake has set the instance yet, the getter searches the scene for one and marks it
    /// persistent. It therefore needs a GameData to exist in the loaded scene.
    /// </summary>
    public static GameData gameData{
        get
        {
            if(_gameData == null)
            {
                _gameData = FindObjectOfType<GameData>();
            DontDestroyOnLoad(_gameData.gameObject);
            }

            return _gameData;
        }
    }

    void Awake(){
        // The first instance wins and survives scene loads. A later duplicate destroys its own
        // GameObject, but Destroy is deferred to the end of the frame, so the duplicate still runs
        // the reads below.
        if(_gameData == null){
            _gameData = this;
            DontDestroyOnLoad(this);
        }else if(this != _gameData){
            Destroy(gameObject);
        }

        // Missing keys read as 0, so a fresh install starts with every counter at 0 and every lock
        // flag at 0, meaning still locked.
        kaijuPlays = PlayerPrefs.GetInt("KaijuPlay");
        paperToVolcan = PlayerPrefs.GetInt("PapersToVolcan");
        volcanPlays = PlayerPrefs.GetInt("VolcanPlay");
        volcanLock = PlayerPrefs.GetInt("VolcanLock");
        paperToIce = PlayerPrefs.GetInt("PapersToIce");
        icePlays = PlayerPrefs.GetInt("IcePlay");
        iceLock = PlayerPrefs.GetInt("IceLock");
        paperToBomb = PlayerPrefs.GetInt("PapersToBomb");
        bombPlays = PlayerPrefs.GetInt("BombPlay");
        bombLock = PlayerPrefs.GetInt("BombLock");
        paperToZombie = PlayerPrefs.GetInt("PapersToZombie");
        zombiePlays = PlayerPrefs.GetInt("ZombiePlay");
        zombieLock = PlayerPrefs.GetInt("ZombieLock");
        paperToRandom = PlayerPrefs.GetInt("PapersToRandom");
        randomPlays = PlayerPrefs.GetInt("RandomPlay");
        randomLock = PlayerPrefs.GetInt("RandomLock");
    }

    /// <summary>
    /// Lock and paper fields are not reloaded here. PlayerPrefs.Save flushes all pending
    /// PlayerPrefs changes, including those made by the Set*Lock methods and UpdateHiScores.
    /// </summary>
    public void UpdateData(){
        kaijuPlays = PlayerPrefs.GetInt("KaijuPlay");
        volcanPlays = PlayerPrefs.GetInt("VolcanPlay");
        icePlays = PlayerPrefs.GetInt("IcePlay");
        bombPlays = PlayerPrefs.GetInt("BombPlay");
        zombiePlays = PlayerPrefs.GetInt("ZombiePlay");
        randomPlays = PlayerPrefs.GetInt("RandomPlay");
        PlayerPrefs.Save();
    }

	/// <summary>
	/// Days 0 to 5 map to the keys Level1HiScore to Level6HiScore and their leaderboards, and any
	/// other day does nothing. A score must be strictly greater than the stored one: with 120
	/// stored, 120 changes nothing while 121 is saved and reported. The new best is stored even
	/// when the player is signed out, and that score is then not reported later by this method.
	/// </summary>
	public void UpdateHiScores(int day, int score){
        int oldscore;

        if(day == 0){
            oldscore = PlayerPrefs.GetInt("Level1HiScore");
            if(score > oldscore){
                PlayerPrefs.SetInt("Level1HiScore", score);
                if(Social.localUser.authenticated){
                    Social.ReportScore(score, "LEADERBOARD_LEVEL1_ID", (bool success) => {
                        if(success){
                            // The toast reflects the result of the leaderboard submission, not the
                            // local comparison.
                            Toast.showText("New HiScore!", Toast.LENGTH_SHORT);
                        }else{
                            Toast.showText("Error, try again", Toast.LENGTH_SHORT);
                        }
                    });
                    // For day 0 this log sits inside the sign-in check. For the other days it
                    // prints whenever the score beats the stored one.
                    print("NEW HI SCORE!");
                }
            }
        }else if(day == 1){
            oldscore = PlayerPrefs.GetInt("Level2HiScore");
            if(score > oldscore){
                PlayerPrefs.SetInt("Level2HiScore", score);
                if(Social.localUser.authenticated){
                    Social.ReportScore(score, "LEADERBOARD_LEVEL2_ID", (bool success) => {
                        if(success){
                            Toast.showText("New HiScore!", Toast.LENGTH_SHORT);
                        }else{
                            Toast.showText("Error, try again", Toast.LENGTH_SHORT);
                        }
                    });
                }
                print("NEW HI SCORE!");
            }
        }else if(day == 2){
            oldscore = PlayerPrefs.GetInt("Level3HiScore");
            if(score > oldscore){
                PlayerPrefs.SetInt("Level3HiScore", score);
                if(Social.localUser.authenticated){
                    Social.ReportScore(score, "LEADERBOARD_LEVEL3_ID", (bool success) => {
                        if(success){
                            Toast.showText("New HiScore!", Toast.LENGTH_SHORT);
                        }else{
                            Toast.showText("Error, try again", Toast.LENGTH_SHORT);
                        }
                    });
                }
                print("NEW HI SCORE!");
            }
        }else if(day == 3){
            oldscore = PlayerPrefs.GetInt("Level4HiScore");
            if(score > oldscore){
                PlayerPrefs.SetInt("Level4HiScore", score);
                if(Social.localUser.authenticated){
                    Social.ReportScore(score, "LEADERBOARD_LEVEL4_ID", (bool success) => {
                        if(success){
                            Toast.showText("New HiScore!", Toast.LENGTH_SHORT);
                        }else{
                            Toast.showText("Error, try again", Toast.LENGTH_SHORT);
                        }
                    });
                }
                print("NEW HI SCORE!");
            }
        }else if(day == 4){
            oldscore = PlayerPrefs.GetInt("Level5HiScore");
            if(score > oldscore){
                PlayerPrefs.SetInt("Level5HiScore", score);
                if(Social.localUser.authenticated){
                    Social.ReportScore(score, "LEADERBOARD_LEVEL5_ID", (bool success) => {
                        if(success){
                            Toast.showText("New HiScore!", Toast.LENGTH_SHORT);
                        }else{
                            Toast.showText("Error, try again", Toast.LENGTH_SHORT);
                        }
                    });
                }
                print("NEW HI SCORE!");
            }
        }else if(day == 5){
            oldscore = PlayerPrefs.GetInt("Level6HiScore");
            if(score > oldscore){
                PlayerPrefs.SetInt("Level6HiScore", score);
                if(Social.localUser.authenticated){
                    Social.ReportScore(score, "LEADERBOARD_LEVEL6_ID", (bool success) => {
                        if(success){
                            Toast.showText("New HiScore!", Toast.LENGTH_SHORT);
                        }else{
                            Toast.showText("Error, try again", Toast.LENGTH_SHORT);
                        }
                    });
                }
                print("NEW HI SCORE!");
            }
        }
    }

    /// <summary>
    /// Getters return cached values: play counts refresh on UpdateData, lock flags on their Set
    /// method, and every field on Awake.
    /// </summary>
    public int GetKaijuPlays(){
        return kaijuPlays;
    }

    public int GetVolcanPlays(){
        return volcanPlays;
    }

    public int GetIcePlays(){
        return icePlays;
    }

    public int GetBombPlays(){
        return bombPlays;
    }

    public int GetZombiePlays(){
        return zombiePlays;
    }

    public int GetRandomPlays(){
        return randomPlays;
    }

    public int GetVolcanLock(){
        return volcanLock;
    }

    /// <summary>
    /// The flag is read back from PlayerPrefs so the cached field matches what was written, which
    /// is 1. No method in this class sets it back to 0.
    /// </summary>
    public void SetVolcanLock() {
        PlayerPrefs.SetInt("VolcanLock", 1);
        volcanLock = PlayerPrefs.GetInt("VolcanLock");
    }

    public int GetIceLock() {
        return iceLock;
    }

    public void SetIceLock() {
        PlayerPrefs.SetInt("IceLock", 1);
        iceLock = PlayerPrefs.GetInt("IceLock");
    }

    public int GetBombLock() {
        return bombLock;
    }

    public void SetBombLock() {
        PlayerPrefs.SetInt("BombLock", 1);
        bombLock = PlayerPrefs.GetInt("BombLock");
    }

    public int GetZombieLock() {
        return zombieLock;
    }

    public void SetZombieLock() {
        PlayerPrefs.SetInt("ZombieLock", 1);
        zombieLock = PlayerPrefs.GetInt("ZombieLock");
    }

    public int GetRandomLock() {
        return randomLock;
    }

    public void SetRandomLock() {
        PlayerPrefs.SetInt("RandomLock", 1);
        randomLock = PlayerPrefs.GetInt("RandomLock");
    }
}
