/*
 * Receives the renderer visibility callbacks but does nothing on either.
 */
using UnityEngine;

public class False : MonoBehaviour
{
    private void OnBecameVisible()
    {
    }

    private void OnBecameInvisible()
    {
    }
}
