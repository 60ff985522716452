/*
 * Tip panel holding an achievement label that hides itself by deactivating its own GameObject when
 * the assigned click object is pressed.
 */
using UnityEngine;

public class AchieveShowTipOpc : MonoBehaviour
{
    public UILabel achieve;

    public GameObject onclick;

    void Awake()
    {
        if (onclick != null)
        {
            // The onClick delegate is assigned rather than added, so it replaces any click handler
            // already set on that object.
            UIEventListener.Get(onclick.gameObject).onClick = Hide;
        }
    }
    public void ShowAchieveShow(PlayerBaseInfo info)
    {
        if (achieve != null)
        {

        }
    }

    void OnDisable()
    {

    }
    void Hide(GameObject _obj)
    {
        gameObject.SetActive(false);
    }
    void Refresh()
    {

    }
}
