/*
 * Fires bullets from the spawnPos object while the fire input is held, but only when the selected
 * car is PlayerCar3. With any other car, holding fire shows a notice instead. Update reads the
 * input after the firing step, so a press takes effect on the next frame.
 */
using System;
using System.Collections;
using UnityEngine;
public class firing : MonoBehaviour
{
    public GameObject bullet;

    public float speed;

    public float timeToFire;

    public bool fire;

    public bool show;

    public int destroyTime;

    public Joystick shootPad;

    private Transform spawn;

    public Font fnt;

    private void Start()
    {
    }

    private void Update()
    {
        // Cached after the first successful lookup.
        if (!spawn)
        {
            spawn = GameObject.Find("spawnPos").transform;
        }
        string selectedCar = PlayerPrefs.GetString("playerSelect");
        if (fire)
        {
            if (selectedCar == "PlayerCar3")
            {
                // A 0.3 s cooldown. Time builds up only while fire is held and resets on each
                // shot, so the first shot comes after 0.3 s of holding unless timeToFire already
                // starts above that.
                if (timeToFire > 0.3f)
                {
                    GameObject firedBullet = UnityEngine.Object.Instantiate(bullet, spawn.position, Quaternion.identity) as GameObject;
                    // Pushes the bullet along world +Z whatever the car faces, and the bullet is
                    // destroyed destroyTime seconds later.
                    firedBullet.rigidbody.AddForce(Vector3.forward * speed);
                    timeToFire = 0f;
                    UnityEngine.Object.Destroy(firedBullet, destroyTime);
                }
                else
                {
                    timeToFire += 1f * Time.deltaTime;
                }
            }
            else if (!show)
            {
                show = true;
            }
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            if (shootPad.IsFingerDown())
            {
                fire = true;
            }
            if (!shootPad.IsFingerDown())
            {
                fire = false;
            }
        }
        else
        {
            if (Input.GetKey(KeyCode.B))
            {
                fire = true;
            }
            if (Input.GetKeyUp(KeyCode.B))
            {
                fire = false;
            }
        }
    }

    private IEnumerator removePop()
    {
        yield return new WaitForSeconds(3f);
        show = false;
    }

    private void OnGUI()
    {
        // These change the box style of the shared skin, so every later box drawn with that skin
        // is centered and uses this font.
        GUI.skin.box.alignment = TextAnchor.MiddleCenter;
        GUI.skin.box.font = fnt;
        if (show)
        {
            GUI.Box(new Rect(Screen.width / 2 - 200, Screen.height / 2, 400f, 40f), "Unlimited bullet fire. Only for TANK");
            // Started on each OnGUI call while the notice shows; each coroutine clears show 3 s
            // after it starts.
            StartCoroutine("removePop");
        }
    }
}
