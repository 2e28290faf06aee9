using UnityEngine;

/// <summary>
/// Fades a GameObject's CanvasGroup alpha to 1 (In) or 0 (Out) over the given seconds, frame by frame.
/// </summary>
public static class Fade
{
    public static void In(GameObject target, float seconds)
    {
        To(target, 1f, seconds);
    }

    public static void Out(GameObject target, float seconds)
    {
        To(target, 0f, seconds);
    }

    static void To(GameObject target, float alpha, float seconds)
    {
        Fader fader = target.GetComponent<Fader>();
        if (!fader)
        {
            fader = target.AddComponent<Fader>();
        }
        fader.targetAlpha = alpha;
        fader.alphaPerSecond = 1f / seconds;
    }
}

public class Fader : MonoBehaviour
{
    public float targetAlpha;
    public float alphaPerSecond = 1f;

    void Update()
    {
        CanvasGroup group = GetComponent<CanvasGroup>();
        group.alpha = Mathf.MoveTowards(group.alpha, targetAlpha, alphaPerSecond * Time.deltaTime);
    }
}
