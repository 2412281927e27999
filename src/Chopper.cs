/*
 * Animates a chopper by switching sprites in the order 1, 2, 3, 2, 1, and so on. The first switch
 * comes after 0.5 seconds and each later one after 0.15 seconds. UnlockIce increments a stored
 * play counter.
 */
using UnityEngine;

public class Chopper : MonoBehaviour {
	public SpriteRenderer spriteR;
	public Sprite sprite_1;
	public Sprite sprite_2;
	public Sprite sprite_3;
	private Sprite prevSprite;
	private float timer = 0.5f;

	void Start ()
	{
		spriteR.sprite = sprite_1;
	}

	void Update ()
	{
		timer -= Time.deltaTime;
		if(timer <= 0)
		{
			if(spriteR.sprite == sprite_1)
			{
				prevSprite = sprite_1;
				spriteR.sprite = sprite_2;
			}
			else if(spriteR.sprite == sprite_2)
			{
				// prevSprite records which end was shown last, so sprite 2 moves on to the other
				// end.
				if(prevSprite == sprite_3)
					spriteR.sprite = sprite_1;
				else
					spriteR.sprite = sprite_3;
			}
			else if(spriteR.sprite == sprite_3)
			{
				prevSprite = sprite_3;
				spriteR.sprite = sprite_2;
			}
			timer = 0.15f;
		}
	}

	public void UnlockIce()
	{
		// GetInt returns 0 for a missing key, so the first call stores 1.
		PlayerPrefs.SetInt("VolcanPlay", PlayerPrefs.GetInt("VolcanPlay")+1);
	}
}
