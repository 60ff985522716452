/*
 * Drives the skill upgrade sub-window: a skill list, the selected skill's current and next-level
 * values, upgrade requirements, and the runes that can be unlocked or equipped for that skill.
 * Awake wires the buttons, toggles and container callbacks once. OnOpen subscribes to skill, level
 * and rune-selection events, restores the saved configuration slot, then fills the list, and
 * OnClose removes the same three handlers. Picking a skill or rune sets curskillinfo and ruinID,
 * which every Refresh method reads. Upgrade, activate and choose actions are only sent as requests
 * to GameCenter.skillMng, and the screen redraws when its update event fires.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class SkillSubWnd : SubWnd {

   
    /// <summary>
    /// One toggle per configuration slot, and the index of the checked toggle is the slot number
    /// stored in configID.
    /// </summary>
    public UIToggle[] SkillConfigTog = new UIToggle[3];//配置栏选择框
    public UILabel TheSkillDes;//当前技能效果
    public UILabel NextSkillDes;//下一等级技能效果
    public UILabel LvUpNeed;//升级需要文字提示
    public UILabel LvUpCoin;//升级需要消耗的游戏币
    public GameObject Max;//显示满级
    public UIButton UpdateSkill;//升级技能
    public UIButton SetChoiseBut;//选择按钮（专属技能）
    public UIButton ActivationBut;//激活按钮 (专属技能)
    public GameObject GotCurRune;//当前专属技能
    public GameObject redPoint;

    public SkillUIContainer skillContainer;//技能容器。
    public RuneUIContainer runeUIContainer;//符文容器。
    public SkillInfo curskillinfo;//技能信息
    /// <summary>
    /// Drives repeated upgrade requests while the upgrade button is held down.
    /// </summary>
    public ButtonLongPress longPress;//长按继续升级

    /// <summary>
    /// Index of the selected configuration slot, 0 to 2. It is persisted through PlayerPrefs and
    /// also indexes SkillConfigTog.
    /// </summary>
    protected int configID;//技能ID
    /// <summary>
    /// Rune whose values are shown in the description, and 0 means the skill's base rune is shown.
    /// </summary>
    protected int ruinID;
    /// <summary>
    /// Rune IDs for the selected skill, reused on each RefreshRune.
    /// </summary>
    private List<int> runelist = new List<int>();
    private static MessageST.MessDel ave;

	void Awake()
    {
        if (UpdateSkill != null)
        {
            // onPress is used instead of onClick so that both the press and the release reach
            // OnClickUpdateBtn, which starts and stops the long press.
            UIEventListener.Get(UpdateSkill.gameObject).onPress = OnClickUpdateBtn;
        }

        if (SetChoiseBut != null)
        {
            UIEventListener.Get(SetChoiseBut.gameObject).onClick = OnClickChoiseBtn;
        }

        if (ActivationBut != null)
        {
            UIEventListener.Get(ActivationBut.gameObject).onClick = OnClickActiveBtn;
        }
        for (int i = 0; i < SkillConfigTog.Length; i++)
        {
            if (SkillConfigTog[i] != null)
            {
                UIEventListener.Get(SkillConfigTog[i].gameObject).onClick = OnChoiseConfig;
            }
        }
        if(skillContainer != null)
        {
            // Selecting a skill item routes to RefreshDes(SkillUI), and selecting a rune item
            // routes to SelectRune.
            skillContainer.OnSelectItemEvent = RefreshDes;
        }
        if(runeUIContainer != null)
        {
            runeUIContainer.OnSelectItemRuneEvent = SelectRune;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.skillMng.OnUpdateSkillList += UpdateOneSkill;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += UpdateLvToSkill;
        GameCenter.skillMng.SelectRuinEvent += RefreshAlongRuin;
        // The saved slot is restored before the list is filled, so its toggle is already checked
        // when the skills appear.
        GetRuneConfig();
        RefreshSkill();
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.skillMng.OnUpdateSkillList -= UpdateOneSkill;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= UpdateLvToSkill;
        GameCenter.skillMng.SelectRuinEvent -= RefreshAlongRuin;
    }

    private void UpdateLvToSkill(ActorBaseTag tag, int value, bool _fromAbility)
    {
        // Only level changes matter here, because the player's level decides the red colour of the
        // requirement text and can change which skills can be learned.
        if (tag == ActorBaseTag.Level)
        {
            RefreshSkill();
            RefreshNeed();
        }
    }

    //选择符文传过来符文的信息。
    private void SelectRune(RuneUI _rune)
    {
		// All three rune actions are hidden first, so at most one of them is visible afterwards.
		if(ActivationBut != null)
		{
            ActivationBut.gameObject.SetActive(false);
		}

		if(GotCurRune != null)
		{
            GotCurRune.SetActive(false);
		}
		if(SetChoiseBut != null)
		{
			SetChoiseBut.gameObject.SetActive(false);
		}

        // Not owned and unlockable shows the activation button, and not owned and not unlockable
        // shows nothing. Owned and already equipped (equal to SkillCurRune) shows the current-rune
        // marker, and owned but not equipped shows the choose button.
        if (!_rune.CurRuneInfo.HaveGot)//未获得的情况
        {
            if (_rune.Canlock)//可解锁
            {
                if (ActivationBut != null)
                {
                    ActivationBut.gameObject.SetActive(true);
                }
            }
            else
            {
                return;
            }
        }
        else
        {
            if (curskillinfo.SkillCurRune == _rune.CurRuneInfo.ID)//如果符文ID和当前选择的ID一直说明已获得
            {
                if (GotCurRune != null)
                {
                    GotCurRune.SetActive(true);
                }
            }
            else
            {
                if (SetChoiseBut != null)
                {
                    SetChoiseBut.gameObject.SetActive(true);
                }
            }
        }
    }
    //刷新单个技能
    private void UpdateOneSkill()
    {
        // The manager's CurSkillInfo is read again after the list refresh so that the panel shows
        // the updated level, and then the current slot is reapplied.
        RefreshSkill();
        curskillinfo = GameCenter.skillMng.CurSkillInfo;
        GameCenter.skillMng.SetSkillConfig(configID); 
        DescribeRefresh();
    }

    //点击刷新技能详细（技能）
    private void RefreshDes(SkillUI _UI)
    {
        // Switching to a different skill clears the rune selection, so the description falls back
        // to the new skill's base rune. Clicking the same skill again keeps the chosen rune.
        if (curskillinfo == null || curskillinfo.SkillID != _UI.CurSkillInfo.SkillID)
        {
            ruinID = 0;
        }
        // The selection is written to the manager first, so the manager and this window share one
        // current skill.
        GameCenter.skillMng.CurSkillInfo = _UI.CurSkillInfo;
        curskillinfo = GameCenter.skillMng.CurSkillInfo;
        DescribeRefresh();
    }

    //点击刷新技能详细（符文）
    private void RefreshAlongRuin(int _ruinID)
    {
        // Only the description is redrawn, because requirements and the rune list do not depend on
        // which rune is viewed.
        ruinID = _ruinID;
        RefreshDes();
    }

    //专属技能展开刷新详细
    private void DescribeRefresh()
    {
        // Full redraw of the detail panel in this order: values, upgrade requirements, rune list.
        RefreshDes();
        RefreshNeed();
        RefreshRune();
    }
    
    //技能详细
    private void RefreshDes()
    {
        // The explicitly viewed rune wins, and otherwise the base rune is used. Its performanceID
        // selects the level-data row.
        int SkillRuneId = ruinID > 0 ? ruinID : curskillinfo.SkillBaseRune;
        SkillRuneRef skillrune = ConfigMng.Instance.GetSkillRuneRef(SkillRuneId);
        if (skillrune == null)
        {
            Debug.LogError("找不到ID为" + curskillinfo.SkillBaseRune + "的基础符文");
            return;
        }

        // curRef is used without a null check. A row holds the values at its skillLv; each level
        // above adds powerOneAdd and powerTwoAdd.
        SkillLvDataRef curRef = ConfigMng.Instance.GetSkillLvDataRef(skillrune.performanceID);
        if (TheSkillDes != null && skillrune != null)
        {
            StringBuilder stb = new StringBuilder("[b]");
            // Worked example: with powerOne 0.5, powerOneAdd 0.1, row skillLv 1 and SkillLv 3, the
            // first line is (0.5 + 2 * 0.1) * 100 = 70, shown as "70%". The second line is
            // powerTwo plus 2 * powerTwoAdd. The float cast makes the first product use
            // floating-point arithmetic.
            stb.Append((curRef.powerOne + (curskillinfo.SkillLv - curRef.skillLv) * (float)curRef.powerOneAdd) * 100).Append("%\n").Append(curRef.powerTwo + (curskillinfo.SkillLv - curRef.skillLv) * curRef.powerTwoAdd);
            if (TheSkillDes != null)
            {
                this.TheSkillDes.text = stb.ToString();
            }
        }
        if (NextSkillDes != null)
        {
            StringBuilder stb = new StringBuilder("[b]");
            // The next-level line uses SkillLv + 1 in the same formula. At the level cap it is
            // emptied and hidden.
            if (curskillinfo.SkillLv < curskillinfo.SkillLevelLimit)
            {
                SkillLvDataRef refData = ConfigMng.Instance.GetSkillLvDataRef(skillrune.performanceID);
                if (refData != null)
                {
                    stb.Append((refData.powerOne + (curskillinfo.SkillLv + 1 - refData.skillLv) * (float)refData.powerOneAdd) * 100).Append("%\n").Append(refData.powerTwo + (curskillinfo.SkillLv + 1 - refData.skillLv) * refData.powerTwoAdd);
                    if (NextSkillDes != null)
                    {
                        NextSkillDes.text = stb.ToString();
                        NextSkillDes.gameObject.SetActive(true);
                    }
                }
            }
            else
            {

                if (NextSkillDes != null)
                {
                    this.NextSkillDes.text = string.Empty;
                    NextSkillDes.gameObject.SetActive(false);
                }
            }
        }
        if (Max != null)
        {
            // The max-level marker shows exactly when SkillLv has reached SkillLevelLimit.
            if (curskillinfo.SkillLv < curskillinfo.SkillLevelLimit)
            {
                Max.SetActive(false);
            }
            else
            {
                Max.SetActive(true);
            }
        }
    }
    
    //技能需求
    private void RefreshNeed()
    {
        if (LvUpNeed != null)
        {
            if (curskillinfo == null)
            {
                Debug.LogError("curskillinfo = null");
                return;
            }
            if (UpdateSkill != null)
            {
                // At the level cap the upgrade button is hidden and the requirement text is
                // cleared below.
                UpdateSkill.gameObject.SetActive(curskillinfo.SkillLv < curskillinfo.SkillLevelLimit);
            }
            if (curskillinfo.SkillLv < curskillinfo.SkillLevelLimit)
            {
                SkillMainLvRef curRef = ConfigMng.Instance.GetSkillMainLvRef(curskillinfo.SkillID);
                if (curRef == null)
                {
                    Debug.LogError("curRef = null");
                    return;
                }
                // When the required player level is above the current level, an NGUI colour tag
                // [FF0000] is placed before the level number so that it appears red. Both branches
                // wrap the level in text entries 55 and 56.
                if (curRef.learnLv > GameCenter.mainPlayerMng.MainPlayerInfo.Level)
                {
                    if (LvUpNeed != null)
                    {
                        LvUpNeed.text = ConfigMng.Instance.GetTextReplaceConfigRef(55).textReplace + "[FF0000]"
                            + curRef.learnLv + ConfigMng.Instance.GetTextReplaceConfigRef(56).textReplace;
                    }
                }
                else
                {
                    if (LvUpNeed != null)
                    {
                        LvUpNeed.text = ConfigMng.Instance.GetTextReplaceConfigRef(55).textReplace
                            + curRef.learnLv + ConfigMng.Instance.GetTextReplaceConfigRef(56).textReplace;
                    }
                }
                // The coin label is only written when the cost is positive.
                if (curRef.learnCoin > 0)
                {
                    if (LvUpCoin != null)
                    {
                        LvUpCoin.text = curRef.learnCoin.ToString();
                    }
                }
                if (curRef.learnSp > 0)
                {
                    // A skill point cost is appended as another text segment (entry 57) followed
                    // by a newline.
                    LvUpNeed.text += ConfigMng.Instance.GetTextReplaceConfigRef(57).textReplace + curRef.learnSp + "\n";
                }
                if(redPoint != null)
                {
                    // The red dot mirrors the skill's CanLearn flag, and it is only updated while
                    // the skill is below the cap.
                    redPoint.SetActive(curskillinfo.CanLearn);
                }
            }
            else
            {
                LvUpNeed.text = string.Empty;
            }
        }
    }
    
    //专属符文
    private void RefreshRune()
    {
        if(runelist != null)
        {
            runelist.Clear();
            if (curskillinfo != null)
            {
                // The base rune always comes first, followed by the non-zero pro runes in order.
                // For example, base 101 and pro runes {102, 0, 103} give [101, 102, 103].
                runelist.Add(curskillinfo.SkillBaseRune);
                for (int i = 0; i < curskillinfo.SkillProRune.Count; i++)
                {
                    if (curskillinfo.SkillProRune[i] != 0)
                    {
                        runelist.Add(curskillinfo.SkillProRune[i]);
                    }
                }
                if(runeUIContainer != null)
                {
                    // The container also receives the owned-rune data and the equipped rune so
                    // that each item can show its state.
                    runeUIContainer.RefreshItems(runelist, curskillinfo.SkillRuneGet, curskillinfo.SkillCurRune);
                }
            }
        }
    }

    //技能列表
    private void RefreshSkill()
    {
        if(skillContainer != null)
        {
            skillContainer.RefreshItems(GameCenter.skillMng.skillDic);
        }
    }

    //设置选择存储
    private void SetRuneConfig()
    {
        // The slot is stored under the manager's RuneConfigID key, so the same slot is restored
        // the next time the window opens.
        PlayerPrefs.SetInt(GameCenter.skillMng.RuneConfigID, configID);
    }
    //获取存储
    private void GetRuneConfig()
    {
        // Without a saved key, configID keeps its current value, which is 0 on the first open.
        if (PlayerPrefs.HasKey(GameCenter.skillMng.RuneConfigID))
        {
            configID = PlayerPrefs.GetInt(GameCenter.skillMng.RuneConfigID);
        }
        SkillConfigTog[configID].value = true;
    }

    //配置选择
    private void OnChoiseConfig(GameObject obj)
    {
        // The first checked toggle decides the slot. If none is checked, configID is unchanged,
        // but it is still saved and reapplied.
        if (SkillConfigTog[0].value)
        {
            GameCenter.skillMng.GetSkillConfig(0);
            configID = 0;
        }
        else if (SkillConfigTog[1].value)
        {
            GameCenter.skillMng.GetSkillConfig(1);
            configID = 1;
        }
        else if (SkillConfigTog[2].value)
        {
            GameCenter.skillMng.GetSkillConfig(2);
            configID = 2;
        }
        SetRuneConfig();
        // The chosen slot is loaded with GetSkillConfig, then saved locally, then reapplied with
        // SetSkillConfig.
        GameCenter.skillMng.SetSkillConfig(configID);
    }
    
    //升级技能
    private void OnClickUpdateBtn(GameObject obj, bool _state)
    {
        if (curskillinfo != null)
        {
            if (_state)
            {
                if (longPress != null)
                {
                    // The callback reads curskillinfo each time it fires, so repeated requests use
                    // whichever skill is current at that moment.
                    longPress.OnPressEvent = () => { GameCenter.skillMng.C2S_SkillUp(curskillinfo.SkillID); };
                    longPress.OnLongPressBtn();
                }
            }
            else if (longPress != null)
            {
                // Releasing the button stops the repeating requests.
                longPress.StopPress();
            }
        }
    }

    //选择专属技能
    private void OnClickChoiseBtn(GameObject obj)
    {
        if (curskillinfo != null)
        {
            // Equips the rune selected in the container. This is the same request that activation
            // uses, but with 1014 instead of 1013.
            GameCenter.skillMng.C2S_RoneAsk(curskillinfo.SkillID, runeUIContainer.selectRuneUI.CurRuneInfo.ID, 1014);
        }
    }
    
    //激活专属技能
    private void OnClickActiveBtn(GameObject obj)
    {
        // The only parameter of client message 65 is the unlock price.
        string[] parm = new string[1];
        RuneInfo runeinfo = runeUIContainer.selectRuneUI.CurRuneInfo;
        if (runeinfo == null)
        {
            Debug.LogError("info = null");
            return;
        }

        if (runeinfo.UnlockPrice > 0)//需要钻石解锁
        {
            parm[0] = runeinfo.UnlockPrice.ToString();
            // Both balances are read at click time, before the confirmation message shows, and the
            // check inside the callback uses these copies.
            ulong diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;//记录拥有钻石
            ulong bandDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;//记录绑定钻石
            GameCenter.messageMng.AddClientMsg(65, parm, (objs) =>//消耗 钻石开启符文
			{
                //判断钱是否够用
                if ((diamond + bandDiamond) < (ulong)runeinfo.UnlockPrice)//金额不足
                {
                    GameCenter.messageMng.AddClientMsg(137, (objsA) => 
					{
						// Confirming message 137 records this sub-window as the one to return to,
						// then switches to the recharge screen.
						InventoryUtility.SetNextWndType(GUIType.SKILLUPGRADE, SubGUIType.SKILLUPGRUADE);
                        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
					}, (objsB) => { });
                    return;
                }
                GameCenter.skillMng.C2S_RoneAsk(curskillinfo.SkillID, runeinfo.ID, 1013);
            }, (objs) => { });
        }
        else
        {
            // A rune with no diamond price is requested directly, without confirmation.
            GameCenter.skillMng.C2S_RoneAsk(curskillinfo.SkillID, runeinfo.ID, 1013);
        }
    }

}
