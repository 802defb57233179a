/*
 * Flashes a warning sprite in two modes: an endless fade loop tied to a looping sound, and a
 * three-pass flash that hides the sprite when done. OnStart must run first, since it creates both
 * tweens and then hides the sprite with the loop paused.
 */
using UnityEngine;
using DG.Tweening;

public class WaringAni : MonoBehaviour {
    public SpriteRenderer waring_Sprite;
    public Tweener tw;
    public Tweener tw2;

    public void OnStart() {
        if (waring_Sprite == null) {
            waring_Sprite = GetComponent<SpriteRenderer>();
        }
        FlickerSprite();
        OnInitFlickerTwo();
        SetHIdePause();
    }

    /// <summary>
    /// 闪烁
    /// </summary>
    public void FlickerSprite() {
        // Fades between the current alpha and 0.05, 0.8 s each way, forever. Autokill is off so
        // Restart can reuse the tween.
        tw = waring_Sprite.DOFade(0.05f, 0.8f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
        tw.SetAutoKill(false);

    }

    public void SetDisPlayPlay() {
        waring_Sprite.gameObject.SetActive(true);
        tw.Restart(true, -1);
        VideoMgr.Instance.au_Dic["警报"].loop = true;
    }

    public void SetHIdePause() {
        waring_Sprite.gameObject.SetActive(false);
        tw.Pause();
        // Turns looping off rather than stopping the clip, so a playing alarm finishes its current
        // pass.
        VideoMgr.Instance.au_Dic["警报"].loop = false;
    }

    private void OnInitFlickerTwo()
    {
        // Three yoyo passes of 0.5 s take 1.5 s and end on the faded value before the sprite is
        // hidden.
        tw2 = waring_Sprite.DOFade(0.2f, 0.5f).SetLoops(3, LoopType.Yoyo).SetEase(Ease.InOutSine).OnComplete(()=> {
            waring_Sprite.gameObject.SetActive(false);
            Debug.Log("隐藏");
        });
        tw2.SetAutoKill(false);
        tw2.Pause();
    }

    public void FlickerTwo()
    {
        waring_Sprite.gameObject.SetActive(true);
        tw2.Restart(true, -1);
    }
}
