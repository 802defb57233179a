/*
 * Hides its own GameObject shortly after each activation, so every time it is re-enabled it shows
 * again for timer seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DelayHideGameObject : MonoBehaviour
{
    public float timer = 0.05f;
    private void OnEnable()
    {
        StartCoroutine(DelayHideFlash(timer, gameObject));
    }

    IEnumerator DelayHideFlash(float timer, GameObject go)
    {
        yield return new WaitForSeconds(timer);
        go.SetActive(false);
    }
}
