/*
 * Flies the object to (maxX, maxY, maxZ) in timer seconds with a DOTween move. On arrival it takes
 * a flash line and two side effects at depth z from the GameObjectPools pool, runs the stored
 * callback half a second later and hands itself back to the pool with a 0.8-second delay.
 * OnInitCallBack sets the callback and PlayerAnimator starts each flight.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PropAirShip : MonoBehaviour
{
    [Header("出生时间")]
    public float timer = 0.5f;
    [Space(10)]
    [Header("最大得下降位置")]
    public float maxX = -1;
    public float maxY = -1;
    public float maxZ = -1;
  
    public Tweener tr;
    public System.Action callBack;
    public float z;
    // Start is called before the first frame update
    void Start()
    {
    }

    public void OnInit()
    {
        // Auto-kill is off so the finished tween stays valid for Restart, and Pause holds it until
        // PlayerAnimator runs.
        tr=transform.DOMove(new Vector3(maxX, maxY, maxZ), timer).SetEase(Ease.OutSine).SetAutoKill(false).OnComplete(OnCompleteCallBack);
        tr.Pause();
    }

    public void PlayerAnimator()
    {
        // A new tween is built on every call; the one held in tr is killed first.
        tr?.Kill();
        OnInit();
        tr.Restart();
    }

    public void OnInitCallBack(System.Action callback)
    {
        callBack = callback;
    }
    void OnCompleteCallBack()
    {
       
        CloneFlashEffect();
        CloneEffect();
        // The callback comes 0.5 seconds after arrival, earlier than the 0.8-second delay given to
        // MyDestory.
        StartCoroutine(PlayCallBack(0.5f));
       
        MonoSingleton<GameObjectPools>.instance.MyDestory(gameObject, 0.8f);

    }

    public void CloneEffect()
    {
        GameObject effectRight = MonoSingleton<GameObjectPools>.instance.CreateObject("fx_Right", Resources.Load<GameObject>("Effect/fx_Right"), new Vector3(-1.2f, 0.3f,z), Quaternion.Euler(90,0,0));
        GameObject effectLeft = MonoSingleton<GameObjectPools>.instance.CreateObject("fx_Left", Resources.Load<GameObject>("Effect/fx_Left"), new Vector3(1.2f, 0.3f, z), Quaternion.Euler(90,0,0));
    }

    void CloneFlashEffect()
    {
        GameObject flash = MonoSingleton<GameObjectPools>.instance.CreateObject("brickFlash", InitEffect.Instance.dic_Effect["FlashBrick"], Vector3.zero, Quaternion.identity);
        // The flash runs from the arrival point, flattened to height 0.3, to the point at x 0 and
        // depth z.
        flash.GetComponent<LineRenderer>().SetPosition(0, new Vector3(transform.position.x, 0.3f, transform.position.z));
        flash.GetComponent<LineRenderer>().SetPosition(1, new Vector3(0, 0.3f, z));
        MonoSingleton<GameObjectPools>.instance.MyDestory(flash, 0.3f);
    }
    IEnumerator PlayCallBack(float timer)
    {
        yield return new WaitForSeconds(timer);
        callBack();
    }
}
