/*
 * At Start, creates totalLevel level buttons under rectParent, numbered 1 to totalLevel. Each
 * button's name and level are set before its OnStart runs. A totalLevel of 0 or less creates no
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour
{
    public int totalLevel;                      //关卡的个数
    public BtnEvent level_Btn;
    public RectTransform rectParent;

    
  
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 1; i <= totalLevel; i++)
        {
            BtnEvent go = Instantiate(level_Btn, rectParent);
            go.name = i.ToString();
            go.level = i;
            go.OnStart();
        }
    }
}
