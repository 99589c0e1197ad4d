/*
 * Draws the car damage bar from carCollision.carDameg at (10, 130), except in mode 1, where
 * gameManager puts the kid texture in the same spot.
 */
using UnityEngine;
public class healthBar : MonoBehaviour
{
    public GUISkin skin;

    public float barDisplay;

    public Texture2D progressBarEmpty;

    public Texture2D progressBarFull;

    private Vector2 pos = new Vector2(10f, 130f);

    private Vector2 size = new Vector2(140f, 30f);

    public float bar1;

    private void OnGUI()
    {
        if (PlayerPrefs.GetInt("mode") != 1)
        {
            GUI.skin.box.alignment = TextAnchor.MiddleLeft;
            GUI.BeginGroup(new Rect(this.pos.x, this.pos.y, this.size.x, this.size.y));
            GUI.Box(new Rect(0f, 0f, this.size.x, this.size.y), this.progressBarEmpty);
            GUI.skin = skin;
            // The inner group clips the full texture to barDisplay pixels, so a damage of 70 shows
            // the left 70 of the 140 pixels.
            GUI.BeginGroup(new Rect(0f, 0f, barDisplay, this.size.y));
            GUI.Box(new Rect(0f, 0f, this.size.x, this.size.y), this.progressBarFull);
            GUI.EndGroup();
            GUI.EndGroup();
        }
    }

    private void Update()
    {
        barDisplay = carCollision.carDameg;
        // bar1 is the fill as a percent of the 140 px width, so 70 gives 50.
        bar1 = 100f * barDisplay / this.size.x;
    }
}
