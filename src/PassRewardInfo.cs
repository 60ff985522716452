/*
 * Holds one pass reward, from either a pass activity row or a pass achievement row. Both give the
 * same id, description and reward list. Update then sets the state from the server's record.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 一项闯关奖励（活动或成就）：描述与奖励来自配置，状态来自服务端
/// </summary>
public class PassRewardInfo
{
    public int id;
    public string des;
    public List<ItemValue> reward;
    /// <summary>
    /// 见 PassRewardState；0为未达成
    /// </summary>
    public int state;

    public PassRewardInfo(PassActivityRef _ref)
    {
        id = _ref.id;
        des = _ref.des;
        reward = _ref.reward;
    }

    public PassRewardInfo(PassAchievementRef _ref)
    {
        id = _ref.id;
        des = _ref.des;
        reward = _ref.reward;
    }

    public void Update(barrier_rewards_des _data)
    {
        state = (int)_data.state;
    }
}
