/*
 * A panel that only hides its own GameObject when the close button, if assigned, is clicked.
 */
using UnityEngine;

/// <summary>
/// 传说等级的宝箱面板，点关闭按钮隐藏
/// </summary>
public class LegendaryLevelLockyPanel : MonoBehaviour
{
    public UIButton closeBtn;

    private void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject a) => { gameObject.SetActive(false); };
        }
    }
}
