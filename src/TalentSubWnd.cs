/*
 * Main talent window that shows the total talent level and awaken level, builds one
 * SingleTalentItem row per entry in the talent layer table, and opens the upgrade, lottery and
 * attribute panels. FillInfo redraws it on open, on talent info changes and on backpack updates.
 * The manager's selection event brings up the attribute panel. Rows are pooled in TalentItemColl
 * and reused between refreshes.
 */
using System.Collections.Generic;
using UnityEngine;

public class TalentSubWnd : SubWnd
{
    public UIGrid point;//天赋层级Grid
    public SingleTalentItem SinglePrefab;//整列天赋类型
    public GameObject talentAttrPanel;//天赋属性面板
    public UILabel totalLv;//总等级Label
    public UILabel talentLv;//天赋唤醒Label
    public UIButton talentBtn;//天赋按钮
    public GameObject canTalent;//是否有可天赋
    public GameObject talentUpLvPanel;//天赋界面
    public UIButton talentActiveBtn;//天赋轮盘
    public GameObject talentLuckyLotteryPanel;//天赋抽奖面板

    protected TalentInfo curinfo;
    protected List<SingleTalentItem> TalentItemColl = new List<SingleTalentItem>();

    void Awake()
    {
        if(talentBtn != null)
        {
            UIEventListener.Get(talentBtn.gameObject).onClick = OnClickTalent;
        }
        if(talentActiveBtn != null)
        {
            UIEventListener.Get(talentActiveBtn.gameObject).onClick = OnClickTalentActive;
        }
    }

    #region SubWnd

    protected override void OnOpen()
    {
        base.OnOpen();
        FillInfo();
    }
    protected override void OnClose()
    {
        base.OnClose();

    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Binding and unbinding must stay paired: every handler added here is removed in the else
        // branch.
        if (_bind)
        {
            GameCenter.talentMng.OnTalentInfoEvent += FillInfo;
            GameCenter.inventoryMng.OnBackpackUpdate += FillInfo;
            GameCenter.talentMng.OnSelectTalentSkillEvent += DisPlayTalentAttrPanel;
        }
        else
        {
            GameCenter.talentMng.OnTalentInfoEvent -= FillInfo;
            GameCenter.inventoryMng.OnBackpackUpdate -= FillInfo;
            GameCenter.talentMng.OnSelectTalentSkillEvent -= DisPlayTalentAttrPanel;
        }
    }

    #endregion

    private void OnClickTalent(GameObject go)
    {
        if(talentUpLvPanel != null)
        {
            talentUpLvPanel.SetActive(true);
        }
    }

    private void OnClickTalentActive(GameObject go)
    {
        if(talentLuckyLotteryPanel != null)
        {
            talentLuckyLotteryPanel.SetActive(true);
        }
    }

    private void DisPlayTalentAttrPanel()
    {
        if(talentAttrPanel != null)
        {
            talentAttrPanel.SetActive(true);
        }
    }

    private void FillInfo()
    {
        curinfo = GameCenter.talentMng.GetCurTalentInfo;

        if(curinfo == null)
        {
            // Nothing is drawn until the manager has talent info.
            return;
        }

        if (totalLv != null)
        {
            totalLv.text = curinfo.GetCurTotalLv.ToString();
        }

        if (talentLv != null)
        {
            talentLv.text = curinfo.GetCurAwakenLv.ToString();
        }
        
        if (point != null)
        {
            // All rows are hidden first, and only as many as the layer table has rows are
            // reactivated below.
            for(int i=0;i<TalentItemColl.Count;i++)
            {
                TalentItemColl[i].gameObject.SetActive(false);
            }

            FDictionary _dic = ConfigMng.Instance.GetTalentLayerRefTable();

            int n = 0;

            foreach (TalentLayerRef data in _dic.Values)
            {
                if (TalentItemColl.Count <= n)
                {
                    SingleTalentItem _talentItem = SinglePrefab.CreatNew(point.transform);
                    TalentItemColl.Add(_talentItem);
                }
                TalentItemColl[n].gameObject.SetActive(true);
                TalentItemColl[n].SetTalentItemData(data);
                n++;
            }

            // Repositioning after activation makes the grid lay out only the visible rows.
            point.Reposition();
        }

        if (canTalent != null)
        {
            // Awakening is flagged only when an awaken row exists for the current awaken level,
            // the player holds enough of its awakening item, and the total talent level reaches
            // the row's talent requirement.
            AwakenRef _data = ConfigMng.Instance.GetTalentAwakenRefTable(GameCenter.talentMng.GetCurTalentInfo.GetCurAwakenLv);
            canTalent.SetActive(_data != null
                && _data.awakeningitems.count <= (long)GameCenter.inventoryMng.GetNumberByID(_data.awakeningitems.eid)
                && GameCenter.talentMng.GetCurTalentInfo.GetCurTotalLv >= _data.talent);
        }
    }
}
