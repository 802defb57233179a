/*
 * Holds an inspector-assigned array of UIPanel components.
 */
using DG.Tweening;
using UnityEngine;

public class UIBase : MonoBehaviour {
    public UIPanel[] uiPanelArray;
}
