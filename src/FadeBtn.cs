/*
 * Fades two sprites out together from the start, lowering each alpha 0.0075 per frame until the
 * first one is transparent.
 */
using UnityEngine;
using System.Collections;

public class FadeBtn : MonoBehaviour {
	public SpriteRenderer sprite_1,sprite_2;

	void Start () {
		StartCoroutine(Fade(sprite_1,sprite_2));
	}

	IEnumerator Fade(SpriteRenderer sp1, SpriteRenderer sp2){
		while(sp1.color.a > 0){
			sp1.color = new Color(sp1.color.r,sp1.color.g,sp1.color.b,sp1.color.a - .0075f);
			sp2.color = new Color(sp2.color.r,sp2.color.g,sp2.color.b,sp2.color.a - .0075f);
			yield return 0;
		}
	}
}
