using UnityEngine;

/// <summary>
/// Copies Time.time into a static field every frame, so other code can read it without a reference
/// to this component.
/// </summary>
public class timeSinceStart : MonoBehaviour {
	public static float SinceTime;
	
	void LateUpdate() {
		SinceTime = Time.time;
	}
}
