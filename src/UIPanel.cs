/*
 * Base class for panels: UIMgr keys each panel by uiTpye and calls its empty virtual hooks.
 */
using UnityEngine;

public class UIPanel : MonoBehaviour
{

    public UIPanelType uiTpye;

    public virtual void OnInit()
    { }

    public virtual void OnStart()
    { }

    public virtual void OnUpdate()
    { }

    public virtual void OnFixedUpdate()
    { }

    public virtual void OnClose()
    { }
}
