/*
 * Shows a limited-time paid draw panel with the remaining time, draws left, cost, highest prize
 * and required VIP level, all taken from the random-chest manager's gamble info. Init fills the
 * labels and chooses between the draw button and the raise-VIP prompt. It runs from Awake and
 * OnOpen when cached tower info exists, and again whenever LuckyCircleTimesOn fires. Clicking draw
 * only sends a request; the result comes back through TowerRewardOn to ShowReward, which passes
 * preview items to the play stage's reward animation. Update refreshes the countdown now and then
 * and closes the window once it reaches zero.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/*发大财-发小财抽宝箱*/
public class LuckyCircleSubWnd : GUIBase
{
    /// <summary>
    /// 闪光动画
    /// </summary>
    public GameObject flashShow;

    /// <summary>
    /// 剩余时间
    /// </summary>
    public UILabel leftTime;

    /// <summary>
    /// 刷新了几次
    /// </summary>
    public UILabel activitytimes;

    /// <summary>
    /// 需要的VIP等级
    /// </summary>
    public UILabel vipLevel;

    /// <summary>
    /// VIP物体
    /// </summary>
    public GameObject vipObj;

    /// <summary>
    /// 花费多少钱
    /// </summary>
    public UILabel costDiamonds;

    /// <summary>
    /// 会刷到的物品
    /// </summary>
    public UILabel hightDiamonds;

    /// <summary>
    /// 提高Vip等级文字板
    /// </summary>
    public GameObject increatVipLevel;

    /// <summary>
    /// 抽取一次的按钮
    /// </summary>
    public GameObject getCard;

    /// <summary>
    /// 还需要消费多少钱才能到最值钱的东西
    /// </summary>
    public GameObject totalDiamondGameObject;

    /// <summary>
    /// 真实刷出来的五个物品
    /// </summary>
    private List<EquipmentInfo> info = new List<EquipmentInfo>();

    /// <summary>
    /// 真实的顺序
    /// </summary>
    protected List<GameObject> trueThing = new List<GameObject>();

    /// <summary>
    /// 换成字符串形式
    /// </summary>
    private StringBuilder timeShow = new StringBuilder(128);

    /// <summary>
    /// 事件绑定和解绑
    /// </summary>
    /// <param name="_bind"></param>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Binding and unbinding must name the same two handlers; a handler added here but never
        // removed below would keep running on this window after it is unbound.
        if (_bind)
        {
            //添加事件监听
            GameCenter.randomChestMng.LuckyCircleTimesOn += Init;
            GameCenter.randomChestMng.TowerRewardOn += ShowReward;
        }
        else
        {
            //移除事件监听
            GameCenter.randomChestMng.LuckyCircleTimesOn -= Init;
            GameCenter.randomChestMng.TowerRewardOn -= ShowReward;
        }
    }

    private void Awake()
    {
        //界面层级
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        //OnGetCard
        if (getCard != null)
        {
            UIEventListener.Get(getCard).onClick = OnGetCard;
        }

        //提高VIP等级
        if (increatVipLevel != null)
        {
            UIEventListener.Get(increatVipLevel).onClick = IncreaseVip;
        }

        // If the manager already holds tower info when the window is created, the window is filled
        // at once instead of waiting for the next LuckyCircleTimesOn event.
        if (GameCenter.randomChestMng.towerInfo != null)
        {
            Init(GameCenter.randomChestMng.towerInfo);
        }
    }

    private void Update()
    {
        //每1800帧刷新一下
        if (Time.frameCount % 1800 == 0)
        {
            // Time.frameCount % 1800 is zero once every 1800 frames, so the countdown label can
            // lag by up to that many frames; at 60 frames per second that is about 30 seconds.
            RefreshTime();
        }
    }

    /// <summary>
    /// 提高VIP等级
    /// </summary>
    /// <param name="go"></param>
    private void IncreaseVip(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, GUIType.NONE);
    }

    private void OnGetCard(GameObject go)
    {
        // Only sends the request; the panel changes when the manager raises the events bound in
        // HandEvent.
        GameCenter.randomChestMng.C2S_AskTurnAround();
    }

    /// <summary>
    /// 界面打开
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();

        // Repeats the Awake fill so a reopened window shows the current cached info; after six
        // draws Init sets towerInfo to null, so this step is then skipped.
        if (GameCenter.randomChestMng.towerInfo != null)
        {
            Init(GameCenter.randomChestMng.towerInfo);
        }
    }

    /// <summary>
    /// 界面关闭
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
    }

    //刷新剩余时间
    private void RefreshTime()
    {
        // The builder is reused, so it is emptied before the new time string is appended.
        timeShow.Remove(0, timeShow.Length);
        timeShow.Append(TimeStamp.TimeHowLong(GameCenter.randomChestMng.HereTime));

        if (leftTime != null)
        {
            leftTime.text = timeShow.ToString();
        }

        // Once the manager's remaining time is zero or below, the window hides itself.
        if (GameCenter.randomChestMng.HereTime <= 0)
        {
            GameCenter.uIMng.HideGUI(GUIType.JACKETPOTLUCKYCIRCLE);
        }
    }

    private void Init(pt_ret_gamble_info_e124 _info)
    {
        // Init redraws everything from the given info; it handles LuckyCircleTimesOn and is also
        // called from Awake and OnOpen.
        RefreshTime();

        if (activitytimes != null)
        {
            // Shows the draws left out of six: times 2 gives 4, times 6 gives 0.
            activitytimes.text = (6 - _info.times).ToString();
        }

        if (costDiamonds != null)
        {
            costDiamonds.text = _info.cost.ToString();
        }

        if (hightDiamonds != null)
        {
            hightDiamonds.text = _info.high.ToString();
        }

        if (vipLevel != null)
        {
            vipLevel.text = _info.vip.ToString();
        }

        // Drawing is offered only if the player meets the VIP level and regular plus bound
        // diamonds cover the cost; for example, cost 100 with 60 diamonds and 50 bound is allowed,
        // since 110 >= 100.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel < _info.vip || GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount < _info.cost)
        {//不能刷新
            //显示提高VIP等级文字板
            if (increatVipLevel != null)
            {
                increatVipLevel.SetActive(true);
            }

            //隐藏抽奖按钮
            if (getCard != null)
            {
                getCard.SetActive(false);
            }
        }
        else//可以刷新
        {
            //隐藏提高VIP等级文字板
            if (increatVipLevel != null)
            {
                increatVipLevel.SetActive(false);
            }

            //显示抽奖按钮
            if (getCard != null)
            {
                getCard.SetActive(true);
            }
        }

        // This runs after the branch above, so at six draws the button stays hidden even if the
        // player could afford it; clearing towerInfo also stops Awake and OnOpen from refilling
        // the window with this info.
        if (_info.times == 6)
        {
            GameCenter.randomChestMng.towerInfo = null;
            if (totalDiamondGameObject != null)
            {
                totalDiamondGameObject.SetActive(false);
            }

            if (getCard != null)
            {
                getCard.SetActive(false);
            }

            if (vipObj != null)
            {
                vipObj.gameObject.SetActive(false);
            }
        }
    }

    private void ShowReward(List<st.net.NetBase.id_list> list_Id, int num)
    {
        info.Clear();
        // Builds as many preview items as list_Id has entries, each from the constant 5 and the
        // count num.
        for (int i = 0; i < list_Id.Count; i++)
        {
            EquipmentInfo _info = new EquipmentInfo(5, num, EquipmentBelongTo.PREVIEW, 0);
            info.Add(_info);
        }
        // Set before RandomBoxReward is called below.
        GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;

        //奖励动画
        if (info != null)
        {
            // The reward animation plays only when the current game stage is a PlayGameStage;
            // otherwise the items are built but nothing is shown.
            PlayGameStage _playGameStage = GameCenter.curGameStage as PlayGameStage;
            if (_playGameStage != null)
            {
                _playGameStage.RandomBoxReward(info);
            }
        }
    }
}
