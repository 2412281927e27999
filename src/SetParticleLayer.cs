/*
 * At start, assigns this object's particle renderer the sorting layer and order from the inspector
 * fields.
 */
using UnityEngine;

public class SetParticleLayer : MonoBehaviour {

	public string sortingLayerName;
	public int sortingLayerNum;
	void Start () {
		particleSystem.renderer.sortingLayerName = sortingLayerName;
		particleSystem.renderer.sortingOrder = sortingLayerNum;
	}
}
