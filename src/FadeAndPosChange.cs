/*
 * Shows the bg image, slides it to a local Y and hides it when the slide ends; the tween is built
 * once in Start, kept paused and replayed on each ListenerAddEndLess call.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FadeAndPosChange : MonoBehaviour
{
    public Image bg;

    private Tweener twbg;
    public float duration;
    public Ease ease;
    public float offsetY;

    // Start is called before the first frame update
    void Start()
    {
        twbg = bg.GetComponent<RectTransform>()
            .DOLocalMoveY(offsetY, duration)
            .SetEase(ease).SetAutoKill(false)
            .OnComplete(() => OnComplete())
            .SetUpdate(true);

        // SetAutoKill(false) keeps the tween alive so Restart can replay it, which means
        // ListenerAddEndLess must only be called after Start.
        twbg.Pause();

        bg.gameObject.SetActive(false);
    }

    public void ListenerAddEndLess()
    {
        bg.gameObject.SetActive(true);
        twbg.Restart(true, -1);
    }

    private void OnComplete()
    {
        bg.gameObject.SetActive(false);
    }
}
