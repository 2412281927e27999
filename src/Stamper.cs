/*
 * Counts stamps from taps on a stamper collider. Each tap plays the stamp animation and desk
 * particles, adds to an uncapped total and to a current count capped at ten, and refreshes
 * StamperCounter. StampsDown lowers the current count by one, ResetCurrentStamps clears it, and
 * EnableStamper and DisableStamper show or hide this object's collider and renderer.
 */
using UnityEngine;

public class Stamper : MonoBehaviour
{
	//script de la cuenta del estampador
	
	private int totalStamps;
	public int currentStamps;
	private int maxStamps = 10;

	public Camera cam;
	public PlayerMovement player;
	
	public StamperCounter counterTxt;
	
	public Collider2D stamperCollider;
	
	public Animator playerAnim;
	public ParticleSystem desk;

	private void Start(){
		currentStamps = 0;
		// The stamper starts hidden, with this object's collider and renderer off.
		DisableStamper ();
	}
	
	public void EnableStamper(){
		GetComponent<Collider2D>().enabled = true;
		GetComponent<Renderer>().enabled = true;
	}

	public void DisableStamper(){
		GetComponent<Collider2D>().enabled = false;
		GetComponent<Renderer> ().enabled = false;
	}

	/// <summary>
	/// Input is read in Update, once per rendered frame, so each tap counts once.
	/// </summary>
	void Update(){
		// Taps are ignored entirely once the player is dead.
		if (!player.GetDead ()) {
			if (Input.touchCount >= 1) {
				Touch myTouch = Input.GetTouch (0);
				Vector3 touchPositionWorld = cam.ScreenToWorldPoint (myTouch.position);
				Vector2 touchPos = new Vector2 (touchPositionWorld.x, touchPositionWorld.y);
				if (stamperCollider == Physics2D.OverlapPoint (touchPos)) {
					if (myTouch.phase == TouchPhase.Began) {
						playerAnim.SetTrigger ("Stamp");
						desk.Play ();
						// The total grows on every tap, even at the cap. For example, with
						// currentStamps at 10 a tap raises the total while the current count and
						// the text stay unchanged.
						totalStamps += 1;
						if (currentStamps < maxStamps) {
							currentStamps += 1;
							counterTxt.UpdateText ();
						}
					}
				}
			}
		}
	}

	public void ResetCurrentStamps(){
		currentStamps = 0;
	}
	
	public int GetCurrentStamps(){
		return currentStamps;
	}
	
	public int GetTotalStamps(){
		return totalStamps;
	}
	
	public void StampsDown(){
		//bajar la cuenta de los estampadores.
		if (GetCurrentStamps () > 0) {
			currentStamps -= 1;
		} else {
			currentStamps = 0;
		}
		
		counterTxt.UpdateText ();
	}
}
