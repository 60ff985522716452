/*
 * Sub-window that shows one artifact at a time from GameCenter.artifactMng and sends unlock,
 * activate and level-up requests for it. Awake wires button clicks once; OnOpen picks the artifact
 * in use, or the one stored under key 1, and draws it. While HandEvent has bound it, artifact
 * updates, newly obtained model items, the in-use change and player base updates trigger redraws
 * or effects. curInfo is the shared state: the left and right buttons move it to the neighbouring
 * config id and every refresh and click handler reads from it. RefreshCurArtifact draws the whole
 * view and ends with RefreshLev for the power line.
 */
using UnityEngine;
using st.net.NetBase;

public class ArtifactWnd : SubWnd
{
    public GameObject getArtifactPointBtn;

    public GameObject actived;

    public GameObject notActived;

    public UIButton leftBtn;

    public UIButton rightBtn;

    public UILabel nameLab;//Name

    public UILabel skillDesLab;//SkillDes

    public UILabel hurtLab;// The Hurt

    public UIButton unlockBtn;//Unlock Btn

    /// <summary>
    /// Created lazily the first time an inactive artifact is drawn, then refilled on later draws.
    /// </summary>
    protected ItemUI item;

    public GameObject itemFather;

    public UILabel needItemNumLab;//unlock Item Count

    public UIButton useBtn;//Use Btn

    public GameObject usingObj;

    public UIButton upLevBtn;//UpLevArtifact

    public UILabel upLevConsumeNum;

    public UILabel upLevConsumeGoldNum;

    public UILabel totalNumLab;

    public UILabel nextAddLab;

    public UILabel vipUseSkill;

    public UIToggle handUseSkill;

    public UIToggle auroUseSkill;

    public GameObject cannotAutoUse;

    public UILabel skillName;

    public UITexture tex1;
    public UITexture tex2;
    public UITexture tex3;
    public UILabel needLev;

    public GameObject getNewArtifact;

    public UIButton closeNewArtifact;

    public GameObject closeNewArtifact1;
    public GameObject getNewArtifact1;
    public GameObject getNewArtifact2;
    public GameObject getNewArtifact3;

    public UILabel getNewArtifactName;

    public GameObject redPointArtifact;

    public GameObject canActiveRedPoint;

    public GameObject levUpEffect;

    public GameObject fullLev;

    /// <summary>
    /// Artifact on display; set in OnOpen and by the arrow handlers, read by every refresh and
    /// click handler.
    /// </summary>
    protected ArtifactInfo curInfo;

    /// <summary>
    /// Shown while the shared level is below AutomaticLev.
    /// </summary>
    public GameObject lev10;

    public ArtifactWnd()
    {
    }

    /// <summary>
    /// Handlers are assigned rather than added, so each replaces any earlier click handler on that
    /// object; references left unset are skipped. The auto-use toggle is not wired here but in
    /// RefreshCurArtifact, only when the VIP level allows it.
    /// </summary>
    void Awake()
    {
        if (unlockBtn != null)
        {
            UIEventListener.Get(unlockBtn.gameObject).onClick = ClickUnLock;
        }
        if (useBtn != null)
        {
            UIEventListener.Get(useBtn.gameObject).onClick = ClickActive;
        }
        if (upLevBtn != null)
        {
            UIEventListener.Get(upLevBtn.gameObject).onClick = ClickUpLev;
        }
        if (leftBtn != null)
        {
            UIEventListener.Get(leftBtn.gameObject).onClick = ClickLeftBtn;
        }
        if (rightBtn != null)
        {
            UIEventListener.Get(rightBtn.gameObject).onClick = ClickRightBtn;
        }
        if (handUseSkill != null)
        {
            UIEventListener.Get(handUseSkill.gameObject).onClick = OnUseSkillWayChange;
        }
        if (cannotAutoUse != null)
        {
            UIEventListener.Get(cannotAutoUse).onClick = (a) =>
            {
                GameCenter.messageMng.AddClientMsg(550);
            };
        }

        if (closeNewArtifact != null)
        {
            UIEventListener.Get(closeNewArtifact.gameObject).onClick = (a) =>
            {
                getNewArtifact.SetActive(false);
            };
        }

        if (closeNewArtifact1 != null)
        {
            UIEventListener.Get(closeNewArtifact1.gameObject).onClick = (a) =>
            {
                getNewArtifact.SetActive(false);
            };
        }

        if (getArtifactPointBtn != null)
        {
            UIEventListener.Get(getArtifactPointBtn).onClick = (a) =>
            {
                GameCenter.messageMng.AddClientMsg(572);
            };
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        if (auroUseSkill != null)
        {
            // Both toggles mirror one manager flag, so exactly one of them starts checked.
            auroUseSkill.value = GameCenter.artifactMng.IsAutoUseArtifactSkill;
        }
        if (handUseSkill != null)
        {
            handUseSkill.value = !GameCenter.artifactMng.IsAutoUseArtifactSkill;
        }
        // Falls back to the artifact under key 1 when none is in use; if that key is absent too,
        // curInfo stays null.
        curInfo = GameCenter.artifactMng.CurUseArtifactInfo;
        if (curInfo == null && GameCenter.artifactMng.ArtifactsDic.ContainsKey(1))
        {
            curInfo = GameCenter.artifactMng.ArtifactsDic[1] as ArtifactInfo;
        }

        // Clears the new-artifact popup and level-up effect before the first draw of this opening.
        getNewArtifact.SetActive(false);
        levUpEffect.SetActive(false);
        RefreshCurArtifact();
        RefreshPoint();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Called with true to subscribe and false to unsubscribe; both branches name the same four
    /// handlers so every subscription has a matching removal.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.artifactMng.OnArtifactUpdate += RefreshCurArtifact;
            GameCenter.inventoryMng.OnGetItemWithModelEvent += GetNewArtifact;
            GameCenter.artifactMng.OnCurUseArtifactInfoUpdate += ShowUsingArtifactEffect;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += UpdateSkillPoint;
        }
        else
        {
            GameCenter.artifactMng.OnArtifactUpdate -= RefreshCurArtifact;
            GameCenter.inventoryMng.OnGetItemWithModelEvent -= GetNewArtifact;
            GameCenter.artifactMng.OnCurUseArtifactInfoUpdate -= ShowUsingArtifactEffect;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= UpdateSkillPoint;
        }
    }

    /// <summary>
    /// Matches the OnBaseUpdate signature; all arguments are ignored and any base change redraws
    /// the point count.
    /// </summary>
    void UpdateSkillPoint(ActorBaseTag tag, int value, bool _fromAbility)
    {
        RefreshPoint();
    }

    void RefreshPoint()
    {
        // Prefixing string.Empty converts the number to text.
        totalNumLab.text = string.Empty + GameCenter.mainPlayerMng.MainPlayerInfo.TalentPointCount;
    }

    /// <summary>
    /// Redraws every part of the window from curInfo and the manager's shared level; call it after
    /// changing curInfo. It also runs on each OnArtifactUpdate.
    /// </summary>
    protected void RefreshCurArtifact()
    {
        if (tex1 != null)
        {
            // One texture per config id 1 to 3; any other id shows none of them.
            tex1.gameObject.SetActive(curInfo.ConfigId == 1);
        }
        if (tex2 != null)
        {
            tex2.gameObject.SetActive(curInfo.ConfigId == 2);
        }
        if (tex3 != null)
        {
            tex3.gameObject.SetActive(curInfo.ConfigId == 3);
        }

        if (actived != null)
        {
            actived.SetActive(curInfo.IsActive);
        }

        if (notActived != null)
        {
            notActived.SetActive(!curInfo.IsActive);
        }

        // The use button and the level-up button exclude each other: use shows until the artifact
        // is in use, then level-up replaces it.
        if (useBtn != null)
        {
            useBtn.gameObject.SetActive(!curInfo.IsUsing);
        }

        if (upLevBtn != null)
        {
            upLevBtn.gameObject.SetActive(curInfo.IsUsing);
        }

        if (usingObj != null)
        {
            usingObj.SetActive(curInfo.IsUsing);
        }

        if (leftBtn != null)
        {
            // An arrow shows only when a neighbouring config id exists; at id 1 the left arrow
            // looks up id 0 and hides when the manager returns null.
            leftBtn.gameObject.SetActive(GameCenter.artifactMng.GetArtifactById(curInfo.ConfigId - 1) != null);
        }

        if (rightBtn != null)
        {
            rightBtn.gameObject.SetActive(GameCenter.artifactMng.GetArtifactById(curInfo.ConfigId + 1) != null);
        }
        if (nameLab != null)
        {
            nameLab.text = curInfo.ArtifactName + "Lv:" + curInfo.CurLev;
        }
        if (skillName != null)
        {
            skillName.text = curInfo.ArtifactSkillName + "Lv:" + curInfo.CurLev;
        }
        if (skillDesLab != null)
        {
            skillDesLab.text = curInfo.ArtifactSkillDes;
        }

        if (redPointArtifact != null)
        {
            redPointArtifact.SetActive(curInfo.IsCanUplev);
        }

        if (canActiveRedPoint != null)
        {
            canActiveRedPoint.SetActive(curInfo.IsCanActive);
        }

        // The first Consume entry is checked against talent points and the second against gold;
        // the bracketed prefix is an NGUI colour code, green when enough and red otherwise.
        if (upLevConsumeNum != null)
        {
            string colorStr = null;
            if (curInfo.Consume[0].count <= GameCenter.mainPlayerMng.MainPlayerInfo.TalentPointCount)
            {
                colorStr = "[00FF5AFF]";
            }
            else
            {
                colorStr = "[FF0000FF]";
            }
            upLevConsumeNum.text = colorStr + curInfo.Consume[0].count.ToString();
        }

        if (upLevConsumeGoldNum != null)
        {
            string colorStr = null;
            if ((ulong)curInfo.Consume[1].count <= GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount)
            {
                colorStr = "[00FF5AFF]";
            }
            else
            {
                colorStr = "[FF0000FF]";
            }
            upLevConsumeGoldNum.text = colorStr + curInfo.Consume[1].count.ToString();
        }

        if (needLev != null)
        {
            // Green only when the player level strictly exceeds NeedLev.
            needLev.text = (GameCenter.mainPlayerMng.MainPlayerInfo.Level > curInfo.NeedLev ? "[00ff00]" : "[ff0000]") + curInfo.NeedLev; 
        }

        // Inactive artifacts show the unlock item and its owned/required count; active ones show
        // the skill-use options allowed by the player's VIP level.
        if (!curInfo.IsActive)
        {
            if (itemFather != null)
            {
                if (item == null)
                {
                    item = ItemUI.CreatNew(itemFather.transform, Vector3.zero, Vector3.one);
                }
                if (item != null)
                {
                    item.FillInfo(new EquipmentInfo(curInfo.ArtifactItem.eid, EquipmentBelongTo.PREVIEW));
                }
            }
            if (needItemNumLab != null)
            {
                // Owning 3 of a required 5 gives a red "3/5"; owning 5 or more gives the grey
                // colour.
                int cont = GameCenter.inventoryMng.GetNumberByType(curInfo.ArtifactItem.eid);
                if (cont >= curInfo.ArtifactItem.count)
                {
                    needItemNumLab.text = "[7D6868FF]" + cont + "/" + curInfo.ArtifactItem.count;
                }
                else
                {
                    needItemNumLab.text = "[F71515FF]" + cont + "/" + curInfo.ArtifactItem.count;
                }
            }

        }
        else
        {
            VIPexpRef vipRef = ConfigMng.Instance.GetVipRef(GameCenter.mainPlayerMng.MainPlayerInfo.VipLev);
            if (vipRef != null)
            {
                if (vipUseSkill != null)
                {
                    vipUseSkill.gameObject.SetActive(!vipRef.isCanAutoUseArtifactSkill);
                }
                if (cannotAutoUse != null)
                {
                    cannotAutoUse.SetActive(!vipRef.isCanAutoUseArtifactSkill);
                }

                if (auroUseSkill != null)
                {
                    auroUseSkill.gameObject.SetActive(vipRef.isCanAutoUseArtifactSkill);
                }

                // Wired only when the VIP record allows auto use; because it is an assignment,
                // repeated refreshes keep a single handler.
                if (vipRef.isCanAutoUseArtifactSkill && auroUseSkill != null)
                {
                    UIEventListener.Get(auroUseSkill.gameObject).onClick = OnUseSkillByAuto;
                }
            }
        }

        RefreshLev();

        if (fullLev != null)
        {
            // fullLev shows once the level reaches the cap.
            fullLev.SetActive(curInfo.CurLev >= curInfo.MaxLev);
        }

        if (lev10 != null)
        {
            lev10.SetActive(curInfo.CurLev < curInfo.AutomaticLev);
        }
    }

    /// <summary>
    /// Looks up the row for the next level to show how much PowerTwo the next upgrade adds.
    /// </summary>
    protected void RefreshLev()
    {
        ArtifactTrainRef nextLevInfo = ConfigMng.Instance.GetArtifactTrainRef(curInfo.ConfigId, curInfo.CurLev + 1);
        //max lev
        if (nextLevInfo == null)
        {
            // With no row for the next level, falls back to the level equal to the number of rows
            // in the whole train table.
            nextLevInfo = ConfigMng.Instance.GetArtifactTrainRef(curInfo.ConfigId, ConfigMng.Instance.GetArtifactTrainRefTable().Count);
        }
        if (hurtLab != null)
        {
            // PowerOne uses integer division, so 1550 shows as "15%", followed by replacement text
            // 149 and PowerTwo.
            hurtLab.text = curInfo.PowerOne / 100 + "%" + ConfigMng.Instance.GetTextReplaceConfigRef(149).textReplace + curInfo.PowerTwo;
            if (nextAddLab != null)
            {
                // Hidden by default and shown only when a row was found and the artifact is
                // active; e.g. next powertwo 120 against current 100 shows "20".
                nextAddLab.gameObject.SetActive(false);
            }
            if (nextLevInfo != null)
            {
                if (nextAddLab != null && curInfo.IsActive)
                {
                    if (nextAddLab != null)
                    {
                        nextAddLab.gameObject.SetActive(true);
                    }
                    nextAddLab.text = (nextLevInfo.powertwo - curInfo.PowerTwo).ToString();
                }
            }
        }
    }

    //unlock
    protected void ClickUnLock(GameObject go)
    {
        if (curInfo != null)
        {
            GameCenter.artifactMng.C2S_ReqUnlockArtifact(curInfo.ConfigId);
        }
    }

    //active
    protected void ClickActive(GameObject go)
    {
        if (curInfo != null)
        {
            GameCenter.artifactMng.C2S_ReqActiveArtifact(curInfo.ConfigId);
        }
    }

    //upLev
    protected void ClickUpLev(GameObject go)
    {
        // Checks in order: a shortage of the first cost item opens a purchase dialog for it from
        // mall store 4; otherwise a shortage of the second shows a message offering gold;
        // otherwise the request is sent. A length mismatch is only logged and the checks still
        // run.
        if (curInfo.Consume.Count != 2)
        {
            Debug.LogError("消耗材料长度不一致！！！");
        }
        if ((ulong)curInfo.Consume[0].count > GameCenter.inventoryMng.GetNumberByID(curInfo.Consume[0].eid))
        {
            store_cell_info mall = GameCenter.mallMng.GetStoreCellInfoByItemID(4, curInfo.Consume[0].eid);
            GameCenter.messageMng.OpenDealConfirmWnd(mall, 4);
        }
        else if ((ulong)curInfo.Consume[1].count > GameCenter.inventoryMng.GetNumberByID(curInfo.Consume[1].eid))
        {
            // Confirming switches to the DIAMONDBUYGOLD UI with the current open type kept; the
            // cancel callback does nothing.
            GameCenter.messageMng.AddClientMsg(558, a =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.DIAMONDBUYGOLD, GameCenter.uIMng.CurOpenType);
            }, b =>
            {

            });
        }
        else
        {
            GameCenter.artifactMng.C2S_ReqUpArtifact();
        }

    }
    //Left..
    protected void ClickLeftBtn(GameObject go)
    {
        // Moves only when the neighbour exists, the same check that decides the arrow's
        // visibility.
        if (curInfo != null && GameCenter.artifactMng.GetArtifactById(curInfo.ConfigId - 1) != null)
        {
            curInfo = GameCenter.artifactMng.GetArtifactById(curInfo.ConfigId - 1);
            RefreshCurArtifact();
        }
    }

    protected void ClickRightBtn(GameObject go)
    {
        if (curInfo != null && GameCenter.artifactMng.GetArtifactById(curInfo.ConfigId + 1) != null)
        {
            curInfo = GameCenter.artifactMng.GetArtifactById(curInfo.ConfigId + 1);
            RefreshCurArtifact();
        }
    }
        
    // Way To Use Skill
    protected void OnUseSkillWayChange(GameObject go)
    {
        // Hand-use checked means auto-use off.
        GameCenter.artifactMng.IsAutoUseArtifactSkill = !handUseSkill.value;
    }

    protected void OnUseSkillByAuto(GameObject go)
    {
        GameCenter.artifactMng.IsAutoUseArtifactSkill = auroUseSkill.value;
    }

    /// <summary>
    /// Raised for any item with a model; only ARTIFACT family items open the popup, and its picture
    /// and name come from curInfo.
    /// </summary>
    protected void GetNewArtifact(int _id)
    {
        EquipmentInfo info = new EquipmentInfo(_id, EquipmentBelongTo.PREVIEW);
        if (info.Family == EquipmentFamily.ARTIFACT)
        {
            getNewArtifact.SetActive(true);
            getNewArtifact1.SetActive(curInfo.ConfigId == 1);
            getNewArtifact2.SetActive(curInfo.ConfigId == 2);
            getNewArtifact3.SetActive(curInfo.ConfigId == 3);
            getNewArtifactName.text = curInfo.ArtifactName;
        }
    }

    protected void ShowUsingArtifactEffect()
    {
        // Cancelling the pending HideEffect restarts the 0.8 second timer, so a quick second
        // update is not hidden early by the first one's timer.
        CancelInvoke("HideEffect");
        levUpEffect.SetActive(true);
        Invoke("HideEffect", 0.8f);
    }

    void HideEffect()
    {
        levUpEffect.SetActive(false);
    }
}
