/*
 * Generic pool keyed by TKey. CreateObject hands out an inactive object from that key's list or
 * instantiates the prefab, and the MyDestory overloads only deactivate objects so later calls can
 * reuse them. Entries leave a list only once they have been destroyed, so each list grows to the
 * largest number of objects active at the same time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池：按key存放生成过的物体，隐藏的物体可以再次取出使用
/// </summary>
public class ObjectPool<T, TKey> : MonoSingleton<T> where T : ObjectPool<T, TKey>
{
    private Dictionary<TKey, List<GameObject>> dic_Pool = new Dictionary<TKey, List<GameObject>>();

    /// <summary>
    /// 取出一个物体：有隐藏的就复用，没有就克隆一个，放到指定位置并显示
    /// </summary>
    public GameObject CreateObject(TKey key, GameObject prefab, Vector3 pos, Quaternion rot)
    {
        if (!dic_Pool.ContainsKey(key))
        {
            dic_Pool.Add(key, new List<GameObject>());
        }
        List<GameObject> list = dic_Pool[key];
        //切换场景后被销毁的物体移除
        list.RemoveAll(go => go == null);
        // Reuse is chosen by activeSelf alone, so an object deactivated by other code is handed
        // out too. The prefab argument is ignored when reusing, so each key should always be used
        // with one prefab.
        GameObject obj = list.Find(go => !go.activeSelf);
        if (obj != null)
        {
            obj.transform.position = pos;
            obj.transform.rotation = rot;
            obj.SetActive(true);
        }
        else
        {
            obj = Instantiate(prefab, pos, rot);
            list.Add(obj);
        }
        return obj;
    }

    /// <summary>
    /// 回收：隐藏物体
    /// </summary>
    public void MyDestory(GameObject go)
    {
        // The object stays in its list, so the next CreateObject for its key can return it.
        go.SetActive(false);
    }

    /// <summary>
    /// 延迟回收
    /// </summary>
    public void MyDestory(GameObject go, float delay)
    {
        StartCoroutine(DelayDestory(go, delay, null));
    }

    protected IEnumerator DelayDestory(GameObject go, float delay, System.Action onRecycle)
    {
        yield return new WaitForSeconds(delay);
        // The object may have been destroyed during the wait, so it is hidden only if it still
        // exists; onRecycle runs in both cases.
        if (go != null)
        {
            go.SetActive(false);
        }
        if (onRecycle != null)
        {
            onRecycle();
        }
    }
}
