/*
 * Animates the end-of-level table: ShowTable bounces the table to y 3.4 after one second, slides
 * the paper counter 15 units left after two, and after three seconds starts the counter's
 * ShowTotalPapers. ShowBtns separately drops the retry and menu buttons to y -3 after 5.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class EndPlayer : MonoBehaviour {

	public GameObject table;
	public GameObject retryBtn;
	public GameObject menuBtn;
	public GameObject paperCount;
	public FinalPaperCount paperShow;

	public void ShowTable(){
		iTween.MoveTo(table, iTween.Hash ("y", 3.4f, "time", 1f,"delay", 1f, "easetype", "easeOutBounce"));
		iTween.MoveTo(paperCount, iTween.Hash ("x", paperCount.transform.position.x - 15f, "time", 1f,"delay", 2f, "easetype", "easeOutBounce"));

		StartCoroutine("ShowPapers");
	}

	IEnumerator ShowPapers(){
		yield return new WaitForSeconds(3f);
		// Started by name on the other component, so it runs on that object and needs the exact
		// method name.
		paperShow.StartCoroutine("ShowTotalPapers");
		yield return 0;
	}

	public void ShowBtns(){
		iTween.MoveTo(retryBtn, iTween.Hash ("y", -3f, "time", 1f,"delay", 5.5f, "easetype", "easeOutBounce"));
		iTween.MoveTo(menuBtn, iTween.Hash ("y", -3f, "time", 1f,"delay", 5.5f, "easetype", "easeOutBounce"));
	}
}
