using UnityEngine;
using DG.Tweening;

public class AimPropMissile : MonoBehaviour
{
    public Vector3 scale;
    public float duration;
    public Ease ease;
    public float oriscale;

    private void OnEnable()
    {
        // Resets to the base scale before tweening, so each enable starts the pulse from the same
        // size.
        gameObject.transform.localScale = new Vector3(oriscale, oriscale, oriscale);
        // Infinite yoyo loops grow to scale and back for as long as the object stays active; the
        // pulse of an earlier enable is killed first.
        gameObject.transform.DOKill();
        gameObject.transform.DOScale(scale, duration).SetEase(ease).SetLoops(-1,LoopType.Yoyo).SetAutoKill(true).Restart();
    }
}
