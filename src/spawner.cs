/*
 * Spawns objects 40 units ahead of a tracked object on z, repeating every waitTime seconds after
 * an initial delay. CheckPosition finds the tracked object by name, or by the saved player
 * selection when the name is auto, then starts genrateObject. genrateObject restarts itself after
 * each spawn. In coin mode it places noOfCoins copies of the first prefab in a straight line, one
 * unit apart on z, at one random x.
 */
using UnityEngine;
using System.Collections;

public class spawner : MonoBehaviour {
	
	public bool isCoins;
	public GameObject[] objects;
	public float waitTime;
	public float onStartWaitTime;
	public float xMinusPosition, xPlusPosition, yPosition;
	public Transform zPositionObject;
	public Transform parentTransform;
	public string zPositionObjectName;
	public int noOfCoins = 10;
	public bool autoZ = true;
	private Vector3[] coinsPos;
	private float coinsLeft;

	void Start() {
		StartCoroutine("CheckPosition");
		if(isCoins) {
			// The array is sized once so the loop in genrateObject can fill one slot per coin;
			// Mathf.Max keeps a negative count from producing a negative array size.
			coinsPos = new Vector3[Mathf.Max(noOfCoins, 0)];
		}
	}
	
	IEnumerator CheckPosition() {
		yield return new WaitForSeconds (onStartWaitTime);
		if(zPositionObjectName == "auto" && autoZ) {
			zPositionObjectName = PlayerPrefs.GetString("playerSelect");
		}
		if(autoZ) {
			zPositionObject = GameObject.Find(zPositionObjectName).transform;
		}
		StartCoroutine("genrateObject");
	}
	
	IEnumerator genrateObject () {
		yield return new WaitForSeconds(waitTime);
		if(isCoins == false) {
			GameObject obj;
			obj = Instantiate(objects[Random.Range(0, objects.Length)], new Vector3(Random.Range(xMinusPosition,xPlusPosition), yPosition, (zPositionObject.position.z + 40)), Quaternion.identity)as GameObject;
			obj.transform.parent = parentTransform;
			if(Application.loadedLevel == 0) {
				// In scene index 0, spawned objects are destroyed after 10 seconds.
				Destroy(obj, 10);
			}
		}
		else{
			// All coins share one random x, so they form a single lane.
			coinsLeft = Random.Range (xMinusPosition, xPlusPosition);
			for( int i = 0; i < noOfCoins; i++) {
				coinsPos[i] = new Vector3(coinsLeft, yPosition, (zPositionObject.position.z + 40) + i);
				GameObject cns;
				cns = Instantiate(objects[0], coinsPos[i], Quaternion.identity)as GameObject;
				cns.transform.parent = parentTransform;
			}
		}
		StartCoroutine("genrateObject");
	}
}
