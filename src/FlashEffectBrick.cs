/*
 * Scrolls this renderer's main texture sideways at 0.1 per second, wrapping the offset back to 0
 * at 1 so the flash repeats.
 */
using DG.Tweening;
using UnityEngine;

public class FlashEffectBrick : MonoBehaviour
{
    private float scrollSpeed = 0.1f;       // 闪光速度

    // 粒子材质
    private Material mat;
    // 设置偏移量
    private float offset = 0;
    void Start()
    {
        mat = this.GetComponent<Renderer>().material;
    }

    void Update()
    {
        offset += Time.deltaTime * scrollSpeed;
        if (offset >= 1)
            offset = 0;
        mat.mainTextureOffset = new Vector2(offset, 0);
    }
}
