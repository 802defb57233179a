/*
 * Loads the Menu scene when the assigned button is clicked; the click listener is attached once,
 * in Start.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class CarNetPanel : MonoBehaviour
{
    public Button mbtnCarNet;
    void Start()
    {
        mbtnCarNet.onClick.AddListener(AddListenerCarNet);
    }
    /// <summary>
    /// 按钮事件
    /// </summary>
    private void AddListenerCarNet()
    {
        SceneManager.LoadScene("Menu");
    }
}
