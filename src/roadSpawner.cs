/*
 * Keeps this object 8 units behind the player on z. Whenever the last road piece comes within 74
 * units ahead of the player, it adds a new piece at spawnPosition, with traffic on every second
 * piece. A timer moves the road prefab through five pieces, switching every 15 seconds; at 75
 * seconds it starts over and raises the lap count.
 */
using UnityEngine;

public class roadSpawner : MonoBehaviour {

	public Transform spawnPosition;
	public Transform endPosition;
	public GameObject roadObject;
	private GameObject lastRoad;
	public GameObject road1;
	public GameObject road2;
	public GameObject road3;
	public GameObject road4;
	public GameObject road5;
	public GameObject trafficObject;
	public GameObject[] traffics;
	public GameObject lastTraffic;
	public int trafficRandom = 0;
	public int trafficInt = 0;
	private float timer1 = 0;
	private int timer2;
	private Transform player;
	public bool trafficSpawn = true;
	public float[] trafficPosX;
	private Vector3 thisPos;

	void Awake() {
		lastRoad = Instantiate(roadObject,spawnPosition.position , Quaternion.identity)as GameObject;
		timer1 = 0;
	}
	void Update () {
		if(!player) {
			// The player is found by the name held in gameManager.carStatus, and found again
			// whenever the reference is lost.
			player = GameObject.Find(gameManager.carStatus).transform;
		}
		thisPos = transform.position;
		thisPos.z = player.position.z - 8;
		transform.position = thisPos;
		if(lastRoad.transform.position.z <= player.position.z + 74) {
			trafficRandom = Random.Range(0, traffics.Length);
			trafficObject = traffics[trafficRandom];
			// Toggling this flag means traffic appears only on alternate road pieces.
			if(trafficSpawn == true) {
				trafficSpawn = false;
			}
			else{
				trafficSpawn = true;
			}
			InstantiateRoad();
			Instantiatetr();
		}

		timer1 += Time.deltaTime;
		// The rounded seconds equal each step value for several frames, so the same prefab is
		// assigned again each time with no further effect; at 75, resetting the timer to zero
		// keeps the lap count from rising twice.
		timer2 = Mathf.RoundToInt(timer1);
		if(timer2 == 15) {
			roadObject = road2;
		}
		if(timer2 == 30) {
			roadObject = road3;
		}
		if(timer2 == 45) {
			roadObject = road4;
		}
		if(timer2 == 60) {
			roadObject = road5;
		}
		if(timer2 == 75) {
			roadObject = road1;
			timer1 = 0;
			gameManager.lapNum ++;
		}
	}
	void Instantiatetr() {
		if(trafficSpawn == true) {
			// The traffic's x is random between the first two entries of trafficPosX, and its z is
			// the road's spawn z.
			lastTraffic = Instantiate(trafficObject, new Vector3(Random.Range(trafficPosX[0], trafficPosX[1]), 0f, spawnPosition.position.z), Quaternion.identity)as GameObject;
		}
	}
	void InstantiateRoad () {
		lastRoad = Instantiate (roadObject, spawnPosition.position , Quaternion.identity) as GameObject;
	}
}
