using UnityEngine;

/// <summary>
/// Destroys the object half a second after it falls more than 10 units behind the object named Main
/// Camera on z.
/// </summary>
public class unSpawn : MonoBehaviour {
	private Transform destroyPosition;
	
	
	void Awake() {
		destroyPosition = GameObject.Find("Main Camera").transform;
	}
	
	void LateUpdate () {
		if(transform.position.z < destroyPosition.position.z - 10){
			Destroy(gameObject, 0.5f);
		}
	}
}
