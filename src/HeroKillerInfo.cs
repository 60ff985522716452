/*
 * One stage of the hero hunt. It wraps the stage's config row and builds preview rewards from the
 * row's reward list once, at construction. The kill state is a public field that the hunt manager
 * sets from server replies.
 */
using System.Collections.Generic;

/// <summary>
/// 英雄猎杀的一关：怪物与奖励来自配置（HerosChallengeRef），是否已被击杀来自服务端
/// </summary>
public class HeroKillerInfo
{
    public enum MonsterState
    {
        /// <summary>
        /// 还没有被击杀
        /// </summary>
        NoOneKillMe,
        /// <summary>
        /// 本轮已击杀
        /// </summary>
        Dead,
    }

    protected HerosChallengeRef refData;
    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    public MonsterState monsterState = MonsterState.NoOneKillMe;

    public HeroKillerInfo(HerosChallengeRef _ref)
    {
        refData = _ref;
        for (int i = 0; i < _ref.rewardShowList.Count; i++)
        {
            rewardList.Add(new EquipmentInfo(_ref.rewardShowList[i], EquipmentBelongTo.PREVIEW));
        }
    }

    /// <summary>
    /// 关卡id（配置id）
    /// </summary>
    public int LocalID
    {
        get { return refData.id; }
    }

    public int DungeonID
    {
        get { return refData.dungeonID; }
    }

    protected MonsterRef Monster
    {
        // Looked up on every read, so MonsterName and MonsterHeadIcon each query config. A missing
        // monster gives empty strings.
        get { return ConfigMng.Instance.GetMonsterRef(refData.monsterId); }
    }

    public string MonsterName
    {
        get { return Monster == null ? string.Empty : Monster.name; }
    }

    public string MonsterHeadIcon
    {
        get { return Monster == null ? string.Empty : Monster.res; }
    }

    public string MonsterDes
    {
        get { return refData.des; }
    }

    /// <summary>
    /// 奖励预览
    /// </summary>
    public List<EquipmentInfo> RewardList
    {
        get { return rewardList; }
    }
}
