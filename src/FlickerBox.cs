/*
 * Flashes a box grey briefly. Whenever ischange is cleared, the next Update starts a coroutine
 * that paints the material grey and then restores the remembered original color after a near-zero
 * wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class FlickerBox : MonoBehaviour
{
    [SerializeField]
    public Color colorOri;        // 闪烁前的颜色
    [SerializeField]
    private Color colorReplace = Color.grey;    // 闪烁时的颜色
    [SerializeField]
    public Material mat_ColorChange;            // 变色材质
    [SerializeField]
    public bool ischange = true;

    void Start()
    {
        OnStart();
    }


    void Update()
    {
        if(!ischange)
        {
            // The coroutine sets ischange back to true before its first yield, so a single clear
            // starts only one flash.
            StartCoroutine(RecoverOriColor());
        }
    }

    public void OnStart()
    {
        mat_ColorChange = this.gameObject.GetComponent<Renderer>().material;
        GetOriColor();
    }


    private void GetOriColor()
    {
        // A box still grey from the last flash keeps the color taken before it.
        if (mat_ColorChange.color != colorReplace)
        {
            colorOri = mat_ColorChange.color;
        }
    }

    public IEnumerator RecoverOriColor()
    {
        ischange = true;
        OnStart();
        mat_ColorChange.color = colorReplace;
        // A wait this short resumes on a later frame, so the grey shows for about one frame.
        yield return new WaitForSeconds(0.00001f);
        mat_ColorChange.color = colorOri;
    }
}
