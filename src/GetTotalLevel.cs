/*
 * Keeps one persistent instance of this component, reachable through the static Instance, holding
 * the maxLevel limit that WonPanel.NextLevel reads.
 */
using UnityEngine;

public class GetTotalLevel : MonoBehaviour
{
    private static GetTotalLevel instance;
    public static GetTotalLevel Instance
    {
        get
        {
            return instance;
        }
    }

    [Space(10)]
    [Header("最大管卡数量")]
    public int maxLevel=300;
    
    [HideInInspector]
    public int totalLevel;
    /// <summary>
    /// The first instance keeps itself across scene loads, and any later copy destroys its own
    /// object.
    /// </summary>
    public void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
