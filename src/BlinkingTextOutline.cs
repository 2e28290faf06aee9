/*
 * Toggles a UI Outline's effect color between color1 and color2 each time a countdown of
 * blinkingInterval seconds runs out, with timerTreshold keeping the starting interval so the
 * countdown can refill.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlinkingTextOutline : MonoBehaviour
{
    private float timerTreshold;
    public float blinkingInterval = 3f;
    public Color color1;
    public Color color2;
    public Outline outlineText;
    private void Start()
    {
        timerTreshold = blinkingInterval;
    }
    void LateUpdate()
    {
        if(blinkingInterval > 0)
        {
            blinkingInterval -= Time.deltaTime;
            return;
        }
        print("done Change");
        if(outlineText.effectColor == color1)
        {
            outlineText.effectColor = color2;
        } else
        {
            // Any color other than color1 switches to color1, so an outline starting in a third
            // color joins the cycle.
            outlineText.effectColor = color1;
        }
        blinkingInterval = timerTreshold;
    }
}
