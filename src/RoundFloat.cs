/*
 * Rounds to two decimals: for 3.14159, 314.159 rounds to 314, giving 3.14.
 */
using UnityEngine;

public class RoundFloat : MonoBehaviour {

	public static float Round (float number)
	{
		return (Mathf.Round (number*100)/100);
	}
}
