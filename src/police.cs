/*
 * Drives a pursuing object forward at Player.speed plus 2, eases its x toward Player.policeX each
 * frame, and destroys it as soon as Player.callPolice is false.
 */
using UnityEngine;

public class police : MonoBehaviour {
    public float speed;
    void Awake()
    {
        thisVelocity = rigidbody.velocity;
    }

    Vector3 thisVelocity;
    Vector3 thisPos;
    public bool sleep;

    // Update is called once per frame 
    void Update()
    {
        audio.volume = PlayerPrefs.GetInt("audioLis");
        speed = Player.speed + 2;
        if (!sleep)
        {
            thisVelocity = rigidbody.velocity;
            thisVelocity.z = speed;
            rigidbody.velocity = thisVelocity;
        }

        else
        {
            thisVelocity = rigidbody.velocity;
            thisVelocity.z = 0;
            rigidbody.velocity = thisVelocity;
        }

        thisPos = transform.position;
        thisPos.x = Mathf.Lerp(thisPos.x, Player.policeX, Time.deltaTime * 1.5f);
        transform.position = thisPos;

        if (Player.callPolice == false)
        {
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.CompareTag("Player"))
        {
            // sleep is never cleared here, so after touching the Player the object stops moving
            // forward for good while still drifting in x.
            sleep = true;
        }
    }
}
