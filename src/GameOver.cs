/*
 * Runs the game-over sequence: hides the ad banner when its object exists, bounces this panel to y
 * 0 and the two buttons to y -3, reports the game-over achievement, and only in random mode passes
 * 5 and the current score to UpdateHiScores.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
	public GameObject retryBtn;
	public GameObject menuBtn;
	public AchievementHandler achieve;
	public ScoreManager score;

	void Start () {
	
	}
	
	public void CallGameOver(){
		if(GameObject.Find ("AdmobVNTISObject")){
			AdmobVNTIS._hideBanner();
		}
		iTween.MoveTo(gameObject, iTween.Hash ("y", 0, "time", 2f,"delay", 0.5f, "easetype", "easeOutBounce"));
		iTween.MoveTo(retryBtn, iTween.Hash ("y", -3f, "time", 1f,"delay", 2f, "easetype", "easeOutBounce"));
		iTween.MoveTo(menuBtn, iTween.Hash ("y", -3f, "time", 1f,"delay", 2f, "easetype", "easeOutBounce"));
		achieve.GOAchievement();
		// DaySelect writes 0 here, so scores from chosen days are not passed on.
		if(PlayerPrefs.GetInt("IsRandom") == 1)
			GameData.gameData.UpdateHiScores(5,score.GetScore());
	}
}
