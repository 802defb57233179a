/*
 * Loads every prefab under Resources/Effect into dic_Effect, keyed by prefab name, and exposes the
 * component through the static Instance set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
//用于初始化和管理特效
public class InitEffect : MonoBehaviour 
{    
    public Dictionary<string, GameObject> dic_Effect = new Dictionary<string, GameObject>();
    //单例
    static InitEffect instance;
    public static InitEffect Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        GameObject[] tempEffect_Go = Resources.LoadAll<GameObject>("Effect/");
        for (int i = 0; i < tempEffect_Go.Length; i++)
        {
            // When names repeat, the first prefab loaded is kept.
            if (!dic_Effect.ContainsKey(tempEffect_Go[i].name))
            {
                dic_Effect.Add(tempEffect_Go[i].name, tempEffect_Go[i]);
            }
        }
        Debug.LogFormat("特效个数 {0}", dic_Effect.Count);
    }
}
