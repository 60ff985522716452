/*
 * Keeps the client state of the lottery features: chests built from the DrawRef table, the fortune
 * gamble, and a big and small wheel with its jackpot, bag and records. Eight server packets update
 * this state, and each handler stores what it got and then raises its own Action for listeners.
 * The C2S methods only send action codes. The wheel's slot list is sorted so that its first eight
 * entries form the big wheel, and the selection helpers turn the IDs of the last wheel result into
 * slot indexes by finding them in that list.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 奖池：英雄/符文卡牌与金币宝箱的抽取、发大财（幸运转盘）、大转盘（奖池、福袋与记录）
/// </summary>
public class RandomChestMng
{
    /// <summary>
    /// 大转盘的价格所在的抽奖配置id
    /// </summary>
    protected const int PLAY_CIRCLE_DRAW_ID = 4;

    /// <summary>
    /// pt_ret_items_buffer_e126 的 way：1为宝箱抽到的奖励，其它为大转盘福袋
    /// </summary>
    protected const int ITEMS_WAY_CHEST = 1;

    /// <summary>
    /// pt_ret_gamble_price_e125 的 sort：1为发大财的结果，2为大转盘的结果
    /// </summary>
    protected const int GAMBLE_SORT_TOWER = 1;
    protected const int GAMBLE_SORT_CIRCLE = 2;

    /// <summary>
    /// 打开奖池主界面时选中的页签
    /// </summary>
    public JacketPotType JacketPotOpenType = JacketPotType.RANDCHEST;

    /// <summary>
    /// 卡牌界面当前页签：1符文，2英雄
    /// </summary>
    public int curOpenHeroCardRuneType = 2;

    /// <summary>
    /// 所有宝箱（来自抽奖配置）
    /// </summary>
    public List<RandomChestInfo> randomChestInfoList = new List<RandomChestInfo>();

    /// <summary>
    /// 最近一次抽到的奖励
    /// </summary>
    public List<EquipmentInfo> infoList = new List<EquipmentInfo>();

    /// <summary>
    /// 预览界面显示的奖励
    /// </summary>
    public List<EquipmentInfo> previewRewardList = new List<EquipmentInfo>();

    /// <summary>
    /// 十连抽是否半价
    /// </summary>
    public bool CanHalfPrice = false;

    /// <summary>
    /// 发大财的信息，没有（或次数用完）时为null
    /// </summary>
    public pt_ret_gamble_info_e124 towerInfo = null;

    /// <summary>
    /// 大转盘活动的开始、结束时间（服务器时间，秒）
    /// </summary>
    public int OpenTime = 0;
    public int EndTime = 0;

    /// <summary>
    /// 大转盘奖池
    /// </summary>
    public int CurJackPotCount = 0;

    /// <summary>
    /// 大转盘的格子：前8个是大转盘，之后是小转盘
    /// </summary>
    public List<NewBigLuckWheelRef> NewRewardIDList = new List<NewBigLuckWheelRef>();

    /// <summary>
    /// 大转盘最近一次抽中的格子id
    /// </summary>
    public List<int> rewardIDList = new List<int>();

    /// <summary>
    /// 大转盘福袋里的奖励，键为物品id
    /// </summary>
    public Dictionary<int, EquipmentInfo> circleDic = new Dictionary<int, EquipmentInfo>();

    /// <summary>
    /// 大转盘抽奖记录
    /// </summary>
    public PlayCircleInfo CurPlayCircleRecordInfo = null;

    /// <summary>
    /// Each Action is raised by an S2C handler after the matching state is updated, and is skipped
    /// when null.
    /// </summary>
    public Action GetRewardEvent;
    public Action AcumulativeNumChangeEvent;
    public Action UpdateOpenActivity;
    public Action<pt_ret_gamble_info_e124> LuckyCircleTimesOn;
    public Action<List<id_list>, int> TowerRewardOn;
    public Action GetPlayCircleDataEvent;
    public Action GetPlayCirclePoolDataEvent;
    public Action GetPlayCircleRewardEvent;
    public Action OnPlayCheckRecordEvent;

    /// <summary>
    /// 发大财剩余的秒数（与大转盘同一活动时间）
    /// </summary>
    public int HereTime
    {
        get
        {
            // This uses the wheel's EndTime, so it reads 0 until S2C_WheelTime arrives and again
            // after the activity ends.
            int left = EndTime - GameCenter.mainPlayerMng.CurTime;
            return left > 0 ? left : 0;
        }
    }

    protected DrawRef PlayCircleDrawRef
    {
        // The entry is looked up again on every read; the cost properties below return 0 or "0"
        // when the lookup gives null.
        get { return ConfigMng.Instance.GetDrawRefTable()[PLAY_CIRCLE_DRAW_ID] as DrawRef; }
    }

    /// <summary>
    /// 大转盘抽一次的钻石
    /// </summary>
    public int OneCostDiamondNum
    {
        get { return PlayCircleDrawRef == null ? 0 : PlayCircleDrawRef.openPrice; }
    }

    /// <summary>
    /// 大转盘抽十次的钻石
    /// </summary>
    public int TenCostDiamondNum
    {
        get { return PlayCircleDrawRef == null ? 0 : PlayCircleDrawRef.tenPrice; }
    }

    /// <summary>
    /// 背包中大转盘抽奖道具的数量
    /// </summary>
    public string CurItemCount
    {
        get { return PlayCircleDrawRef == null ? "0" : GameCenter.inventoryMng.GetNumberByType(PlayCircleDrawRef.openType).ToString(); }
    }

    /// <summary>
    /// The first call builds and registers a new manager; later calls unregister the existing one,
    /// which clears its state, and then register it again, so the handlers are not held twice.
    /// </summary>
    public static RandomChestMng CreateNew(MainPlayerMng _main)
    {
        if (_main.randomChestMng == null)
        {
            RandomChestMng mng = new RandomChestMng();
            mng.Init();
            return mng;
        }
        _main.randomChestMng.UnRegist();
        _main.randomChestMng.Init();
        return _main.randomChestMng;
    }

    protected void Init()
    {
        // Every DrawRef entry gets a RandomChestInfo, the wheel's price entry included.
        foreach (DrawRef data in ConfigMng.Instance.GetDrawRefTable().Values)
        {
            randomChestInfoList.Add(new RandomChestInfo(data));
        }
        MsgHander.Regist(0xF010, S2C_ChestFreeState);
        MsgHander.Regist(0xE126, S2C_GotItems);
        MsgHander.Regist(0xE124, S2C_GambleInfo);
        MsgHander.Regist(0xE125, S2C_GambleResult);
        MsgHander.Regist(0xE128, S2C_WheelInfo);
        MsgHander.Regist(0xE12A, S2C_GambleRecord);
        MsgHander.Regist(0xD25F, S2C_WheelConfig);
        MsgHander.Regist(0xD260, S2C_WheelTime);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF010, S2C_ChestFreeState);
        MsgHander.UnRegist(0xE126, S2C_GotItems);
        MsgHander.UnRegist(0xE124, S2C_GambleInfo);
        MsgHander.UnRegist(0xE125, S2C_GambleResult);
        MsgHander.UnRegist(0xE128, S2C_WheelInfo);
        MsgHander.UnRegist(0xE12A, S2C_GambleRecord);
        MsgHander.UnRegist(0xD25F, S2C_WheelConfig);
        MsgHander.UnRegist(0xD260, S2C_WheelTime);
        // Clearing the list here keeps Init from adding a second copy of every chest on reset.
        randomChestInfoList.Clear();
        infoList.Clear();
        previewRewardList.Clear();
        CanHalfPrice = false;
        towerInfo = null;
        OpenTime = 0;
        EndTime = 0;
        CurJackPotCount = 0;
        NewRewardIDList.Clear();
        rewardIDList.Clear();
        circleDic.Clear();
        CurPlayCircleRecordInfo = null;
    }

    /// <summary>
    /// 打开奖励预览
    /// </summary>
    public void OpenPreviewRewardWnd(List<int> _rewards)
    {
        // The previous preview rewards are replaced before the preview window is opened.
        previewRewardList.Clear();
        for (int i = 0; i < _rewards.Count; i++)
        {
            previewRewardList.Add(new EquipmentInfo(_rewards[i], EquipmentBelongTo.PREVIEW));
        }
        GameCenter.uIMng.GenGUI(GUIType.PREVIEWREWARD, true);
    }

    /// <summary>
    /// 大转盘抽中的最后一个大转盘格子的下标
    /// </summary>
    public int BigCircleLastSelect()
    {
        // With eight big slots and four small ones, a result whose IDs sit at indexes 3 and 10
        // gives 3 here and 2 from SmallCircleLastSelect. IDs not in the slot list give -1 and are
        // skipped, and an empty result gives 0.
        for (int i = rewardIDList.Count - 1; i >= 0; i--)
        {
            int index = NewRewardIDList.FindIndex(x => x.id == rewardIDList[i]);
            if (index >= 0 && index < 8)
                return index;
        }
        return 0;
    }

    /// <summary>
    /// 大转盘抽中的最后一个小转盘格子的下标
    /// </summary>
    public int SmallCircleLastSelect()
    {
        for (int i = rewardIDList.Count - 1; i >= 0; i--)
        {
            int index = NewRewardIDList.FindIndex(x => x.id == rewardIDList[i]);
            // Index 8 maps to small slot 0, so the result is relative to the small wheel.
            if (index >= 8)
                return index - 8;
        }
        return 0;
    }

    /// <summary>
    /// 这次是否也抽中了小转盘
    /// </summary>
    public bool IsCanStartSmallCricle()
    {
        for (int i = 0; i < rewardIDList.Count; i++)
        {
            // This is true as soon as any result ID lies past the first eight slots.
            if (NewRewardIDList.FindIndex(x => x.id == rewardIDList[i]) >= 8)
                return true;
        }
        return false;
    }

    #region S2C
    /// <summary>
    /// 宝箱的免费倒计时（item为宝箱id，num为秒数）；item为0时num表示十连抽是否半价
    /// </summary>
    protected void S2C_ChestFreeState(Pt _pt)
    {
        pt_draw_base_f010 pt = _pt as pt_draw_base_f010;
        if (pt == null) return;
        // Item 0 carries the half-price flag instead of a chest ID; any nonzero num means half
        // price.
        if (pt.item == 0)
        {
            CanHalfPrice = pt.num != 0;
        }
        else
        {
            RandomChestInfo info = randomChestInfoList.Find(x => x.ID == (int)pt.item);
            // Packets for chest IDs not in the list are dropped, but the event below still fires.
            if (info != null)
                info.UpdateFree((int)pt.num);
        }
        if (AcumulativeNumChangeEvent != null)
            AcumulativeNumChangeEvent();
    }

    /// <summary>
    /// 宝箱抽到的奖励，或大转盘福袋的全部内容
    /// </summary>
    protected void S2C_GotItems(Pt _pt)
    {
        pt_ret_items_buffer_e126 pt = _pt as pt_ret_items_buffer_e126;
        if (pt == null) return;
        // Chest rewards replace infoList with one entry per packet item, keeping duplicates and
        // item levels; every other way is treated as the wheel bag.
        if (pt.way == ITEMS_WAY_CHEST)
        {
            infoList.Clear();
            for (int i = 0; i < pt.items.Count; i++)
            {
                infoList.Add(new EquipmentInfo((int)pt.items[i].item_id, (int)pt.items[i].item_num, EquipmentBelongTo.PREVIEW, (int)pt.items[i].item_lev));
            }
            if (GetRewardEvent != null)
                GetRewardEvent();
        }
        else
        {
            Dictionary<int, int> nums = new Dictionary<int, int>();
            for (int i = 0; i < pt.items.Count; i++)
            {
                int id = (int)pt.items[i].item_id;
                // Counts of the same item are summed, so (501, 2), (501, 3) and (502, 1) give 501
                // with 5 and 502 with 1.
                nums[id] = (nums.ContainsKey(id) ? nums[id] : 0) + (int)pt.items[i].item_num;
            }
            // The bag dictionary is rebuilt from scratch, so it reflects only this packet.
            circleDic.Clear();
            foreach (KeyValuePair<int, int> item in nums)
            {
                circleDic[item.Key] = new EquipmentInfo(item.Key, item.Value, EquipmentBelongTo.PREVIEW);
            }
            if (GetPlayCircleRewardEvent != null)
                GetPlayCircleRewardEvent();
        }
    }

    /// <summary>
    /// 发大财的价格、VIP要求与已抽次数
    /// </summary>
    protected void S2C_GambleInfo(Pt _pt)
    {
        pt_ret_gamble_info_e124 pt = _pt as pt_ret_gamble_info_e124;
        if (pt == null) return;
        // towerInfo holds the packet object itself, not a copy of its fields.
        towerInfo = pt;
        if (LuckyCircleTimesOn != null)
            LuckyCircleTimesOn(pt);
        if (UpdateOpenActivity != null)
            UpdateOpenActivity();
    }

    /// <summary>
    /// 发大财刷到的钻石，或大转盘抽中的格子
    /// </summary>
    protected void S2C_GambleResult(Pt _pt)
    {
        pt_ret_gamble_price_e125 pt = _pt as pt_ret_gamble_price_e125;
        if (pt == null) return;
        if (pt.sort == GAMBLE_SORT_TOWER)
        {
            // Gamble results are only forwarded to listeners, not stored; if no one listens, they
            // are lost.
            if (TowerRewardOn != null)
                TowerRewardOn(pt.ids, pt.diamo);
        }
        else if (pt.sort == GAMBLE_SORT_CIRCLE)
        {
            // Wheel results replace the previous ones, which the slot selection helpers then read;
            // sort values other than 1 and 2 are ignored.
            rewardIDList.Clear();
            for (int i = 0; i < pt.ids.Count; i++)
            {
                rewardIDList.Add((int)pt.ids[i].id);
            }
            if (GetPlayCircleDataEvent != null)
                GetPlayCircleDataEvent();
        }
    }

    protected void S2C_WheelInfo(Pt _pt)
    {
        pt_ret_wheel_info_e128 pt = _pt as pt_ret_wheel_info_e128;
        if (pt == null) return;
        // Only the jackpot value is read from this packet.
        CurJackPotCount = pt.pool;
        if (GetPlayCirclePoolDataEvent != null)
            GetPlayCirclePoolDataEvent();
    }

    protected void S2C_GambleRecord(Pt _pt)
    {
        pt_ret_gamble_record_e12a pt = _pt as pt_ret_gamble_record_e12a;
        if (pt == null) return;
        // Each record packet replaces the stored record object.
        CurPlayCircleRecordInfo = new PlayCircleInfo(pt);
        if (OnPlayCheckRecordEvent != null)
            OnPlayCheckRecordEvent();
    }

    /// <summary>
    /// 大转盘格子配置：大转盘（wheelType 1）的格子排在小转盘之前
    /// </summary>
    protected void S2C_WheelConfig(Pt _pt)
    {
        pt_turning_wheel_config_d25f pt = _pt as pt_turning_wheel_config_d25f;
        if (pt == null) return;
        // The slot list is replaced, not merged, so slots from an earlier config are dropped.
        NewRewardIDList.Clear();
        for (int i = 0; i < pt.data.Count; i++)
        {
            turning_wheel_config_list data = pt.data[i];
            // config_id becomes the slot's id, which the result IDs in rewardIDList are matched
            // against.
            NewRewardIDList.Add(new NewBigLuckWheelRef((int)data.config_id, data.item, (int)data.wheelType, data.num));
        }
        // Slots are ordered by wheelType and then by id, so with eight type-1 slots the big wheel
        // fills indexes 0 to 7, as the selection helpers expect; no event fires here.
        NewRewardIDList.Sort((a, b) => a.wheelType != b.wheelType ? a.wheelType.CompareTo(b.wheelType) : a.id.CompareTo(b.id));
    }

    protected void S2C_WheelTime(Pt _pt)
    {
        pt_turning_wheel_hide_d260 pt = _pt as pt_turning_wheel_hide_d260;
        if (pt == null) return;
        OpenTime = (int)pt.start_time;
        // HereTime counts down to the EndTime stored here.
        EndTime = (int)pt.end_time;
        if (UpdateOpenActivity != null)
            UpdateOpenActivity();
    }
    #endregion

    #region C2S
    /// <summary>
    /// 请求各宝箱的免费倒计时与半价状态
    /// </summary>
    public void C2S_AskAcumulativeNum()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17001 });
    }

    /// <summary>
    /// 抽宝箱：_id 宝箱（抽奖配置id），_num 抽几次（1或10）
    /// </summary>
    public void C2S_AskSelectChest(int _id, int _num)
    {
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = 17002, data_One = (ulong)_id, data_Two = (ulong)_num });
    }

    /// <summary>
    /// 发大财抽一次
    /// </summary>
    public void C2S_AskTurnAround()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17003 });
    }

    /// <summary>
    /// 大转盘抽奖：0消耗道具抽一次，1消耗钻石抽一次，10消耗钻石抽十次
    /// </summary>
    public void C2S_AskPlayCircle(int _type)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 17004, data = (ulong)_type });
    }

    /// <summary>
    /// 大转盘抽奖记录
    /// </summary>
    public void C2S_RecordPlayCircle()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17005 });
    }

    /// <summary>
    /// 领取福袋里的全部奖励
    /// </summary>
    public void C2S_AskAllCircleBagReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17006 });
    }

    /// <summary>
    /// 请求大转盘与发大财的数据（格子、活动时间、奖池、福袋、发大财信息）
    /// </summary>
    public void C2S_RandomChestData()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 17007 });
    }
    #endregion
}
