/*
 * Shows the legendary exp held by the manager. On enable it subscribes Refresh to the exp-change
 * event, asks the server for the data and draws whatever is cached; on disable it unsubscribes.
 */
using UnityEngine;

/// <summary>
/// 传说经验兑换面板：打开时请求并显示当前传说经验
/// </summary>
public class LegendaryExpChangeUI : MonoBehaviour
{
    public UIButton closeBtn;
    public UILabel expLab;

    private void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject a) => { gameObject.SetActive(false); };
        }
    }

    private void OnEnable()
    {
        GameCenter.legendaryLevelMng.OnGetLegendaryExpChangeEvent += Refresh;
        GameCenter.legendaryLevelMng.C2S_AskExChangeExpData();
        // Draws the cached value at once, so an earlier answer shows until the new one arrives;
        // with nothing cached the label keeps its text.
        Refresh();
    }

    private void OnDisable()
    {
        GameCenter.legendaryLevelMng.OnGetLegendaryExpChangeEvent -= Refresh;
    }

    private void Refresh()
    {
        pt_legendary_level_exp_info_f06a data = GameCenter.legendaryLevelMng.curLegendaryExpChangeData;
        if (expLab != null && data != null)
        {
            expLab.text = data.exp.ToString();
        }
    }
}
