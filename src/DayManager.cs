/*
 * Sets up a level scene from the saved DaySelected index. Awake sets the friction of the physics
 * material before any Start runs. Start plays the level music, hides the ad banner when its object
 * exists, and deactivates the objects that the chosen day does not use. Days 0 to 4 each keep
 * their own set, and any other value leaves every object active.
 */
using UnityEngine;

public class DayManager : MonoBehaviour {

	public GameObject kaiju;
	public GameObject actionBtn;
	public Volcan volcan;
	public GameObject chopper;
	public GameObject tapa;
	public GameObject frozen;
	public GameObject bombs;
	public GameObject zombies;
	public PhysicsMaterial2D material;
	
	int day;
	
	public DayManager(){}
	
	void Awake () {
		day = PlayerPrefs.GetInt("DaySelected");
                
		if(day != 2){
			// The friction is changed on the referenced material itself, so it applies to every
			// collider using that material. Day 2 gets 0.5 and every other day gets 5.
			material.friction = 5;
		}else{
			material.friction = 0.5f;
		}
	}
	
	void Start () {
		MusicManager.MusicInstance.PlayLevel();
		
		if(GameObject.Find("AdmobVNTISObject") != null){
			AdmobVNTIS._hideBanner();
		}
		
		if(day == 0){
			chopper.SetActive(false);
			tapa.SetActive(false);
			frozen.SetActive(false);
			bombs.SetActive(false);
			zombies.SetActive(false);
			// The action button is turned off only on day 0.
			actionBtn.SetActive(false);
		}

		if(day == 1){
			// In random mode, day 1 also loses the chopper and tapa, leaving only the volcano
			// working.
			if(PlayerPrefs.GetInt("IsRandom") == 1){
				chopper.SetActive(false);
				tapa.SetActive(false);
			}
			
			volcan.StartWorking();
			kaiju.SetActive(false);
			frozen.SetActive(false);
			bombs.SetActive(false);
			zombies.SetActive(false);
		}

		if(day == 2){
			kaiju.SetActive(false);
			chopper.SetActive(false);
			tapa.SetActive(false);
			bombs.SetActive(false);
			zombies.SetActive(false);
		}

		if(day == 3){
			kaiju.SetActive(false);
			frozen.SetActive(false);
			chopper.SetActive(false);
			tapa.SetActive(false);
			zombies.SetActive(false);
		}

		if(day == 4){
			kaiju.SetActive(false);
			chopper.SetActive(false);
			tapa.SetActive(false);
			frozen.SetActive(false);
			bombs.SetActive(false);
		}
	}
	
	/// <summary>
	/// Returns the value read in Awake, so later changes to PlayerPrefs are not reflected here.
	/// </summary>
	public int GetDay(){
		return day;
	}
}
