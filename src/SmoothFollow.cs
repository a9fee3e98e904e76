using UnityEngine;

// The camera eases to a point behind its target, and looks at it.
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10;
	public float damping = 3;

	void LateUpdate(){
		Vector3 behind = target.position - target.forward * distance;
		transform.position += (behind - transform.position) * (damping * Time.deltaTime);
		transform.LookAt(target);
	}
}
