/*
 * Drives the HUD panel for a limited-time boss dungeon. On enable it looks up the dungeon config
 * for the player's current scene and shows the boss panel only when that dungeon's type is
 * LIMITBOSS. Each change of the main player's target moves the HP subscription to the targeted
 * mob, so that mob's CurHP events keep the bar and label current. Rank-list updates from
 * bossTimeLimitMng rebuild a pooled list of RankInfoItem rows, and the player's own entry is
 * mirrored into the template row. A button flips the animator between its open and close triggers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class BossTimeLimitRankUI : MonoBehaviour
{
    public UIProgressBar worldBossHpBar;
    public UILabel worldBossHpLable;
    public GameObject limitworldBossObj;
    /// <summary>
    /// The actor whose OnBaseUpdate is currently subscribed; it is kept so the handler can be
    /// removed before another target is bound.
    /// </summary>
    protected ActorInfo limitBossInfo;
    public Animator animator;
    public UIButton animatorBtn;
    public UIGrid rankFather;
    public RankInfoItem singleRankItem;
    /// <summary>
    /// Resolved only in OnEnable, so a scene change while this component stays enabled is not seen
    /// until it is disabled and enabled again.
    /// </summary>
    private DungeonRef dungeon;
    /// <summary>
    /// Starts true, so the first click sets it false and fires the close trigger.
    /// </summary>
    private bool ishowRankList = true;
    protected List<RankInfoItem> RankinfoList = new List<RankInfoItem>();

    void Awake()
    {
        if((null != singleRankItem))
        {
            // The template row stays hidden until a rank update finds the player's own entry.
            singleRankItem.gameObject.SetActive(false);
        }
        if(null != animatorBtn)
        {
            UIEventListener.Get(animatorBtn.gameObject).onClick = ClickAnimator;
        }
    }


    void OnEnable()
    {
        dungeon = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        // Runs once now so the panel matches the current target before any target-change event
        // arrives.
        RefreshWorldBossInfo();
        GameCenter.curMainPlayer.OnTargetChange += new Action(this.RefreshWorldBossInfo);
        GameCenter.bossTimeLimitMng.OnLimitBossRankListUpdate += this.WorldBossRankListRefresh;
    }

    void OnDisable()
    {
        // The removal uses a fresh delegate over the same target and method; C# delegates with
        // equal target and method compare equal, so this detaches the handler added in OnEnable.
        GameCenter.curMainPlayer.OnTargetChange -= new Action(this.RefreshWorldBossInfo);
        GameCenter.bossTimeLimitMng.OnLimitBossRankListUpdate -= this.WorldBossRankListRefresh;

    }
    void ClickAnimator(GameObject go)
    {
        ishowRankList = !ishowRankList;
        if(ishowRankList)
        {
            animator.SetTrigger("open");
        }
        else
        {
            animator.SetTrigger("close");
        }
    }
    protected void RefreshWorldBossInfo()
    {
        if (null != limitworldBossObj)
        {
            limitworldBossObj.SetActive(dungeon != null && dungeon.dungeonsType == DungeonsType.LIMITBOSS);
        }
        // Outside a limited-boss dungeon, target changes return here and never rebind HP tracking.
        if (dungeon == null || dungeon.dungeonsType != DungeonsType.LIMITBOSS)
        {
            return;
        }
        // Detach from the previous actor first, or its HP changes would keep driving the bar after
        // the target moves on.
        if (limitBossInfo != null)
            limitBossInfo.OnBaseUpdate -= this.RefreshBaseDate;

        if (GameCenter.curMainPlayer.CurTarget != null)
        {
            // Only MOB targets are tracked; any other type clears the reference but leaves the bar
            // as it was, unlike the no-target branch, which hides it.
            switch ((ObjectType)GameCenter.curMainPlayer.CurTarget.typeID)
            {
                case ObjectType.MOB:
                    MonsterInfo info = GameCenter.sceneMng.GetMobInfo(GameCenter.curMainPlayer.CurTarget.id);
                    if (info != null)
                    {
                        limitBossInfo = info;
                        limitBossInfo.OnBaseUpdate += new Action<ActorBaseTag, int, bool>(RefreshBaseDate);

                        RefreshworldBossHpLable();
                    }
                    break;

                default:
                    limitBossInfo = null;
                    break;
            }
        }
        else
        {
            limitBossInfo = null;
            if (null != worldBossHpBar)
            {
                worldBossHpBar.gameObject.SetActive(false);
            }
        }
    }

    void RefreshBaseDate(ActorBaseTag tag, int value, bool _fromAbility)
    {
        // Only CurHP changes redraw; every other base tag is ignored.
        switch (tag)
        {
            case ActorBaseTag.CurHP:
                RefreshworldBossHpLable();
                break;
        }
    }
    void RefreshworldBossHpLable()
    {
        if (limitBossInfo != null)
        {
            if (null != worldBossHpBar)
            {
                worldBossHpBar.gameObject.SetActive(true);
            }
            if (null != worldBossHpBar)
            {
                // Both values are cast to float so the ratio isn't cut to 0 by integer division:
                // CurHP 2500 and MaxHP 10000 give a fill of 0.25.
                worldBossHpBar.value = (float)(limitBossInfo.CurHP) / (float)(limitBossInfo.MaxHP);
            }
            if (null != worldBossHpLable)
            {
                worldBossHpLable.text = limitBossInfo.CurHPText + "/" + limitBossInfo.MaxHPText;
            }
        }
    }

    protected void WorldBossRankListRefresh()
    {
        // The manager keeps a single rankList tagged by rankType, so updates for other ranking
        // types are skipped.
        if (GameCenter.bossTimeLimitMng.rankType != RankingDataType.LIMITBOSS)
            return;
        // A copy is used, so removing the player's own entry below leaves the manager's list
        // unchanged.
        List<worldboss_damage_info> tmplist = new List<worldboss_damage_info>();
        for (int j = 0, jmax = GameCenter.bossTimeLimitMng.rankList.Count; j < jmax; j++)
        {
            tmplist.Add(GameCenter.bossTimeLimitMng.rankList[j]);
        }
        // Every pooled row is hidden first, so rows beyond the new list length stay hidden.
        for (int i = 0; i < RankinfoList.Count; i++)
        {
            RankinfoList[i].gameObject.SetActive(false);
        }
        singleRankItem.gameObject.SetActive(false);
        //寻找自己数据,显示在第一排
        for (int i = 0, imax = tmplist.Count; i < imax; i++)
        {
            if (tmplist[i].uid == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
            {
                singleRankItem.SetData(tmplist[i]);
                singleRankItem.gameObject.SetActive(true);
                // Rank 8 is shown only in the template row and is dropped from the list; rank 3
                // appears both there and in the list. The break right after Remove keeps the stale
                // loop bound from being used.
                if (tmplist[i].rank > 5)
                {//如果自己按数据中的排序大于5，就移除
                    tmplist.Remove(tmplist[i]);
                }
                break;
            }
        }
        for (int i = 0, imax = tmplist.Count; i < imax; i++)
        {
            // The pool grows only when the list is longer than ever before, and row i always shows
            // entry i.
            if (RankinfoList.Count <= i)
            {
                RankInfoItem tmpInfo = singleRankItem.CreateNewRankInfoItem(rankFather.transform);
                RankinfoList.Add(tmpInfo);
            }
            RankinfoList[i].SetData(tmplist[i]);
            RankinfoList[i].gameObject.SetActive(true);
        }

        if (null != rankFather)
        {
            // Re-lays out the grid after the rows' active states change.
            rankFather.Reposition();
        }
    }
}
