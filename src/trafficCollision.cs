using UnityEngine;

/// <summary>
/// On a traffic vehicle: a fired bullet or missile that hits it destroys both, and the hit counts
/// towards the missions' destroyed-vehicle goals.
/// </summary>
public class trafficCollision : MonoBehaviour
{
    public bool isAmbulance;

    private void OnTriggerEnter(Collider obj)
    {
        bool missile = obj.gameObject.CompareTag("rocket");
        if (missile || obj.gameObject.CompareTag("bullet"))
        {
            // "6thAch" and "destroyWithMissile" add up over all races; missions.Start clears the
            // other two at each race start.
            PlayerPrefs.SetInt("6thAch", PlayerPrefs.GetInt("6thAch") + 1);
            PlayerPrefs.SetInt("destroySingleRace", PlayerPrefs.GetInt("destroySingleRace") + 1);
            if (missile)
            {
                PlayerPrefs.SetInt("destroyWithMissile", PlayerPrefs.GetInt("destroyWithMissile") + 1);
            }
            if (isAmbulance)
            {
                PlayerPrefs.SetInt("destroyAmb", PlayerPrefs.GetInt("destroyAmb") + 1);
            }
            Destroy(obj.gameObject);
            Destroy(gameObject);
        }
    }
}
