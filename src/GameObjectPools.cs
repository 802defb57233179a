/*
 * Keyed pool for the game scene that also runs delayed work: it recycles effects while lowering
 * GameManager's effect counters, fires a delayed bomb hit on one grid cell, and runs a next-frame
 * win check. Every helper is a coroutine on this singleton, so it must stay alive for the delayed
 * step to happen.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 游戏场景的对象池（小球、特效），并处理圆形炸弹的爆炸和胜利判断
/// </summary>
public class GameObjectPools : ObjectPool<GameObjectPools, string>
{
    /// <summary>
    /// 回收碰撞特效，特效数量减少
    /// </summary>
    public void MyDestoryLittleEffect(GameObject go, float delay)
    {
        // The counter drops when the wait ends, even if the effect was destroyed in the meantime.
        StartCoroutine(DelayDestory(go, delay, () => GameManager.Instance.littlePZEffectCount--));
    }

    /// <summary>
    /// 回收闪电特效，特效数量减少count
    /// </summary>
    public void MyDestoryFlashEffect(GameObject go, float delay, int count)
    {
        StartCoroutine(DelayDestory(go, delay, () => GameManager.Instance.flashEffectCount -= count));
    }

    /// <summary>
    /// 圆形炸弹：延迟delay后炸掉(row,col)周围的八个格子
    /// </summary>
    public void Callback(int row, int col, int rows, int cols, float delay)
    {
        StartCoroutine(DelayBomb(row, col, delay));
    }

    IEnumerator DelayBomb(int row, int col, float delay)
    {
        yield return new WaitForSeconds(delay);
        // After the delay, the object at all_Item[row, col] must still exist and carry an Item, or
        // this line throws.
        InitBall.instance.all_Item[row, col].GetComponent<Item>().JudgeCanHide(row, col);
    }

    /// <summary>
    /// 每消除一个砖块后判断：所有砖块都消除了就胜利
    /// </summary>
    public void StartcoroutineJudgeGameWon()
    {
        StartCoroutine(JudgeGameWon());
    }

    IEnumerator JudgeGameWon()
    {
        // Waiting one frame lets the brick just cleared leave box_List before the count is read.
        // This check only ever sets gameWon to true, never back to false.
        yield return null;
        if (InitBall.box_List.Count <= 0)
        {
            GameManager.Instance.gameWon = true;
        }
    }
}
