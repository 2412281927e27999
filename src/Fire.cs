using UnityEngine;

/// <summary>
/// Fire column that grows 0.2 in y each frame for one second, then returns to the pool.
/// </summary>
public class Fire : MonoBehaviour {
	
	private float fireTimer;

	// Use this for initialization
	void Start () {
		fireTimer = 1.0f;

	}
	
	// Update is called once per frame
	void Update () {
		fireTimer-=Time.deltaTime;

		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y + 0.2f);

		if(fireTimer <= 0){
			// Scale and timer are reset before recycling so a reused instance starts small.
			transform.localScale = new Vector3(transform.localScale.x, 0);
			fireTimer = 1.0f;
			this.Recycle<Fire>();
		}
	}

}
