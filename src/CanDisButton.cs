using UnityEngine;

/// <summary>
/// A function button that can be locked: while the function is not open it is shown grey with its
/// lock and the text telling when it opens. It can also show a red point.
/// </summary>
public class CanDisButton : MonoBehaviour
{
    public UISpriteEx background;
    public GameObject lockGo;
    public UILabel labOpenCondition;
    public GameObject redTipGo;

    public void SetOpenState(bool isOpen, string lockText = "")
    {
        if (background != null)
        {
            background.IsGray = isOpen ? UISpriteEx.ColorGray.normal : UISpriteEx.ColorGray.Gray;
        }
        if (lockGo != null)
        {
            lockGo.SetActive(!isOpen);
        }
        if (labOpenCondition != null)
        {
            labOpenCondition.text = isOpen ? string.Empty : lockText;
        }
    }

    public void SetRedPoint(bool isShow)
    {
        if (redTipGo != null)
        {
            redTipGo.SetActive(isShow);
        }
    }
}
