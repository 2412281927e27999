/*
 * Adds up the score from stamp batches and a combo chain, and writes it to the GUIText and its
 * shadow after each update.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

	public GUIText scoreTxt;
	public ScoreManagerShadow shadow;
	public PlayerMovement stampCount;
	public Animator comboSign;
	public AchievementHandler achieve;
	bool isCombo;
	int comboCount;
	int stampScore;


	// Use this for initialization
	void Start () {
		stampScore = 0;
		comboCount = 0;
	}

	/// <summary>
	/// A non-max batch scores 100 per stamp and breaks the combo. A max batch scores 125 per stamp,
	/// plus 50 per earlier combo step once a chain is running; for example, the third max batch of
	/// 10 in a row gives 1250 + 100.
	/// </summary>
	public void ScoreUpdate(int value, bool isMax){
		if (!isMax) {
			stampScore += value * 100;
			isCombo = false;
			comboCount = 0;
			if(comboSign != null && comboCount == 0){
				comboSign.SetBool("isCombo", false);
			}
		} else {
			if (!isCombo) {
				stampScore += value * 125;
			} else {
				if(comboSign != null && comboCount >= 1){
					comboSign.SetBool("isCombo", true);
				}
				stampScore += value * 125 + 50 * comboCount;
			}
			comboCount++;
			isCombo = true;
		}

		scoreTxt.text = stampScore.ToString ();
		shadow.UpdateShadow (stampScore);

		// The achievement check runs only when comboCount reaches exactly 5 or 10.
		if(comboCount == 5){
			achieve.CheckComboAchievement(comboCount);
		}
		else if(comboCount == 10){
			achieve.CheckComboAchievement(comboCount);
		}
	}

	public void CancelCombo(){
		if(comboSign != null){
			comboCount = 0;
			comboSign.SetBool("isCombo", false);
		}
	}
	
	public int GetScore(){
		return stampScore;
	}
}
