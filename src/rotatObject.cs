/*
 * Rotates the object by speedDirections degrees every frame, so the turning speed depends on the
 * frame rate.
 */
using UnityEngine;

public class rotatObject : MonoBehaviour {
	public Vector3 speedDirections;

	void LateUpdate () {
		gameObject.transform.Rotate(speedDirections);
	}
}
