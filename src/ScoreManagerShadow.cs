/*
 * Copies the score as text into a second GUIText.
 */
using UnityEngine;

public class ScoreManagerShadow : MonoBehaviour {
	public GUIText points;

	public void UpdateShadow(int score){
		points.text = "" + score;
	}
}
