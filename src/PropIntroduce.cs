using UnityEngine;

/// <summary>
/// Describes one prop for display: task id, icon key, name and introduction text. Unlike the other
/// records here, it is not marked Serializable.
/// </summary>
public class PropIntroduce
{
    /// <summary>
    /// taskId
    /// </summary>
    public string m_tastId;
    /// <summary>
    /// icon
    /// </summary>
    public string m_id_Icon;
    /// <summary>
    /// 道具名称
    /// </summary>
    public string m_name;
    /// <summary>
    /// 道具介绍
    /// </summary>
    public string m_introduce;
    public PropIntroduce() { }

    public PropIntroduce(string tastId, string id_Icon, string name , string introduce)
    {

        m_tastId =  tastId;
        m_id_Icon= id_Icon;
        m_name= name;
        m_introduce = introduce;

    }

}
