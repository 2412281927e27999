/*
 * Waits three seconds, then fades four sprites out together by lowering each alpha 0.0075 every
 * frame.
 */
using UnityEngine;
using System.Collections;

public class ArrowsFade : MonoBehaviour {
	public SpriteRenderer sprite_1,sprite_2,sprite_3,sprite_4;

	void Start () {
		StartCoroutine(Fade(sprite_1,sprite_2,sprite_3, sprite_4));
	}

	IEnumerator Fade(SpriteRenderer sp1, SpriteRenderer sp2, SpriteRenderer sp3, SpriteRenderer sp4){
		yield return new WaitForSeconds(3);
		// Only the first sprite's alpha ends the loop; from full opacity that takes 134 frames,
		// about 2.2 seconds at 60 fps.
		while(sp1.color.a > 0){
			sp1.color = new Color(sp1.color.r,sp1.color.g,sp1.color.b,sp1.color.a - .0075f);
			sp2.color = new Color(sp2.color.r,sp2.color.g,sp2.color.b,sp2.color.a - .0075f);
			sp3.color = new Color(sp3.color.r,sp3.color.g,sp3.color.b,sp3.color.a - .0075f);
			sp4.color = new Color(sp4.color.r,sp4.color.g,sp4.color.b,sp4.color.a - .0075f);
			yield return 0;
		}
	}
}
