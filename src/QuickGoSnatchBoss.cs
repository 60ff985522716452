/*
 * A main-screen shortcut that UpdatePanel shows with a boss name; the go button hides it and
 * switches to the snatch boss UI, and the close button only hides it.
 */
using UnityEngine;

/// <summary>
/// 主界面的夺宝boss快捷入口：有存活的夺宝boss时显示该boss，点击打开夺宝boss界面
/// </summary>
public class QuickGoSnatchBoss : MonoBehaviour
{
    public UIButton goBtn;
    public UILabel bossNameLab;
    public UIButton closeBtn;

    void Awake()
    {
        if (goBtn != null)
        {
            UIEventListener.Get(goBtn.gameObject).onClick = (GameObject go) =>
            {
                gameObject.SetActive(false);
                GameCenter.uIMng.SwitchToUI(GUIType.SNATCH_BOSS);
            };
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject go) => { gameObject.SetActive(false); };
        }
    }

    /// <summary>
    /// 显示存活的夺宝boss
    /// </summary>
    public void UpdatePanel(int _bossID)
    {
        gameObject.SetActive(true);
        if (bossNameLab != null)
        {
            MonsterRef monster = ConfigMng.Instance.GetMonsterRef(_bossID);
            // A missing monster config leaves the name empty while the entry is still shown.
            bossNameLab.text = monster != null ? monster.name : string.Empty;
        }
    }
}
