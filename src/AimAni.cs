/*
 * Sets this marker 0.3 units above target once OnStart is called.
 */
using UnityEngine;

/// <summary>
/// 导弹的瞄准标记，放在目标砖块的上方
/// </summary>
public class AimAni : MonoBehaviour
{
    public Transform target;

    public void OnStart()
    {
        transform.position = target.position + new Vector3(0, 0.3f, 0);
    }
}
