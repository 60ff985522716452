/*
 * Holds the client side of recharging: the tier list built from the charge config, per-tier
 * multiplier data, week, month and supreme card status, and rebate state. Requests go out as
 * action messages. Server replies arrive through four registered handlers, each of which replaces
 * its matching state and raises its event. An order reply is handed to the platform SDK, and a
 * card packet clears GameCenter.recharging and raises both the card and success events. CreateNew
 * reuses an existing instance by running UnRegist, which resets server-fed state, and then Init.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 充值:档位列表、翻倍、周卡/月卡/至尊卡、充值返利。支付由服务端生成订单后交给平台SDK
/// </summary>
public class RechargeMng
{
    #region 事件

    /// <summary>
    /// 充值成功
    /// </summary>
    public Action OnRechargeSuccEvent;
    /// <summary>
    /// 充值翻倍信息更新
    /// </summary>
    public Action OnRechargeDoubleUpdate;
    /// <summary>
    /// 充值返利信息更新
    /// </summary>
    public Action OnRebateDataUpdate;
    /// <summary>
    /// 周卡/月卡/至尊卡信息更新
    /// </summary>
    public Action OnYueKaInfoUpdate;

    #endregion

    #region 字段

    /// <summary>
    /// 全部充值档位(充值配置)
    /// </summary>
    public List<RechargeInfo> rechargeInfoList = new List<RechargeInfo>();
    /// <summary>
    /// 主界面活动按钮的特效,点开后关闭
    /// </summary>
    public bool isActiveEffectShow = true;
    /// <summary>
    /// 主界面首充按钮的特效,点开后关闭
    /// </summary>
    public bool isRechargeEffectShow = true;
    /// <summary>
    /// 充值返利状态与可领取的钻石、经验
    /// </summary>
    public RebateState rebateState = RebateState.NONE;
    public int diamondCount = 0;
    public int expCount = 0;

    protected Dictionary<int, RechargeDoubleInfo> rechargeDoubleDic = new Dictionary<int, RechargeDoubleInfo>();
    /// <summary>
    /// Stays -1 until a card packet sets the day count, and UnRegist restores -1.
    /// </summary>
    protected int zhouKaDay = -1;
    protected int yueKaDay = -1;
    /// <summary>
    /// Only a card packet sets this to true; only UnRegist sets it back to false.
    /// </summary>
    protected bool zhiZunKaActive = false;

    /// <summary>
    /// 交给SDK支付订单的消息号
    /// </summary>
    protected const int SDK_PAY_ORDER = 1;

    #endregion

    #region 属性

    /// <summary>
    /// 周卡剩余天数,-1为未开通
    /// </summary>
    public int ZhouKaDay
    {
        get { return zhouKaDay; }
    }

    /// <summary>
    /// 月卡剩余天数,-1为未开通
    /// </summary>
    public int YueKaDay
    {
        get { return yueKaDay; }
    }

    /// <summary>
    /// 至尊卡是否已激活
    /// </summary>
    public bool ZhiZunKaActive
    {
        get { return zhiZunKaActive; }
    }

    #endregion

    #region 构造

    public static RechargeMng CreateNew(MainPlayerMng _main)
    {
        if (_main.rechargeMng == null)
        {
            RechargeMng rechargeMng = new RechargeMng();
            rechargeMng.Init();
            return rechargeMng;
        }
        // UnRegist resets server-fed fields. isActiveEffectShow and isRechargeEffectShow keep
        // their values, and rechargeInfoList is rebuilt by Init.
        _main.rechargeMng.UnRegist();
        _main.rechargeMng.Init();
        return _main.rechargeMng;
    }

    protected void Init()
    {
        //53811 d233 充值翻倍信息
        MsgHander.Regist(0xD233, S2C_GotRechargeDouble);
        //57630 e11e 充值订单
        MsgHander.Regist(0xE11E, S2C_GotOrder);
        //61453 f00d 周卡/月卡/至尊卡
        MsgHander.Regist(0xF00D, S2C_GotChargeCard);
        //61760 f140 充值返利
        MsgHander.Regist(0xF140, S2C_GotRebate);
        // Cleared first so a repeated Init does not duplicate tiers; the order follows the config
        // table's Values and is not sorted here.
        rechargeInfoList.Clear();
        foreach (ChargeRef chargeRef in ConfigMng.Instance.GetRechargeRefTable().Values)
        {
            rechargeInfoList.Add(new RechargeInfo(chargeRef));
        }
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD233, S2C_GotRechargeDouble);
        MsgHander.UnRegist(0xE11E, S2C_GotOrder);
        MsgHander.UnRegist(0xF00D, S2C_GotChargeCard);
        MsgHander.UnRegist(0xF140, S2C_GotRebate);
        rechargeDoubleDic.Clear();
        zhouKaDay = -1;
        yueKaDay = -1;
        zhiZunKaActive = false;
        rebateState = RebateState.NONE;
        diamondCount = 0;
        expCount = 0;
    }

    #endregion

    #region 访问

    /// <summary>
    /// 某充值档位的翻倍信息,没有时为null
    /// </summary>
    public RechargeDoubleInfo GetRechargeDoubleById(int _id)
    {
        // The dictionary is empty until the first d233 reply and again after UnRegist, so callers
        // get null at those times.
        RechargeDoubleInfo info = null;
        rechargeDoubleDic.TryGetValue(_id, out info);
        return info;
    }

    /// <summary>
    /// 钻石不足:提示并可前往充值
    /// </summary>
    public void TipRechargeDiamond()
    {
        // The callback passed with client message 137 switches to the CHARGEVIP UI.
        GameCenter.messageMng.AddClientMsg(137, (object[] args) =>
        {
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP);
        });
    }

    #endregion

    #region S2C

    protected void S2C_GotRechargeDouble(Pt _info)
    {
        pt_recharge_data_d233 pt = _info as pt_recharge_data_d233;
        if (pt != null)
        {
            // Each reply replaces the whole map; if an ID appears more than once, the last entry
            // is kept.
            rechargeDoubleDic.Clear();
            for (int i = 0; i < pt.datas.Count; i++)
            {
                RechargeDoubleInfo info = new RechargeDoubleInfo(pt.datas[i]);
                rechargeDoubleDic[info.ID] = info;
            }
            if (OnRechargeDoubleUpdate != null)
            {
                OnRechargeDoubleUpdate();
            }
        }
    }

    /// <summary>
    /// 服务端为充值生成的订单,交给SDK支付
    /// </summary>
    protected void S2C_GotOrder(Pt _info)
    {
        pt_gen_order_e11e pt = _info as pt_gen_order_e11e;
        if (pt != null)
        {
            // The order from the server is forwarded unchanged with message SDK_PAY_ORDER.
            LanreroSdkManager.Instance.U3dToSdk(SDK_PAY_ORDER, pt.order);
        }
    }

    /// <summary>
    /// 卡类信息:sort 0月卡 1至尊卡(终身) 2周卡,date为剩余天数
    /// </summary>
    protected void S2C_GotChargeCard(Pt _info)
    {
        pt_charge_card_f00d pt = _info as pt_charge_card_f00d;
        if (pt != null)
        {
            // Example: sort 2 with date 7 sets ZhouKaDay to 7 and leaves the month card as it was.
            // A sort outside 0 to 2 changes no card field, yet the lines below still run.
            switch (pt.sort)
            {
                case 0:
                    yueKaDay = pt.date;
                    break;
                case 1:
                    zhiZunKaActive = true;
                    break;
                case 2:
                    zhouKaDay = pt.date;
                    break;
            }
            // Cleared before the events fire, so handlers already see GameCenter.recharging as
            // false.
            GameCenter.recharging = false;
            if (OnYueKaInfoUpdate != null)
            {
                OnYueKaInfoUpdate();
            }
            if (OnRechargeSuccEvent != null)
            {
                OnRechargeSuccEvent();
            }
        }
    }

    protected void S2C_GotRebate(Pt _info)
    {
        pt_recharge_rebate_f140 pt = _info as pt_recharge_rebate_f140;
        if (pt != null)
        {
            // The state number is cast straight to RebateState; diamond and exp are overwritten
            // whatever the state is.
            rebateState = (RebateState)pt.state;
            diamondCount = (int)pt.diamond;
            expCount = (int)pt.exp;
            if (OnRebateDataUpdate != null)
            {
                OnRebateDataUpdate();
            }
        }
    }

    #endregion

    #region C2S

    /// <summary>
    /// 请求充值某档位,服务端返回订单
    /// </summary>
    public void C2S_RequestRecharge(int _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = 20062;
        msg.data = (ulong)_id;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 请求各充值档位的翻倍信息
    /// </summary>
    public void C2S_RequestRechargeIsDouble()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20063;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 领取充值返利
    /// </summary>
    public void C2S_GetRebateReward()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 20064;
        NetMsgMng.SendMsg(msg);
    }

    #endregion
}
