/*
 * When an object tagged "Object" or "Rock" enters the floor trigger, it plays the floor hit sound.
 * It then plays particles half a unit below that object. For "Object", the stored DaySelected
 * picks the particles: 0 gives normal and 2 gives ice. Any other value plays the sound only.
 * "Rock" always gets lava particles.
 */
using UnityEngine;

public class FloorPart : MonoBehaviour {
	public ParticleSystem part;
	public ParticleSystem lavaPart;
	public ParticleSystem icePart;

	public void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Object")
		{
			SoundManager.SoundInstance.PlayFloorHit1();
			if(PlayerPrefs.GetInt("DaySelected") == 0)
			{
				part.transform.position = new Vector2(other.transform.position.x, other.transform.position.y-0.5f);
				part.Play();
			}
			else if(PlayerPrefs.GetInt("DaySelected") == 2)
			{
				icePart.transform.position = new Vector2(other.transform.position.x, other.transform.position.y-0.5f);
				icePart.Play();
			}
		}
		if(other.tag == "Rock")
		{
			SoundManager.SoundInstance.PlayFloorHit1();
			lavaPart.transform.position = new Vector2(other.transform.position.x, other.transform.position.y-0.5f);
			lavaPart.Play();
		}
	}
}
