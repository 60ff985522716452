// Stand-in for NGUI: UIPlayTween, which plays the tweens of its object, each from the start of the
// direction asked.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
    public void Play(bool forward)
    {
        foreach (UITweener tween in GetComponents<UITweener>())
        {
            tween.Play(forward);
            tween.ResetToBeginning();
        }
    }
}
