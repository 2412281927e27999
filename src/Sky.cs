/*
 * Coordinates the end of a level. FinishWork and PapersToNext branch on DayManager.GetDay(): 0 is
 * Kong, 1 the volcano, 2 ice, 3 bombs and 4 zombies; any other value does nothing. Each finish
 * method stops its enemies and adds one to a PlayerPrefs play counter. PapersToNext adds the paper
 * total to the next level's counter. Other methods pass scores and paper totals to GameData and
 * the achievement handler, and show or hide the ad banner.
 */
using UnityEngine;

public class Sky : MonoBehaviour{
	
	public AchievementHandler achieve;

	public Animator anim;
	public DayManager dayMngr;
	public Kong kong;
	public Volcan volcan;
	public Cleaner cleaner_1;
	public Cleaner cleaner_2;
	public Cleaner cleaner_3;
	public Cleaner cleaner_4;
	public IceSpikes iceSpikes;
	public GameObject[] zombiesArray;
	public ZombieSpawner zombieSpawner;
	public SnowThrower snowman;
	public SnowThrowerL snowmanL;
	public PlayerMovement player;
	public ScoreManager score;
	public Archivo archivo;
	public EndPlayer workEnd;

	// Use this for initialization
	void Awake () {
	if(PlayerPrefs.GetInt("IsRandom") == 1){
			// In random mode the animator is frozen from Awake on; GameOver also sets speed 0.
			anim.speed = 0;
		}else{
			anim.speed = 1;
		}
	}

	void Start(){
	}
	
	public void FinishPlayer(){
		
		if(player != null){
			player.StopWorking();
		}

		// The banner is shown unconditionally here, while HideAds first checks that its object
		// exists.
		AdmobMIRETRA._showBanner ();
		
		score.CancelCombo();
		
		workEnd.ShowTable();
		
		workEnd.ShowBtns();

	}
	
	public void FinishWork(){
		switch (dayMngr.GetDay()) {
			case 0: 
			FinishKong();
				break;
			case 1:
			FinishVulcan();
				break;
			case 2:
			FinishIce();
				break;
			case 3:
			FinishBombs();
				break;
		case 4:
			FinishZombies();
			break;
		}
	}

	public void PapersToNext(){
		switch (dayMngr.GetDay()) {
			case 0: 
			// Missing PlayerPrefs keys read as 0, so the first run starts the total from the paper
			// count alone.
			PlayerPrefs.SetInt ("PapersToVolcan",  PlayerPrefs.GetInt ("PapersToVolcan") + archivo.GetTotalPapers());
				break;
			case 1:
			PlayerPrefs.SetInt ("PapersToIce",  PlayerPrefs.GetInt ("PapersToIce")+ archivo.GetTotalPapers());
				break;
			case 2:
			PlayerPrefs.SetInt ("PapersToBomb",  PlayerPrefs.GetInt ("PapersToBomb") + archivo.GetTotalPapers());
				break;
			case 3:
			PlayerPrefs.SetInt ("PapersToZombie",  PlayerPrefs.GetInt ("PapersToZombie") + archivo.GetTotalPapers());
				break;
		case 4:
			PlayerPrefs.SetInt ("PapersToRandom",  PlayerPrefs.GetInt ("PapersToRandom") + archivo.GetTotalPapers());
			break;
		}
	}
	
	public void FinishKong(){
		if(kong != null){
			kong.StopWorking();
		}

		PlayerPrefs.SetInt("KaijuPlay",
		               PlayerPrefs.GetInt("KaijuPlay") +1);
	}
	
	public void FinishVulcan(){

		// The volcano play is counted only when the volcano is still ready; the other days count
		// even when their guard fails.
		if(volcan != null && volcan.IsReady()){
			volcan.StopWorking();
			PlayerPrefs.SetInt("VolcanPlay",
			               PlayerPrefs.GetInt("VolcanPlay") +1);
		}
	}
	
	public void FinishIce(){

		// The guard checks snowman and iceSpikes only.
		if(snowman != null && iceSpikes != null){
			snowman.StopWorking();
			snowmanL.StopWorking();
			iceSpikes.StopWorking();
		}

		PlayerPrefs.SetInt("IcePlay",
		               PlayerPrefs.GetInt("IcePlay") +1);
		
		
	}
	
	public void FinishBombs(){
		// The guard checks cleaner_1 and cleaner_2 only.
		if(cleaner_1 != null && cleaner_2 != null){
			cleaner_1.StopWorking();
			cleaner_2.StopWorking();
			cleaner_3.StopWorking();
			cleaner_4.StopWorking();
		}

		PlayerPrefs.SetInt("BombPlay",
		               PlayerPrefs.GetInt("BombPlay") +1);
		
	}

	public void FinishZombies(){
		// FindGameObjectsWithTag returns an empty array when nothing matches, and the loop then
		// does nothing. Every object it finds must carry a Zombie component.
		zombiesArray = GameObject.FindGameObjectsWithTag("Zombie");
		if(zombiesArray!=null){
			foreach(GameObject zombie in zombiesArray){
				zombie.GetComponent<Zombie>().Disappear();
			}
		}

		zombieSpawner.StopWorking();

		PlayerPrefs.SetInt("ZombiePlay",
		               PlayerPrefs.GetInt("ZombiePlay") +1);
		
	}

	public void HiScoreUpdate(){
		// Normal play stores the score under the selected day; random mode uses slot 5.
		if(PlayerPrefs.GetInt("IsRandom") == 0)
			GameData.gameData.UpdateHiScores (PlayerPrefs.GetInt("DaySelected"), score.GetScore());
		else
			GameData.gameData.UpdateHiScores (5, score.GetScore());
	}
	
	public void UpdatePlays(){
		GameData.gameData.UpdateData ();
	}

	public void GameOver(){
			anim.speed = 0;
	}

	public void CallAchievements(){
		achieve.CheckForAchievements ();
	}

	public void CallIncAchievements(){
		achieve.CheckForIncAchievements (archivo.GetTotalPapers ());
	}

	public void HideAds(){
		// Hiding the banner is skipped when no object named "AdmobMIRETRAObject" exists.
		if(GameObject.Find("AdmobMIRETRAObject")!= null)
			AdmobMIRETRA._hideBanner();
	}





}
