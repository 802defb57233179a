/*
 * Builds a map from integer ids to model prefabs loaded from Resources. OnStart loads every
 * GameObject under UtilPath.MODELSPATH and keys each one by the number before the first underscore
 * in its name.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModelCon : MonoBehaviour {
    public Dictionary<int, GameObject> model_Dic = new Dictionary<int, GameObject>();
    public void OnStart() {
        LoadResourceModel();
    }
    bool ExistKey(int key) {
        return model_Dic.ContainsKey(key);
    }
    /// <summary>
    /// The first prefab registered for a key is kept, and later ones with the same key are ignored.
    /// </summary>
    public void AddModelDic(int key, GameObject go) {
        if (!ExistKey(key))
        {
            model_Dic[key] = go;
        }
    }
    public void RemoveModelDic(int key) {
        if (model_Dic.ContainsKey(key)) {
            model_Dic.Remove(key);
        }
    }
    public void Clear() {
        if (model_Dic.Count > 0) {
            model_Dic.Clear();
        }
    }
    void LoadResourceModel() {
        GameObject[] temp = Resources.LoadAll<GameObject>(UtilPath.MODELSPATH);
        for (int i = 0; i < temp.Length; i++)
        {
            string[] data = temp[i].name.Split('_');
            // A name whose leading part is not an integer makes int.Parse throw; the message is
            // logged and that prefab is skipped.
            try
            {
                AddModelDic(int.Parse(data[0]), temp[i]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
            }
        }
        Debug.Log("模型数量\t" + model_Dic.Count);
    }
}
