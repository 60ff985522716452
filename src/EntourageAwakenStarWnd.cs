/*
 * Shows the awaken-star panel for the entourage currently selected in GameCenter.newentourageMng:
 * a star slider, the power gain of the next step, the passive skill tied to the current awaken
 * level, and the materials that step needs. Refresh loads the awaken config for the current awaken
 * star count and profession and redraws the view. It runs on enable and whenever the manager
 * raises its awaken-start or selection-change events, which OnEnable subscribes and OnDisable
 * removes. The awaken button checks the inventory against the config's material list before it
 * sends a request keyed by profession.
 */
using UnityEngine;
using System.Collections.Generic;

public class EntourageAwakenStarWnd : MonoBehaviour {

    [Header("星级条")]
    public UISlider awakenStartVal;
    [Header("升星战力提升")]
    public UILabel figthLab;
    public UISpriteEx skillIcon;
    public UILabel skillIconName;
    public UILabel skillLvLab;
    public GameObject skillDesPanel;
    public UILabel lvNeedLab;
    public GameObject maxObj;
    public UIGrid matrielPoint;
    public SingleMatrielItem singlePrefab;
    public UIButton awakenBtn;
    public UISprite redPointSpr;
    /// <summary>
    /// Pooled material slots reused across refreshes; slots beyond the current material count are
    /// hidden, not destroyed.
    /// </summary>
    protected List<SingleMatrielItem> matrielColl = new List<SingleMatrielItem>();
    protected NewEntourageInfo curNewEntourageInfo;
    /// <summary>
    /// Awaken config row for the current awaken star count and profession; Refresh sets it and
    /// OnClickAwaken reads its material list.
    /// </summary>
    private EntourageAwakenRef curdata;
    private PassiveSkillRef passiveSkillRef;

    /// <summary>
    /// Listeners are wired here because Awake runs once per object, while OnEnable can run many
    /// times.
    /// </summary>
    void Awake() {
        if (skillIcon != null) { UIEventListener.Get(skillIcon.gameObject).onClick = OnClickAwakenPassiveDes; }
        if (awakenBtn != null) { UIEventListener.Get(awakenBtn.gameObject).onClick = OnClickAwaken; }
    }
    void OnEnable() {
        // The description popup opened by the skill icon is closed each time the panel reappears.
        skillDesPanel.SetActive(false);
        Refresh();
        // Refresh runs before the handlers are subscribed, so the first draw does not wait for an
        // event.
        GameCenter.newentourageMng.OnEntrouageAwakenStart += Refresh;
        GameCenter.newentourageMng.OnSelectionEntourageChangeEvent += Refresh;
    }
    void OnDisable() {
        GameCenter.newentourageMng.OnEntrouageAwakenStart -= Refresh;
        GameCenter.newentourageMng.OnSelectionEntourageChangeEvent -= Refresh;
    }
    #region Btn_Event
    void OnClickAwakenPassiveDes(GameObject go) {
        if (skillDesPanel != null) {
            skillDesPanel.SetActive(true);
        }
    }
    void OnClickAwaken(GameObject go) {
        // Every listed material must be held in at least its required count; the loop stops at the
        // first shortfall and shows message 813.
        List<ItemValue> needItem = curdata.needItem;
        bool isMeetCondition = true;
        for (int i = 0; i < needItem.Count; i++) { 
            if(GameCenter.inventoryMng.GetNumberByID(needItem[i].eid) < (ulong)needItem[i].count)
            {
                isMeetCondition = false;
                break;
            }
        }
        if (!isMeetCondition) { GameCenter.messageMng.AddClientMsg(813); return; }
        // Once materials are met, an awaken star count of 6 or more shows message 812 instead of
        // sending the request.
        if (curNewEntourageInfo.CurAwakenStarNum >= 6)
        {
            GameCenter.messageMng.AddClientMsg(812);
        }else
        {
            GameCenter.newentourageMng.C2S_AskEntourageAwaken(curNewEntourageInfo.Prof);
        }
    }
    #endregion

    protected void Refresh() {
        curNewEntourageInfo = GameCenter.newentourageMng.CurSelectNewEntourageInfo;
        GameCenter.newentourageMng.GetCurEntourageOldAwakenStartLv = 0;
        curdata = ConfigMng.Instance.GetEntourageAwakenRef(curNewEntourageInfo.CurAwakenStarNum,curNewEntourageInfo.Prof);
        // With no config row for this star count and profession, the rest of the view keeps
        // whatever was drawn last.
        if (curdata == null) { return; }
        passiveSkillRef = ConfigMng.Instance.GetPassiveSkillRef(curdata.passiveSkill);
        if (awakenStartVal != null) {
            // Slider fraction out of 6; for example, 3 awaken stars give 0.5.
            awakenStartVal.value = curNewEntourageInfo.CurAwakenStarNum / 6f;
        }
        if (redPointSpr != null)
        {
            redPointSpr.gameObject.SetActive(curNewEntourageInfo.CanUpAwakenStar);
        }
        if(skillIcon!=null&&skillIconName!=null&&skillLvLab !=null)
        {
            skillIcon.spriteName = curdata.icon;
            skillLvLab.text = curNewEntourageInfo.CurAwakenStarNum.ToString();
            skillIconName.text = passiveSkillRef.name;
        }
        // Fight-star rows are indexed by normal plus awaken stars. A missing row at that index or
        // at index + 1 selects the max branch below.
        EntourageFightStarRef curEntourageFightStarRef = ConfigMng.Instance.GetEntourageFightStarRef(curNewEntourageInfo.CurStarNum + curNewEntourageInfo.CurAwakenStarNum);
        EntourageFightStarRef nextEntourageFightStarRef = ConfigMng.Instance.GetEntourageFightStarRef(curNewEntourageInfo.CurStarNum + curNewEntourageInfo.CurAwakenStarNum + 1);
        if (lvNeedLab != null) {
            int lv = curNewEntourageInfo.AwakenStarUpNeedLev;
            lvNeedLab.text = ConfigMng.Instance.GetTextReplaceConfigRef(201).textReplace.Replace("#0#", lv.ToString());
            // The level requirement is shown only while a next fight-star row exists.
            lvNeedLab.gameObject.SetActive(nextEntourageFightStarRef!=null);
        }
        if (curEntourageFightStarRef!=null&& nextEntourageFightStarRef != null)
        {
            if (maxObj != null && matrielPoint != null) {
                maxObj.SetActive(false);
                matrielPoint.gameObject.SetActive(true);
            }
            if (figthLab != null) {
                // The gain is the base star fighting value times each multiplier, then subtracted;
                // for example, base 1000 with multipliers 1.2 and 1.5 gives 1500 - 1200 = 300.
                float curPower = curNewEntourageInfo.StarPropFightingNum * curEntourageFightStarRef.propTimes;
                float nextPower = curNewEntourageInfo.StarPropFightingNum * nextEntourageFightStarRef.propTimes;
                figthLab.text = (nextPower - curPower).ToString();
            }
            if (matrielPoint != null) {
                // Every pooled slot is hidden first, then one is reactivated or created per
                // required material, so extra slots left from a longer list stay hidden.
                for (int i = 0; i < matrielColl.Count; i++) { matrielColl[i].gameObject.SetActive(false); }
                List<ItemValue> needItem = curdata.needItem;
                for (int i = 0; i < needItem.Count; i++)
                {
                    if (matrielColl.Count > i)
                    {
                        matrielColl[i].gameObject.SetActive(true);
                        matrielColl[i].SetData(needItem[i]);
                    }
                    else
                    {
                        SingleMatrielItem curItem = singlePrefab.CreatNew(matrielPoint.transform);
                        curItem.gameObject.SetActive(true);
                        curItem.SetData(needItem[i]);
                        matrielColl.Add(curItem);
                    }

                }
                // Reposition lays out the grid after slots are activated or added.
                matrielPoint.Reposition();
            }
        }
        else {//满级
            // Reached when either the current or the next fight-star row is missing.
            if (figthLab != null) { figthLab.text = "Max"; }
            if (maxObj != null&&matrielPoint!=null) {
                maxObj.SetActive(true);
                matrielPoint.gameObject.SetActive(false);
            }
        }
    }
}
