/*
 * Draws the pile of papers the player carries. It picks a sprite from the player's current stamp
 * count and places it each frame beside the player or, inside the stamp zone, at a fixed offset
 * from the desk. All state is read from PlayerMovement, and the sprite is hidden when the count is
 * zero or the player is dead.
 */
using UnityEngine;

public class PapersPile : MonoBehaviour {
	public Sprite pile_1;
	public Sprite pile_2;
	public Sprite pile_3;
	public Sprite pile_4;
	public Sprite pile_5;
	public Sprite pile_6;
	public Sprite pile_7;
	public Sprite pile_8;

	public Stamper stamper;
	public PlayerMovement player;
	public Transform deskPos;
	

	void Start () {
		// Detached from its parent so the positions set below are world positions; with no parent,
		// the localPosition used in the stamp-zone branch is world space too.
		transform.parent = null;	
	}
	

	/// <summary>
	/// LateUpdate runs after every Update in the frame, so the pile uses the player's position and
	/// flags from this frame.
	/// </summary>
	void LateUpdate () {
		if (!player.GetDead ()) {
			if (player.GetCurrentStamps () > 0) {
				GetComponent<SpriteRenderer> ().enabled = true;
				// Counts map as 1 to pile_1, 2–3 to pile_2, 4–5 to pile_3, then 6 through 10 to
				// pile_4 through pile_8; for example, 5 stamps show pile_3. A count above 10 keeps
				// the previous sprite.
				if (player.GetCurrentStamps () < 2) {
					GetComponent<SpriteRenderer> ().sprite = pile_1;
				} else if (player.GetCurrentStamps () >= 2 && player.GetCurrentStamps () < 4) {
					GetComponent<SpriteRenderer> ().sprite = pile_2;
				} else if (player.GetCurrentStamps () >= 4 && player.GetCurrentStamps () < 6) {
					GetComponent<SpriteRenderer> ().sprite = pile_3;
				} else if (player.GetCurrentStamps () == 6) {
					GetComponent<SpriteRenderer> ().sprite = pile_4;
				} else if (player.GetCurrentStamps () == 7) {
					GetComponent<SpriteRenderer> ().sprite = pile_5;
				} else if (player.GetCurrentStamps () == 8) {
					GetComponent<SpriteRenderer> ().sprite = pile_6;
				} else if (player.GetCurrentStamps () == 9) {
					GetComponent<SpriteRenderer> ().sprite = pile_7;
				} else if (player.GetCurrentStamps () == 10) {
					GetComponent<SpriteRenderer> ().sprite = pile_8;
				}
			} else {
				GetComponent<SpriteRenderer> ().enabled = false;
			}

			if (!player.IsInStampZone ()) {
				// Offsets mirror with facing: 0.33 ahead at +0.125 height when standing, lower at
				// -0.085 when ducking, and 0.45 ahead and +0.33 up while jumping.
				if (player.IsFacingLeft ()) {
					if (player.IsDucking ()) {
						transform.position = new Vector3 (player.transform.position.x - 0.33f, player.transform.position.y - 0.085f, 0.0f);
					}
					else if(player.IsJumping()){
						transform.position = new Vector3 (player.transform.position.x - 0.45f, player.transform.position.y + 0.33f, 0.0f);
					}
					else {
						transform.position = new Vector3 (player.transform.position.x - 0.33f, player.transform.position.y + 0.125f, 0.0f);
					}
				} else {
					if (player.IsDucking ()) {
						transform.position = new Vector3 (player.transform.position.x + 0.33f, player.transform.position.y - 0.085f, 0.0f);
					}
					else if(player.IsJumping()){
						transform.position = new Vector3 (player.transform.position.x + 0.45f, player.transform.position.y + 0.33f, 0.0f);
					}
					else {
						transform.position = new Vector3 (player.transform.position.x + 0.33f, player.transform.position.y + 0.125f, 0.0f);
					}
				}
			} else {
				transform.localPosition = new Vector3(deskPos.position.x - 0.59f, deskPos.position.y + 0.32f, 0.0f);	
			}
		} else {
			GetComponent<SpriteRenderer> ().enabled = false;
		}
	}
}
