/*
 * Moves a UI Slider's value up or down by one, and the Slider keeps it within its range.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeSlider : MonoBehaviour
{
    public Slider slider;
    public void increaseSlider()
    {
        slider.value = slider.value + 1f;
    }

    public void decreaseSlider()
    {
        slider.value = slider.value - 1f;
    }
}
