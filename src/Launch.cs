/*
 * Splash step: waits timer seconds of scaled time after Start, then loads the scene named Menu,
 * which must be in the build settings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Launch : MonoBehaviour
{
    public float timer;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LauchToMen());
    }

    IEnumerator LauchToMen() 
    {
        yield return new WaitForSeconds(timer);
        SceneManager.LoadScene("Menu");
    }
}
