/*
 * When an object tagged Player enters this trigger, it starts the back-button reveal coroutine on
 * the TutoBtns component and fades the toArrow sprite out here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BackBtnTrigger : MonoBehaviour {

	public Collider2D backBtnTrigger;
	public TutoBtns tuto;
	public SpriteRenderer toArrow;

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player")
		{
			tuto.StartCoroutine("ShowBackButton");
			StartCoroutine("HideArrow");
		}
	}

	/// <summary>
	/// Lowers alpha by 0.025 per frame, so from 1 it takes about 40 frames. RGB is reset to white
	/// at each step, and an overshoot below zero is clamped to 0.
	/// </summary>
	IEnumerator HideArrow(){
		while(toArrow.color.a>0)
		{
			toArrow.color = new Color(1f, 1f, 1f, toArrow.color.a-0.025f);
			
			yield return 0;
		}
		
		if(toArrow.color.a < 0)
		{
			toArrow.color = new Color(1f, 1f, 1f, 0f);
			yield return 0;
		}
	}
}
