/*
 * Fills a ten-slot array with nulls and points slots 1, 2, 3, 6 and 9 at its own GameObject. It
 * then logs each index still null (0, 4, 5, 7 and 8) before clearing slot 9.
 */
using UnityEngine;

/// <summary>
/// array check
/// </summary>
public class ArrayforNull : MonoBehaviour
{
    public GameObject[] objArray;
    public GameObject cube;

    void Start()
    {
        objArray = new GameObject[10];
        //初始化清除每个Element =null
        for (int i = 0; i < objArray.Length; i++)
        {
            objArray[i] = null;
        }

        objArray[3] = this.gameObject;
        objArray[1] = this.gameObject;
        objArray[2] = this.gameObject;
        objArray[6] = this.gameObject;
        objArray[9] = this.gameObject;

        for (int i = 0; i < objArray.Length; i++)
        {
            if (objArray[i] == null)//也能像个for 去查看哪个element 是null
            {
                Debug.Log("NUll     " + i);
            }
        }
        objArray[9] = null ;
    }
}
