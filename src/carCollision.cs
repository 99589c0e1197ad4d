using UnityEngine;

/// <summary>
/// Counts the car's damage on the 140-pixel scale of healthBar and ends the race into the results
/// when it is full; picks up coins and missiles.
/// </summary>
public class carCollision : MonoBehaviour
{
    public static int carDameg;

    public static int mode;

    public int damage = 35;

    private void Start()
    {
        carCollision.carDameg = 0;
        carCollision.mode = PlayerPrefs.GetInt("mode");
    }

    private void OnCollisionEnter(Collision obj)
    {
        carCollision.carDameg += damage;
        if (carCollision.carDameg >= 140)
        {
            // The keys endGame reads the run's totals from.
            PlayerPrefs.SetInt("score", gameManager.score);
            PlayerPrefs.SetInt("coins", gameManager.coins);
            PlayerPrefs.SetInt("timerM", gameManager.timerM);
            PlayerPrefs.SetInt("timerS", gameManager.timerS);
            gameManager.go = false;
            Application.LoadLevel("endGame");
        }
    }

    private void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.CompareTag("coin"))
        {
            gameManager.coins++;
            Destroy(obj.gameObject);
        }
        else if (obj.gameObject.CompareTag("missile"))
        {
            ((missile_fire)FindObjectOfType(typeof(missile_fire))).gotMissile();
            Destroy(obj.gameObject);
        }
    }
}
