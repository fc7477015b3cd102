/*
 * Each LateUpdate, turns this object to face the flock center that the controller's BoidController
 * component reports, offset by the controller's position.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FlockLookAt : MonoBehaviour {
	public Transform boidController;
	
	public virtual void LateUpdate (){
		if(boidController) {
			// The component and its flockCenter member are looked up by string name at runtime, so
			// renaming either is not caught when compiling.
			Vector3 flockPos = (Vector3)UnityScript.Lang.UnityRuntimeServices.GetProperty(boidController.GetComponent("BoidController"), "flockCenter");
			// flockCenter is treated as an offset from the controller, so it is added to the
			// controller's world position.
			transform.LookAt(flockPos + boidController.transform.position);
		}
	}
}
