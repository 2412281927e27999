/*
 * Files the stamped papers on a tap: while the player is alive, a touch that begins over
 * fileCollider plays the particle effect and filing sound, clears the stamper's current stamps and
 * refreshes the counter text.
 */
using UnityEngine;

public class Papers : MonoBehaviour {
    public Camera cam;
    public Stamper stamp;
    public StamperCounter counterTxt;
	public ScoreManager score;
	public PlayerMovement player;
	public Collider2D fileCollider;
	public ParticleSystem file;


	void Start(){
		renderer.enabled=false;
		collider2D.enabled=false;
	}

    void Update()
    {
	       if (!player.GetDead()) {
				if (Input.touchCount >= 1) {
					Touch touch = Input.GetTouch (0);
					// Only x and y are kept, since the 2D overlap test ignores depth.
					Vector3 point = cam.ScreenToWorldPoint (touch.position);
					Vector2 touchPos = new Vector2 (point.x, point.y);
		
					// Only TouchPhase.Began counts, so holding a finger files once, not every
					// frame.
					if (fileCollider == Physics2D.OverlapPoint(touchPos) && touch.phase == TouchPhase.Began) {
						file.Play ();
						SoundManager.SoundInstance.PlayFiled();
						stamp.ResetCurrentStamps ();
						counterTxt.UpdateText ();
			
					} 
				
				}
			}
    
    
    }
}
