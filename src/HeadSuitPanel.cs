/*
 * Shows a head suit's level, the head level it requires, and its attribute rows with next-level
 * values. It offers an activate button while the suit is inactive and a level-up button once it is
 * active and below max level. UpdatePanel reads activation, suit level and the can-upgrade flag
 * from GameCenter.headSysMng, and reads the level rows from ConfigMng. While the panel is enabled,
 * OnSuitListUpdate redraws the stored suitId. Both button handlers act on the suitId and flags
 * left by the latest UpdatePanel call.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 套装
/// </summary>
public class HeadSuitPanel : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel descLabel;
    public SingleAttrItem itemPerfab;
    public CommonListControl attriRoot;
    public GameObject LvUpBtn;
    public GameObject ActiveBtn;
    public GameObject MaxObj;
    private int suitId;
    /// <summary>
    /// Recomputed only while the suit is active; for an inactive suit it keeps its previous value.
    /// </summary>
    private bool canUp;
    List<ProperSinger> pss = new List<ProperSinger>();
    /// <summary>
    /// Required head level from the current suit row, passed as the argument of client message 802
    /// when level-up is refused.
    /// </summary>
    private string needHeadLev = string.Empty;

    void Awake()
    {
        UIEventListener.Get(LvUpBtn).onClick = OnClickLvUp;
        UIEventListener.Get(ActiveBtn).onClick = OnActiveBtn;
    }

    void OnEnable()
    {
        GameCenter.headSysMng.OnSuitListUpdate += Refresh;
    }


    void OnDisable()
    {
        GameCenter.headSysMng.OnSuitListUpdate -= Refresh;
    }

    void Refresh()
    {
        this.UpdatePanel(suitId);
    }

    public void UpdatePanel(int _suitId)
    {
        this.gameObject.SetActive(true);
        suitId = _suitId;

        bool active = GameCenter.headSysMng.SuitIsActive(_suitId);
        MaxObj.SetActive(false);
        // Activation decides which of the two buttons shows; the max-level branch below can hide
        // both.
        if (active)
        {
            LvUpBtn.SetActive(true);
            ActiveBtn.SetActive(false);
            canUp = GameCenter.headSysMng.UpdateSuitUpRed(suitId);
        }
        else
        {
            LvUpBtn.SetActive(false);
            ActiveBtn.SetActive(true);
        }

        int curLv = GameCenter.headSysMng.GetSuitLv(suitId);
        HeadSuitRef headSuitRef = ConfigMng.Instance.GetHeadSuitRef(suitId, curLv);
        // With no row for this suit and level, the method stops after setting the buttons, so the
        // labels and attribute list keep their earlier contents.
        if (headSuitRef == null)
        {
            return;
        }
        needHeadLev = headSuitRef.headlv.ToString();
        // At max level both buttons and the required-level label are hidden and only the max
        // marker shows.
        if (curLv >= headSuitRef.maxlv)//满级
        {
            LvUpBtn.SetActive(false);
            ActiveBtn.SetActive(false);
            MaxObj.SetActive(true);
            descLabel.gameObject.SetActive(false);
        }
        else
        {
            descLabel.gameObject.SetActive(true);
        }
        nameLabel.text = headSuitRef.name;
        lvLabel.text = curLv.ToString();
        // Shows the row's required head level, for example " LV.3" for headlv 3.
        descLabel.text = " LV." + headSuitRef.headlv;
        // The ++ runs after lvLabel already shows the current level. At level 2 the label reads
        // "2" and the row for level 3 is loaded; the next value is 0 when no such row exists.
        HeadSuitRef nextLevRef = ConfigMng.Instance.GetHeadSuitRef(suitId, ++curLv);
        pss.Clear();
        for (int i = 0, max = headSuitRef.attribute.Count; i < max; i++)
        {
            int nextV = 0;
            if (nextLevRef != null && i < nextLevRef.attribute.Count)
            {
                nextV = nextLevRef.attribute[i].value;
            }
            ProperSinger ps = new ProperSinger(headSuitRef.attribute[i].tag, headSuitRef.attribute[i].value, nextV);
            pss.Add(ps);
        }

        attriRoot.UpdateList(pss, itemPerfab.gameObject, OnUpdateAttriItem, false, true);
    }

    void OnUpdateAttriItem(GameObject obj, ProperSinger data)
    {
        SingleAttrItem item = obj.GetComponent<SingleAttrItem>();
        item.FillInfoSimple(data);
    }


    void OnClickLvUp(GameObject obj)
    {
        // canUp comes from headSysMng.UpdateSuitUpRed, so it is false when any head in the suit is
        // below the required level.
        if (!canUp)
        {
            GameCenter.messageMng.AddClientMsg(802, needHeadLev);
            return;
        }

        GameCenter.headSysMng.C2S_HeadSuitLevUp(suitId);
    }

    void OnActiveBtn(GameObject obj)
    {
        //看是否解锁了所有
        List<PlayerHeadIconRef> headList = GameCenter.headSysMng.GetHeadsBySuit(suitId);
        // A null list (the suit has no heads in the local table) starts as not complete and skips
        // the loop. An empty list stays complete.
        bool active = headList != null;
        for (int i = 0, max = active ? headList.Count : 0; i < max; i++)
        {
            int id = headList[i].id;
            if (!GameCenter.mainPlayerMng.IsOwnThisHead(id))
            {
                active = false;
                break;
            }
        }
        // The request is sent only when every head in the suit is owned and the suit is not active
        // yet. Every other case shows client message 803.
        if (active && !GameCenter.headSysMng.SuitIsActive(suitId))
        {
            GameCenter.headSysMng.C2S_HeadSuitActive(suitId);
            return;
        }

        GameCenter.messageMng.AddClientMsg(803);
    }

}
