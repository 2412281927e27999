/*
 * Runs the tutorial's on-screen buttons by fading sprites in and out through per-frame alpha steps
 * in coroutines. Start hides the right and action buttons and disables every button collider. Each
 * collider is enabled only when its fade-in ends, except the back button, whose collider turns on
 * before its fade. A left tap fades the left button out and reveals the from arrow. A right tap
 * activates boxes, fades in the action button and reveals the to arrow. An action tap fades the
 * action button out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutoBtns : MonoBehaviour {
	public Collider2D left;
	public Collider2D right;
	public Collider2D action;
	public Collider2D back;

	public SpriteRenderer leftSprite;
	public SpriteRenderer leftArrow;
	public SpriteRenderer rightSprite;
	public SpriteRenderer rightArrow;
	public SpriteRenderer actionSprite;
	public SpriteRenderer actionTxt;
	public SpriteRenderer backSprite;

	public SpriteRenderer fromArrow;
	public SpriteRenderer toArrow;

	public GameObject boxes;

	public Trigger1 trig;

	private bool leftPressed = false;
	private bool rightPressed = false;
	private bool actionPressed = false;

	// Use this for initialization
	void Start () {
		leftPressed = false;
		rightPressed = false;
		actionPressed = false;

		// With colliders off, the buttons cannot be hit until a fade-in enables them. The left
		// sprite stays enabled so that ShowLeft can fade it in.
		left.enabled = false;
		right.enabled = false;
		rightSprite.enabled = false;
		action.enabled = false;
		actionSprite.enabled = false;

		boxes.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
		int counter = Input.touchCount;
		
		// Unlike the other button scripts, this checks every active touch, so several buttons can
		// respond in the same frame.
		for (int i = 0; i < counter; i++) {
			Touch touch = Input.GetTouch (i);
			Vector3 touchPositionWorld = Camera.main.ScreenToWorldPoint (touch.position);
			Vector2 touchPos = new Vector2 (touchPositionWorld.x, touchPositionWorld.y);
			if (left == Physics2D.OverlapPoint (touchPos)) {
				if (touch.phase == TouchPhase.Began) {
					// Requiring full opacity blocks taps during a fade-in and after a fade-out,
					// since fading out never disables the collider.
					if(leftSprite.color.a >= 1)
					{
						SoundManager.SoundInstance.PlayFiled();
						StopCoroutine("ShowLeft");
						StartCoroutine (MakeTransparent (leftSprite, leftArrow));
						StartCoroutine ("ShowFrom");
					}
				}
			}
			if (right == Physics2D.OverlapPoint (touchPos)) {
				if (touch.phase == TouchPhase.Began) {
					if(rightSprite.color.a >= 1)
					{
						SoundManager.SoundInstance.PlayFiled();
						boxes.SetActive(true);
						StopCoroutine("MakeVisible");
						StartCoroutine(MakeTransparent(rightSprite, rightArrow));
						// The action button starts appearing with no delay, but its collider turns
						// on only after it reaches full opacity.
						StartCoroutine(MakeVisible(actionSprite, actionTxt, action, 0f));
						StartCoroutine ("ShowTo");
					}
				}
			}
			if (action == Physics2D.OverlapPoint (touchPos)) {
				if (touch.phase == TouchPhase.Began) {
					if(actionSprite.color.a >= 1)
					{
						SoundManager.SoundInstance.PlayFiled();
						StopCoroutine("MakeVisible");
						StartCoroutine(MakeTransparent(actionSprite, actionTxt));
					}
				}
			}
		}
	}

	public IEnumerator ShowFrom(){
		yield return new WaitForSeconds (0.25f);
		// Starts 0.25 s after the tap and rises by 0.05 per frame, taking about 20 frames to reach
		// full opacity from 0.
		while(fromArrow.color.a<1)
		{
			fromArrow.color = new Color(1f, 1f, 1f, fromArrow.color.a+0.05f);
			
			yield return 0;
		}
	}

	public IEnumerator ShowTo(){
		yield return new WaitForSeconds (1f);
		// Waits 1 s, then rises by 0.025 per frame, taking about 40 frames from 0.
		while(toArrow.color.a<1)
		{
			toArrow.color = new Color(1f, 1f, 1f, toArrow.color.a+0.025f);
			
			yield return 0;
		}
	}

	public void ShowRightBtn(){
		StartCoroutine (MakeVisible (rightSprite,rightArrow,right,0.2f));
	}

	public void DisableBtns(){
		leftPressed = false;
		rightPressed = false;
		actionPressed = false;

		// Moves Trigger1 back to its starting point, where entering it again calls ShowRightBtn.
		trig.Reposition ();
	}
	
	public IEnumerator ShowLeft(){
		
		// After 3 s, both left sprites gain 0.025 alpha per frame. The left collider is enabled
		// only once the sprite is opaque.
		yield return new WaitForSeconds (3f);
		while(leftSprite.color.a<1)
		{
			leftSprite.color = new Color(1f, 1f, 1f, leftSprite.color.a+0.025f);
			leftArrow.color = new Color(1f, 1f, 1f, leftArrow.color.a+0.025f);
			
			yield return 0;
		}
		
		if(leftSprite.color.a >= 1)
		{
			left.enabled = true;
		}
		
		yield return 0;
	}
	
	IEnumerator MakeTransparent(SpriteRenderer sprite, SpriteRenderer sprite_2){
		// The loop follows only the first sprite's alpha. Both sprites are clamped to 0 if it
		// overshoots below zero.
		while(sprite.color.a>0)
		{
			sprite.color = new Color(1f, 1f, 1f, sprite.color.a-0.025f);
			sprite_2.color = new Color(1f, 1f, 1f, sprite_2.color.a-0.025f);

			yield return 0;
		}
		
		if(sprite.color.a < 0)
		{
			sprite.color = new Color(1f, 1f, 1f, 0f);
			sprite_2.color = new Color(1f, 1f, 1f, 0f);

			yield return 0;
		}
	}

	IEnumerator MakeVisible(SpriteRenderer sprite, SpriteRenderer sprite_2, Collider2D coll, float time){
		// Renderers are enabled before the delay, so the sprites are drawn at their current alpha
		// while waiting.
		sprite.enabled = true;
		sprite_2.enabled = true;
		yield return new WaitForSeconds (time);
		while(sprite.color.a<1)
		{
			// A 0.01 step takes about 100 frames from 0 to 1, and coll is enabled only after that.
			sprite.color = new Color(1f, 1f, 1f, sprite.color.a+0.01f);
			sprite_2.color = new Color(1f, 1f, 1f, sprite_2.color.a+0.01f);

			yield return 0;
		}
		
		if(sprite.color.a>=1)
		{
			coll.enabled = true;
			yield return 0;
		}
	}

	public IEnumerator ShowBackButton(){
		yield return new WaitForSeconds (1f);
		// The back collider and sprite are enabled together, so the collider is active while the
		// sprite is still fading in at 0.015 per frame.
		back.enabled = true;
		backSprite.enabled = true;
		while(backSprite.color.a<1)
		{
			backSprite.color = new Color(1f, 1f, 1f, backSprite.color.a+0.015f);
			
			yield return 0;
		}
	}

}
