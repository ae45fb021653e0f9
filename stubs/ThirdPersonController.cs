// Replacement for Unity's standard-asset ThirdPersonController, written from its callers (heroS):
// while enabled it walks its object on the ground toward the direction (h, v) and turns it that way.
using UnityEngine;

public class ThirdPersonController : MonoBehaviour {

	public float h;
	public float v;
	public float walkSpeed = 3;

	void Update () {
		Vector3 dir = new Vector3(h, 0, v);
		if (dir.magnitude == 0) return;
		transform.rotation = Quaternion.LookRotation(dir);
		Vector3 pos = transform.position + dir.normalized * walkSpeed * Time.deltaTime;
		pos.y = 0;
		transform.position = pos;
	}
}
