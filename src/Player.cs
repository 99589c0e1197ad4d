using UnityEngine;

/// <summary>
/// Drives the player's car through its rigidbody: Up and Down arrows (the accelerate and brake pads
/// on Android) change the speed within 0 and gameManager.maxVelocity, Left and Right arrows (the
/// tilt on Android) steer.
/// </summary>
public class Player : MonoBehaviour
{
    public static float speed;

    public static float policeX;

    public static bool callPolice;

    public float acceleration = 10f;

    public float brake = 20f;

    public float steering = 10f;

    private gameManager manager;

    private void Start()
    {
        Player.speed = 0f;
        // Mode 2 is the police mode.
        Player.callPolice = PlayerPrefs.GetInt("mode") == 2;
        manager = GameObject.Find("gameManager").GetComponent<gameManager>();
    }

    private void Update()
    {
        bool accelerate;
        bool braking;
        float x = 0f;
        if (Application.platform == RuntimePlatform.Android)
        {
            accelerate = manager.accelPad.IsFingerDown();
            braking = manager.brakePad.IsFingerDown();
            x = Input.acceleration.x * steering;
        }
        else
        {
            accelerate = Input.GetKey(KeyCode.UpArrow);
            braking = Input.GetKey(KeyCode.DownArrow);
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                x = -steering;
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                x = steering;
            }
        }
        if (accelerate)
        {
            Player.speed += acceleration * Time.deltaTime;
        }
        if (braking)
        {
            Player.speed -= brake * Time.deltaTime;
        }
        Player.speed = Mathf.Clamp(Player.speed, 0f, gameManager.maxVelocity);
        base.rigidbody.velocity = new Vector3(x, 0f, Player.speed);
        Player.policeX = base.transform.position.x;
    }
}
