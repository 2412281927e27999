/*
 * Drives the player. Update reads ground contact and the touch zones into a walk direction and
 * animator flags, FixedUpdate turns that direction into force, and the trigger callbacks handle
 * the desk, the filing box, hazards and throwable bombs. Stamps made at the desk build up in
 * currentStamps, capped at 10, and are banked at a File trigger. A hazard hit drops one stamp,
 * starts a 1.5 s flicker during which further hits are ignored, and counts a miss; the third miss
 * calls Die. Other scripts read state through the getters and pause or resume input with
 * StopWorking and StartWorking.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class PlayerMovement : MonoBehaviour {
	//General Behaviour
	public Camera cam;
	public Collider2D leftTouch, rightTouch, actionTouch;
	public Animator anim;
	public Transform groundCheck;
	public Stamper stamp;
	public PaperCount paperCount;
	public PapersPile papers;
	public ParticleSystem papersPart;
	public Animator papersAnim;
	public ParticleSystem snowPart;
	private float speed = 200.0f;
	private float maxSpeed = 7.0f;
	private Vector2 scale;
	/// <summary>
	/// grounded is recomputed every Update; isHit blocks walking force until RestoreHit is called;
	/// finishPlay stops touch input.
	/// </summary>
	private bool grounded, facingLeft, finishPlay, isFlicking, isHit, isJumping;
	private bool inStampZone, loaded;
	private int missCount = 0;
	private bool isDucking, isDead, isFrozen;
	/// <summary>
	/// Freeze length in seconds; it counts down while frozen and is set back to 1.25 when it runs
	/// out.
	/// </summary>
	private float frozenTime = 1.25f;
	/// <summary>
	/// Flicker length in seconds after a hit; it is set back to 1.5 each time the flicker ends.
	/// </summary>
	private float flickTime = 1.5f;
	private bool onBomb;
	private Rigidbody2D bomb;
	/// <summary>
	/// -1 is left, 0 is still and 1 is right; Update sets it from touches and FixedUpdate reads it.
	/// </summary>
	private int direction = 0;
	int hitCount;
	/// <summary>
	/// Counts every stamp made, including stamps past the 10-stamp cap, while currentStamps holds
	/// only the carried pile.
	/// </summary>
	int totalStamps;
	public int currentStamps = 0;
	int maxStamps = 10;
	public ParticleSystem desk;
	public Animator deskAnim;
	public ParticleSystem filePart;
	public Archivo archivo;
	public ScoreManager score;



	// Use this for initialization
	void Start () {
		direction = 0;
		// Base scale for Flip, which negates x when the player faces left.
		scale = new Vector2 (10.0f, 10.0f);
		finishPlay = false;
		missCount = 0;
		frozenTime = 1.25f;
		anim.speed = 1.0f;
	}
	
	// Update is called once per frame
	void Update () {
		// The shift turns the Ground layer index into a mask, so only ground colliders between the
		// player and groundCheck count as contact.
		grounded = Physics2D.Linecast (transform.position, groundCheck.position, 1 << LayerMask.NameToLayer ("Ground"));
		if (grounded) {
			anim.SetBool ("Jump", false);
			isJumping = false;
		} else {
			anim.SetBool ("Jump", true);
			isJumping = true;
		}

		// While flicking, alpha toggles every frame and collisions stay ignored until the 1.5 s
		// timer runs out; while frozen, the frozen branch below flickers instead.
		if (isFlicking && !isFrozen) {
			flickTime -= Time.deltaTime;
			if (GetComponent<SpriteRenderer>().color.a == 1.0f) {
				GetComponent<SpriteRenderer> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			} else {
				GetComponent<SpriteRenderer> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			}

			if (flickTime < 0.0f) {
				flickTime = 1.5f;
				GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				RestoreCollision ();
			}
		}

		// Touch input is read only while playing, alive and not frozen; otherwise the frozen or
		// finished branch below runs.
		if (!finishPlay && !isDead && !isFrozen) {
			for (int i = 0; i < Input.touchCount; i++) {
				Touch myTouch = Input.GetTouch (i);
								
				Vector3 touchPos = cam.ScreenToWorldPoint (myTouch.position);
				Vector2 wp = new Vector2 (touchPos.x, touchPos.y);
				// Each touch is hit-tested in world space, and the collider returned at that point
				// must be the zone itself.
				if (leftTouch == Physics2D.OverlapPoint (wp)) {
					// Only a held (Stationary) touch steers. Began and Moved frames leave
					// direction unchanged, and Ended or Canceled stops the player.
					if (myTouch.phase == TouchPhase.Stationary) {
						direction = -1;
						if (!facingLeft) {
							Flip ();
						}

						if (!isJumping) {
							// Walk 2 is used when loaded and Walk 1 otherwise; loaded is refreshed
							// further down from the stamp count.
							if (loaded && !inStampZone) {
								anim.SetInteger ("Walk", 2);
							} else {
								anim.SetInteger ("Walk", 1);
							}
						}
					} else if (myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Canceled || finishPlay) {
						direction = 0;
					}
				}
				if (rightTouch == Physics2D.OverlapPoint (wp)) {
					if (myTouch.phase == TouchPhase.Stationary) {
						direction = 1;
						if (facingLeft) {
							Flip ();
						}

						if (!isJumping) {
							if (loaded && !inStampZone) {
								anim.SetInteger ("Walk", 2);
							} else {
								anim.SetInteger ("Walk", 1);
							}
						}
					} else if (myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Canceled || finishPlay) {
						direction = 0;
					}
				}
				if (actionTouch == Physics2D.OverlapPoint (wp)) {
					// The action button depends on the selected day: 1 jumps, 2 ducks while held,
					// 3 launches a bomb the player is touching, 4 hides while held, and any other
					// day jumps.
					if (PlayerPrefs.GetInt ("DaySelected") == 1) {
						if (myTouch.phase == TouchPhase.Began && grounded) {
							// Cleared at once so a second touch beginning in the same frame cannot
							// add another jump force.
							grounded = false;
							SoundManager.SoundInstance.PlayJump ();
							GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 1250);
						}
					} else if (PlayerPrefs.GetInt ("DaySelected") == 2) {
						if (myTouch.phase == TouchPhase.Stationary || myTouch.phase == TouchPhase.Began) {
							anim.SetBool ("isDucking", true);
							isDucking = true;
						} else if (myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Canceled || finishPlay) {
							anim.SetBool ("isDucking", false);
							isDucking = false;
						}
					} else if (PlayerPrefs.GetInt ("DaySelected") == 3) {
						// bomb is set on entering a Throw trigger and cleared on leaving it; the
						// force sends it up and forward in the facing direction.
						if (onBomb && bomb != null) {
							if (myTouch.phase == TouchPhase.Began) {
								if (!IsFacingLeft ()) {
									bomb.AddForce (new Vector2 (100.0f, 500.0f));
								} else {
									bomb.AddForce (new Vector2 (-100.0f, 500.0f));
								}
							}
						}
					} else if (PlayerPrefs.GetInt ("DaySelected") == 4) {
						if (myTouch.phase == TouchPhase.Stationary || myTouch.phase == TouchPhase.Began) {
							anim.SetBool ("isHiding", true);
							// Hiding also sets isDucking, so Zombie triggers do no damage and
							// FixedUpdate adds no walking force.
							isDucking = true;
						} else if (myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Canceled || finishPlay) {
							anim.SetBool ("isHiding", false);
							isDucking = false;
						}
					} else if (myTouch.phase == TouchPhase.Began && grounded && PlayerPrefs.GetInt ("DaySelected") != 3) {
						grounded = false;
						SoundManager.SoundInstance.PlayJump ();
						GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 1250);
					}
				}
			}

			if (GetCurrentStamps () > 0 && !inStampZone) {
				anim.SetBool ("Loaded", true);
				loaded = true;
			}
			else {
				anim.SetBool ("Loaded", false);
				loaded = false;
			}

			// When no key or button is held and the player is grounded, walking stops.
			if (!Input.anyKey) {
				if (grounded) {
					anim.SetInteger ("Walk", 0);
					direction = 0;
				}
			}

			//Set animation zero loaded
			if(GetCurrentStamps() == maxStamps){
				anim.SetBool("InStampZone", false);
			}
		}
		else if (isFrozen) {
			// The freeze lasts 1.25 s, and direction is held at zero so FixedUpdate adds no
			// walking force.
			frozenTime -= Time.deltaTime;
			direction = 0;
			if (isFlicking) {
				flickTime -= Time.deltaTime;
				if (GetComponent<SpriteRenderer>().color.a == 1.0f) {
					GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 1.0f, 0.0f);
				} else {
					GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 1.0f, 1.0f);
				}

				if (flickTime < 0.0f) {
					flickTime = 1.5f;
					// Ending the flicker while frozen leaves a grey tint; white returns when the
					// freeze ends below.
					GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
					RestoreCollision ();
				}
			}

			// Thawing restores the animator speed that the Snowball hit set to zero.
			if (frozenTime <= 0.0f) {
				frozenTime = 1.25f;
				anim.speed = 1.0f;
				isFrozen = false;
				GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f);
			}
		} else if (finishPlay) {
			anim.SetInteger("Walk", 0);
			direction = 0;

			if(inStampZone) {
				anim.SetBool("InStampZone", false);
			}
		}
	}

	void FixedUpdate(){
		// Walking adds 200 force per physics step until horizontal speed reaches 7 in that
		// direction; ducking or a pending hit adds no force.
		if (!isHit) {
			if (direction == 1) {
				if (rigidbody2D.velocity.x < maxSpeed && !isDucking) {
					rigidbody2D.AddForce (Vector2.right * speed);				
				}
			} else if (direction == -1) {
				if (rigidbody2D.velocity.x > -maxSpeed && !isDucking) {
					rigidbody2D.AddForce (Vector2.right * -speed);
				}
			} else if (direction == 0) {
				rigidbody2D.AddForce (Vector2.zero);
			}
		} else {
			rigidbody2D.AddForce(Vector2.zero);
		}
	}

	//Helper Functions
	void Flip(){
		// Toggles the facing flag and mirrors the sprite by negating the x scale.
		facingLeft = !facingLeft;
		if (facingLeft) {
			transform.localScale = new Vector2(-1.0f * scale.x, scale.y);
		} else {
			transform.localScale = scale;
		}
	}

	void Flick(){
		isFlicking = true;
	}

	void OnTriggerExit2D(Collider2D other){
		// Leaving the desk clears the stamp-zone state; leaving a Throw trigger drops the bomb
		// reference, so the day-3 action has no target.
		if (other.tag == "Desk") {
			inStampZone = false;
			anim.SetBool("InStampZone", false);
		}

		if (other.tag == "Throw") {
			onBomb = false;
			bomb = null;
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Desk") {
			inStampZone = true;
			// The desk animation starts only while work continues and the pile is below 10; a full
			// pile or finished play keeps it off.
			if(inStampZone && !finishPlay){
				if(GetCurrentStamps() < maxStamps){
					anim.SetBool("InStampZone", true);
				}
				else{
					anim.SetBool("InStampZone", false);
				}
			}

			if(finishPlay)
				anim.SetBool("InStampZone", false);
		}

		// Banking needs a non-empty pile. The deposit and the rating come before the reset because
		// both read the count: 1–4 gives Good, 5–8 Great and 9–10 Excellent, so 7 stamps trigger
		// Great.
		if(other.tag == "File" && GetCurrentStamps() != 0 && !finishPlay){
			archivo.PapersDeposit(GetCurrentStamps());
			if(GetCurrentStamps() > 0 && GetCurrentStamps() <= 4)
				papersAnim.SetTrigger("Good");
			if(GetCurrentStamps() > 4 && GetCurrentStamps() <= 8)
				papersAnim.SetTrigger("Great");
			if(GetCurrentStamps() > 8 && GetCurrentStamps() <= maxStamps)
				papersAnim.SetTrigger("Excellent");
			ResetCurrentStamps();
			archivo.OpenBox();
			SoundManager.SoundInstance.PlayFiled();
			// currentStamps is 0 by now, so the counter shows an empty pile.
			paperCount.UpdateCounter(currentStamps);
		}

		//Golpeado
		if (!isDead) {
			if (other.tag == "Object" || other.tag == "Rock") {
				// Hits are ignored while flickering, so one obstacle cannot cost several misses in
				// a row.
				if (!isFlicking) {
					SoundManager.SoundInstance.PlayHit ();
					isHit = true;
					anim.SetTrigger ("Hit");
					hitCount++;
					Flick ();
					// Drops one stamp; the paper burst plays only if papers remain after the drop.
					StampsDown ();
					GameObject.FindGameObjectWithTag ("Flash").GetComponent<Flash> ().Flashing (0.25f);
					if (GetCurrentStamps () > 0) {
						papersPart.Play ();
					}
					// missCount is incremented before it is shown, and reaching exactly 3 ends the
					// game.
					MissCounter.misses.ShowMiss (missCount += 1);
					if (missCount == 3) {
						Die ();
					}
					score.CancelCombo ();
				}
			}

			// Fire hits work like Object and Rock hits but without the screen flash.
			if (other.tag == "Fire" && !isFlicking) {
				SoundManager.SoundInstance.PlayHit ();
				isHit = true;
				anim.SetTrigger ("Hit");
				hitCount++;
				Flick ();
				StampsDown ();
				if (GetCurrentStamps () > 0) {
					papersPart.Play ();
				}
				MissCounter.misses.ShowMiss (missCount += 1);
				if (missCount == 3) {
					Die ();
				}
				score.CancelCombo ();
			}

			// A snowball costs no stamp and no miss; it stops movement and animation for
			// frozenTime and tints the sprite blue.
			if (other.tag == "Snowball" && !isFrozen) {
				SoundManager.SoundInstance.PlayHit ();
				snowPart.transform.position = new Vector3 (transform.position.x, transform.position.y + 0.2f, transform.position.z);
				snowPart.Play ();
				isFrozen = true;
				GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 1.0f);
				anim.speed = 0.0f;
			}

			// Ducking or hiding avoids zombie hits entirely.
			if (other.tag == "Zombie" && !isDucking && !isFlicking) {
				SoundManager.SoundInstance.PlayHit ();
				isHit = true;
				anim.SetTrigger ("Hit");
				hitCount++;
				Flick ();
				StampsDown ();
				GameObject.FindGameObjectWithTag ("Flash").GetComponent<Flash> ().Flashing (0.25f);
				if (GetCurrentStamps () > 0) {
					papersPart.Play ();
				}
				MissCounter.misses.ShowMiss (missCount += 1);
				if (missCount == 3) {
					Die ();
				}

				score.CancelCombo ();
			}

			if (other.tag == "Throw") {
				onBomb = true;
				bomb = other.GetComponent<Rigidbody2D> ();
			}
		}
	}	
	
	//Setters
	public void ResetCurrentStamps() {
		currentStamps = 0;
	}

	//Getters
	public int GetCurrentStamps() {
		return currentStamps;
	}

	public int GetTotalStamps() {
		return totalStamps;
	}

	public void StampsUp() {
		// totalStamps always increases, but currentStamps stops at maxStamps; at 10, another stamp
		// raises only the total and leaves the counter unchanged.
		desk.Play ();
		totalStamps++;
		if (currentStamps < maxStamps) {
			currentStamps++;
			paperCount.UpdateCounter(currentStamps);
		}
	}

	public void StampsDown() {
		// Keeps the pile from going below zero.
		if (GetCurrentStamps () > 0) {
			currentStamps--;
		} else {
			currentStamps = 0;
		}

		paperCount.UpdateCounter(currentStamps);
	}

	public void RestoreCollision() {
		isFlicking = false;
	}

	public void RestoreHit() {
		isHit = false;
	}

	public void StartWorking() {
		finishPlay = false;
	}

	public void StopWorking() {
		finishPlay = true;
	}

	public bool IsFinished() {
		return finishPlay;
	}

	public bool IsInStampZone() {
		return inStampZone;
	}

	public bool IsFacingLeft() {
		return facingLeft;	
	}

	public bool IsDucking() {
		return isDucking;
	}

	public bool IsJumping() {
		return isJumping;
	}

	public void Die() {
		// The Sky and GameOver objects must exist. When a Chopper exists, Tapa and Volcan are
		// looked up too and must also exist. Once isDead is set, input and hit handling stop.
		GameObject.FindGameObjectWithTag ("Sky").GetComponent<Sky> ().GameOver ();
		GameObject.FindGameObjectWithTag("GameOver").GetComponent<GameOver>().CallGameOver();
		if (GameObject.FindGameObjectWithTag ("Chopper") != null) {
						GameObject.FindGameObjectWithTag ("Chopper").GetComponent<Animator> ().speed = 0.0f;
						GameObject.FindGameObjectWithTag ("Tapa").GetComponent<Animator> ().speed = 0.0f;
						GameObject.FindGameObjectWithTag ("Volcan").GetComponent<ParticleSystem> ().Stop ();
				}
		isDead = true;
		direction = 0;
		anim.SetBool("isDead", true);
	}

	public void DeskAnim(){
		deskAnim.SetTrigger ("Stamp");
	}

	public void PlaySound(){
		SoundManager.SoundInstance.PlayStamp ();
	}

	public bool GetDead(){
		return isDead;
	}

	public bool GetLoad(){
		return loaded;
	}

	public int GetHitCount(){
		return hitCount;
	}
}
