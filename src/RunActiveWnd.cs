/*
 * Drives a tabbed activity window: a left column of toggles, one per activity, and a sub-window
 * chosen from whichever toggle is on. Awake wires the close button and every toggle to
 * SwitchSubWnd, and calls request methods on several managers. OnOpen copies each activity's info
 * from the managers into fields, refreshes red points, and runs Refresh, which shows most toggles
 * only while that activity's start value is below its end value. SwitchSubWnd maps a toggle index
 * to a SubGUIType, and InitSubWndState maps a SubGUIType back to a toggle, so the
 * index-to-activity mapping must match in both. Red points follow the main player manager's
 * UpdateRedPointFun event while HandEvent keeps setRedPoint bound.
 */
using st.net.NetBase;
using UnityEngine;
/**@breif 折扣活动界面*/
public class RunActiveWnd : GUIBase 
{
    #region 组件
    /// <summary>
    /// Hidden at the start of every SwitchSubWnd call and shown again only in its default branch;
    /// each use is null-checked, so the scene may leave it unassigned.
    /// </summary>
    public GameObject noActivityObj;
    /// <summary>
    /// Each red point object below is set active by setRedPoint from one FunctionTipTag
    /// (homeReBulidRedPoint from two); any left unassigned is skipped there.
    /// </summary>
    public GameObject passRewardRedPoint;    // 通行证活动红点
    public GameObject FestivalRed;           // 登录有礼红点
    public GameObject RepeatBuyRed;          // 累计消费红点
    public GameObject SingleRechargeRed;     // 首次充值红点
    public GameObject RepeatRechargeRed;     // 共同充值红点
    public GameObject WeeklyBenefitsRed;     // 每周福利
    public GameObject PropsForRed;           // 道具兑换
    public GameObject LimitedTimeKillRed;    // 限时秒杀
    public GameObject DailyRechargeRed;      // 每日充值活动
    public GameObject DailyBuyRed;           // 每日购买
    public GameObject limitAchieveRed;       // 限时成就
    public GameObject homeReBulidRedPoint;   // 家园充值 共同消费活动
    public GameObject ExchangeCollectionRedPoint; // 集字图兑换活动
    public GameObject AllChargeIntegralRedPoint; // 全服充值积分活动
    public GameObject AllConsumeIntegralRedPoint;// 全服消费积分活动
    public GameObject lotteryRedPoint;       // 抽奖活动红点
    public GameObject InvestmentRed;       // 投资计划红点
    /// <summary>
    /// Used by fixed position: Refresh, InitSubWndState and SwitchSubWnd address indices 0 to 25,
    /// so the array needs at least 26 entries in this order, e.g. 0 CDK exchange, 1 system
    /// discount, 5 single recharge, 6 double recharge, 15 pass activity, 25 investment.
    /// SwitchSubWnd casts the index straight to OpenChildType, so reordering entries changes which
    /// sub-window a toggle opens.
    /// </summary>
    public UIToggle[] toggleArray;           // 左侧按钮组
    public GameObject closeBtn;              // 关闭按键
    /// <summary>
    /// Re-laid out at the end of Refresh once every toggle's visibility is set; may be null.
    /// </summary>
    public UIGrid grid;                      // 左侧导航
    /// <summary>
    /// Both title labels receive the tab_title of the double recharge entry chosen in Refresh.
    /// </summary>
    public UILabel NoSelectTitleLable;       // 未选中时 左侧签名标题
    public UILabel SelectTitleLable;         // 选中时 左侧签名 
    /// <summary>
    /// Both discount labels receive the tab_title of the system discount entry chosen in Refresh.
    /// </summary>
    public UILabel SystemDiscountLable;      // 系统折扣 选中时
    public UILabel noSystemDiscountLable;      // 系统折扣 未选中时
    public GameObject prefab;                // 左侧签名预置体，为承载特殊显示之用
    #endregion

    #region 数据信息
    /// <summary>
    /// Each field below is assigned from a manager property in OnOpen and read by Refresh; nothing
    /// else in this class reassigns them, so new manager data only reaches the toggles on the next
    /// OnOpen.
    /// </summary>
    protected DoubleRechargeInfo curDoubleRechargeInfo;   // 双倍秒返活动数据
    protected FestivalInfo curFestivalInfo;               // 登录有礼数据
    protected RepeatBuyInfo curRepeatBuyInfo;             // 累计消费数据
    protected RepeatBuyDailyInfo curRepeatDailyBuyInfo;   // 每日购买
    protected SystemDiscountInfo curSystemDiscountInfo;   // 系统折扣数据
    protected SingleRechargeInfo curSingleRechargeInfo;   // 首次充值数据
    protected RepeatRechargeInfo curRepeatRechargeInfo;   // 共同充值数据
    protected RepeatDailyRechargeInfo curRepeatDailyRechargeInfo;    // 每日充值活动
    protected WeeklyBenefitsInfo curWeeklyBenefitsInfo;   // 每周福利数据
    protected PropsForInfo curPropsForInfo;               // 道具兑换数据
    protected LimitedTimeKillInfo curLimitedTimeKillInfo; // 限时秒杀数据
    protected SpecialDropInfo curSpecialDropInfo;         // 特殊掉落数据
    protected RestDoubleRechargeInfo curRestDoubleRechargeInfo;       // 三天双倍返利活动信息
    protected LimitAchievementInfo curLimitAchievementInfo;           // 限时成就活动
    protected CrossServerActiveInfo curCrossAllChargeInfo;            // 全服充值活动
    protected CrossServerAllConsumeInfo curCrossServerAllConsumeInfo; // 全服消费活动
    protected CrossServerAllRechargeIntegralInfo curAllChargeIntegralInfo;   // 全服充值积分数据
    protected CrossServerAllConsumeIntegralInfo curAllConsumeIntegralInfo;   // 全服消费积分数据
    protected RestThreeRechargeInfo curRestThreeRechargeInfo; // 三天充值活动 
    protected HomeReBulidInfo curHomeReBulidInfo;             // 家园充值 共同消费活动 
    /// <summary>
    /// A raw packet type, with startTime and endTime in place of HasStart and HasEnd; Refresh casts
    /// their difference to int before testing it.
    /// </summary>
    protected pt_gm_act_literature_collection_f055 curExchangeInfo; // 集图活动数据 
    protected LotteryInfo curLotteryInfo;  // 抽奖活动数据 
    #endregion

    public RunActiveWnd()
    {

    }

    /// <summary>
    /// Runs once for the component, before any OnOpen. NONE is the only value that lets
    /// ChooseActivity do anything.
    /// </summary>
    private void Awake()
    {
        mutualExclusion = true;
        curSubGUIType = SubGUIType.NONE;
        // The return value is not used; any time the server sends back is handled outside this
        // class.
        GameCenter.mainPlayerMng.C2S_AskNowTime(); //获取服务端时间
        if (closeBtn!=null)
        {
            // Assigning onClick replaces any delegate already set on this listener rather than
            // adding to it.
            UIEventListener.Get(closeBtn.gameObject).onClick = closeWnd;
        }
        for (int i = 0; i < toggleArray.Length; i++)
        {
            // Every toggle shares SwitchSubWnd, which ignores the clicked object and scans all
            // toggles for the one that is on, so the handler does not depend on which toggle
            // fired.
            UIEventListener.Get(toggleArray[i].gameObject).onClick = SwitchSubWnd;
        }
        // None of these request calls returns data here; their results reach the window only
        // through the manager properties read in OnOpen.
        GameCenter.goblinTreasureMng.C2S_AskChargeIntegralInfo();
        GameCenter.goblinTreasureMng.C2S_AskAllChargeInfo();
        GameCenter.goblinTreasureMng.C2S_AskConsumeIntegralInfo();
        GameCenter.goblinTreasureMng.C2S_AskAllConsumeInfo();
        GameCenter.gmActivityMng.C2S_RequestInvestmentInfo();
    }

    /// <summary>
    /// Order matters: the fields are filled first because Refresh dereferences them, and Refresh
    /// runs before ChooseActivity because ChooseActivity picks only toggles whose GameObject is
    /// active.
    /// </summary>
    protected override void OnOpen()
    {
        // Most activity info comes from rechargeRewardMng, the cross-server and lottery ones from
        // goblinTreasureMng, and the exchange packet from storyRewardMng.
        curFestivalInfo = GameCenter.rechargeRewardMng.CurFestivalInfo;
        curSingleRechargeInfo = GameCenter.rechargeRewardMng.CurSingleRechargeInfo;
        curSystemDiscountInfo = GameCenter.rechargeRewardMng.CurSystemDiscountInfo;
        curDoubleRechargeInfo = GameCenter.rechargeRewardMng.CurDoubleRechargeInfo;

        curRepeatRechargeInfo = GameCenter.rechargeRewardMng.CurRepeatRechargeInfo;
        curRepeatDailyRechargeInfo = GameCenter.rechargeRewardMng.CurRepeatDailyRechargeInfo;

        curRepeatBuyInfo = GameCenter.rechargeRewardMng.CurRepeatBuyInfo;
        curRepeatDailyBuyInfo = GameCenter.rechargeRewardMng.CurRepeatBuyDailyInfo;

        curWeeklyBenefitsInfo = GameCenter.rechargeRewardMng.CurWeeklyBenefitsInfo;

        curPropsForInfo = GameCenter.rechargeRewardMng.CurPropsForInfo;

        curLimitedTimeKillInfo = GameCenter.rechargeRewardMng.CurLimitedTimeKillInfo;

        curSpecialDropInfo = GameCenter.rechargeRewardMng.CurSpecialDropInfo;

        curRestDoubleRechargeInfo = GameCenter.rechargeRewardMng.CurRestDoubleRechargeInfo;

        curLimitAchievementInfo = GameCenter.goblinTreasureMng.CurLimitAchieveInfo;

        curCrossAllChargeInfo = GameCenter.goblinTreasureMng.CurAllChargeInfo;

        curCrossServerAllConsumeInfo = GameCenter.goblinTreasureMng.CurAllConsumeIInfo;

        curAllChargeIntegralInfo = GameCenter.goblinTreasureMng.CurAllChargeIntegralInfo;

        curAllConsumeIntegralInfo = GameCenter.goblinTreasureMng.CurAllConsumeIntegralInfo;
        curRestThreeRechargeInfo = GameCenter.rechargeRewardMng.CurRestThreeRechargeInfo;

        curHomeReBulidInfo = GameCenter.goblinTreasureMng.CurHomeReBulidInfo;
        curExchangeInfo = GameCenter.storyRewardMng.curExchangeInfo;
        curLotteryInfo = GameCenter.goblinTreasureMng.CurLotteryInfo;
        base.OnOpen();

        // Red points are set once here and afterwards only on UpdateRedPointFun events bound in
        // HandEvent.
        setRedPoint();
        Refresh();
        // Because curSubGUIType is set to PASSREWARD just before, ChooseActivity's first check
        // fails and it returns without turning on any toggle in this path.
        curSubGUIType = SubGUIType.PASSREWARD;
        ChooseActivity();
    }

    /// <summary>
    /// With _bind true setRedPoint is added to UpdateRedPointFun, with false it is removed. Each
    /// true call needs a matching false call: adding twice makes setRedPoint run twice per event,
    /// and never removing keeps the event holding a delegate to this window.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mainPlayerMng.UpdateRedPointFun += setRedPoint;
        }
        else
        {
            GameCenter.mainPlayerMng.UpdateRedPointFun -= setRedPoint;
        }
    }

    /// <summary>
    /// Acts only when no sub-window type is set: it turns on the first toggle whose GameObject is
    /// active, so hidden activities are skipped, and then calls SwitchSubWnd. If every toggle is
    /// hidden, nothing is selected and no sub-window opens.
    /// </summary>
    private void ChooseActivity()
    {
        if(curSubGUIType != SubGUIType.NONE)
        {
            return;
        }
        for (int j = 0, max = toggleArray.Length; j < max; j++)
        {
            if (toggleArray[j].gameObject.activeSelf)
            {
                toggleArray[j].value = true;
                // The null argument is fine because SwitchSubWnd never reads its parameter.
                SwitchSubWnd(null);
                break;
            }
        }
    }

    /**@brief 刷新*/
    private void Refresh()
    {
        // Toggle 0 is shown only when config parameter 1148 exists and its val equals 1; a missing
        // entry hides it.
        ParaConfigRef para = ConfigMng.Instance.GetParaRef(1148);
        toggleArray[0].gameObject.SetActive(para != null && para.val == 1);
        
        //为每个按钮布置内容 隐藏为开启活动对应的按钮
        //双倍返利
        if (curDoubleRechargeInfo .HasStart- curDoubleRechargeInfo.HasEnd < 0)
        {
            // Every activity test below has the same shape: the toggle is shown when the start
            // value minus the end value is negative. For example HasStart 100 and HasEnd 300 give
            // -200 and show it, while equal values give 0 and hide it.
            toggleArray[6].gameObject.SetActive(true);
            // The loop does not break, so with several entries whose double_times is above 0 the
            // labels end on the last of them; if none qualifies, the labels keep whatever text
            // they had before.
            for (int i = 0; i < curDoubleRechargeInfo.DoubleRechargeList.Count; i++)
            {
                if (curDoubleRechargeInfo.DoubleRechargeList[i].double_times> 0)
                {
                    SelectTitleLable.text = curDoubleRechargeInfo.DoubleRechargeList[i].tab_title;
                    NoSelectTitleLable.text = curDoubleRechargeInfo.DoubleRechargeList[i].tab_title;
                }
            }
        }
        else
        {
            toggleArray[6].gameObject.SetActive(false);
        }
        //登录福利
        if (curFestivalInfo.HasStart- curFestivalInfo.HasEnd < 0)
        {
            toggleArray[4].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[4].gameObject.SetActive(false);
        }

        //每周福利
        if (curWeeklyBenefitsInfo.HasStart - curWeeklyBenefitsInfo.HasEnd < 0)
        {
            toggleArray[7].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[7].gameObject.SetActive(false);
        }
        //系统折扣
        if(curSystemDiscountInfo.HasStart- curSystemDiscountInfo.HasEnd < 0)
        {
            toggleArray[1].gameObject.SetActive(true);
            // Same rule as the double recharge titles: the last entry with a discount above 0 sets
            // both labels, and with none the labels are left unchanged.
            for(int i = 0; i < curSystemDiscountInfo.SystemDiscountList.Count; i++)
            {
                if(curSystemDiscountInfo.SystemDiscountList[i].discount >0)
                {
                    noSystemDiscountLable.text = curSystemDiscountInfo.SystemDiscountList[i].tab_title;
                    SystemDiscountLable.text = curSystemDiscountInfo.SystemDiscountList[i].tab_title;
                }
            }
        }
        else
        {
            toggleArray[1].gameObject.SetActive(false);
        }
        // A null curRepeatBuyInfo hides toggle 3 exactly as an ended activity does.
        if (curRepeatBuyInfo != null)
        {
            
            //累计消费
            if (curRepeatBuyInfo.HasStart - curRepeatBuyInfo.HasEnd < 0)
            {
                toggleArray[3].gameObject.SetActive(true);
            }
            else
            {
                toggleArray[3].gameObject.SetActive(false);
            }
        }
        else
        {
            toggleArray[3].gameObject.SetActive(false);
        }
        //单笔充值
        if (curSingleRechargeInfo.HasStart- curSingleRechargeInfo.HasEnd < 0)
        {
            toggleArray[5].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[5].gameObject.SetActive(false);
        }
        //共同累计充值
        if (curRepeatRechargeInfo .HasStart- curRepeatRechargeInfo.HasEnd < 0)
        {
            toggleArray[2].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[2].gameObject.SetActive(false);
        }
        //道具兑换
        if (curPropsForInfo .HasStart- curPropsForInfo.HasEnd < 0)
        {
            toggleArray[8].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[8].gameObject.SetActive(false);
        }
        //限时秒杀
        if (curLimitedTimeKillInfo .HasStart- curLimitedTimeKillInfo.HasEnd < 0)
        {
            toggleArray[9].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[9].gameObject.SetActive(false);
        }
        //特殊掉落
        if (curSpecialDropInfo .HasStart- curSpecialDropInfo.HasEnd < 0)
        {
            toggleArray[10].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[10].gameObject.SetActive(false);
        }
        //每日充值
        if (curRepeatDailyRechargeInfo .HasStart- curRepeatDailyRechargeInfo.HasEnd < 0)
        {
            toggleArray[11].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[11].gameObject.SetActive(false);
        }
        //每日购买
        if (curRepeatDailyBuyInfo .HasStart- curRepeatDailyBuyInfo.HasEnd < 0)
        {
            toggleArray[12].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[12].gameObject.SetActive(false);
        }
        //重置双倍返利
        if (curRestDoubleRechargeInfo.HasStart - curRestDoubleRechargeInfo.HasEnd < 0)
        {
            toggleArray[13].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[13].gameObject.SetActive(false);
        }
        //限时成就
        if (curLimitAchievementInfo.HasStart - curLimitAchievementInfo.HasEnd < 0)
        {
            toggleArray[16].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[16].gameObject.SetActive(false);
        }
        //全服充值活动
        if (curCrossAllChargeInfo.HasStart - curCrossAllChargeInfo.HasEnd < 0)
        {
            toggleArray[17].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[17].gameObject.SetActive(false);
        }
        //全服消费活动
        if (curCrossServerAllConsumeInfo.HasStart - curCrossServerAllConsumeInfo.HasEnd < 0)
        {
            toggleArray[18].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[18].gameObject.SetActive(false);
        }
        //充值积分活动
        if (curAllChargeIntegralInfo.HasStart - curAllChargeIntegralInfo.HasEnd < 0)
        {
            toggleArray[19].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[19].gameObject.SetActive(false);
        }
        //消费积分活动
        if (curAllConsumeIntegralInfo.HasStart - curAllConsumeIntegralInfo.HasEnd < 0)
        {
            toggleArray[20].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[20].gameObject.SetActive(false);
        }
        //等级狂欢
        if(GameCenter.rechargeRewardMng.levRewardInfo != null&& GameCenter.rechargeRewardMng.levRewardInfo.startTime-GameCenter.rechargeRewardMng.levRewardInfo.endTime <0)
        {
            // This one reads levRewardInfo from the manager directly instead of a field, compares
            // its startTime and endTime, and hides toggle 14 when it is null.
            toggleArray[14].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[14].gameObject.SetActive(false);
        }
        //三件套礼包
        if (curRestThreeRechargeInfo!=null &&curRestThreeRechargeInfo.HasStart - curRestThreeRechargeInfo.HasEnd < 0)
        {
            // For this and the following home, exchange and lottery checks, a null info
            // short-circuits the && and hides the toggle.
            toggleArray[21].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[21].gameObject.SetActive(false);
        }
        //家园活动
        if (curHomeReBulidInfo != null && curHomeReBulidInfo.HasStart - curHomeReBulidInfo.HasEnd < 0)
        {
            toggleArray[22].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[22].gameObject.SetActive(false);
        }
        //集图兑换活动
        if (curExchangeInfo != null && (int)(curExchangeInfo.startTime - curExchangeInfo.endTime) < 0)
        {
            // The packet's time difference is cast to int before the sign test; the other
            // activities compare HasStart and HasEnd directly.
            toggleArray[23].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[23].gameObject.SetActive(false);
        }
        //抽奖活动
        if (curLotteryInfo != null && curLotteryInfo.HasStart - curLotteryInfo.HasEnd < 0)
        {
            toggleArray[24].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[24].gameObject.SetActive(false);
        }
        // Toggle 15 is shown with no condition, which pairs with SwitchSubWnd falling back to
        // PASSREWARD when no toggle is on.
        toggleArray[15].gameObject.SetActive(true);//通行证活动
// 投资计划
        if (GameCenter.gmActivityMng.InvestmentIsOpen)
        {
            // The investment toggle follows InvestmentIsOpen alone, not a start and end pair; the
            // investment info was requested in Awake.
            toggleArray[25].gameObject.SetActive(true);
        }
        else
        {
            toggleArray[25].gameObject.SetActive(false);
        }

        if (grid!=null)
        {
            // Runs after all SetActive calls so the grid lays out the final set of toggles.
            grid.Reposition();
        }
    }

    /**@brief  关闭界面*/
    private void closeWnd(GameObject _go)
    {
        // Closing goes through the UI manager by GUIType.RUNACTIVE; the clicked object _go is not
        // read.
        GameCenter.uIMng.ReleaseGUI(GUIType.RUNACTIVE);
    }

    /// <summary>
    /// After the base step, turns on the toggle matching curSubGUIType and opens that sub-window,
    /// mirroring SwitchSubWnd's mapping in reverse; e.g. ALONE turns on toggle 5 and opens ALONE.
    /// NONE and any type without a case leave the toggles untouched. Toggle visibility is not
    /// checked here.
    /// </summary>
    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        switch (curSubGUIType)
        {
            case SubGUIType.ALONE:
                if (toggleArray[5]!=null)
                {
                    toggleArray[5].value = true;
                    SwitchToSubWnd(SubGUIType.ALONE);
                }
                break;
            case SubGUIType.DOUBLERECHARGE:
                if (toggleArray[6]!=null)
                {
                    toggleArray[6].value = true;
                    SwitchToSubWnd(SubGUIType.DOUBLERECHARGE);
                }
                break;
            case SubGUIType.ACCRUED:
                if (toggleArray[2]!=null)
                {
                    toggleArray[2].value = true;
                    SwitchToSubWnd(SubGUIType.ACCRUED);
                }
                break;
            case SubGUIType.CUMULATIVEEXPENSE:
                if (toggleArray[3]!=null)
                {
                    toggleArray[3].value = true;
                    SwitchToSubWnd(SubGUIType.CUMULATIVEEXPENSE);
                }
                break;
            case SubGUIType.FESTIVALLOGIN:
                if (toggleArray[4]!=null)
                {
                    toggleArray[4].value = true;
                    SwitchToSubWnd(SubGUIType.FESTIVALLOGIN);
                }
                break;
            case SubGUIType.SYSTEMDISCOUNT:
                if (toggleArray[1]!=null)
                {
                    toggleArray[1].value = true;
                    SwitchToSubWnd(SubGUIType.SYSTEMDISCOUNT);
                }
                break;
            case SubGUIType.CKREWARD:
                if (toggleArray[0]!=null)
                {
                    toggleArray[0].value = true;
                    SwitchToSubWnd(SubGUIType.CKREWARD);
                }
                break;
            case SubGUIType.WEEKLYBENEFITS:
                if(toggleArray[7] != null)
                {
                    toggleArray[7].value = true;
                    SwitchToSubWnd(SubGUIType.WEEKLYBENEFITS);
                }
                break;
            case SubGUIType.PROPSFOR:
                if (toggleArray[8] != null)
                {
                    toggleArray[8].value = true;
                    SwitchToSubWnd(SubGUIType.PROPSFOR);
                }
                break;
            case SubGUIType.LIMITEDTIMEKILL:
                if (toggleArray[9] != null)
                {
                    toggleArray[9].value = true;
                    SwitchToSubWnd(SubGUIType.LIMITEDTIMEKILL);
                }
                break;
            case SubGUIType.SPECIALDROP:
                if (toggleArray[10] != null)
                {
                    toggleArray[10].value = true;
                    SwitchToSubWnd(SubGUIType.SPECIALDROP);
                }
                break;
            case SubGUIType.DAILYRECHARGE:
                if (toggleArray[11] != null)
                {
                    toggleArray[11].value = true;
                    SwitchToSubWnd(SubGUIType.DAILYRECHARGE);
                }
                break;
            case SubGUIType.DAILYBUY:
                if (toggleArray[12] != null)
                {
                    toggleArray[12].value = true;
                    SwitchToSubWnd(SubGUIType.DAILYBUY);
                }
                break;
            case SubGUIType.DOUBLERESET:
                if (toggleArray[13] != null)
                {
                    toggleArray[13].value = true;
                    SwitchToSubWnd(SubGUIType.DOUBLERESET);
                }
                break;
            case SubGUIType.LEVREWARD:
                if (toggleArray[14] != null)
                {
                    toggleArray[14].value = true;
                    SwitchToSubWnd(SubGUIType.LEVREWARD);
                }
                break;
            case SubGUIType.PASSREWARD:
                if (toggleArray[15] != null)
                {
                    toggleArray[15].value = true;
                    SwitchToSubWnd(SubGUIType.PASSREWARD);
                }
                break;
            case SubGUIType.EXCHANGEITEM:
                if (toggleArray[23] != null)
                {
                    toggleArray[23].value = true;
                    SwitchToSubWnd(SubGUIType.EXCHANGEITEM);
                }
                break;
            case SubGUIType.LIMITACHIVE:
                if (toggleArray[16] != null)
                {
                    toggleArray[16].value = true;
                    SwitchToSubWnd(SubGUIType.LIMITACHIVE);
                }
                break;
            case SubGUIType.ALLCHARGE:
                if (toggleArray[17] != null)
                {
                    toggleArray[17].value = true;
                    SwitchToSubWnd(SubGUIType.ALLCHARGE);
                }
                break;
            case SubGUIType.ALLCONSUME:
                if (toggleArray[18] != null)
                {
                    toggleArray[18].value = true;
                    SwitchToSubWnd(SubGUIType.ALLCONSUME);
                }
                break;
            case SubGUIType.CHARGEINTEGRAL:
                if (toggleArray[19] != null)
                {
                    toggleArray[19].value = true;
                    SwitchToSubWnd(SubGUIType.CHARGEINTEGRAL);
                }
                break;
            case SubGUIType.CONSUMEINTEGRAL:
                if (toggleArray[20] != null)
                {
                    toggleArray[20].value = true;
                    SwitchToSubWnd(SubGUIType.CONSUMEINTEGRAL);
                }
                break;
            case SubGUIType.THREERECHARGE:
                if (toggleArray[21] != null)
                {
                    toggleArray[21].value = true;
                    SwitchToSubWnd(SubGUIType.THREERECHARGE);
                }
                break;
            case SubGUIType.HOMEREBUILD:
                if (toggleArray[22] != null)
                {
                    toggleArray[22].value = true;
                    SwitchToSubWnd(SubGUIType.HOMEREBUILD);
                }
                break;
            case SubGUIType.LOTTERY:
                if (toggleArray[24] != null)
                {
                    toggleArray[24].value = true;
                    SwitchToSubWnd(SubGUIType.LOTTERY);
                }
                break;
            case SubGUIType.INVESTMENT:
                if (toggleArray[25] != null)
                {
                    toggleArray[25].value = true;
                    SwitchToSubWnd(SubGUIType.INVESTMENT);
                }
                break;
        }
    }

    /// <summary>
    /// Picks the sub-window from the lowest-index toggle whose value is true and casts that index
    /// to OpenChildType, so toggle order has to follow the enum's numeric order: for toggle 6 to
    /// open the double recharge view, (OpenChildType)6 has to be DOUBLE.
    /// </summary>
    protected void SwitchSubWnd(GameObject _go)
    {
        // Used when no toggle is on, so the pass activity opens by default.
        OpenChildType subGUIType = OpenChildType.PASSREWARD;
        if (noActivityObj != null)
        {
            // Hidden first so that any matched case leaves it hidden; only the default branch
            // shows it again.
            noActivityObj.SetActive(false);
        }
        for (int i = 0; i < toggleArray.Length; i++)
        {
            if (toggleArray[i].value)
            {
                subGUIType = (OpenChildType)i;
                // Stops at the first toggle that is on; with several on, the lower index wins.
                break;
            }
        }
        switch (subGUIType)
        {
            case OpenChildType.ONECHARGE:      // 首次充值
                SwitchToSubWnd(SubGUIType.ALONE);
                break;
            case OpenChildType.DOUBLE:    // 双倍返利
                SwitchToSubWnd(SubGUIType.DOUBLERECHARGE);
                break;
            case OpenChildType.TOTLA:    // 累计充值
                SwitchToSubWnd(SubGUIType.ACCRUED);
                break;
            case OpenChildType.CUMULATIVE:    // 累计消费
                SwitchToSubWnd(SubGUIType.CUMULATIVEEXPENSE);
                break;
            case OpenChildType.CDKEXCHARGE:   //  CDK兑换
                SwitchToSubWnd(SubGUIType.CKREWARD);
                break;
            case OpenChildType.CUMULATIVEENTER:    // 累计进入(登录福利)
                SwitchToSubWnd(SubGUIType.FESTIVALLOGIN);
                break;
            case OpenChildType.DISCOUNTS:    // 系统折扣
                SwitchToSubWnd(SubGUIType.SYSTEMDISCOUNT);
                break;
            case OpenChildType.WEEKLYCHARGE:   //  周充值
                SwitchToSubWnd(SubGUIType.WEEKLYBENEFITS);
                break;
            case OpenChildType.PROPS:  // 道具兑换
                SwitchToSubWnd(SubGUIType.PROPSFOR);
                break;
            case OpenChildType.TIMEKILL: // 限时秒杀
                SwitchToSubWnd(SubGUIType.LIMITEDTIMEKILL);
                break;
            case OpenChildType.SPECIAL:  // 特殊掉落
                SwitchToSubWnd(SubGUIType.SPECIALDROP);
                break;
            case OpenChildType.DAILYRECHARGE:   // 每日充值
                SwitchToSubWnd(SubGUIType.DAILYRECHARGE);
                break;
            case OpenChildType.DAILYBUY:   // 每日购买
                SwitchToSubWnd(SubGUIType.DAILYBUY);
                break;
            case OpenChildType.DOUBLERESET:   // 重置双倍返利
                SwitchToSubWnd(SubGUIType.DOUBLERESET);
                break;
            case OpenChildType.LEVREAWRD:   // 等级礼包
                SwitchToSubWnd(SubGUIType.LEVREWARD);
                break;
            case OpenChildType.PASSREWARD:// 通行证活动
                SwitchToSubWnd(SubGUIType.PASSREWARD);
                break;
            case OpenChildType.LIMITACHIVE:// 限时成就
                SwitchToSubWnd(SubGUIType.LIMITACHIVE);
                break;
            case OpenChildType.EXCHANGEITEM:// 集图兑换活动
                SwitchToSubWnd(SubGUIType.EXCHANGEITEM);
                break;
            case OpenChildType.ALLCHARGE:// 全服充值活动
                SwitchToSubWnd(SubGUIType.ALLCHARGE);
                break;
            case OpenChildType.ALLCONSUME:// 全服消费活动
                SwitchToSubWnd(SubGUIType.ALLCONSUME);
                break;
            case OpenChildType.CHARGEINTEGRAL: // 全服充值积分活动
                SwitchToSubWnd(SubGUIType.CHARGEINTEGRAL);
                break;
            case OpenChildType.CONSUMEINTEGRAL:// 全服消费积分活动
                SwitchToSubWnd(SubGUIType.CONSUMEINTEGRAL);
                break;
            case OpenChildType.THREERESET:// 三天充值活动
                SwitchToSubWnd(SubGUIType.THREERECHARGE);
                break;
            case OpenChildType.HOMEREBUILD:   // 重置家园充值消费活动
                SwitchToSubWnd(SubGUIType.HOMEREBUILD);
                break;
            case OpenChildType.LOTTERY:   // 抽奖活动
                SwitchToSubWnd(SubGUIType.LOTTERY);
                break;
            case OpenChildType.INVESTMENT:   // 投资计划活动
                SwitchToSubWnd(SubGUIType.INVESTMENT);
                break;
            // Reached when the index casts to an OpenChildType value with no case above; only then
            // is the placeholder shown, and no SwitchToSubWnd call is made.
            default:
                if (noActivityObj != null)
                {
                    noActivityObj.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// Runs from OnOpen and on every UpdateRedPointFun event while bound. Each point's active state
    /// is set from HaveRedPoint rather than flipped, so repeated calls with unchanged manager state
    /// give the same result.
    /// </summary>
    public void setRedPoint()
    {
        if (FestivalRed!=null)
        {
            FestivalRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.FestivalEnter));
        }
        if (RepeatBuyRed!=null)
        {
            RepeatBuyRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.RepeatBuy));
        }
        if (SingleRechargeRed!=null)
        {
            SingleRechargeRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.SingleTopup));
        }
        if (RepeatRechargeRed!=null)
        {
            RepeatRechargeRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.TotalRecharge));
        }
        if (WeeklyBenefitsRed!=null)
        {
            WeeklyBenefitsRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WeeklyBenefits));
        }
        if (PropsForRed!=null)
        {
            PropsForRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.PropsFor));
        }
        if (LimitedTimeKillRed!=null)
        {
            LimitedTimeKillRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.TimeKill));
        }
        if (DailyRechargeRed!= null)
        {
            DailyRechargeRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.TotalRechargeDaily));
        }
        if (DailyBuyRed != null)
        {
            DailyBuyRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.RepeatDailyBuy));
        }
        if (passRewardRedPoint != null)
        {
            passRewardRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.PassActivity));
        }
        if (limitAchieveRed != null)
        {
            limitAchieveRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.LimiteAchieve));
        }
        if (homeReBulidRedPoint != null)
        {
            // The home activity point shows when either the personal or the full-suit tag has a
            // red point.
            homeReBulidRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HomeReBulidRedPersonal)
                || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HomeReBulidRedFullSuit));
        }
        if (ExchangeCollectionRedPoint != null)
        {
            ExchangeCollectionRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.ExchangeCollection));
        }
        if (lotteryRedPoint != null)
        {
            lotteryRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Lottery));
        }
        if (InvestmentRed != null)
        {
            InvestmentRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Investment));
        }
        if (AllChargeIntegralRedPoint != null)
        {
            AllChargeIntegralRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.ChargeIntegralRed));
        }
        if (AllConsumeIntegralRedPoint != null)
        {
            AllConsumeIntegralRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.AllConsumeIntegralRed));
        }
    }
}
