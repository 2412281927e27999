/*
 * Handles a filing box. PapersDeposit stores the latest deposit, adds it to a running total and
 * passes it to the achievement checker. PlayScorePart, in level 3 only, sends that deposit to the
 * score manager. OpenBox fires a random box animation trigger.
 */
using UnityEngine;

public class Archivo : MonoBehaviour {
	public AchievementHandler achieve;
	public ParticleSystem part;
	public ParticleSystem scorePart;
	public Animator anim;
	private int cajaNro;
	private string caja;
	private int papers;
	private int totalPapers;
	public ScoreManager score;

	void Start ()
	{

	}

	public void PlayParticles(){ part.Play(); }
	public void PlayScorePart(){
		if(Application.loadedLevel == 3)
		{
			bool max;
			// Ten papers in one deposit counts as a maximum deposit for the score update.
			if(papers == 10) max = true;
			else max = false;

			scorePart.Play();
			score.ScoreUpdate(papers,max);
		}
	}
	public void PapersDeposit(int value)
	{
		papers = value;
		totalPapers += papers;
		if(achieve != null)
		{
			achieve.CheckForIncAchievements (papers);
		}
	}
	public void OpenBox()
	{
		// The integer Range excludes its upper bound, so the trigger is one of "caja1" to "caja9".
		cajaNro = Random.Range (1, 10);
		caja = "caja" + cajaNro.ToString ();
		anim.SetTrigger (caja);
	}
	public int GetTotalPapers(){ return totalPapers; }
}
