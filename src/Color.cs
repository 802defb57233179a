/*
 * Serializable data holders: each ColorType pairs an int min/max range with RGBA floats, and
 * ColorList gathers them in a list.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class ColorType
{
    public int min;
    public int max;
    public float r;
    public float g;
    public float b;
    public float a;
}

[System.Serializable]
public class ColorList {
    public List<ColorType> colorType = new List<ColorType>();
}
