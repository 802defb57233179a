using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PropMissile : MonoBehaviour
{
    public Tweener tw;

    public Vector3 targetPos;
    public float duration;

    GameObject aimPropMissile;
   
    // Start is called before the first frame update
    void Start()
    {
        // This reads targetPos and duration once, so later changes to them don't move the missile.
        // AutoKill is off so each trigger can Restart it.
        tw = transform.DOMove(targetPos, duration).SetEase(Ease.InSine).SetAutoKill(false).OnComplete(OnCompleteCallback);
        tw.Pause();
    }
    // Update is called once per frame
    void Update()
    {
        // Each right-click spawns a new aim marker and restarts the flight 0.5 s later.
        if (Input.GetMouseButtonDown(1))
        {
            CloneAimProp();
        }
    }

    void OnCompleteCallback()
    {
        // aimPropMissile is assigned only by CloneAimProp, which always comes before a restart and
        // hides the marker before it.
        aimPropMissile.SetActive(false);
        gameObject.SetActive(false);
        GameObject effect = Resources.Load<GameObject>("Effect/PropBoomEffect");
        // The blast spawns at the prefab's own position, not where the missile is.
        MonoSingleton<GameObjectPools>.instance.CreateObject("PropBoomEffect", effect, effect.transform.position, Quaternion.identity);
        Debug.Log("Callback");
    }

    void CloneAimProp()
    {
        // A marker whose flight was restarted is hidden before the new one is taken.
        if (aimPropMissile != null) aimPropMissile.SetActive(false);
        aimPropMissile = MonoSingleton<GameObjectPools>.instance.CreateObject("aimPropMissile", Resources.Load<GameObject>("Effect/AimPropMissile"), Resources.Load<GameObject>("Effect/AimPropMissile").transform.position, Quaternion.Euler(90,0,0));
        StartCoroutine(DelayCallBack(0.5f));
    }

    IEnumerator DelayCallBack(float timer)
    {
        yield return  new WaitForSeconds(timer);
        tw.Restart();
    }
}
