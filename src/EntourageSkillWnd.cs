/*
 * Builds the entourage skill page. EntourageSkillWnd keeps one EntourageSkillBtn per index of the
 * selected entourage's SkillList, cloned from a prefab when first needed and reused after that.
 * Each button fills itself from the entourage's SkillDic and the skill config, with costs cut by
 * talent effects. While the level-up button is held, a long-press helper sends repeated upgrade
 * requests. The window rebuilds its cells when the selection changes, when that entourage's skills
 * change, or on a coin update, and a reset panel offers two diamond-priced options.
 */
using UnityEngine;
using st.net.NetBase;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Renders one skill slot. The same component serves as its own template through CreateNew, and
/// SetData rewires its click and press handlers on each call.
/// </summary>
public class EntourageSkillBtn : MonoBehaviour
{
    public UIButton thisBut;
    public UISpriteEx skillIcon;
    public UILabel skillLv;
	public GameObject skillLockObj;
	public UILabel skillLockLv;
	public GameObject skillDetailsObj;
    public UILabel skillDesLab;
    public UILabel skillNameLab;
    public UILabel skillCostLab;
    public UILabel needLvLab;
	public GameObject needLvObj;
	public UIButton lvUpBtn;
    public UILabel lvBtnDes;

    public UILabel maxLvLabel;

    public GameObject skillLevelRed;

    public GameObject effect;

    public ButtonLongPress longPress;

    protected SkillMainConfigRef skillRef;

    public UIDragScrollView scrollView;
	
    public UILabel unlockLvLabel;

	public GameObject skillDesGo;

	/// <summary>
	/// Picks one of three states. The cell is locked when the skill is missing from SkillDic or has
	/// level 0. It is maxed when the level equals skillLevelLimit, and upgradable otherwise. The
	/// last two states apply only when the skill's base rune config exists. _index is shown 1-based
	/// on a locked cell's unlock label.
	/// </summary>
	public void SetData(NewEntourageInfo _info, SkillMainConfigRef _refData, int _index)
    {
        //技能Icon
        if (skillIcon != null)
        {
            skillIcon.spriteName = _refData.skillIcon;
        }

        //技能名称
        if (skillNameLab != null)
        {
            skillNameLab.text = "[b]" + _refData.skillName;
        }

        // Cost multiplier that starts at full price. Each talent effect of type 12 subtracts its
        // value read as ten-thousandths, so values 3000 and 2000 give 1 - 0.3 - 0.2 = 0.5.
        // int.Parse throws on a value that is not an integer string.
        float fRent = 1;
        if (GameCenter.talentMng != null)
        {
            List<TalentEffectVal> TalentSkillReduceList = GameCenter.talentMng.GetCurTalentSkillEffect;
            for (int k = 0; k < TalentSkillReduceList.Count; k++)
            {
                if (TalentSkillReduceList[k].type == 12)
                {
                    fRent -= int.Parse(TalentSkillReduceList[k].val) / 10000.0f;
                }
            }
        }
        if (_info.SkillDic.ContainsKey(_refData.skillId))
        {
            //技能升级的公式
            var learnData = ConfigMng.Instance.GetSkillMainLvRef(_refData.skillId);
            int nLv = (int)_info.SkillDic[_refData.skillId].skillLev;
            if (nLv != 0 && learnData != null)
            {

                //技能红点
                if (skillLevelRed != null)
                {
                    // Red dot needs enough skill points for the next level at the talents' reduced
                    // cost and a hero level above the skill level, the same test the long-press
                    // uses before playing the effect.
                    skillLevelRed.SetActive(GameCenter.mainPlayerMng.MainPlayerInfo.HeroSkillPoint >= (nLv * learnData.learnCoin_add + learnData.learnCoin) * fRent && _info.CurLevel > (int)(_info.SkillDic[_refData.skillId].skillLev));
                }
                if (skillLockObj != null)
                {
					skillLockObj.SetActive (false);
				}
				if (skillDetailsObj != null)
                {
					skillDetailsObj.SetActive (true);
				}
                //技能等级
                if (skillLv != null)
                {
                    skillLv.text = "[b]" + nLv;
                }

                //技能升级满
                SkillRuneRef skillBasReuneRef = ConfigMng.Instance.GetSkillRuneRef(_refData.baseRune);
                // Without the base rune config, the lock, level and red-dot state are still set.
                // The level-up, cost and max widgets keep whatever state an earlier SetData left
                // on this cell.
                if (skillBasReuneRef != null)
                {
                    // Only exact equality with the limit counts as maxed: the button and cost hide
                    // and the max label shows.
                    if (_refData.skillLevelLimit == nLv)
                    {
                        if (lvUpBtn != null)
                            lvUpBtn.gameObject.SetActive(false);
                        if (needLvObj != null)
                            needLvObj.SetActive(false);
                        if (maxLvLabel != null)
                            maxLvLabel.gameObject.SetActive(true);
                        if (skillCostLab != null)
                            skillCostLab.gameObject.SetActive(false);
                    }
                    else
                    { 
                        
                        // Below learnLv, the required-level widget shows and the button and its
                        // caption hide; at or above learnLv, the reverse.
                        if (needLvObj != null)
                            needLvObj.SetActive(learnData.learnLv > _info.CurLevel);
                        if (lvBtnDes != null)
                            lvBtnDes.gameObject.SetActive(learnData.learnLv <= _info.CurLevel);
                        if (lvUpBtn != null)
                            lvUpBtn.gameObject.SetActive(learnData.learnLv <= _info.CurLevel);

                        if (maxLvLabel != null)
                            maxLvLabel.gameObject.SetActive(false);

                        if (needLvLab != null)
                        {
                            needLvLab.text = "[b]" + learnData.learnLv;
                        }
                        
                        //买1级技能需要将士经验  2  公式
                        int addCost = (int)(nLv * learnData.learnCoin_add + learnData.learnCoin);
                        string sColor = null;
                        // Colour uses the reduced cost, as the red dot and long-press checks do.
                        if (addCost * fRent <= GameCenter.mainPlayerMng.MainPlayerInfo.HeroSkillPoint)
                        {
                            sColor = "[00FF5AFF]";
                        }
                        else
                        {
                            sColor = "[FF0000FF]";
                        }
                        if (skillCostLab != null)
                            skillCostLab.text = "[b]" + sColor + addCost * fRent;
                        if (skillCostLab != null)
                            skillCostLab.gameObject.SetActive(true);

                    }
                }
            }
            else
            {                
				// A skill present in SkillDic at level 0 is drawn the same way as a missing one:
				// the lock shows unlockLvl, details hide and the level reads 0.
				if (skillLockObj != null)
				{
					skillLockObj.SetActive (true);
				}
				if (skillLockLv != null)
				{
					skillLockLv.text = "[b]" + _refData.unlockLvl;
				}
				if (skillDetailsObj != null)
				{
					skillDetailsObj.SetActive (false);
				}
				if (skillLv != null)
				{
					skillLv.text = "[b]0";
				}
                if (unlockLvLabel != null)
                    unlockLvLabel.text = (_index + 1) + "";
            }
        }
        else
        {
			if (skillLockObj != null)
            {
				skillLockObj.SetActive (true);
			}
			if (skillLockLv != null)
			{
				skillLockLv.text = "[b]" + _refData.unlockLvl;
			}
			if (skillDetailsObj != null)
			{
				skillDetailsObj.SetActive (false);
			}
			if (skillLv != null)
			{
				skillLv.text = "[b]0";
			}
            if (unlockLvLabel != null)
                unlockLvLabel.text = (_index + 1) + "";
        }

        if (thisBut != null)
        {         
            // Assigning onClick replaces any handler from an earlier SetData, so reused cells do
            // not stack handlers. The click shows this skill's description.
            UIEventListener.Get(thisBut.gameObject).onClick = (x) =>
            {
                if (skillDesGo != null)
                {
                    skillDesGo.SetActive (true);
                }
                if (skillDesLab != null)
                {
                    skillDesLab.text = "[b]" + _refData.skillDes;
                }
            };
        }

        if (lvUpBtn != null)
        {
            // Press down arms the long-press helper with a per-tick action and starts it; release
            // stops it. The level used in the cost check is read once at press time. The
            // hero-level check rereads SkillDic on every tick.
            UIEventListener.Get(lvUpBtn.gameObject).onPress = (x, _state) =>
            {
                SkillMainLvRef skillMainLvRef = ConfigMng.Instance.GetSkillMainLvRef(_refData.skillId);
                int skillLev = (int)(_info.SkillDic[_refData.skillId].skillLev);
                if (_state)
                {
                    if (longPress != null)
                    {
                        longPress.OnPressEvent = () =>
                        {
							// Not enough points for the reduced cost shows message 559 and sends no
							// request for this tick.
							if (GameCenter.mainPlayerMng.MainPlayerInfo.HeroSkillPoint < (skillLev * skillMainLvRef.learnCoin_add + skillMainLvRef.learnCoin) * fRent)
                            {
								GameCenter.messageMng.AddClientMsg(559);
								return;
							}
                            else if (GameCenter.mainPlayerMng.MainPlayerInfo.HeroSkillPoint >= (skillLev * skillMainLvRef.learnCoin_add + skillMainLvRef.learnCoin) * fRent && _info.CurLevel > (int)(_info.SkillDic[_refData.skillId].skillLev))
						    {
                                GameCenter.soundMng.PlaySoundEffect(SoundMng.SoundEffectType.RoleSkillLevelUp);
						        if (effect != null)
                                {
                                    PlayEffect(effect);
                                }
                            }
						
							// Reached on every tick that passes the point check, whether or not
							// the effect played.
							GameCenter.newentourageMng.C2S_EntourageAction(_info.ConfigID, _refData.skillId, NewEntourageActionType.ASKSKILLUP);

						};
						longPress.OnLongPressBtn();
					}
				}
				else
				{
					if (longPress != null)
					{
						longPress.StopPress();
					}
				}
			};
		}

		if (this != null)
        {
            this.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Clones this object under _parent, activates it, then sets zero local position and unit
    /// scale. If the clone lacks the component, it is added.
    /// </summary>
    public EntourageSkillBtn CreateNew(Transform _parent)
    {
        GameObject obj = null;
        obj = GameObject.Instantiate(this.gameObject);
        obj.transform.parent = _parent;
        obj.SetActive(true);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        EntourageSkillBtn btn = obj.GetComponent<EntourageSkillBtn>();
        if (btn == null)
        {
            btn = obj.AddComponent<EntourageSkillBtn>();
        }
        return btn;
    }

    //播放特效
    void PlayEffect(GameObject eff)
    {
        GameObject  go = GameObject.Instantiate(eff) as GameObject;
        go.transform.parent = eff.transform.parent;
        go.transform.localPosition = eff.transform.localPosition;
        go.transform.localScale = eff.transform.localScale;
        go.SetActive(true);
    }
}
public class EntourageSkillWnd : SubWnd
{
    public UIGrid uiFather;
    public UIPanelEx panel;
    public UIScrollView scrollView;
    public EntourageSkillBtn prefeb;
    public UIButton skillDesXBtn;
    public UIButton restCurHeroSkillLvBtn;
    public GameObject restPaneObj;
    public UIButton leftBtn;
    public UILabel leftDes;
    public UIButton rightBtn;
    public UILabel rightDes;
    public UIButton closeBtn;
    protected NewEntourageInfo curInfo;

    /// <summary>
    /// Cells keyed by SkillList index, with keys filled in order from 0. Refresh hides every cell
    /// first and re-fills only indexes below the current list length, so cells beyond a shorter
    /// list stay hidden.
    /// </summary>
    Dictionary<int, EntourageSkillBtn> allItems = new Dictionary<int, EntourageSkillBtn>();

    private void Awake()
    {
            UIEventListener.Get(skillDesXBtn.gameObject).onClick = ClickSkillDesXBtn;
        if (restCurHeroSkillLvBtn != null)
            UIEventListener.Get(restCurHeroSkillLvBtn.gameObject).onClick = ClickRestCurHeroSkillLv;
        if (leftBtn != null)
            UIEventListener.Get(leftBtn.gameObject).onClick = ClickLeftBtn;
        if (rightBtn != null)
            UIEventListener.Get(rightBtn.gameObject).onClick = ClickRightBtn;
        if (closeBtn != null)
            UIEventListener.Get(closeBtn.gameObject).onClick = (a) => { if (restPaneObj != null) restPaneObj.SetActive(false); };

    }
    /// <summary>
    /// Hides the object that contains the close button.
    /// </summary>
    public void ClickSkillDesXBtn(GameObject go)
    {
        skillDesXBtn.transform.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// Fills the two reset prices from parameters 1146 and 1147 before showing the panel. The
    /// confirm buttons compare diamonds against the same parameters.
    /// </summary>
    public void ClickRestCurHeroSkillLv(GameObject go)
    {
        if (leftDes != null)
            leftDes.text = ConfigMng.Instance.GetParaRef(1146).val.ToString();
        if (rightDes != null)
            rightDes.text = ConfigMng.Instance.GetParaRef(1147).val.ToString();
        if (restPaneObj != null)
            restPaneObj.SetActive(true);
    }
    /// <summary>
    /// Reset option 1. Without any skill above level 1, it shows message 682 and sends nothing.
    /// With too few diamonds for parameter 1146, it shows message 689. Otherwise it sends the
    /// request and hides the panel.
    /// </summary>
    public void ClickLeftBtn(GameObject go)
    {
        if (IsOnclick())
        {
            if(GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= ConfigMng.Instance.GetParaRef(1146).val)
            {
                GameCenter.newentourageMng.C2S_SkillLevRest(curInfo.Prof, 1);
                if (restPaneObj != null)
                    restPaneObj.SetActive(false);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(689);    //买钻石
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(682);
        }
    }
    /// <summary>
    /// Same flow as the left button, using option 2 and parameter 1147.
    /// </summary>
    public void ClickRightBtn(GameObject go)
    {
        if (IsOnclick())
        {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= ConfigMng.Instance.GetParaRef(1147).val)
            {
                GameCenter.newentourageMng.C2S_SkillLevRest(curInfo.Prof, 2);
                if (restPaneObj != null)
                    restPaneObj.SetActive(false);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(689);    //买钻石
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(682);
        }
    }

    /// <summary>
    /// True when any skill in SkillDic is above level 1. An entourage whose skills are all at level
    /// 0 or 1, or whose dictionary is empty, gives false.
    /// </summary>
    protected bool IsOnclick()
    {
        bool bk = false;
        foreach (var item in curInfo.SkillDic.Values)
        {
            if(item.skillLev > 1)
            {
                bk = true;
            }
        }
        return bk;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        UpdateInfo(GameCenter.newentourageMng.CurSelectNewEntourageInfo);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Binding adds the base-update and selection listeners; the per-entourage skill listener is
    /// attached in Refresh instead. Unbinding removes it from the current curInfo along with the
    /// others.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += BaseUpdate;
            GameCenter.newentourageMng.OnSelectionEntourageChangeEvent += Refresh;
        }
        else
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= BaseUpdate;
            if (curInfo != null)
            {
                curInfo.OnSkillChangeEvent -= Refresh;
            }
            GameCenter.newentourageMng.OnSelectionEntourageChangeEvent -= Refresh;
        }
    }

    /// <summary>
    /// Detaches the skill listener on disable; the next Refresh attaches it again.
    /// </summary>
    private void OnDisable()
    {
        if (curInfo != null)
        {
            curInfo.OnSkillChangeEvent -= Refresh;
        }
    }

    /// <summary>
    /// Refresh swaps curInfo for the manager's selection whenever they differ, so the argument only
    /// sticks when it is that selection.
    /// </summary>
    public void UpdateInfo(NewEntourageInfo _info)
    {
        curInfo = _info;
        Refresh();
    }

    /// <summary>
    /// Order matters. Hide every cell, sync curInfo to the selection, and move the skill listener
    /// onto it. The listener is removed then added, so repeated refreshes keep a single
    /// subscription. Then the cells are filled and the grid is repositioned.
    /// </summary>
    void Refresh()
    {
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
                allItems[i].gameObject.SetActive(false);
        }
        if (curInfo != GameCenter.newentourageMng.CurSelectNewEntourageInfo)
        {
            curInfo = GameCenter.newentourageMng.CurSelectNewEntourageInfo;
        }
        if (curInfo != null)
        {
            curInfo.OnSkillChangeEvent -= Refresh;
            curInfo.OnSkillChangeEvent += Refresh;
        }
        // curInfo is dereferenced here without a null check, so a selection must exist whenever
        // this runs.
        for (int i = 0; i < curInfo.SkillList.Count; i++)
        {
            // A cell is cloned only when the index is past the cache, then filled and stored under
            // that index.
            if (allItems.Count <= i)
            {
                EntourageSkillBtn comp = prefeb.CreateNew(uiFather.transform);
                comp.SetData(curInfo, curInfo.SkillList[i], i);
                allItems[i] = comp;
            }
            else
            {
                allItems[i].SetData(curInfo, curInfo.SkillList[i],i);
            }
        }
        if (uiFather != null)
        {
            uiFather.Reposition();
        }
    }
    
    /// <summary>
    /// Only Coin-tag updates rebuild the cells; other base values are ignored.
    /// </summary>
    private void BaseUpdate(ActorBaseTag _tag, int _value, bool _state)
    {
        if (_tag == ActorBaseTag.Coin)
        {
            Refresh();
        }
    }
}
