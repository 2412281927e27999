/*
 * Maps miss counts 1, 2 and 3 to the miss3, miss2 and miss1 sprites; other counts change nothing.
 */
using UnityEngine;

public class MissCounter : MonoBehaviour {
	public SpriteRenderer miss;
	public Sprite miss3,miss2,miss1;
	public static MissCounter misses;

	void Start () {
		misses = this;
	}
	
	public void ShowMiss(int n){
		if(n == 1){
			miss.sprite = miss3;
		} else if(n == 2){
			miss.sprite = miss2;
		} else if(n == 3){
			miss.sprite = miss1;
		}
	}
}
