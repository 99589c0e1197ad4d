/*
 * Recycles a fixed set of road segments ahead of this object. When it comes within distance of the
 * active trigger, the next segment is moved one length further along Z and activated. Once it is
 * more than 45 units past that trigger, the segment it left is deactivated. Segments cycle through
 * indexes 1 to Length - 1, and this code never moves or switches off index 0.
 */
using UnityEngine;
public class levelGenerator : MonoBehaviour
{
    public GameObject[] levels;

    public float length;

    private float zPosition;

    private Vector3 nextPosition;

    private int currentLevel;

    private int nextLevel;

    private bool deActiveTr;

    public float distanceAhead;

    public float distanceAhead2;

    public bool startChange;

    public float distance = 5f;

    private Transform trigger;

    private void Start()
    {
        deActiveTr = false;
        currentLevel = 1;
        nextLevel = 1;
        // Overrides the inspector values: segments are 241.2 units long, and a change begins
        // within 10 units of the trigger.
        length = 241.2f;
        distance = 10f;
    }

    private void Update()
    {
        // While two segments are active, Find may give the new one's trigger, so the approach keeps
        // the trigger it started with until the last segment is off.
        if (!startChange)
        {
            trigger = GameObject.Find("activeTrigger").transform;
        }
        distanceAhead = Vector3.Distance(base.transform.position, trigger.position);
        if (distanceAhead < distance && !startChange)
        {
            startChange = true;
            // With four segments nextLevel goes 1, 2, 3 and back to 1, and currentLevel is the
            // segment before it, which is 3 after the wrap.
            if (nextLevel < levels.Length - 1)
            {
                nextLevel++;
                currentLevel = nextLevel - 1;
                changeLevel(nextLevel);
            }
            else
            {
                nextLevel = 1;
                currentLevel = levels.Length - 1;
                changeLevel(nextLevel);
            }
        }
        if (distanceAhead > 45f && startChange)
        {
            startChange = false;
            deActiveTr = true;
            if (deActiveTr)
            {
                deActive(currentLevel);
            }
        }
    }

    private void OnTriggerEnter(Collider obj)
    {
    }

    private void changeLevel(int level)
    {
        // Each placement lands one length further than the last: 241.2, then 482.4, then 723.6.
        zPosition += length;
        nextPosition = new Vector3(0f, 0f, zPosition);
        levels[level].transform.position = nextPosition;
        levels[level].SetActiveRecursively(true);
    }

    private void deActive(int level)
    {
        if (deActiveTr)
        {
            levels[level].SetActiveRecursively(false);
        }
        deActiveTr = false;
    }
}
