using UnityEngine;

/// <summary>
/// Reads the car's forward speed from its rigidbody each frame for the scripts that pace
/// themselves by it.
/// </summary>
public class Speedo : MonoBehaviour
{
    public static float speed;

    private void Update()
    {
        Speedo.speed = base.rigidbody.velocity.z;
    }
}
