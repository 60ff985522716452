/// <summary>
/// 公会排行榜
/// </summary>
public class RankingUnionWnd : RankSubWnd
{
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    /// <summary>
    /// Reloads myInfoList for the current RanklistID before the base class hides the rows and
    /// redraws curList.
    /// </summary>
    protected override void Refresh()
    {
        if (GameCenter.rankingMng.rankDic.ContainsKey(GameCenter.rankingMng.RanklistID))
        {
            myInfoList = GameCenter.rankingMng.rankDic[GameCenter.rankingMng.RanklistID];
        }
        base.Refresh();
    }

    /// <summary>
    /// Uses the same shared row constructor as the base class.
    /// </summary>
    protected override RankingSingle CreateRankingSingle(RankingInfo _info, int _index, UnityEngine.Transform _parent)
    {
        return RankingSingle.CreateNewUnion(_info, _index, _parent);
    }
}
