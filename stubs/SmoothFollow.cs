// Replacement for Unity's standard-asset SmoothFollow, written from its callers (heroS): while enabled
// it keeps the camera a fixed distance behind its target and height above it, looking at it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 4;
	public float height = 2;

	void LateUpdate () {
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target.position);
	}
}
