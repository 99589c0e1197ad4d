using UnityEngine;

/// <summary>
/// Plays the scene's interface sounds by name on this object's AudioSource.
/// </summary>
public class changeSoundWithScene : MonoBehaviour
{
    public AudioClip[] clips;

    public void playSound(string clipName)
    {
        foreach (AudioClip clip in clips)
        {
            if (clip.name == clipName)
            {
                base.audio.PlayOneShot(clip);
            }
        }
    }
}
