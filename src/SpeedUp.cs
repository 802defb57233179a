/*
 * Holds DOTween animations that are built paused and replayed later: OnInitAni must run before
 * OnPlayAni, which shows the image and restarts the fade.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SpeedUp : MonoBehaviour
{
    public Image speed_Image;
    private Tweener tw;
    private Tweener tweener;

    public void OnPlayAni(Image speed_Image)
    {
        speed_Image.gameObject.SetActive(true);
        tw.Restart(true,-1);
    }

    public void OnInitAni(Image speed_Image)
    {
        // Four yoyo loops of 0.5 s take 2 s and end at the starting alpha, after which the image
        // is hidden.
        tw = speed_Image.DOFade(0.6f, 0.5f).SetLoops(4, LoopType.Yoyo)
            .OnComplete(() => { speed_Image.gameObject.SetActive(false); })
            .SetUpdate(true)
            .SetAutoKill(false)
            .Pause();
    }

    /// <summary>
    /// 水滴的缩放
    /// </summary>
    public void MyShake(Transform tf)
    {
        if (tf != null)
        {
            tweener = tf.DOShakeScale(1.3f, 0.3f, 10, 90, true).SetAutoKill(false).Pause();
        }
    }
}
