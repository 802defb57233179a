/*
 * Paired scale constants for small, middle and big sizes, each giving a ball scale and a matching
 * trail value.
 */
using UnityEngine;

public class UtilConst
{
    public const float littileScaleBall = 0.45f;
    public const float littleScaleTrail = 0.08f;

    public const float middleScaleBall = 0.5f;
    public const float middleScaleTrail = 0.1f;

    public const float bigScaleBall = 0.55f;
    public const float bigScaleTrail = 0.11f;
}
