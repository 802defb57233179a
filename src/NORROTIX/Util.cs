/*
 * Parses a JSON callback string into a string-keyed dictionary and logs the input and the result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace NORROTIX
{
    public class Util
    {
        public static Dictionary<string, System.Object> DataParse(string data)
        {
            Debug.Log("get callback data: " + data);

            // The as cast yields null instead of throwing when the parsed value isn't a
            // dictionary.
            Dictionary<string, System.Object> dic = DCGJSON.Json.Deserialize(data) as Dictionary<string, System.Object>;
            Debug.Log("解析的dic为:" + dic);

            return dic;

        }
    }
}
