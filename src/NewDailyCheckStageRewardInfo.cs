using st.net.NetBase;
using UnityEngine;

/// <summary>
/// Claimed flag for one stage reward of the check-in; the server sets it through UpdateServerData.
/// </summary>
public class NewDailyCheckStageRewardInfo
{
    /// <summary>
    /// 签到表配置id
    /// </summary>
    protected int id;

    /// <summary>
    /// 当前是否领取当前阶段
    /// </summary>
    protected bool isGotReward;

    public NewDailyCheckStageRewardInfo(int _id)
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
    /// 当前是否领取当前阶段
    /// </summary>
    public bool IsGotReward
    {
        get { return isGotReward; }
    }

    /// <summary>
    /// 签到ref数据
    /// </summary>
    protected SignsRef RefData
    {
        get
        {
            return ConfigMng.Instance.GetDailyCheckRef(id);
        }
    }

    /// <summary>
    /// 刷新服务器数据
    /// </summary>
    public void UpdateServerData(bool _isGotReward)
    {
        isGotReward = _isGotReward;
    }
}
