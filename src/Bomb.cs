/*
 * When enabled, the bomb is thrown sideways, counts down 2.5 seconds, then plays the volcano sound
 * and explosion and schedules Restore half a second later. Disabling it stops the countdown.
 */
using UnityEngine;
using System.Collections;

public class Bomb : MonoBehaviour {
	public GameObject boom;
	public Collider2D bombColl;
	public SpriteRenderer bombSprite;
	private float timer;
	public Boom exp;

	void OnEnable ()
	{
		timer = 2.5f;
		StartCoroutine(Detonate());
	}

	void OnDisable ()
	{
		StopAllCoroutines();
	}

	IEnumerator Detonate ()
	{
		// Values 0 to 3 push right and 4 or 5 push left, so about two throws in three go right.
		int rand = UnityEngine.Random.Range (0, 6);
		if(rand <= 3) GetComponent<Rigidbody2D>().AddForce(new Vector2(100,200));
		else GetComponent<Rigidbody2D>().AddForce(new Vector2(-100,200));
		
		while(timer >= 0)
		{
			timer -= Time.deltaTime;
			// If boom is unset, the timer drops below zero and the loop ends without exploding.
			if(boom != null && timer < 0)
			{
				timer = 3.5f;
				SoundManager.SoundInstance.PlayVolcano();
				exp.Explode();
				Invoke("Restore",0.5f);
			}
			yield return 0;
		}
	}

	public void Restore()
	{
		this.Recycle();
		bombSprite.enabled = true;
	}
}
