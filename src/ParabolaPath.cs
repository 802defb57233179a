/*
 * Gives positions on a ballistic arc as a function of elapsed time. The constructor derives the
 * launch speed and the total flight time, and GetPosition evaluates the arc at any t.
 */
using UnityEngine;

/// <summary>
/// 抛物线路径：从起点抛向终点，最高点比两端中较高的一端高出height，受gravity重力
/// </summary>
public class ParabolaPath
{
    /// <summary>
    /// 为true时：时间小于0停在起点，超过飞行时间停在终点
    /// </summary>
    public bool isClampStartEnd;
    /// <summary>
    /// 当前飞行的时间
    /// </summary>
    public float time;

    private Vector3 m_start;
    private Vector3 m_end;
    private float m_gravity;      //重力大小
    private float m_upSpeed;      //起点向上的速度
    private float m_totalTime;    //飞行总时间

    public ParabolaPath(Vector3 start, Vector3 end, float height, float gravity)
    {
        m_start = start;
        m_end = end;
        m_gravity = Mathf.Abs(gravity);
        float top = Mathf.Max(start.y, end.y) + height;
        // Rising to top needs v = sqrt(2·g·Δh). For example, start.y 0, end.y 1, height 1 and
        // gravity 10 give top 2, v = sqrt(40) ≈ 6.32, and a total time of 0.632 + sqrt(0.2) ≈
        // 1.08.
        m_upSpeed = Mathf.Sqrt(2 * m_gravity * (top - start.y));
        //上升时间 + 下落时间
        m_totalTime = m_upSpeed / m_gravity + Mathf.Sqrt(2 * (top - end.y) / m_gravity);
    }

    /// <summary>
    /// 当前时间的位置
    /// </summary>
    public Vector3 position
    {
        get { return GetPosition(time); }
    }

    public Vector3 GetPosition(float t)
    {
        if (isClampStartEnd)
        {
            if (t <= 0) return m_start;
            // Without clamping, a t past the flight time keeps following the curve beyond the end
            // point, and a negative t runs back before the start.
            if (t >= m_totalTime) return m_end;
        }
        //水平方向匀速，竖直方向上抛
        Vector3 pos = m_start + (m_end - m_start) * (t / m_totalTime);
        pos.y = m_start.y + m_upSpeed * t - 0.5f * m_gravity * t * t;
        return pos;
    }
}
