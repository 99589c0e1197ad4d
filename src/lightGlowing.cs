/*
 * Makes a light pulse by easing its intensity toward maxIntencity and then toward minIntencity,
 * reversing once it comes within 0.2 of the target; dumping scales the easing speed.
 */
using UnityEngine;

public class lightGlowing : MonoBehaviour {

	public float dumping;
	public float maxIntencity;
	public float minIntencity;
	private bool go = true;
	private bool bc;
	private float minVal;
	private float maxVal;
	private float curVal;
	
	void LateUpdate () {
		maxVal = maxIntencity;
		minVal = minIntencity;
		light.intensity = curVal;
		if(go) {
			curVal = Mathf.Lerp(curVal, maxVal, Time.deltaTime * dumping);
			// Lerp only approaches its target and never quite reaches it, so the 0.2 margin is
			// what lets the direction switch happen.
			if(curVal >= maxVal - 0.2f) {
				go = false;
				bc = true;
			}
		}
		if(bc) {
			curVal = Mathf.Lerp(curVal, minVal, Time.deltaTime * dumping);
			if(curVal <= minVal + 0.2f) {
				bc = false;
				go = true;
			}
		}
	}
}
