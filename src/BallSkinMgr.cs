/*
 * Loads every sprite in the BallSkin resources folder when OnAwake runs and indexes it by its skin
 * id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 小球皮肤：加载所有小球皮肤图片，按皮肤id（图片名"_"前的部分）存入字典
/// </summary>
public class BallSkinMgr
{
    public Dictionary<string, Sprite> dic_ballSkin = new Dictionary<string, Sprite>();

    public void OnAwake()
    {
        Sprite[] sprites = Resources.LoadAll<Sprite>("BallSkin");
        for (int i = 0; i < sprites.Length; i++)
        {
            string key = sprites[i].name.Split('_')[0];
            // Duplicate ids keep the first sprite loaded, and a name with no '_' becomes its own
            // key.
            if (!dic_ballSkin.ContainsKey(key))
            {
                dic_ballSkin.Add(key, sprites[i]);
            }
        }
    }
}
