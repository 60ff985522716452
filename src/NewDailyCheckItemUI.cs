/*
 * One day cell of the sign-in panel: setting Day fills it from the daily manager's checkInfoDic,
 * and while enabled the cell refills itself on every CheckRewardEvent. It shows the reward icon, a
 * double badge with the VIP level when the multiplier is 2, the day label and a finished mark.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewDailyCheckItemUI : MonoBehaviour
{
    /// <summary>
    /// 签到prefab，入口参数为天数(1,2,3,4,5······)
    /// </summary>
    public ItemUI itmeui;
    public UISprite doubleicon;
    public UILabel viplv;
    public UISprite finished;
    public UILabel daynumlab;

    protected int day;
    protected Dictionary<int, NewDailyCheckInfo> dic;
    protected NewDailyCheckInfo curInfo;

    public int Day
    {
        set
        {
            day = value;
            FillInfo();
        }
    }

    void Awake()
    {
        // The dictionary is taken in Awake, so Day must be set after Awake has run; a day missing
        // from it is logged and leaves the cell as it was.
        dic = GameCenter.dailyActivityMng.checkInfoDic;
    }

    void OnEnable()
    {
        GameCenter.dailyActivityMng.CheckRewardEvent += FillItemInfo;
    }

    void OnDisable()
    {
        GameCenter.dailyActivityMng.CheckRewardEvent -= FillItemInfo;
    }

    void FillInfo()
    {
        //itemid数据详细见配置表签到文件
        FillItemInfo();
    }
    /// <summary>
    /// 设置物品显示信息（color id）
    /// </summary>
    private void FillItemInfo()
    {
        NewDailyCheckInfo info = null;

        if (dic.ContainsKey(day))
        {
            info = dic[day];
        }

        if (info == null)
        {
            Debug.LogError("当前签到填充的数据为Null");
            return;
        }
        curInfo = info;

        if (curInfo.RewardList.Count > 0 && itmeui != null)
        {
            itmeui.FillInfo(curInfo.RewardList[0]);
        }

        if (doubleicon != null)
        {
            if (curInfo.TimesNum == 2)
            {
                doubleicon.gameObject.SetActive(true);
                viplv.text = curInfo.VipLev.ToString();
            }
            else
            {
                doubleicon.gameObject.SetActive(false);
            }
        }

        if (daynumlab != null)
        {
            TextReplaceConfigRef tempTextRef = ConfigMng.Instance.GetTextReplaceConfigRef(112);

            if (tempTextRef != null)
            {
                // The label comes from a config template with its #0# placeholder replaced by the
                // day; a missing template leaves the label unchanged.
                daynumlab.text = tempTextRef.textReplace.Replace("#0#", day.ToString());
            }
        }

        if (finished != null)
        {
            // Days up to StageCheckCount get the finished mark; e.g. with a count of 3, days 1 to
            // 3 show it.
            if(day <= GameCenter.dailyActivityMng.StageCheckCount)
            {
                finished.gameObject.SetActive(true);
            }
            else
            {
                finished.gameObject.SetActive(false);
            }
        }
    }
}
