// Stand-in for the on-screen touch pad script of Unity's standard mobile assets, which the race's
// scripts read: only IsFingerDown, true while a touch is held inside the pad.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    /// <summary>The pad's place on screen, in GUI coordinates (y counts down from the top).</summary>
    public Rect touchZone;

    public bool IsFingerDown()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touchZone.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
            {
                return true;
            }
        }
        return false;
    }
}
