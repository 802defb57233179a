/*
 * Coroutine a caller starts with StartCoroutine: after the given seconds of scaled time it
 * deactivates this GameObject and logs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioEvent : MonoBehaviour
{
    public IEnumerator AudioPlayFinished(float time)
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
        Debug.Log("关闭声音");
    }
}
