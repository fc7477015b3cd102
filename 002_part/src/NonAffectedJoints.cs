/*
 * Plain data pairing a joint Transform with a float effect value.
 */
using UnityEngine;

public class NonAffectedJoints {

	public Transform joint; 
	public float effect;
}
