/*
 * One day of the sign-in table: it holds the config id and a sign-in flag set from server data,
 * and reads the reward item, amount, VIP level and multiplier from the config row each time they
 * are asked for. UpdateSeverData maps the server state to a NewCheckFlagType depending on whether
 * the day is before, on or after the current sign-in day. RewardList builds the plain reward, and
 * RewardShowList multiplies the amount for players at the row's VIP level.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewDailyCheckInfo
{
    /// <summary>
    /// 签到表配置id
    /// </summary>
    protected int id;

    /// <summary>
    /// 当前签到状态
    /// </summary>
    protected int checkFlag;

    /// <summary>
    /// 当前签到状态类型
    /// </summary>
    public enum NewCheckFlagType
    {
        /// <summary>
        /// Stored as an int in checkFlag; its default 0 reads as AlreadyGot until UpdateSeverData
        /// runs.
        /// </summary>
        AlreadyGot = 0,
        CanGet = 1,
        BeyondGetDay = 2,
        MissGetDay = 3
    }

    public NewDailyCheckInfo(int _id)
    {
        id = _id;
    }


    /// <summary>
    /// 获取配置单ID
    /// </summary>
    public int ID
    {
        get { return id; }
    }

    /// <summary>
    /// 当前签到状态
    /// </summary>
    public int CheckFlag
    {
        get { return checkFlag; }
    }

    /// <summary>
    /// 签到ref数据
    /// </summary>
    protected SignsRef RefData
    {
        get
        {
            // Looked up on every access; when the lookup returns null, the getters below return 0.
            return ConfigMng.Instance.GetDailyCheckRef(id);
        }
    }

    /// <summary>
    /// 刷新服务器数据
    /// </summary>
    /// <param name="_curCanCheckDay">当前应该签到的天数</param>
    /// <param name="_state">签到状态</param>
    public void UpdateSeverData(int _curCanCheckDay, int _state)
    {
        //1 2 3 4 5
        if (ID < _curCanCheckDay)
        {
            // Past days: state 0 gives MissGetDay and 1 gives AlreadyGot, and any other value
            // leaves the flag unchanged. Example: with current day 3, day 1 with state 1 becomes
            // AlreadyGot.
            switch (_state)
            {
                case 0: checkFlag = (int)NewCheckFlagType.MissGetDay; break;
                case 1: checkFlag = (int)NewCheckFlagType.AlreadyGot; break;
            }
        }
        else if (ID > _curCanCheckDay)
        {
            // Future days must come with state 0 and become BeyondGetDay; any other value is
            // logged and leaves the flag as it was.
            if (_state == 0)
            {
                checkFlag = (int)NewCheckFlagType.BeyondGetDay;
            }
            else
            {
                Debug.LogError("未到签到日期服务器返回应该是0，服务器数据有错找赵磊");
            }

        }
        else//当前签到日期
        {
            // Current day: 0 gives MissGetDay, 1 AlreadyGot and 2 CanGet; other values leave the
            // flag unchanged.
            if (_state == 0)
            {
                checkFlag = (int)NewCheckFlagType.MissGetDay;
            }
            else if (_state == 1)
            {
                checkFlag = (int)NewCheckFlagType.AlreadyGot;
            }
            else if (_state == 2)
            {
                checkFlag = (int)NewCheckFlagType.CanGet;
            }
        }
    }

    /// <summary>
    /// 获取当前奖励ID
    /// </summary>
    protected int SignItemID
    {
        get
        {
            return RefData == null ? 0 : RefData.signItemID;
        }
    }
    /// <summary>
    /// 获取当前奖励数量
    /// </summary>
    protected int signItemNum
    {
        get
        {
            return RefData == null ? 0 : RefData.signItemNum;
        }
    }

    /// <summary>
    /// 获取当前签到的详细物品信息
    /// </summary>
    public List<EquipmentInfo> RewardList
    {
        get
        {
            int eid = SignItemID;
            int countnum = signItemNum;
            // One reward entry per day, built anew on every access; an id and amount of 0 are used
            // when the config row is missing.
            EquipmentInfo rewarddata = new EquipmentInfo(eid, countnum, false, EquipmentBelongTo.PREVIEW, 0);
            List<EquipmentInfo> tempValueInfo = new List<EquipmentInfo>();
            if (rewarddata != null)
            {
                tempValueInfo.Add(rewarddata);
            }

            return tempValueInfo;
        }
    }

    /// <summary>
    /// 获取当前签到的详细物品信息(用于显示vip双倍的物品数量)
    /// </summary>
    public List<EquipmentInfo> RewardShowList
    {
        get
        {
            int eid = SignItemID;
            int mainVipLev = GameCenter.mainPlayerMng.MainPlayerInfo.VipLev;
            // The amount is multiplied only when the row names a nonzero VIP level the player has
            // reached; e.g. amount 5, multiplier 2 and required VIP 3 give 10 for a VIP 4 player
            // and 5 for a VIP 2 player.
            int count = (mainVipLev >= VipLev) && VipLev != 0 ? (signItemNum * TimesNum) : signItemNum; ;
            EquipmentInfo rewarddata = new EquipmentInfo(eid, count, false, EquipmentBelongTo.PREVIEW, 0);
            List<EquipmentInfo> tempValueInfo = new List<EquipmentInfo>();

            if (rewarddata != null)
            {
                tempValueInfo.Add(rewarddata);
            }

            return tempValueInfo;
        }
    }

    /// <summary>
    /// 获取VIPlev等级
    /// </summary>
    public int VipLev
    {
        get
        {
            return RefData == null ? 0 : RefData.vipLev;
        }
    }

    /// <summary>
    /// 获取双倍数量
    /// </summary>
    public int TimesNum
    {
        get
        {
            return RefData == null ? 0 : RefData.timesNum;
        }
    }







}
