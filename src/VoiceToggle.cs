/*
 * Pairs a UIToggle with a chat type and, when its button is clicked, passes both to
 * OnSelectToggle; with no handler assigned, the click does nothing.
 */
using UnityEngine;

public class VoiceToggle : MonoBehaviour
{

    public ChatInfo.Type type;
    public UIToggle toggle;
    public System.Action<UIToggle,ChatInfo.Type> OnSelectToggle;
    public UIButton button;
    private void Awake()
    {
        if (button != null)
        {
            UIEventListener.Get(button.gameObject).onClick = Select;
        }
    }

    private void Select(GameObject _obj)
    {
        if (OnSelectToggle != null)
        {
            OnSelectToggle(toggle,type);
        }
    }

}
