/*
 * Moves a laser flash along dir at speed units per second in local space every frame, and hides it
 * timer seconds after each enable. Every enable starts a new hide coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LaserBrick : MonoBehaviour
{
    public float timer = 0.05f;
    public float speed = 2;
    public Vector3 dir;

    private void OnEnable()
    {
        StartCoroutine(DelayHideFlash(timer, gameObject));
    }

    IEnumerator DelayHideFlash(float timer, GameObject go)
    {
        yield return new WaitForSeconds(timer);
        go.SetActive(false);
    }

    public void Update()
    {
        Move();
    }

    public void Move()
    {
        transform.Translate(dir * Time.deltaTime * speed);
    }
}
