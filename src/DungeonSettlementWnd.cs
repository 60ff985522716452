/*
 * Builds the dungeon settlement window from the global settlement manager once a dungeon ends.
 * Awake binds every quit-style button to one quit handler and tags each arena toggle with its
 * index. OnOpen runs Determine, which copies the result and adventure type and chooses the win,
 * fail or over banners by dungeon type. For types other than guild war and the melee boss,
 * Determine then schedules Settlement after a delay. Settlement hides every panel, shows the one
 * for the adventure type and fills it through Refresh, RefreshArena and the rank list. A
 * six-second timer quits the dungeon automatically except in the arena.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
using System;

public class DungeonSettlementWnd : GUIBase
{
    /// <summary>
    /// Copied from the manager's DGResult in Determine; it picks the win or fail banner and, in the
    /// arena panel, which result object is shown.
    /// </summary>
    protected SettlementResult curDungeonResult;
    /// <summary>
    /// Copied in Determine and read by OnOpen, Settlement's switch and the rank list, so nothing
    /// may use it before Determine has run.
    /// </summary>
    protected AdventureType curDungeonType;

    /// <summary>
    /// Shown only for the guild-war dungeon type and hidden in every other branch of Determine.
    /// </summary>
    public SocietyCombat SocietyCombatPart;
    public GameObject dungeonWin;
    public GameObject dungeonFail;
    /// <summary>
    /// Shown only for guild war, where neither the win nor the fail banner appears.
    /// </summary>
    public GameObject dungeonOver;
    /// <summary>
    /// Hidden in the arena because RefreshTime, which drives the countdown, is not started there.
    /// </summary>
    public GameObject timeObj;

    /// <summary>
    /// Grid that new reward rows are created under. Refresh sets it to the world-boss or normal
    /// grid, and Settlement sets it to arenaGrid before RefreshArena, which needs it already
    /// assigned.
    /// </summary>
    protected UIGrid parent;
    /// <summary>
    /// Template cloned with Instantiate for every reward row that the pools do not yet hold.
    /// </summary>
    public ItemUI itemui;

    [Header("地下城副本类型结算")]
    public UILabel rankTypeDes;
    public GameObject typeOne;
    public UILabel coin;
    public UILabel exp;
    public UILabel damage;
    public GameObject damageObj;
    /// <summary>
    /// Row pool shared by Refresh and RefreshArena. Rows are hidden, then reused by index, and new
    /// rows are added only when the reward list is longer than the pool.
    /// </summary>
    protected List<ItemUI> rewardsItems = new List<ItemUI>();
    public UIGrid itemGrid;
    /// <summary>
    /// Separate pool for the manager's totalRewardList; its rows are always created under
    /// totalRewardGrid.
    /// </summary>
    protected List<ItemUI> totalRewardsItems = new List<ItemUI>();
    public UIGrid totalRewardGrid;

    [Header("类型2暂时未用到")]
    public GameObject typeTwo;
    public GameObject typeTwoBack;
    public UILabel coinTrial;
    public UILabel coinTotalTrial;
    public UILabel expTrial;
    public UILabel expTotalTrial;
    public GameObject heroFail;
    /// <summary>
    /// 主角传送按钮
    /// </summary>
    public UIButton qiutBtn;
    /// <summary>
    /// Countdown started by RefreshTime; when it expires, the quit request is sent.
    /// </summary>
    public UITimer quitWaitTime;
    /// <summary>
    /// Null checks let a prefab leave out any of these buttons; all of them send the same quit
    /// request.
    /// </summary>
    private void Awake()
    {
        mutualExclusion = false;

        GameCenter.soundMng.StopPlayBGM();
        if (qiutBtn != null)
        {
            UIEventListener.Get(qiutBtn.gameObject).onClick = OnClickQuitDGBtn;
        }
        if (sureBtn != null)
        {
            UIEventListener.Get(sureBtn.gameObject).onClick = OnClickQuitDGBtn; 
        }
        if (arenaQuit != null)
        {
            UIEventListener.Get(arenaQuit.gameObject).onClick = OnClickQuitDGBtn;
        }
        if (quitSettlementBtn != null)
        {
            UIEventListener.Get(quitSettlementBtn.gameObject).onClick = OnClickQuitDGBtn;
        }
        if (Button_leave != null)
        {
            UIEventListener.Get(Button_leave.gameObject).onClick = OnClickQuitDGBtn;
        }
        // The index stored as the listener parameter is read back in OnSelectType: 0 fills damage
        // counts, any other index fills healing counts.
        for (int i = 0; i < togcoll.Length; i++)
        {
            UIEventListener.Get(togcoll[i].gameObject).onClick = OnSelectType;
            UIEventListener.Get(togcoll[i].gameObject).parameter = i;
        }
    }

    /// <summary>
    /// Kept as two methods so that CancelInvoke by name can cancel the win and fail delays
    /// separately, even though both just run Settlement.
    /// </summary>
    private void winDelay() {
        Settlement();
    }
    private void failDelay() {
        Settlement();
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        // Determine has to come first because it sets curDungeonType, which the next lines test.
        Determine();
        if (timeObj!=null)
        timeObj.SetActive(!(curDungeonType == AdventureType.Arena));
        if (curDungeonType != AdventureType.Arena)
        {
            RefreshTime();
        }
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    /// <summary>
    /// Three branches keyed on the manager's DungeonsType: guild war, melee boss, and every other
    /// type. Only the last one schedules Settlement, so the first two show their banners without
    /// the reward panels being filled here.
    /// </summary>
    private void Determine()
    {
        curDungeonResult = GameCenter.settlementMng.DGResult;
        curDungeonType = GameCenter.settlementMng.AdventureType;
        if (GameCenter.settlementMng.DungeonsType == DungeonsType.GUILDWAR)
        {
            if (SocietyCombatPart != null)
            {
                SocietyCombatPart.gameObject.SetActive(true);
            }
            if (dungeonOver != null)
            {
                dungeonOver.SetActive(true);
            }
            // Guild war shows only the over banner and the leave button; every rank label is
            // hidden because no ranking result applies.
            Button_leave.gameObject.SetActive(true);
            if (dungeonFail != null)
            {
                dungeonFail.SetActive(false);
            }
            if (dungeonWin != null)
            {
                dungeonWin.SetActive(false);
            }
            if (rankUp != null)
            {
                rankUp.gameObject.SetActive(false);
            }
            if (curRank != null)
            {
                curRank.gameObject.SetActive(false);
            }
            if (noRankUp != null)
            {
                noRankUp.gameObject.SetActive(false);
            }
        }
		else if (GameCenter.settlementMng.DungeonsType == DungeonsType.MELLEBOSS)
		{
			if (SocietyCombatPart != null)
			{
				SocietyCombatPart.gameObject.SetActive(false);
			}
			if (dungeonOver != null)
			{
				dungeonOver.SetActive(false);
			}
			Button_leave.gameObject.SetActive(false);
			// The melee boss keeps the quit button visible because no delayed Settlement will show
			// it later.
			qiutBtn.gameObject.SetActive(true);
			if (curDungeonResult == SettlementResult.Fail)
			{
				if (dungeonFail != null)
				{
					dungeonFail.SetActive(true);
				}
				if (dungeonWin != null)
				{
					dungeonWin.SetActive(false);
				}
			}
			else
			{
				if (dungeonFail != null)
				{
					dungeonFail.SetActive(false);
				}
				if (dungeonWin != null)
				{
					dungeonWin.SetActive(true);
				}
			}
			
			if (rankUp != null)
			{
				rankUp.gameObject.SetActive(false);
			}
			if (curRank != null)
			{
				curRank.gameObject.SetActive(false);
			}
			if (noRankUp != null)
			{
				noRankUp.gameObject.SetActive(false);
			}
		}


        else
        {
            if (SocietyCombatPart != null)
            {
                SocietyCombatPart.gameObject.SetActive(false);
            }
            if (dungeonOver != null)
            {
                dungeonOver.SetActive(false);
            }
            Button_leave.gameObject.SetActive(false);
            // On a failure the window shows the no-rank-up label and waits 0.5 s before
            // Settlement. On a win it shows the rank-up and current-rank labels and waits 2 s.
            if (curDungeonResult == SettlementResult.Fail)
            {
                if (dungeonFail != null)
                {
                    dungeonFail.SetActive(true);
                }
                if (dungeonWin != null)
                {
                    dungeonWin.SetActive(false);
                }
                if (rankUp != null)
                {
                    rankUp.gameObject.SetActive(false);
                }
                if (curRank != null)
                {
                    curRank.gameObject.SetActive(false);
                }
                if (noRankUp != null)
                {
                    noRankUp.gameObject.SetActive(true);
                }
                // Cancelling before Invoke means that a window reopened inside the delay queues
                // only one Settlement call instead of two.
                CancelInvoke("failDelay");
                Invoke("failDelay", 0.5f);
            }
            else
            {
                if (dungeonWin != null)
                {
                    dungeonWin.SetActive(true);
                }
                if (dungeonFail != null)
                {
                    dungeonFail.SetActive(false);
                }
                if (rankUp != null)
                {
                    rankUp.gameObject.SetActive(true);
                }
                if (curRank != null)
                {
                    curRank.gameObject.SetActive(true);
                }
                if (noRankUp != null)
                {
                    noRankUp.gameObject.SetActive(false);
                }
                // Same cancel-then-invoke pattern as the fail branch, using the longer 2 s delay
                // for the win banner.
                CancelInvoke("winDelay");
                Invoke("winDelay", 2f);
            }
        }        
    }

    /// <summary>
    /// Every panel and the quit button are hidden first, so only the panel chosen by the switch
    /// below stays visible.
    /// </summary>
    private void Settlement()
    {
        if (typeOne != null)
        {
            typeOne.SetActive(false);
        }
        if (qiutBtn != null)
        {
            qiutBtn.gameObject.SetActive(false);
        }
        if (typeThree != null)
        {
            typeThree.SetActive(false);
        }
        if (typeTwo != null)
        {
            typeTwo.SetActive(false);
        }
        if (guildType != null)
        {
            guildType.SetActive(false);
        }
        if (worldBossType != null)
        {
            worldBossType.SetActive(false);
        }
        if (rankObj != null)
        {
            rankObj.SetActive(false);
        }
        switch (curDungeonType)
        {
            // These empty cases fall through to MILITARY, which C# permits because they contain no
            // statements, so all nine types share the typeOne panel.
            case AdventureType.None:
                
            case AdventureType.BREAK:
                
            case AdventureType.STAR:
                
            case AdventureType.HERO:
                
            case AdventureType.GEM:
                
            case AdventureType.HERORUNE:
                
            case AdventureType.SKILL:
                
            case AdventureType.ARTIFACE:
                
            case AdventureType.MILITARY:
                if (typeOne != null)
                {
                    typeOne.SetActive(true);
                    Refresh();
                    // The quit button was hidden at the top of Settlement and is shown again only
                    // when the typeOne panel exists.
                    qiutBtn.gameObject.SetActive(true);
                }
                break;
            case AdventureType.Arena:
                if (typeThree != null)
                {
                    // Each result object is tied to one result value, so a result other than Win
                    // or Fail hides both of them.
                    settlementResultWin.SetActive(curDungeonResult == SettlementResult.Win);
                    settlementResultFail.SetActive(curDungeonResult == SettlementResult.Fail);
                    typeThree.SetActive(true);
                    // RefreshArena creates reward rows under parent, so parent must point at the
                    // arena grid before that call.
                    parent = arenaGrid;
                    RefreshArena();
                }
                break;
            case AdventureType.GUILD:
                if (guildType != null)
                {
                    guildType.SetActive(true);
                }
                // Guild runs Refresh even without a guildType panel; Refresh returns right after
                // the rank list for this type.
                Refresh();
                break;
            case AdventureType.WORLDBOSS:
                // The world-boss panel is filled only while the current scene really is the
                // world-boss scene; otherwise nothing is shown.
                if (GameCenter.sceneMng.GetSceneType() == SceneType.WORLDBOSS)
                {
                    if (worldBossType != null)
                    {
                        worldBossType.SetActive(true);
                    }
                    Refresh();
                }
                break;
			case AdventureType.LIMITWORLDBOSS:
				// Same check as the world-boss case, but it compares against the limited-boss
				// scene type.
				if (GameCenter.sceneMng.GetSceneType() == SceneType.LIMITBOSS)
				{
					if (worldBossType != null)
					{
						worldBossType.SetActive(true);
					}
					Refresh();
				}
				break;
        }
    }
    /// <summary>
    /// Hides the arena settlement window when given true; false does nothing.
    /// </summary>
    private void SceneStateChange(bool _bool)
    {
        if (_bool)
        {
            GameCenter.uIMng.HideGUI(GUIType.ARENASETTLEMENT);
        }
    }

    private void RefreshTime()
    {
        // StartTimer receives an end time six seconds after the real time since startup, cast to
        // int. At 12.7 s, for example, the target is 18.
        quitWaitTime.StartTimer(6 + (int)Time.realtimeSinceStartup);
        // On timeout the quit request is sent and the window is released, whereas a button click
        // only hides it.
        quitWaitTime.onTimeOut = delegate(GameObject x) {
            GameCenter.dungeonMng.C2S_RequestQuitDG();
            GameCenter.uIMng.ReleaseGUI(GUIType.ARENASETTLEMENT);
        };
    }

    /// <summary>
    /// Shared handler for every quit button: it sends the quit request and then hides the window
    /// without releasing it.
    /// </summary>
    private void OnClickQuitDGBtn(GameObject obj)
    {
        GameCenter.dungeonMng.C2S_RequestQuitDG();
        GameCenter.uIMng.HideGUI(GUIType.ARENASETTLEMENT);
    }

    #region world boss
    [Header("世界boss副本结算类型")]
    public GameObject worldBossType;
    public RankInfoItem myRankSingle;
    public UIGrid rankFather;
    public UIGrid wolrdRewardFather;
    public UIButton quitSettlementBtn;
    public GameObject rankObj;

    protected List<RankInfoItem> rankItems = new List<RankInfoItem>();
    /// <summary>
    /// Fills the rank list from the world-boss manager. It works on a copy, so removing the
    /// player's own entry below leaves the manager's list unchanged.
    /// </summary>
    protected void WorldBossRankListRefresh()
    {
        List<worldboss_damage_info> _tempRank = new List<worldboss_damage_info>();
        for (int i = 0, cnt = GameCenter.worldBossDungeonMng.rankList.Count; i < cnt; i++)
        {
            _tempRank.Add(GameCenter.worldBossDungeonMng.rankList[i]);
        }

        // The rank area is shown for every type except arena, guild and military, before the list
        // is checked for entries.
        rankObj.SetActive((curDungeonType != AdventureType.Arena && curDungeonType != AdventureType.GUILD && curDungeonType != AdventureType.MILITARY));
        
        // Arena, guild or an empty list ends the refresh. Military gets past this check but keeps
        // its rank area hidden.
        if (_tempRank.Count <= 0 || curDungeonType == AdventureType.Arena || curDungeonType == AdventureType.GUILD)
            return;


        if (rankTypeDes != null)
        {
            rankTypeDes.text = ConfigMng.Instance.GetRankElementRef((int)GameCenter.worldBossDungeonMng.rankType).fighting;
        }

        for (int i = 0, cnt = rankItems.Count; i < cnt; i++)
        {
            rankItems[i].gameObject.SetActive(false);
        }
        // World-boss ranks sit at the panel origin, while other types such as the limited boss are
        // shifted up 100 units.
        rankObj.transform.localPosition = curDungeonType == AdventureType.WORLDBOSS ? Vector3.zero : new Vector3(0, 100, 0);
        myRankSingle.gameObject.SetActive(false);
        // The loop finds the main player's entry by uid and shows it in the separate single row. A
        // rank above 5 is removed from the copy so that it appears only there. The break right
        // after the Remove stops the loop from reading past the shifted list.
        for (int i = 0, cnt = _tempRank.Count; i < cnt; i++)
        {
            if (_tempRank[i].uid == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
            {
                myRankSingle.SetData(_tempRank[i]);
                myRankSingle.gameObject.SetActive(true);
                if (_tempRank[i].rank > 5)
                {
                    _tempRank.Remove(_tempRank[i]);
                }
                break;
            }
        }

        // Rows are pooled by index, and missing rows are cloned through myRankSingle under
        // rankFather. With seven entries where the player is rank 7, the copy drops to six and six
        // pooled rows are shown, plus the single row.
        for (int i = 0, cnt = _tempRank.Count; i < cnt; i++)
        {
            RankInfoItem _tempItem;
            if (rankItems.Count <= i)
            {
                _tempItem = myRankSingle.CreateNewRankInfoItem(rankFather.transform);
                rankItems.Add(_tempItem);
            }
            rankItems[i].SetData(_tempRank[i]);
            rankItems[i].gameObject.SetActive(true);

        }

        if (rankFather != null)
        {
            rankFather.Reposition();
        }
    }

    #endregion world boss

    /// <summary>
    /// 常规副本
    /// </summary>
    public void Refresh()
    {
        // For any type other than guild, the win and fail banners are hidden so the reward panel
        // replaces them; guild keeps its banner.
        if (curDungeonType != AdventureType.GUILD)
        {
            if (dungeonWin != null)
            {
                dungeonWin.SetActive(false);
            }
            if (dungeonFail != null)
            {
                dungeonFail.SetActive(false);
            }
        }
        if (coin != null)
        {
            // Each label gets its final text here, with the NGUI bold prefix, and is then given to
            // TweenerUILabel further down.
            coin.text = "[b]" + GameCenter.settlementMng.DGSettlementCoin;
        }
        if (exp != null)
        {
            exp.text = "[b]" + GameCenter.settlementMng.DGSettlementExp;
        }
        if (damage != null)
        {
            damage.text = "[b]" + GameCenter.settlementMng.DGSettlementDamage;
        }
        if (coinTrial != null)
        {
            coinTrial.text = "[b]" + GameCenter.settlementMng.DGSettlementCoin;
        }
        if (coinTotalTrial != null)
        {
            coinTotalTrial.text = "[b]" + GameCenter.settlementMng.TrialSettlementCoin;
        }
        if (expTrial != null)
        {
            expTrial.text = "[b]" + GameCenter.settlementMng.DGSettlementExp;
        }
        if (expTotalTrial != null)
        {
            expTotalTrial.text = "[b]" + GameCenter.settlementMng.TrialSettlementExp;
        }
        if (restHp != null)
        {
            // The guild boss HP value is read as a percentage: it is divided by 100 for the
            // slider's 0–1 range and rounded to two decimals, so 37 gives 0.37 and the label shows
            // "37%".
            restHp.value = (float)Math.Round((double)(GameCenter.settlementMng.GuildDGBossAllHp / 100f), 2);
        }
        if (restHpLab != null)
        {
            restHpLab.text = "[b]" + GameCenter.settlementMng.GuildDGBossAllHp + "%";
        }
        if (damageLab != null)
        {
            damageLab.text = "[b]+" + GameCenter.settlementMng.DGSettlementDamage;
        }
        if (coin != null)
        {
            // The value is converted to int through its string form, so a non-integer string or a
            // number outside the int range makes int.Parse throw.
            TweenerUILabel.Begin(coin.gameObject, 1f, int.Parse(GameCenter.settlementMng.DGSettlementCoin.ToString()), 0);
        }
        if (exp != null)
        {
            TweenerUILabel.Begin(exp.gameObject, 1f, int.Parse(GameCenter.settlementMng.DGSettlementExp.ToString()), 0);
        }
        if (damage != null)
        {
            TweenerUILabel.Begin(damage.gameObject, 1f, int.Parse(GameCenter.settlementMng.DGSettlementDamage.ToString()), 0);
        }
        if (coinTrial != null)
        {
            TweenerUILabel.Begin(coinTrial.gameObject, 1f, int.Parse(GameCenter.settlementMng.DGSettlementCoin.ToString()), 0);
        }
        if (coinTotalTrial != null)
        {
            TweenerUILabel.Begin(coinTotalTrial.gameObject, 1f, int.Parse(GameCenter.settlementMng.TrialSettlementCoin.ToString()), 0);
        }
        if (expTrial != null)
        {
            TweenerUILabel.Begin(expTrial.gameObject, 1f, int.Parse(GameCenter.settlementMng.DGSettlementExp.ToString()), 0);
        }
        if (expTotalTrial != null)
        {
            TweenerUILabel.Begin(expTotalTrial.gameObject, 1f, int.Parse(GameCenter.settlementMng.TrialSettlementExp.ToString()), 0);
        }

        // The rank list is refreshed for every type that reaches this point and decides for itself
        // what to show. The guild return right after it means guild rewards never fill the item
        // grids.
        WorldBossRankListRefresh();
        if (curDungeonType == AdventureType.GUILD)
            return;

        switch (GameCenter.settlementMng.AdventureType)
        {
            case AdventureType.WORLDBOSS:
                // World-boss rewards go in their own grid and every other type uses itemGrid. A
                // reused row is moved under the grid chosen here.
                parent = wolrdRewardFather;
                break;
            default:
                parent = itemGrid;
                break;
        }

        // Every pooled row is hidden first, so rows beyond the current reward count stay hidden
        // when the list shrinks.
        for (int i = 0, cnt = rewardsItems.Count; i < cnt; i++)
        {
            rewardsItems[i].gameObject.SetActive(false);
        }
        List<DungeonInfo> _tempSL = GameCenter.settlementMng.dungeonSettlementList;
        for (int i = 0, cnt = _tempSL.Count; i < cnt; i++)
        {
            // The item count is cast to ushort, so any amount above 65535 wraps modulo 65536
            // before it reaches EquipmentInfo.
            EquipmentInfo eInfo = new EquipmentInfo(_tempSL[i].DGSettlementItemID, (ushort)_tempSL[i].DGSettlementItemNum, EquipmentBelongTo.PREVIEW);
            if (rewardsItems.Count <= i)
            {
                ItemUI _tempItem = (ItemUI)UnityEngine.Object.Instantiate(itemui);
                _tempItem.transform.parent = parent.transform;
                _tempItem.transform.localPosition = Vector3.zero;
                _tempItem.transform.localScale = Vector3.one;
                _tempItem.ShowTooltip = true;
                rewardsItems.Add(_tempItem);
            }
            // Reused rows are moved under the grid chosen above, because the pool may have been
            // built under another grid such as arenaGrid.
            rewardsItems[i].transform.parent = parent.transform;
            rewardsItems[i].transform.localScale = Vector3.one;
            rewardsItems[i].FillInfo(eInfo);
            rewardsItems[i].gameObject.SetActive(true);
        }

        for (int i = 0, cnt = totalRewardsItems.Count; i < cnt; i++)
        {
            totalRewardsItems[i].gameObject.SetActive(false);
        }
        List<EquipmentInfo> tempSL = GameCenter.settlementMng.totalRewardList;
        // Total rewards come ready-made as EquipmentInfo from the manager, so no item conversion
        // is needed in this loop.
        for (int i = 0, cnt = tempSL.Count; i < cnt; i++)
        {
            if (totalRewardsItems.Count <= i)
            {
                ItemUI _tempItem = (ItemUI)UnityEngine.Object.Instantiate(itemui);
                _tempItem.transform.parent = totalRewardGrid.transform;
                _tempItem.transform.localPosition = Vector3.zero;
                _tempItem.transform.localScale = Vector3.one;
                _tempItem.ShowTooltip = true;
                totalRewardsItems.Add(_tempItem);
            }
            totalRewardsItems[i].FillInfo(tempSL[i]);
            totalRewardsItems[i].gameObject.SetActive(true);
        }
        // Only the grid chosen above is repositioned to lay out its active rows.
        if (parent != null)
        {
            parent.Reposition();
        }
    }

    [Header("竞技场结算类型")]
    public GameObject typeThree;
    public GameObject settlementResultWin;
    public GameObject settlementResultFail;
    public UISprite selfIcon;
    public UILabel selfLev;
    public UILabel selfName;
    public UILabel selfFight;
    public UILabel rankUp;
    public UILabel noRankUp;
    public UILabel curRank;
    public UIGrid arenaGrid;
    public UIToggle[] togcoll;
    public SinglePvpValItem singlePrefab;
    public UIGrid mySelfPoint;
    public UIGrid rivalPoint;
    public UISprite challedIcon;
    public UILabel challedLev;
    public UILabel challedName;
    public UILabel challedFight;
    public UIButton arenaQuit;
    public UIButton Button_leave;

    [Header("公会副本结算类型")]
    public GameObject guildType;
    public UISlider restHp;
    public UILabel restHpLab;
    public UILabel damageLab;
    public UIButton sureBtn;
    /// <summary>
    /// 竞技场
    /// </summary>
    public void RefreshArena()
    {
        if (rankUp != null)
        {
            rankUp.text = "[b]" + GameCenter.settlementMng.RankUp;
        }
        if (curRank != null)
        {
            curRank.text = "[b]" + GameCenter.settlementMng.NewRank;
        }

        if (selfIcon != null)
        {
            selfIcon.spriteName = GameCenter.mainPlayerMng.MyHeadIconRef.iconName;
        }
        if (selfLev != null)
        {
            selfLev.text = "[b]" + GameCenter.settlementMng.SelfLev;
        }
        if (selfName != null)
        {
            selfName.text = "[b]" + GameCenter.settlementMng.SelfName;
        }
        if (selfFight != null)
        {
            selfFight.text = "[b]" + GameCenter.settlementMng.SelfFight;
        }

        // Reward rows are filled only when an arena grid exists. Unlike Refresh, reused rows are
        // not reparented here.
        if (arenaGrid != null)
        {
            for (int i = 0; i < rewardsItems.Count; ++i)
            {
                rewardsItems[i].gameObject.SetActive(false);
            }
            List<DungeonInfo> arenaList = GameCenter.settlementMng.dungeonSettlementList;
            for (int i = 0, cnt = arenaList.Count; i < cnt; i++)
            {
                EquipmentInfo eInfo = new EquipmentInfo(arenaList[i].DGSettlementItemID, (ushort)arenaList[i].DGSettlementItemNum, EquipmentBelongTo.PREVIEW);
                if (rewardsItems.Count <= i)
                {
                    ItemUI _tempItem = (ItemUI)UnityEngine.Object.Instantiate(itemui);
                    _tempItem.transform.parent = parent.transform;
                    _tempItem.transform.localPosition = Vector3.zero;
                    _tempItem.transform.localScale = Vector3.one;
                    _tempItem.ShowTooltip = true;
                    rewardsItems.Add(_tempItem);
                }
                rewardsItems[i].FillInfo(eInfo);
                rewardsItems[i].gameObject.SetActive(true);
            }
        }
        if (challedIcon != null)
        {
            // The opponent's icon is looked up in config by the head ID stored in the manager,
            // whereas the player's own icon comes from the main player manager.
            challedIcon.spriteName = ConfigMng.Instance.GetPlayerHeadIconRef(GameCenter.settlementMng.ChalledHeadId).iconName;
        }
        if (challedLev != null)
        {
            challedLev.text = "[b]" + GameCenter.settlementMng.ChalledLev;
        }
        if (challedName != null)
        {
            challedName.text = "[b]" + GameCenter.settlementMng.ChalledName;
        }
        if (challedFight != null)
        {
            challedFight.text = "[b]" + GameCenter.settlementMng.ChalledFight;
        }

        // Sends OnClick to the first toggle so the damage tab (index 0) is filled right away
        // through the handler bound in Awake. DontRequireReceiver avoids an error if nothing
        // handles the message.
        if (togcoll.Length > 0)
            togcoll[0].SendMessage("OnClick", togcoll[0].gameObject, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Row pool for the arena statistics. Each row is reused by running index across players and
    /// their entourages.
    /// </summary>
    protected List<SinglePvpValItem> listColl = new List<SinglePvpValItem>();
    /// <summary>
    /// Rebuilds the damage or healing table. Each player in the arena dictionary gets a row, and
    /// each entourage member owned by that player gets a row right after it.
    /// </summary>
    private void OnSelectType(GameObject go)
    {
        int _index = (int)UIEventListener.Get(go).parameter;
        for (int i = 0; i < listColl.Count; i++)
        {
            listColl[i].gameObject.SetActive(false);
        }
        int _numIndex = 0;
        int _count = 0;
        foreach (OtherPlayerInfo _tInfo in GameCenter.sceneMng.ArenaOPCInfoDictionary.Values)
        {
            // A pooled row is moved to the player's or the rivals' side on every fill.
            if (listColl.Count <= _numIndex)
            {
                // The side is chosen by comparing names with the main player's name, not by
                // instance ID.
                SinglePvpValItem _temp = singlePrefab.CreateNew(_tInfo.Name == GameCenter.mainPlayerMng.MainPlayerInfo.Name ? mySelfPoint.transform : rivalPoint.transform);
                listColl.Add(_temp);
            }
            listColl[_numIndex].transform.parent = _tInfo.Name == GameCenter.mainPlayerMng.MainPlayerInfo.Name ? mySelfPoint.transform : rivalPoint.transform;
            listColl[_numIndex].gameObject.SetActive(true);
            if (_index == 0)
            {
                // An ID missing from the damage dictionary is shown as 0.
                _count = GameCenter.settlementMng.DamageCountList.ContainsKey(_tInfo.ServerInstanceID) ? GameCenter.settlementMng.DamageCountList[_tInfo.ServerInstanceID] : 0;
                listColl[_numIndex].SetData(_tInfo, _count, _index);
            }
            else
            {
                _count = GameCenter.settlementMng.TreatCountList.ContainsKey(_tInfo.ServerInstanceID) ? GameCenter.settlementMng.TreatCountList[_tInfo.ServerInstanceID] : 0;
                listColl[_numIndex].SetData(_tInfo, _count, _index);
            }
            _numIndex++;
            // The whole entourage dictionary is scanned once per player, and only the members
            // whose owner ID matches are added.
            foreach (NewEntourageInfo _eInfo in GameCenter.sceneMng.ArenaEntourageInfoDictionary.Values)
            {
                if (_eInfo.OwnerInstanceID == _tInfo.ServerInstanceID)
                {
                    // The owner check repeats the enclosing if, so the side depends only on
                    // whether the owner's name matches the main player's name.
                    Transform _tra = _eInfo.OwnerInstanceID == _tInfo.ServerInstanceID && _tInfo.Name == GameCenter.mainPlayerMng.MainPlayerInfo.Name ? mySelfPoint.transform : rivalPoint.transform;
                    if (listColl.Count <= _numIndex)
                    {
                        SinglePvpValItem _temp = singlePrefab.CreateNew(_tra);
                        listColl.Add(_temp);
                    }
                    listColl[_numIndex].transform.parent = _tra;
                    listColl[_numIndex].gameObject.SetActive(true);
                    if (_index == 0)
                    {
                        _count = GameCenter.settlementMng.DamageCountList.ContainsKey(_eInfo.ServerInstanceID) ? GameCenter.settlementMng.DamageCountList[_eInfo.ServerInstanceID] : 0;
                        listColl[_numIndex].SetData(_eInfo, _count, _index);
                    }
                    else
                    {
                        // The healing count is looked up by the entourage member's own ID, not the
                        // owner's, and a missing ID also shows as 0.
                        _count = GameCenter.settlementMng.TreatCountList.ContainsKey(_eInfo.ServerInstanceID) ? GameCenter.settlementMng.TreatCountList[_eInfo.ServerInstanceID] : 0;
                        listColl[_numIndex].SetData(_eInfo, _count, _index);
                    }
                    _numIndex++;
                }
            }
        }
        // Both sides are repositioned because rows may have moved between them since the last
        // fill.
        mySelfPoint.Reposition();
        rivalPoint.Reposition();
    }
}
