/*
 * Keeps the first child off until this object's renderer becomes visible, and turns it off again
 * only if the renderer is still unseen 2 seconds after it goes invisible.
 */
using System.Collections;
using UnityEngine;

public class falseTrue : MonoBehaviour
{
    private void OnEnable()
    {
        base.transform.GetChild(0).gameObject.SetActive(false);
    }

    private void OnBecameVisible()
    {
        base.transform.GetChild(0).gameObject.SetActive(true);
    }

    private IEnumerator OnBecameInvisible()
    {
        yield return new WaitForSeconds(2f);
        if (!base.renderer.isVisible)
        {
            base.transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
