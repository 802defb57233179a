/*
 * Shows one prop's icon, name and description from its PropIntroduce data; the icon id must be a
 * key in MainGameLoadData's sprite dictionary.
 */
using UnityEngine;
using UnityEngine.UI;

public class propIntroduceItem : MonoBehaviour
{
    public PropIntroduce propIntroduce;
 

    public Image itemImg;
    public Text txt_name;
    public Text txt_introduce;

    public void OnStart()
    {
        itemImg.sprite = MainGameLoadData.Instance.dic_Image[propIntroduce.m_id_Icon];
        txt_name.text = propIntroduce.m_name;
        txt_introduce.text = propIntroduce.m_introduce;
    }

}
