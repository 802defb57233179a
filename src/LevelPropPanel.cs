/*
 * Builds one LevelPropItem per data row of the level-prop table, skipping rows 0–2, and parents
 * each one under the scroll view.
 */
using UnityEngine;

public class LevelPropPanel : UIPanel
{
    public LevelPropItem levelPropItem;
    public RectTransform scrollViewParent;
    public override void OnStart()
    {
        LoadData();
    }

    private void LoadData()
    {
        string[,] array = MainGameLoadData.Instance.levelPropArray;
        int row = array.GetLength(0);
        string taskid, id_Icon, name;
        int effect=0;
        for (int i = 3; i < row; i++)
        {
            taskid = array[i, 0];           
            id_Icon = array[i, 1];
            name = array[i, 2];
            // The effect and price columns go through Convert.ToInt32, which throws on text that
            // isn't an integer.
            effect = System.Convert.ToInt32(array[i, 3]);
            int price = System.Convert.ToInt32(array[i, 4]);          
            LevelProp levelprop = new LevelProp(taskid, id_Icon, name, effect, price);
            LevelPropItem item = Object.Instantiate<LevelPropItem>(levelPropItem, scrollViewParent);
            // The data must be assigned before OnStart, which reads it.
            item.levelProp= levelprop;
            item.OnStart();
        }
    }
}
