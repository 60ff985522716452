/*
 * Drives the artifact sub-window: it lists the player's artifacts, shows the selected one's model,
 * skill, damage and upgrade costs, and sends upgrade requests. OnOpen picks the artifact in use,
 * or the one keyed 1, asks the server for artifact data and fills in the point and gold labels.
 * The artifactMng update event then calls RefreshCurArtifact, which redraws the detail panel and,
 * through RefreshLev and ShowArtifactList, the damage numbers and the item list. Clicking a list
 * item calls ShowModel, which swaps curInfo and runs the same refresh, so every display method
 * reads curInfo. Events are bound and unbound in HandEvent, and a short level-up effect is timed
 * with Invoke.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 神器界面
/// </summary>
public class NewArtifactWnd : SubWnd
{
    #region 神器种类部分

    /// <summary>
    /// The prefab is instanced once per list entry, and each instance is parented to the grid
    /// below.
    /// </summary>
    [Header("神器种类部分")]
    /// <summary>
    /// 神器item预设
    /// </summary>
    public SingleArtifactItem singlePrefab;
    /// <summary>
    /// 神器item挂点
    /// </summary>
    public UIGrid artifactItemPoint;


    #endregion

    #region 神器技能描述

    [Header("神器技能描述")]
    /// <summary>
    /// 神器模型
    /// </summary>
    public UITexture artifactModel;

    /// <summary>
    /// Float tween for the model; ShowArtifactList overwrites its from and to points with the
    /// artifact's two configured positions.
    /// </summary>
    public TweenPosition artifactModelpos;

    /// <summary>
    /// 神器名字
    /// </summary>
    public UILabel nameLab;

    public UILabel skillName;
    /// <summary>
    /// 神器技能描述
    /// </summary>
    public UILabel skillDesLab;

    /// <summary>
    /// Shows the current damage values that RefreshLev builds.
    /// </summary>
    public UILabel hurtLab;

    #endregion

    #region 神器消耗

    [Header("神器消耗")]
    /// <summary>
    /// 需求等级
    /// </summary>
    public UILabel needLev;
    /// <summary>
    /// 消耗数量
    /// </summary>
    public UILabel upLevConsumeNum;
    /// <summary>
    /// 金币数量
    /// </summary>
    public UILabel upLevConsumeGoldNum;
    /// <summary>
    /// 技能点数量
    /// </summary>
    public UILabel totalNumLab;
    /// <summary>
    /// 下一级数值提升
    /// </summary>
    public UILabel nextAddLab;

    /// <summary>
    /// Hint that RefreshCurArtifact shows for an active artifact when the player's VIP level does
    /// not allow automatic skill release.
    /// </summary>
    public UILabel vipUseSkill;

    #endregion

    #region 神器释放

    /// <summary>
    /// OnOpen sets these toggles as opposites, and the one that is on decides
    /// IsAutoUseArtifactSkill.
    /// </summary>
    [Header("神器释放")]
    /// <summary>
    /// 手动释放技能
    /// </summary>
    public UIToggle handUseSkill;
    /// <summary>
    /// 自动释放技能
    /// </summary>
    public UIToggle auroUseSkill;
    /// <summary>
    /// 自动释放技能
    /// </summary>
    public GameObject cannotAutoUse;

    #endregion

    #region 神器获得的表现

    [Header("神器获得的表现")]
    /// <summary>
    /// 获取新神器挂点
    /// </summary>
    public UITexture newartifactModel;
    /// <summary>
    /// 获取到新神器
    /// </summary>
    public GameObject getNewArtifact;
    /// <summary>
    /// 获得神器的名字
    /// </summary>
    public UILabel getNewArtifactName;

    /// <summary>
    /// 关闭神器获取界面
    /// </summary>
    public UIButton closeNewArtifact;
    /// <summary>
    /// 特效前面的关闭界面
    /// </summary>
    public GameObject closeNewArtifact1;

    #endregion

    #region 神器升级部分

    [Header("神器升级部分")]
    /// <summary>
    /// 跳向技能树界面按钮
    /// </summary>
    public GameObject getArtifactPointBtn;
    /// <summary>
    /// 神器主界面红点
    /// </summary>
    public GameObject redPointArtifact;
    /// <summary>
    /// 神器升级特效
    /// </summary>
    public GameObject levUpEffect;
    /// <summary>
    /// 装备满级
    /// </summary>
    public GameObject fullLev;
    /// <summary>
    /// 神器升级按钮
    /// </summary>
    public UIButton upLevBtn;

    #endregion

    #region 神器觉醒部分

    [Header("神器觉醒部分")]
    /// <summary>
    /// 神器觉醒界面
    /// </summary>
    public GameObject artifactTalentPanel;
    /// <summary>
    /// 神器觉醒按钮
    /// </summary>
    public UIButton artifactTalentBtn;
    /// <summary>
    /// 神器觉醒图标
    /// </summary>
    public UISpriteEx artifactTalentIcon;
    /// <summary>
    /// 神器觉醒显示红点
    /// </summary>
    public GameObject artifactTalentRedPoint;
    /// <summary>
    /// 系统开启等级数值
    /// </summary>
    public UILabel openNumLab;
    /// <summary>
    /// Must carry a UILabel, because RefreshCurArtifact writes AutomaticLev into it and shows it
    /// only while CurLev is below that level; for example, AutomaticLev 10 with CurLev 7 shows
    /// "10".
    /// </summary>
    public GameObject lev10;
    /// <summary>
    /// Shown when the selected artifact is active; otherwise getDes shows the artifact's obtain
    /// description instead.
    /// </summary>
    public GameObject isActive;
    public UILabel getDes;
    #endregion

    /// <summary>
    /// 当前选择的神器
    /// </summary>
    protected ArtifactInfo curInfo;
    /// <summary>
    /// 神器类型集合
    /// </summary>
    protected List<SingleArtifactItem> artiFactlist = new List<SingleArtifactItem>();
    #region 初始化

    /// <summary>
    /// Wires the click handlers once, each guarded so that a prefab without that object still
    /// loads. The auto-release toggle is not wired here but in RefreshCurArtifact, once VIP rights
    /// are known. Handlers are assigned with =, so they replace any earlier handler on the same
    /// object rather than add to it.
    /// </summary>
    private void Awake()
    {
        //增加切换按钮
        if (handUseSkill != null)
        {
            UIEventListener.Get(handUseSkill.gameObject).onClick = OnUseSkillWayChange;
        }
        if (cannotAutoUse != null)
        {
            // Tapping the overlay that covers the auto toggle only raises a client message; it
            // changes no setting.
            UIEventListener.Get(cannotAutoUse).onClick =delegate(GameObject delegateArg0)
            {
                GameCenter.messageMng.AddClientMsg(550);
            };
        }
        if (upLevBtn != null)
        {
            UIEventListener.Get(upLevBtn.gameObject).onClick = ClickUpLev;
        }
        if (getArtifactPointBtn!=null)
        {
            UIEventListener.Get(getArtifactPointBtn).onClick = delegate(GameObject delegateArg0)
            {
                GameCenter.messageMng.AddClientMsg(572);
            };
        }
        // Both close objects hide the same obtain panel, so either one can dismiss it.
        if (closeNewArtifact != null)
        {
            UIEventListener.Get(closeNewArtifact.gameObject).onClick = delegate(GameObject delegateArg0)
            {
                getNewArtifact.SetActive(false);
            };
        }
        if (closeNewArtifact1 != null)
        {
            UIEventListener.Get(closeNewArtifact1.gameObject).onClick = delegate (GameObject delegateArg0)
            {
                getNewArtifact.SetActive(false);
            };
        }
        if (artifactTalentBtn != null)
        {
            UIEventListener.Get(artifactTalentBtn.gameObject).onClick = ClickArtifactTalent;
        }
    }

    #endregion

    #region 继承函数
    /// <summary>
    /// Sets the two release toggles as opposites from the manager's flag and chooses curInfo,
    /// falling back to key 1 in ArtifactsDic. It then hides the obtain panel and the level-up
    /// effect and requests fresh data. The detail panel itself is drawn when the reply fires
    /// OnArtifactUpdate. RefreshPoint here only updates the point and gold labels, and skips the
    /// gold part while curInfo is still null.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        //设置效果开关
        if (auroUseSkill != null)
        {
            auroUseSkill.value = GameCenter.artifactMng.IsAutoUseArtifactSkill;
        }
        if (handUseSkill != null)
        {
            handUseSkill.value = !GameCenter.artifactMng.IsAutoUseArtifactSkill;
        }
        curInfo = GameCenter.artifactMng.CurUseArtifactInfo;
        if (curInfo == null && GameCenter.artifactMng.ArtifactsDic.ContainsKey(1))
        {
            curInfo = GameCenter.artifactMng.ArtifactsDic[1] as ArtifactInfo;
        }
        // getNewArtifact and levUpEffect are used without null checks here, so both must be
        // assigned in the prefab.
        getNewArtifact.SetActive(false);
        levUpEffect.SetActive(false);
        GameCenter.artifactMng.C2S_ReqArtifactInfo();
        RefreshPoint();
        //操作之前设置显示
        updateArtifactRedPoint();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Each += in the bind branch has a matching -= with the same method group, so unbinding
    /// removes exactly what was added; any new event needs both halves.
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
            GameCenter.mainPlayerMng.UpdateRedPointFun+= updateArtifactRedPoint;
        }
        else
        {
            GameCenter.artifactMng.OnArtifactUpdate -= RefreshCurArtifact;
            GameCenter.inventoryMng.OnGetItemWithModelEvent -= GetNewArtifact;
            GameCenter.artifactMng.OnCurUseArtifactInfoUpdate -= ShowUsingArtifactEffect;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= UpdateSkillPoint;
            GameCenter.mainPlayerMng.UpdateRedPointFun-= updateArtifactRedPoint;
        }
    }

    #endregion

    #region 神器觉醒系统

    /// <summary>
    /// 点击神器觉醒按钮
    /// </summary>
    /// <param name="go"></param>
    protected void ClickArtifactTalent (GameObject go)
    {
        if (artifactTalentPanel != null)
        {
            artifactTalentPanel.SetActive (true);
        }
    }

    #endregion

    #region 刷新数据部分

    /// <summary>
    /// 更新技能点
    /// </summary>
    void UpdateSkillPoint(ActorBaseTag tag, int value, bool _fromAbility)
    {
        // Only talent point and coin changes affect the labels RefreshPoint draws, so other
        // attribute updates are ignored.
        if (tag == ActorBaseTag.TalentPoint ||tag == ActorBaseTag.Coin)
            RefreshPoint();
    }

    /// <summary>
    /// 更新神器系统的红点
    /// </summary>
    private void updateArtifactRedPoint()
    {
        if (artifactTalentRedPoint != null)
        {
            artifactTalentRedPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.ArtifactTalent));
        }
    }

    /// <summary>
    /// 刷新一下技能点
    /// </summary>
    void RefreshPoint()
    {
        //刷新总技能点数
        totalNumLab.text = string.Empty + GameCenter.mainPlayerMng.MainPlayerInfo.TalentPointCount;
        // The gold cost is scaled by talent effects: each effect of type 10 subtracts val/10000
        // from the multiplier, and several such effects stack. For example, one effect with val
        // "1500" gives goldM 0.85, so a cost of 1000 becomes 850, drawn green if 850 is at most
        // GoldCount and red otherwise. int.Parse throws if val is not an integer string.
        if (upLevConsumeGoldNum != null && curInfo != null)
        {
            string star = null;
            float goldM = 1;
            if (GameCenter.talentMng!=null)
            {
                List<TalentEffectVal> val = GameCenter.talentMng.GetCurTalentSkillEffect;
                for (int i = 0,j = val.Count; i < j; i++)
                {
                    if (val[i].type == 10)
                        goldM -= int.Parse(val[i].val)/10000.0f;
                }
            }
            // The product is truncated to ulong only for the comparison; the label prints the
            // float product.
            if ((ulong)(curInfo.Consume[1].count*goldM) <= GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount)
            {
                star = "[00FF5AFF]";
            }
            else
            {
                star = "[FF0000FF]";
            }
            upLevConsumeGoldNum.text = star + (curInfo.Consume[1].count * goldM);
        }
    }

    /// <summary>
    /// Redraws the whole detail panel from curInfo, which must be non-null here. It ends with
    /// RefreshLev and ShowArtifactList, so a list click through ShowModel or a server update also
    /// refreshes the list.
    /// </summary>
    protected void RefreshCurArtifact()
    {
        if (isActive != null)
        {
            isActive.SetActive(curInfo.IsActive);
        }
        if (getDes != null)
        {
            getDes.gameObject.SetActive(!curInfo.IsActive);
            getDes.text = curInfo.GetDes;
        }
        //名字
        if (nameLab != null)
        {
            nameLab.text = curInfo.ArtifactName + "Lv:" + curInfo.CurLev;
        }

        // The awakening button unlocks once the artifact level reaches a configured parameter.
        // Below that level the collider is off, the icon is greyed and openNumLab shows the
        // required level.
        bool opened = curInfo.CurLev >= ConfigMng.Instance.GetParaRef(1214).val;
        //  解锁英雄觉醒按钮
        if (artifactTalentBtn != null && artifactTalentIcon != null)
        {
            artifactTalentBtn.GetComponent<BoxCollider> ().enabled = opened;
            artifactTalentIcon.IsGray = opened ? UISpriteEx.ColorGray.Normal : UISpriteEx.ColorGray.Gray;
        }

        //  英雄觉醒开启数值
        if (openNumLab != null)
        {
            openNumLab.gameObject.SetActive (!opened);
            openNumLab.text = ConfigMng.Instance.GetParaRef(1214).val.ToString ();
        }

        //技能名称
        if (skillName != null)
        {
            skillName.text = curInfo.ArtifactSkillName + "Lv:" + curInfo.CurLev;
        }
        //技能描述
        if (skillDesLab != null)
        {
            skillDesLab.text = curInfo.ArtifactSkillDes;
        }
        //设置当前神器里的红点
        if (redPointArtifact != null)
        {
            redPointArtifact.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Artifact));
        }
        //升级消耗神器经验物品数量
        if (upLevConsumeNum != null)
        {
            string star = null;
            // Consume[0] is compared with the player's TalentPointCount; for example, a cost of 5
            // with 3 points shows a red "5".
            if (curInfo.Consume[0].count <= GameCenter.mainPlayerMng.MainPlayerInfo.TalentPointCount)
            {
                star = "[00FF5AFF]";
            }
            else
            {
                star = "[FF0000FF]";

            }
            upLevConsumeNum.text = star + curInfo.Consume[0].count;
        }
        //升级消耗金币
        if (upLevConsumeGoldNum != null)
        {
            string star = null;
            // This compares the raw gold cost with no talent discount. RefreshPoint then
            // rewrites it with the discounted cost and colour.
            if ((ulong)curInfo.Consume[1].count <= GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount)
            {
                star = "[00FF5AFF]";
            }
            else
            {
                star = "[FF0000FF]";
            }
            upLevConsumeGoldNum.text = star + curInfo.Consume[1].count;
            RefreshPoint();
        }
        // VIP rights only change the release controls for an active artifact; for an inactive one
        // those controls keep their previous state.
        if (curInfo.IsActive)
        {
            //是否具有自动释放技能能力
            VIPexpRef vipRef = ConfigMng.Instance.GetVipRef(GameCenter.mainPlayerMng.MainPlayerInfo.VipLev);
            if (vipRef != null)
            {
                //提示不具有自动释放技能的能力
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
                // The auto toggle's click is wired only here, so it writes the setting only after
                // a refresh has found that the VIP level allows it.
                if (vipRef.isCanAutoUseArtifactSkill && auroUseSkill != null)
                {
                    UIEventListener.Get(auroUseSkill.gameObject).onClick = OnUseSkillByAuto;
                }
            }
        }

        // The required level turns green once the player's level is at or above NeedLev.
        bool isEnough = GameCenter.mainPlayerMng.MainPlayerInfo.Level >= curInfo.NeedLev;
        if (needLev != null)
        {
            needLev.text = isEnough
                ? "[00ff00]" + curInfo.NeedLev
                : "[ff0000]" + curInfo.NeedLev;
        }
        if (fullLev!=null)
        {
            // fullLev is shown once the current level reaches the maximum.
            fullLev.SetActive(curInfo.CurLev >= curInfo.MaxLev);
        }
        if (lev10 != null)
        {
            lev10.GetComponent<UILabel>().text = curInfo.AutomaticLev.ToString();
            lev10.SetActive(curInfo.CurLev < curInfo.AutomaticLev);
        }
        RefreshLev();
        ShowArtifactList();
    }


    /// <summary>
    /// 显示神器类型的部分
    /// </summary>
    protected void ShowArtifactList()
    {
        // The model texture comes from curInfo.PicTexture. PosArtiFact must hold exactly two
        // points (from, then to); otherwise an error is logged and the tween keeps its old
        // endpoints.
        if (artifactModel != null)
        {
            Texture tex = exResources.GetResource(ResourceType.TEXTURE, curInfo.PicTexture)as Texture;
            if (curInfo.PosArtiFact.Count == 2)
            {
                artifactModelpos.from= (Vector3) curInfo.PosArtiFact[0];
                artifactModelpos.to= (Vector3) curInfo.PosArtiFact[1];
            }
            else
            {
                Debug.LogErrorFormat("浮动位置长度不匹配！！！！！阿木");
            }
            artifactModel.mainTexture = tex;
        }
        //列表部分
        for (int i = 0; i < artiFactlist.Count; i++)
        {
            artiFactlist[i].gameObject.SetActive(false);
        }
        // Items are pooled: all are hidden first, then the first Count items are reused or created
        // and shown, and any beyond that stay hidden. ArtifactsDic is read by keys 1..Count, so
        // its keys must run from 1 without gaps; for example, three artifacts need keys 1, 2 and
        // 3.
        for (int i = 0; i < GameCenter.artifactMng.ArtifactsDic.Count; i++)
        {
            ArtifactInfo info = GameCenter.artifactMng.ArtifactsDic[i + 1] as ArtifactInfo;
            //新出现添加,  存储的节点不满足数量添加
            if (artiFactlist.Count<=i)
            {
                SingleArtifactItem singleArtifactItem = CreateArtifactItem();
                singleArtifactItem.gameObject.SetActive(true);
                // Each item gets ShowModel as its click callback, which makes that artifact the
                // current one.
                singleArtifactItem.SetData(info, ShowModel);
                // Items are appended in loop order, so pool index i always matches dictionary key
                // i + 1.
                artiFactlist.Add(singleArtifactItem);
            }
            else
            {
                artiFactlist[i].SetData(info, ShowModel);
                artiFactlist[i].gameObject.SetActive(true);
            }
        }
        if (artifactItemPoint != null)
        {
            // Reposition lays the grid out again after items have been shown, hidden or added.
            artifactItemPoint.Reposition();
        }
    }

    /// <summary>
    /// Swaps the selection and redraws everything from it, including this list.
    /// </summary>
    private void ShowModel(ArtifactInfo _info)
    {
        curInfo = _info;
        RefreshCurArtifact();
    }
    /// <summary>
    /// Parents a new item under the grid, then sets its local position to zero and its scale to
    /// one.
    /// </summary>
    private SingleArtifactItem CreateArtifactItem()
    {
        GameObject obj = Instantiate(singlePrefab.gameObject);
        SingleArtifactItem item = obj.GetComponent<SingleArtifactItem>();
        item.transform.parent = artifactItemPoint.transform;
        item.transform.localPosition = (Vector3.zero);
        item.transform.localScale = (Vector3.one);
        return item;
    }

    /// <summary>
    /// 刷新升级部分
    /// </summary>
    protected void RefreshLev()
    {
        //下一等级或者当前
        ArtifactTrainRef refe = ConfigMng.Instance.GetArtifactTrainRef(curInfo.ConfigId, curInfo.CurLev + 1);
        // With no train entry for the next level, it falls back to the entry whose level equals
        // the row count of the whole train table.
        if (refe == null)
        {
            refe = ConfigMng.Instance.GetArtifactTrainRef(curInfo.ConfigId, ConfigMng.Instance.GetArtifactTrainRefTable().Count);
        }
        if (hurtLab != null)
        {
            // The damage text is PowerOne divided by 100 with a percent sign, then a configured
            // joining text, then PowerTwo.
            hurtLab.text = (curInfo.PowerOne / 100) + "%" +
                ConfigMng.Instance.GetTextReplaceConfigRef(149).textReplace + curInfo.PowerTwo;
            if (nextAddLab != null)
                nextAddLab.gameObject.SetActive(false);
            // The next-level gain is shown only for an active artifact with a train entry; it is
            // the entry's powertwo minus the current PowerTwo, so 500 and 420 show "80".
            if (refe != null && nextAddLab != null && curInfo.IsActive)
            {
                if (nextAddLab != null)
                    nextAddLab.gameObject.SetActive(true);
                nextAddLab.text = (refe.powertwo - curInfo.PowerTwo).ToString();
            }
        }
  

    }

    #endregion

    #region 点击响应部分

    /// <summary>
    /// 神器升级
    /// </summary>
    /// <param name="go"></param>
    protected void ClickUpLev(GameObject go)
    {
        // Consume is read at indices 0 and 1, so it needs at least two entries. Costs are checked
        // in order. If the bag lacks the first cost's item, a mall buy confirmation opens. If it
        // lacks the second, the player is offered the diamond-for-gold window. Only when both are
        // covered is the upgrade request sent.
        if (curInfo.Consume.Count != 2)
        {
            Debug.LogError("消耗材料长度不一致！！！");
        }
        //材料不足
        if ((ulong)curInfo.Consume[0].count > GameCenter.inventoryMng.GetNumberByID(curInfo.Consume[0].eid))
        {
            store_cell_info info = GameCenter.mallMng.GetStoreCellInfoByItemID(4, curInfo.Consume[0].eid);
            //直接购买
            GameCenter.messageMng.OpenDealConfirmWnd(info, 4);
        }
        else if ((ulong)curInfo.Consume[1].count > GameCenter.inventoryMng.GetNumberByID(curInfo.Consume[1].eid))
        {
            GameCenter.messageMng.AddClientMsg(558, delegate (object[] a)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.DIAMONDBUYGOLD, GameCenter.uIMng.CurOpenType);
            }, delegate (object[] a)
            {
            });
        }
        else
            GameCenter.artifactMng.C2S_ReqUpArtifact();
    }
    /// <summary>
    /// 释放技能方式切换
    /// </summary>
    protected void OnUseSkillWayChange(GameObject go)
    {
        // The hand toggle being off means automatic release, so the manager's flag is the inverse
        // of its value.
        GameCenter.artifactMng.IsAutoUseArtifactSkill = !handUseSkill.value;
    }
    /// <summary>
    /// vip能否自动使用
    /// </summary>
    /// <param name="go"></param>
    protected void OnUseSkillByAuto(GameObject go)
    {
        GameCenter.artifactMng.IsAutoUseArtifactSkill = auroUseSkill.value;
    }
    /// <summary>
    /// 获得了新神器
    /// </summary>
    /// <param name="_id"></param>
    protected void GetNewArtifact(int _id)
    {
        // The id is wrapped as a preview item only to read its family; items that are not
        // artifacts are ignored, so only artifacts open the obtain panel.
        EquipmentInfo info = new EquipmentInfo(_id, EquipmentBelongTo.PREVIEW);
        if (info.Family == EquipmentFamily.ARTIFACT)
        {
            getNewArtifact.SetActive(true);
            getNewArtifactName.text = info.ItemName;
            if (newartifactModel != null)
            {
                Texture tex = exResources.GetResource(ResourceType.TEXTURE, curInfo.PicTexture)as Texture;
                newartifactModel.mainTexture = tex;
            }
        }
    }
    #endregion

    #region 特效表现

    /// <summary>
    /// 神器升级的显示
    /// </summary>
    protected void ShowUsingArtifactEffect()
    {
        // CancelInvoke first restarts the 0.8-second hide timer, so repeated updates keep the
        // effect visible until 0.8 s after the last one instead of hiding it early.
        CancelInvoke("HideEffect");
        levUpEffect.SetActive(true);
        Invoke("HideEffect", 0.8f);
    }

    private void HideEffect()
    {
        levUpEffect.SetActive(false);
    }
    #endregion
}
