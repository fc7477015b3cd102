using UnityEngine;

/// <summary>
/// The flock's controller: flockCenter is the mean position of its children (the flock) less its own position,
/// which FlockLookAt adds back.
/// </summary>
[System.Serializable]
public class BoidController : MonoBehaviour {
	public Vector3 flockCenter;

	public virtual void Update (){
		Vector3 sum = Vector3.zero;
		int count = 0;
		foreach (Transform boid in transform) {
			sum += boid.position;
			count++;
		}
		if (count > 0) flockCenter = sum / count - transform.position;
	}
}
