/*
 * Tracks the current limited summon event from 0xF022 messages: the first message creates a
 * LimitSummonInfo, later ones update that same object, and OnLimitSummonEvent fires after each.
 * CreateNew resets and reuses the player's existing manager instead of registering the handler
 * twice.
 */
using System;
using st.net.NetBase;

/// <summary>
/// 限时招募
/// </summary>
public class LimitSummonMng
{
    /// <summary>
    /// 限时招募活动数据更新
    /// </summary>
    public Action OnLimitSummonEvent;

    protected LimitSummonInfo curSinglLimitSummonInfo = null;

    /// <summary>
    /// 当前限时招募活动,没有活动时为null
    /// </summary>
    public LimitSummonInfo CurSinglLimitSummonInfo
    {
        get { return curSinglLimitSummonInfo; }
    }

    public static LimitSummonMng CreateNew(MainPlayerMng _main)
    {
        if (_main.limitSummonMng == null)
        {
            LimitSummonMng limitSummonMng = new LimitSummonMng();
            limitSummonMng.Init();
            return limitSummonMng;
        }
        // Unregistering before Init keeps a single registration and drops the cached info until
        // the next message.
        _main.limitSummonMng.UnRegist();
        _main.limitSummonMng.Init();
        return _main.limitSummonMng;
    }

    protected void Init()
    {
        //61474 f022 限时招募活动信息
        MsgHander.Regist(0xF022, S2C_GotLimitSummonInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xF022, S2C_GotLimitSummonInfo);
        curSinglLimitSummonInfo = null;
    }

    protected void S2C_GotLimitSummonInfo(Pt _info)
    {
        pt_gm_act_limit_summon_f022 pt = _info as pt_gm_act_limit_summon_f022;
        if (pt != null)
        {
            // Updating in place keeps the object callers already hold current across messages.
            if (curSinglLimitSummonInfo == null)
            {
                curSinglLimitSummonInfo = new LimitSummonInfo(pt);
            }
            else
            {
                curSinglLimitSummonInfo.Update(pt);
            }
            if (OnLimitSummonEvent != null)
            {
                OnLimitSummonEvent();
            }
        }
    }
}
