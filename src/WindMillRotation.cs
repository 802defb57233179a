/*
 * Spins its transform in one of two ways chosen by rotateType: fanBan starts an endless DOTween
 * rotation about local Y once, rotateFire turns it about local Z every frame, and none does
 * nothing.
 */
using UnityEngine;
using DG.Tweening;
public class WindMillRotation : MonoBehaviour
{
    public enum RotateType
    {
        none,
        fanBan,
        rotateFire
    }
    public Ease ease = Ease.Linear;
    public float angle = 180;

    public RotateType rotateType = RotateType.fanBan;
    void Start()
    {
        switch (rotateType)
        {
            case RotateType.fanBan:
                RotateMill(angle);
                break;
            case RotateType.rotateFire:
                RotateFire();
                break;
        }
    }

    private void RotateMill(float angle)
    {
        // Incremental loops add angle each second, so 180 gives half a turn per second without
        // stopping.
        transform.DOLocalRotate(new Vector3(0, angle, 0), 1.0f).SetLoops(-1, LoopType.Incremental).SetEase(ease).SetUpdate(true);
    }
    // Update is called once per frame
    void Update()
    {
        switch (rotateType)
        {
            case RotateType.rotateFire:
                RotateFire();
                break;
        }
    }
    private void RotateFire()
    {
        // Turns 80 degrees per second around the negative local Z axis.
        transform.Rotate(-Vector3.forward * Time.deltaTime * 80, Space.Self);
    }
}
