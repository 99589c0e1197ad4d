/*
 * Repeatedly spawns a random prefab from objects at a random x between the two limits, at
 * yPosition and at zPositionObject's current z. The delay is either waitTime or, with
 * speedCalculation on, 15, 7 or 5 seconds depending on Speedo.speed.
 */
using UnityEngine;
using System.Collections;

public class randomObjectsSpawner : MonoBehaviour
{
    public GameObject[] objects;
    public float waitTime;
    public float xMinusPosition;
    public float xPlusPosition;
    public float yPosition;
    public Transform zPositionObject;
    public bool speedCalculation;
    float waitTime2;
    // Use this for initialization
    void Start()
    {
        StartCoroutine("genrateObject");
    }

    // Update is called once per frame
    void Update()
    {
        if (speedCalculation)
        {
            // At exactly 30 or 40 no branch matches, so waitTime2 keeps its previous value.
            if (Speedo.speed < 30)
            {
                waitTime2 = 15;
            }

            else if (Speedo.speed > 30 && Speedo.speed < 40)
            {
                waitTime2 = 7;
            }

            else if (Speedo.speed > 40)
            {
                waitTime2 = 5;
            }
        }

        else
        {
            waitTime2 = waitTime;
        }
    }

    IEnumerator genrateObject()
    {
        // On the first pass Start runs before any Update, so waitTime2 is still 0 and the first
        // spawn comes almost at once.
        yield return new WaitForSeconds(waitTime2);
        Instantiate(objects[Random.Range(0, objects.Length)], new Vector3(Random.Range(xMinusPosition, xPlusPosition), yPosition, zPositionObject.position.z), Quaternion.identity);
        StartCoroutine("genrateObject");
    }
}
