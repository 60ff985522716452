/*
 * Animates the slider on the same object: SetSliderValue stores a clamped target and either sets
 * it at once or arms a move, and Update then steps the slider toward that target each frame until
 * MoveTime has passed.
 */
using UnityEngine;

/// <summary>
/// Moves the slider of its object to a new value over MoveTime seconds instead of at once.
/// </summary>
public class UISliderChange : MonoBehaviour
{
    public float MoveTime = 0.2f;

    private UISlider slider;
    private float fromValue;
    private float toValue;
    private float elapsed;
    private bool moving = false;

    public void SetSliderValue(float value, bool immediately)
    {
        if (slider == null)
        {
            // The slider is looked up on the first call; if the object has none, the call does
            // nothing.
            slider = GetComponent<UISlider>();
            if (slider == null)
            {
                return;
            }
        }
        toValue = Mathf.Clamp01(value);
        if (immediately)
        {
            moving = false;
            slider.value = toValue;
            return;
        }
        // A new target during a move starts from the value now shown, so the slider does not jump.
        fromValue = slider.value;
        elapsed = 0f;
        moving = true;
    }

    private void Update()
    {
        if (!moving)
        {
            return;
        }
        elapsed += Time.deltaTime;
        // With MoveTime 0.2 and 0.1 s elapsed, rate is 0.5 (halfway); a MoveTime of 0 or less
        // finishes on the first frame.
        float rate = MoveTime > 0f ? Mathf.Clamp01(elapsed / MoveTime) : 1f;
        slider.value = Mathf.Lerp(fromValue, toValue, rate);
        if (rate >= 1f)
        {
            moving = false;
        }
    }
}
