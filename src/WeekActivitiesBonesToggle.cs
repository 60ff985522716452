/*
 * A tab button for one weekly activity in WeekActivitiesWnd. Refresh takes an activity_list entry,
 * shows its name in bold and its icon, and stores its id as an OpenChildType. The red tip follows
 * the main player's red-point tag for that activity type. It is rechecked whenever
 * UpdateRedPointFun fires while the object is enabled, and CreateNew clones this object under a
 * parent as a new tab.
 */
using UnityEngine;
using st.net.NetBase;

public class WeekActivitiesBonesToggle : MonoBehaviour
{
    public WeekActivitiesWnd weekActivitiesWnd;
    //外显示数据
    public GameObject redTip;
    public UISprite frontIcon;
    public UILabel frontName;

    /// <summary>
    /// Decides which red-point tag RefreshRedTip checks.
    /// </summary>
    private OpenChildType openChildType;
    private void OnEnable()
    {
        // The tab is subscribed only while enabled, so hidden pooled tabs do not react to
        // red-point updates.
        GameCenter.mainPlayerMng.UpdateRedPointFun += RefreshRedTip;
    }

    private void OnDisable()
    {
        GameCenter.mainPlayerMng.UpdateRedPointFun -= RefreshRedTip;
    }

    /// <summary>
    /// 传入相关数据
    /// </summary>
    /// <param name="_data">中心数据</param>
    public void Refresh(activity_list _data)
    {
        openChildType = (OpenChildType)_data.id;
        if (_data != null)
        {
            // The [b] prefix is NGUI markup that makes the text bold.
            frontName.text = "[b]" + _data.name;
            frontIcon.spriteName = _data.icon;
        }
        RefreshRedTip();
    }

    private void RefreshRedTip()
    {
        if (redTip != null)
        {
            // Types without a case here leave redTip unchanged.
            switch (openChildType)
            {
                case OpenChildType.MYSTERYPACKAGE:
                    redTip.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.MysteryPackageRed));
                    break;
                case OpenChildType.TIMESDISCOUNTS:
                    redTip.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.TimesDiscountsRed));
                    break;
                case OpenChildType.PREROGATIVEDIAMOND:
                    redTip.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.PrerogativeDiamondRed));
                    break;
                case OpenChildType.PREROGATIVEBAG:
                    redTip.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.PrerogativeBagRed));
                    break;
                case OpenChildType.SLYDERADVENTURES:
                    // This activity has two tags, and either one turns the tip on.
                    redTip.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.SlyderAdventuresRed) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.SlyderAdventuresRewardRed));
                    break;
            }
        }
    }

    public WeekActivitiesBonesToggle CreateNew(Transform _parent)
    {
        GameObject go = null;
        go = GameObject.Instantiate(gameObject) as GameObject;
        // The parent is set first so that the local position and scale below are relative to it.
        go.transform.parent = _parent;
        go.SetActive(true);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        WeekActivitiesBonesToggle cs = go.GetComponent<WeekActivitiesBonesToggle>();
        if (cs == null)
        {
            cs = go.AddComponent<WeekActivitiesBonesToggle>();
        }

        return cs;
    }

}
