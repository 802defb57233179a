using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Shows a stored prop count, read with "prop" and tastId. OnStart reads it and subscribes to
/// propEvent to re-read it on change; OnDestroy unsubscribes.
/// </summary>
public class HavedPropItem :MonoBehaviour
{ 
    public Text propCount;
    public int tastId;
    public void OnStart()
    {
        propCount.text = PlayerPrefsMgr.Instance.GetHasKeyValue("prop", tastId.ToString()).ToString();
        LoadUIData.Instance.propEvent += OnEvent;
    }
    public void OnDestroy()
    {
        LoadUIData.Instance.propEvent -= OnEvent;
    }
    public void OnEvent()
    {
        propCount.text = PlayerPrefsMgr.Instance.GetHasKeyValue("prop", tastId.ToString()).ToString();
    }
}
