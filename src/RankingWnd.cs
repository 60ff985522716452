/*
 * Leaderboard window with five category buttons, each revealing its own grid of filter toggles
 * above a shared sub-window that lists ranks. The chosen category and filter live in
 * GameCenter.rankingMng: InitSubWndState reads them to restore the view, each category method
 * writes the button type back, and OnClose resets both to the fight category's world board.
 * Picking a category clears every toggle and marker, shows that category's marker and grid, then
 * simulates a click on one toggle. That click reaches SetCheckChange, which fills the column
 * headers, sends a rank request for that board and switches to the UNION_RANK sub-window, while
 * OnRankListUpdate refreshes the player's own rank panel.
 */
using UnityEngine;

public class RankingWnd : GUIBase {
    public  UIButton                            CloseBtn;
    public  UISprite                            PlayerIcon;
    public  UISprite                            PlayerBgIcon;
    public  UISprite                            PlayerStageIcon;
    /// <summary>
    /// myRankNum and noMyRank are shown one at a time by RefreshMyRank, depending on whether the
    /// player has a rank.
    /// </summary>
    public  UILabel                             myRankNum;
    public  UILabel                             noMyRank;
    /// <summary>
    /// Column header labels, filled by RefRankElement from the rank element config.
    /// </summary>
    public  UILabel                             rankLab;
    public  UILabel                             nameLab;
    public  UILabel                             fighting;
    /// <summary>
    /// Sub-window that lists the ranks; SetCheckChange does nothing while it is unassigned.
    /// </summary>
    public  RankSubWnd                          unionWnd;
    public  UIScrollView                        scrollview;
    public  UITable                             table;
    // 战力排名
    [Header("战力排名")]
    public  UIButton                            fightBtn;
    /// <summary>
    /// Marker shown while the fight category is active; every category follows the same pattern of
    /// a Check object plus a Grid holding its toggles.
    /// </summary>
    public  GameObject                          fightCheck;
    public  GameObject                          fightGrid;
    public  UIToggle                            worldFight;
    public  UIToggle                            warrior;
    public  UIToggle                            knight;
    public  UIToggle                            mage;
    public  UIToggle                            entourFigth;
    // 竞技排名
    [Header("挑战排名")]
    public  UIButton                            arenaBtn;
    public  GameObject                          arenaCheck;
    public  GameObject                          arenaGrid;
    public  UIToggle                            arena;
    public  UIToggle                            box;
    // 闯关排名
    [Header("闯关排名")]
    public  UIButton                            dungonBtn;
    public  GameObject                          dungonCheck;
    public  GameObject                          dungonGrid;
    public  UIToggle                            dungon;
    //地下城副本
    [Header("地下城副本排名")]
    public  UIButton                            underdungonBtn;//打开地下城副本排行
    public  GameObject                          underdungonCheck;//选中勾对象
    public  GameObject                          underdungonGrid; //toggle
    public  UIToggle                            killBoss;
    public  UIToggle                            killLittleBoss;
    public  UIToggle                            bossWave;
    public  UIToggle                            hero;
    public  UIToggle                            heroRune;
    /// <summary>
    /// Camp of the main player, read once in Awake, so later camp changes are not picked up here.
    /// </summary>
    protected                                   int myCampId ;

    //战队
    [Header("战队排名")]
    public  UIButton                            guildTeamBtn;                 //打开战队排行
    public  GameObject                          guildTeamCheck;               //选中勾对象
    public  GameObject                          guildTeamGrid;                //toggle
    public  UIToggle                            guildFight;


    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
       

        // Category buttons: each runs the matching category method with that category's default
        // toggle.
        if (fightBtn != null)
            UIEventListener.Get(fightBtn.gameObject).onClick = OnClickFight;

        if (arenaBtn != null)
            UIEventListener.Get(arenaBtn.gameObject).onClick = OnClickArena;

        if (dungonBtn != null)
            UIEventListener.Get(dungonBtn.gameObject).onClick = OnClickDungon;

        if(underdungonBtn != null)
            UIEventListener.Get(underdungonBtn.gameObject).onClick = OnClickUnderdungonBtn;

        if(guildTeamBtn != null)
            UIEventListener.Get(guildTeamBtn.gameObject).onClick = OnClickGuildTeamBtn;

        // 战力排名组
        if(worldFight != null)
            UIEventListener.Get(worldFight.gameObject).onClick = OnCheckChange;

        if (warrior != null)
            UIEventListener.Get(warrior.gameObject).onClick = OnCheckChange;

        if (knight != null)
            UIEventListener.Get(knight.gameObject).onClick = OnCheckChange;

        if (mage != null)
            UIEventListener.Get(mage.gameObject).onClick = OnCheckChange;

        if(entourFigth != null)
            UIEventListener.Get(entourFigth.gameObject).onClick = OnCheckChange;

        //地下城
        if (killBoss != null)
            UIEventListener.Get(killBoss.gameObject).onClick = OnCheckChange;

        if (killLittleBoss != null)
            UIEventListener.Get(killLittleBoss.gameObject).onClick = OnCheckChange;

        if (bossWave != null)
            UIEventListener.Get(bossWave.gameObject).onClick = OnCheckChange;

        if(hero != null)
            UIEventListener.Get(hero.gameObject).onClick = OnCheckChange;

        // 竞技排名组
        if (arena != null)
            UIEventListener.Get(arena.gameObject).onClick = OnCheckChange;

        if (box != null)
            UIEventListener.Get(box.gameObject).onClick = OnCheckChange;

        if(heroRune != null)
            UIEventListener.Get(heroRune.gameObject).onClick = OnCheckChange;

        if(guildFight != null)
            UIEventListener.Get(guildFight.gameObject).onClick = OnCheckChange;

        // 闯关排名组
        if (dungon != null)
            UIEventListener.Get(dungon.gameObject).onClick = OnCheckChange;

        // 关闭界面
        if(CloseBtn != null)
            UIEventListener.Get(CloseBtn.gameObject).onClick = OnclickCloseWnd;

        myCampId = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
    }
    #region panel滚动
    /// <summary>
    /// Opening adds nothing beyond GUIBase; the starting view comes from InitSubWndState.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();           
        // Resetting here means the next open, through InitSubWndState, starts on the world fight
        // board unless the manager's two fields are changed again before opening.
        GameCenter.rankingMng.rankingButtonType = RankingButtonType.Fight;
        GameCenter.rankingMng.rankingDataType = RankingDataType.WorldFight;
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        // Whatever category and filter the manager holds at open time decide the first board
        // shown.
        SubWndState(GameCenter.rankingMng.rankingButtonType, GameCenter.rankingMng.rankingDataType);
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Binding and unbinding must pair up, otherwise Refresh would stay subscribed after close
        // or be added twice.
        if (_bind)
        {
            GameCenter.rankingMng.OnRankListUpdate += Refresh;
        }
        else
        {
            GameCenter.rankingMng.OnRankListUpdate -= Refresh;
        }

    }
    private void SubWndState(RankingButtonType _type , RankingDataType _toggle)
    {
        // A button type without a case here leaves the window unchanged.
        switch (_type)
        {
            case RankingButtonType.Fight:
                Camp(_toggle);
                break;
            case RankingButtonType.Arena:
                Arena(_toggle);
                break;
            case RankingButtonType.Dungon:
                Dungon(_toggle);
                break;
                case RankingButtonType.UnderDungeon:
                UnderDungon(_toggle);
                break;
            case RankingButtonType.GuildTeam:
                GuildTeam(_toggle);
                break;
        }
    }

    private void InitToggle(RankingDataType _type)
    {
        // SendMessage reaches every component on the toggle's object, including the
        // UIEventListener attached in Awake, so this acts like a real tap and ends in
        // SetCheckChange. RequireReceiver makes Unity log an error if nothing handles OnClick. A
        // data type with no case falls back to the world fight toggle.
        switch (_type)
        {
            case RankingDataType.WorldFight: worldFight.SendMessage("OnClick", worldFight, SendMessageOptions.RequireReceiver); break;
            case RankingDataType.Warrior: warrior.SendMessage("OnClick", warrior, SendMessageOptions.RequireReceiver); break;
            case RankingDataType.Knight: knight.SendMessage("OnClick", knight, SendMessageOptions.RequireReceiver); break; 
            case RankingDataType.Mage: mage.SendMessage("OnClick", mage , SendMessageOptions.RequireReceiver); break;
            case RankingDataType.EntourageFight: entourFigth.SendMessage("OnClick", entourFigth , SendMessageOptions.RequireReceiver); break;
            case RankingDataType.Arena: arena.SendMessage("OnClick", arena , SendMessageOptions.RequireReceiver); break;
            case RankingDataType.Box: box.SendMessage("OnClick", box , SendMessageOptions.RequireReceiver); break;
            case RankingDataType.Dungon: dungon.SendMessage("OnClick", dungon , SendMessageOptions.RequireReceiver); break;
            case RankingDataType.KillBoss: killBoss.SendMessage("OnClick", killBoss , SendMessageOptions.RequireReceiver); break;
            case RankingDataType.KillLittleBoss: killLittleBoss.SendMessage("OnClick",killLittleBoss , SendMessageOptions.RequireReceiver); break;
            case RankingDataType.DungeonBossWave: bossWave.SendMessage("OnClick", bossWave , SendMessageOptions.RequireReceiver); break;
            case RankingDataType.Hero: hero.SendMessage("OnClick", hero , SendMessageOptions.RequireReceiver); break;
            case RankingDataType.HERORUNE: heroRune.SendMessage("OnClick", heroRune , SendMessageOptions.RequireReceiver); break;
            case RankingDataType.GUILDFIGHT: guildFight.SendMessage("OnClick", guildFight , SendMessageOptions.RequireReceiver); break;
            default: worldFight.SendMessage("OnClick", worldFight , SendMessageOptions.RequireReceiver); break;
        }
    }
    #endregion

    private void OnCheckChange(GameObject _go)
    {
        SetCheckChange();
    }

    /// <summary>
    /// 筛选按钮点击事件
    /// </summary>
    private void SetCheckChange()
    {
        // Without the list sub-window nothing is updated, not even the headers.
        if (unionWnd == null)
            return;

        // Toggles are tested in a fixed order and the first one that is on wins, so at most one
        // board is requested per call; if none is on, nothing happens. Every board uses the same
        // UNION_RANK sub-window. For example, with warrior on, the headers come from the rank
        // element entry for Warrior, a Warrior request is sent, and then the sub-window switches.
        if (worldFight.value)
        {
            RefRankElement(RankingDataType.WorldFight);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.WorldFight);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
            return;
        }

        if (warrior.value)
        {
            RefRankElement(RankingDataType.Warrior);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Warrior);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
            return;
        }

        if (knight.value)
        {
            RefRankElement(RankingDataType.Knight);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Knight);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
            return;
        }

        if (mage.value)
        {
            RefRankElement(RankingDataType.Mage);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Mage);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
            return;
        }

        if (entourFigth.value)
        {
            RefRankElement(RankingDataType.EntourageFight);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.EntourageFight);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
            return;
        }

        if (arena.value)
        {
            RefRankElement(RankingDataType.Arena);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Arena);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
            return;
        }

        if (box.value)
        {
            RefRankElement(RankingDataType.Box);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Box);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
            return;
        }

        if (dungon.value)
        {
            RefRankElement(RankingDataType.Dungon);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Dungon);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
            return;
        }

        if(killBoss.value)
        {
            RefRankElement(RankingDataType.KillBoss);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.KillBoss);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
            return;
        }

        if(killLittleBoss.value)
        {
            RefRankElement(RankingDataType.KillLittleBoss);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.KillLittleBoss);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
            return;
        }

        if(bossWave.value)
        {
            RefRankElement(RankingDataType.DungeonBossWave);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.DungeonBossWave);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
            return;
        }

        if(hero.value)
        {
            RefRankElement(RankingDataType.Hero);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Hero);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
            return;
        }

        if(heroRune.value)
        {
            RefRankElement(RankingDataType.HERORUNE);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.HERORUNE);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
            return;
        }
        
        // Last branch: if guildFight is off too, the method ends without sending any request.
        if(guildFight.value)
        {
            RefRankElement(RankingDataType.GUILDFIGHT);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.GUILDFIGHT);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
            return;
        }
        
    }

    #region 关闭按钮
    private void OnclickCloseWnd(GameObject _obj)
    {
        TryClose();
    }
    #endregion

    private void OnClickFight(GameObject _obj)
    {
        // The fight button always starts on the world board, whatever filter was picked before.
        Camp(RankingDataType.WorldFight);
    }

    private void Camp(RankingDataType _toggle)
    {
        // Stored in the manager so RefreshMyRank picks its label text by the current category.
        GameCenter.rankingMng.rankingButtonType = RankingButtonType.Fight;
        // Clearing all toggles first stops toggles of other categories, now hidden, from winning
        // SetCheckChange's ordered scan.
        SetToggleValue();
        SetBtnCheckmark();
        if (fightCheck != null)
            fightCheck.SetActive(true);
        // HideBtn hides every grid, including this one, so it must run before this category's grid
        // is shown again.
        HideBtn();
        if (fightGrid != null)
            fightGrid.SetActive(true);
        // Layout is redone after the grid visibility changes, and the scroll view goes back to its
        // start, before the simulated click.
        table.Reposition();
        scrollview.ResetPosition();
        InitToggle(_toggle);
    }
    private void OnClickArena(GameObject _obj)
    {
        Arena(RankingDataType.Arena);
    }
    /// <summary>
    /// Same sequence as Camp, for the arena category's marker and grid.
    /// </summary>
    private void Arena(RankingDataType _toggle)
    {
        GameCenter.rankingMng.rankingButtonType = RankingButtonType.Arena;
        SetToggleValue();
        SetBtnCheckmark();
        if (arenaCheck != null)
            arenaCheck.SetActive(true);
        HideBtn();
        if (arenaGrid != null)
            arenaGrid.SetActive(true);
        table.Reposition();
        scrollview.ResetPosition();
        InitToggle(_toggle);
    }
    private void OnClickDungon(GameObject _obj)
    {
        Dungon(RankingDataType.Dungon);
    }

    private void OnClickUnderdungonBtn(GameObject go)
    {
        // The UnderDungon category opens on the KillBoss board.
        UnderDungon(RankingDataType.KillBoss);
    }

    private void OnClickGuildTeamBtn(GameObject go)
    {
        // The GuildTeam category opens on the GUILDFIGHT board.
        GuildTeam(RankingDataType.GUILDFIGHT);
    }

    /// <summary>
    /// Same sequence as Camp, for the guild team marker and grid.
    /// </summary>
    private void GuildTeam(RankingDataType _toggle)
    {
        GameCenter.rankingMng.rankingButtonType = RankingButtonType.GuildTeam;
        SetToggleValue();
        SetBtnCheckmark();
        if (guildTeamCheck != null)
        {
            guildTeamCheck.SetActive(true);
        }
        HideBtn();
        if(guildTeamGrid != null)
        {
            guildTeamGrid.SetActive(true);
        }
        table.Reposition();
        scrollview.ResetPosition();
        InitToggle(_toggle);
    }

    /// <summary>
    /// Same sequence as Camp, for the Dungon marker and grid.
    /// </summary>
    private void Dungon(RankingDataType _toggle)
    {
        GameCenter.rankingMng.rankingButtonType = RankingButtonType.Dungon;
        SetToggleValue();
        SetBtnCheckmark();
        if (dungonCheck != null)
            dungonCheck.SetActive(true);
        HideBtn();
        if (dungonGrid != null)
            dungonGrid.SetActive(true);
        table.Reposition();
        scrollview.ResetPosition();
        InitToggle(_toggle);
    }
    /// <summary>
    /// Same sequence as Camp, for the UnderDungon marker and grid.
    /// </summary>
    private void UnderDungon(RankingDataType _toggle)
    {
        GameCenter.rankingMng.rankingButtonType = RankingButtonType.UnderDungeon;
        SetToggleValue();
        SetBtnCheckmark();
        if (underdungonCheck != null)
            underdungonCheck.SetActive(true);
        HideBtn();
        if (underdungonGrid != null)
            underdungonGrid.SetActive(true);
        table.Reposition();
        scrollview.ResetPosition();
        InitToggle(_toggle);
    }
    /// <summary>
    /// 界面Toggle初始化
    /// </summary>
    private void SetToggleValue()
    {
        // Set(false) switches each toggle off without going through the click listener, so no rank
        // request is sent from here.
        if (worldFight != null)
            worldFight.Set(false);

        if (warrior != null)
            warrior.Set(false);

        if (knight != null)
            knight.Set(false);

        if (mage != null)
            mage.Set(false);

        if(entourFigth != null)
            entourFigth.Set(false);

        if (arena != null)
            arena.Set(false);

        if (box != null)
            box.Set(false);

        if (dungon != null)
            dungon.Set(false);

        //地下城
        if(killBoss != null)
            killBoss.Set(false);

        if(killLittleBoss != null)
            killLittleBoss.Set(false);

        if(bossWave != null)
            bossWave.Set(false);

        if(hero != null)
            hero.Set(false);

        //英雄符文
        if(heroRune != null)
            heroRune.Set(false);

        if(guildFight != null)
            guildFight.Set(false);
    }

    /// <summary>
    /// 界面选择框初始化
    /// </summary>
    private void SetBtnCheckmark()
    {
        // Only the marker that the calling category method shows afterwards stays visible.
        if (fightCheck != null)
            fightCheck.SetActive(false);

        if (arenaCheck != null)
            arenaCheck.SetActive(false);

        if (dungonCheck != null)
            dungonCheck.SetActive(false);

        if(underdungonCheck != null)
            underdungonCheck.SetActive(false);

        if(guildTeamCheck != null)
        {
            guildTeamCheck.SetActive(false);
        }
    }

    /// <summary>
    /// 隐藏所有筛选按钮
    /// </summary>
    private void HideBtn()
    {
        // Hides the toggle grid of each of the five categories; the caller then shows its own.
        if (fightGrid != null)
            fightGrid.SetActive(false);

        if (arenaGrid != null)
            arenaGrid.SetActive(false);

        if(guildTeamGrid != null)
        {
            guildTeamGrid.SetActive(false);
        }

        if (dungonGrid != null)
            dungonGrid.SetActive(false);

        if(underdungonGrid != null)
            underdungonGrid.SetActive(false);
        
    }

    private void Refresh()
    {
        // Runs through rankingMng.OnRankListUpdate while bound in HandEvent.
        RefreshMyRank();
    }

    private void RefreshMyRank()
    {
        // Head icon, frame and badge are updated only when a reincarnation manager exists. The
        // badge comes from the reincarnation reward config, keyed by the current reincarnation
        // count and the player's profession.
        if (GameCenter.reincarnationMng != null)
        {
            // 转生等级
            int zhuanshengTimes = GameCenter.reincarnationMng.GetTime;

            ReincarnationRewardRef presentRef =
                ConfigMng.Instance.GetReincarnationRewardRef(zhuanshengTimes, GameCenter.mainPlayerMng.MainPlayerInfo.Prof);

            if (PlayerIcon != null)
            {
                PlayerIcon.spriteName = GameCenter.mainPlayerMng.MyHeadIconRef.iconName;
            }

            if (PlayerBgIcon != null)
            {
                PlayerBgIcon.spriteName = GameCenter.mainPlayerMng.MyHeadIconRef.frameIcon;
            }

            if (PlayerStageIcon != null)
            {
                PlayerStageIcon.spriteName = presentRef.badge;
            }
        }

        // A MyRanking of 0 means not ranked: the number label is hidden and noMyRank shows the
        // prefix text followed by text entry 227. Otherwise, say MyRanking is 5 outside the guild
        // team category, myRankNum shows text entry 225, a colon and 5.
        if (GameCenter.rankingMng.MyRanking == 0)
        {
            if (myRankNum != null)
                myRankNum.gameObject.SetActive(false);

            if (noMyRank != null)
            {
                noMyRank.gameObject.SetActive(true);
                // Guild team boards use text entry 226 for the prefix, and every other category
                // uses 225.
                noMyRank.text = (GameCenter.rankingMng.rankingButtonType == RankingButtonType.GuildTeam ? ConfigMng.Instance.GetTextReplaceConfigRef(226).textReplace : ConfigMng.Instance.GetTextReplaceConfigRef(225).textReplace) + ":" 
                + ConfigMng.Instance.GetTextReplaceConfigRef(227).textReplace;
            }
        }
        else
        {
            if (noMyRank != null)
                noMyRank.gameObject.SetActive(false);

            if (myRankNum != null)
            {
                myRankNum.gameObject.SetActive(true);
                myRankNum.text = (GameCenter.rankingMng.rankingButtonType == RankingButtonType.GuildTeam ? ConfigMng.Instance.GetTextReplaceConfigRef(226).textReplace : ConfigMng.Instance.GetTextReplaceConfigRef(225).textReplace) + ":"
                + GameCenter.rankingMng.MyRanking.ToString();
            }
        }
    }

    /// <summary>
    /// 根据类型刷新排行表头
    /// </summary>
    /// <param name="_type"></param>
    private void RefRankElement(RankingDataType _type)
    {
        // The config id is the enum's integer value, so each RankingDataType needs a matching rank
        // element entry. A missing one keeps the previous headers and logs an error.
        RankElementRef rankElementRef = ConfigMng.Instance.GetRankElementRef((int)_type);

        if (rankElementRef != null)
        {
            if (rankLab != null)
            {
                rankLab.text = rankElementRef.rank;
                
            }
                

            if (nameLab != null)
            {
                nameLab.text = rankElementRef.name;
                
            }
                

            if (fighting != null)
            {
                fighting.text = rankElementRef.fighting;
                
            }
                
        }
        else
        {
            Debug.LogError("排行榜显示元素表中找不到id为：" + (int)_type + " 的配置");
        }
    }
}
