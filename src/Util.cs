/*
 * Static helpers for showing and hiding objects, building resource paths, mapping a hit-point
 * value to a colour from a list of ranges, and reading whether the pointer is over UI in the
 * current frame. Nothing holds state; each member reads Unity's input and event system when
 * called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Util {
    public static void SetGameObjectHide(GameObject go) {
        // Checks activeInHierarchy rather than activeSelf, so an object under an inactive parent
        // is left as it is even if its own flag is on.
        if (go.activeInHierarchy)
            go.SetActive(false);
    }
    public static void SetGameObjectDisplay(GameObject go) {
        // An object under an inactive parent is switched on every time, but it stays hidden until
        // the parent is active.
        if (!go.activeInHierarchy)
            go.SetActive(true);
    }
    public static void SetGameObjectState(GameObject go,bool state) {
        go.SetActive(state);
    }
    public static string GetExcelPath(string excelName) {
        // Example: Level1 becomes Excels/Level1.
        return "Excels/" + excelName;
    }
    public static bool IsTouchUI {
        get {
            if (Input.GetMouseButtonDown(0)||(Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Began)) {
                if (EventSystem.current.IsPointerOverGameObject()) {
                    return false;
                }
                else {
                    Debug.Log("UI");
                    return true;
                }
            }
            return false;
        }
    }

    public static Color ReturnColor(ColorType colorType) {
        return new Color(colorType.r, colorType.g, colorType.b, colorType.a);
    }

    public static ColorType ReturnType(List<ColorType> type,int hp) {
        ColorType c = null;
        // Scans the whole list, so when ranges overlap the last matching entry wins. Both bounds
        // are inclusive, and null is returned when nothing matches.
        for (int i = 0; i < type.Count; i++) {
            if (hp >= type[i].min && hp <= type[i].max) {
                c = type[i];
            }
        }

        return c;
    }

    public static Color ReturnColor(List<ColorType> type,int hp) {
        return ReturnColor(ReturnType(type, hp));
    }

    public static bool IsMousePointUI {
        get {
            // True only on the frame the left button is released over a UI object. IsMouseUI below
            // is true on every frame the button is held there.
            if (Input.GetMouseButtonUp(0) && EventSystem.current.IsPointerOverGameObject()) {
                return true;
            }
            else {
                return false;
            }
        }  
    }

    public static bool IsMouseUI {
        get {
            if (Input.GetMouseButton(0) && EventSystem.current.IsPointerOverGameObject()) {
                return true;
            }
            else {
                return false;
            }
        }
    }

}
