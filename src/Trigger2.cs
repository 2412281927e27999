/*
 * Fades out the fromArrow sprite when an object tagged Player enters this trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Trigger2 : MonoBehaviour {

	public SpriteRenderer fromArrow;

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player")
		{
			StartCoroutine("HideArrow");
		}
	}

	/// <summary>
	/// Alpha falls by 0.05 per frame, about 20 frames from 1, which is twice the rate of
	/// BackBtnTrigger's fade. A value below zero is clamped to 0.
	/// </summary>
	IEnumerator HideArrow(){
		while(fromArrow.color.a>0)
		{
			fromArrow.color = new Color(1f, 1f, 1f, fromArrow.color.a-0.05f);
			
			yield return 0;
		}
		
		if(fromArrow.color.a < 0)
		{
			fromArrow.color = new Color(1f, 1f, 1f, 0f);
			yield return 0;
		}
	}
}
