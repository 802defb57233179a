/*
 * Tweens its object to y = 0 and a given distance back along z over 0.4 seconds, once in Start and
 * again on each left click, while logging every frame and every physics step.
 */
using DG.Tweening;
using UnityEngine;

public class DropTweener : MonoBehaviour
{

    void TwDropAni(float dis = 1)
    {
        gameObject.transform.DOMove(new Vector3(gameObject.transform.position.x, 0, gameObject.transform.position.z - dis), 0.4f);
    }

    // Start is called before the first frame update
    void Start()
    {
        TwDropAni();
        Time.timeScale = 1.0f;
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            TwDropAni();
        }
        Debug.Log("@@@@");
    }

    void FixedUpdate()
    {
        Debug.Log("####");
    }

}
