/*
 * Loops a DOTween scale on target between its current scale and scale, yoyo, forever, on unscaled
 * time.
 */
using UnityEngine;
using DG.Tweening;

public class ScaleBtnAni : MonoBehaviour
{
    public RectTransform target;
    public Vector3 scale;
    public Ease ease;
    public float duration;

    void Start()
    {
        target.DOScale(scale, duration)
            .SetEase(ease)
            .SetUpdate(true)
            .SetAutoKill(false)
            .SetLoops(-1, LoopType.Yoyo);         
    }
}
