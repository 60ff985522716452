/*
 * Drives the panel for a town hang-up that spends an item for experience. While idle, it lists the
 * eligible items from the inventory manager and lets the player cycle through them with
 * curItemNum. For each item it looks up the matching MainCityHangUpRef to get the experience shown
 * and the number of bonus ticks, and it enables the start button. When the manager raises
 * StartCityExpEvent, the panel locks and the CountTime coroutine counts the ticks down on a label
 * and slider until they reach zero. Handlers for backpack, level and team updates refresh the idle
 * view and do nothing while the hang-up flag is set.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
public class CityExpUI : MonoBehaviour {
    //条件
    public UIButton changeItem;
    public ItemUI itemUI;
    public ItemUI itemUIDontClick;
    public UILabel itemName;
    public UILabel itemExp;
    public UIButton useItemBtn;
    //剩余加成次数
    public UISlider remainAddExpCountSlider;
    public UILabel remainAddExpCountLabel;
    public UILabel remainAddExpCountLabelObj;
    //道具最大值
    public UILabel curUseMaxCount;
    //开放
    public GameObject openObj;
    //未开放
    public GameObject closeObj;
    public UILabel openLevel;
    //有道具
    public GameObject haveItemObj;
    //暂无道具
    public GameObject noItemObj;

    public GameObject useItemBtnObj;

    public GameObject finishTip;

    public UILabel teameExpBuf;
    public UILabel noTeameExp;
    /// <summary>
    /// 当前道具的下标（默认为0）
    /// </summary>
    protected int curItemNum;
    /// <summary>
    /// 最大剩余次数
    /// </summary>
    protected int remainAddExpMaxCount;
    /// <summary>
    /// Starting tick count taken from the config row; remainAddExpMaxCount counts down from it, and
    /// the slider shows the ratio of the two.
    /// </summary>
    protected int remainAddExpStaticMaxCount;
    /// <summary>
    /// 加成信息
    /// </summary>
    protected MainCityHangUpRef curRef;
    /// <summary>
    /// 当前道具详细信息
    /// </summary>
    protected EquipmentInfo itemInfo;
    public GameObject DoubleReward;
    public GameObject NoDoubleReward;

    private void Awake()
    {
        UIEventListener.Get(changeItem.gameObject).onClick = ChangeCurItemNum;
        UIEventListener.Get(useItemBtn.gameObject).onClick = ClickStartCityExp;
    }

    private void OnEnable()
    {
        // The handlers are added here and removed in OnDisable, so the panel reacts to them only
        // while it is enabled.
        GameCenter.inventoryMng.StartCityExpEvent += StartCityExp;
        GameCenter.inventoryMng.EndCityExpEvent += EndCityExp;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += PlayerLevelChange;
        GameCenter.inventoryMng.OnBackpackUpdate += BackpackUpdateUpdate;
        GameCenter.teamMng.onTeammateUpdateEvent += RefreshItemWhenCurItemNumChange;
    }

    private void OnDisable()
    {
        GameCenter.inventoryMng.StartCityExpEvent -= StartCityExp;
        GameCenter.inventoryMng.EndCityExpEvent -= EndCityExp;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= PlayerLevelChange;
        GameCenter.inventoryMng.OnBackpackUpdate -= BackpackUpdateUpdate;
        GameCenter.teamMng.onTeammateUpdateEvent -= RefreshItemWhenCurItemNumChange;
        // Stopping by name ends the coroutine that StartCityExp and CountTime start by the same
        // name. The hang-up flag is then cleared, so it does not stay set after the panel is
        // hidden.
        StopCoroutine("CountTime");
        if (GameCenter.inventoryMng.IsCityExp)
        {
            GameCenter.inventoryMng.SetIsCityExp(false);
        }
    }

    void PlayerLevelChange(ActorBaseTag tag, int _value, bool _state)
    {
        bool isCityExp = GameCenter.inventoryMng.IsCityExp;
        // Only a level change re-runs Init, since the closed view shows CityExpOpenLevel; during a
        // hang-up the panel is left as it is.
        if (tag == ActorBaseTag.Level && !isCityExp)
        { 
            Init(); 
        }
    }

    void BackpackUpdateUpdate()
    {
        bool isCityExp = GameCenter.inventoryMng.IsCityExp;
        if (!isCityExp)
        {
            RefreshItemWhenCurItemNumChange();
            ChangeSate();
        }
    }

    public void Init()
    {
        bool isOpen = GameCenter.inventoryMng.CityExpIsOpen;
        openObj.SetActive(isOpen);
        closeObj.SetActive(!isOpen);
        // The checks read activeSelf right after it is set, so exactly one of the two branches
        // runs.
        if (openObj.activeSelf)
        {
            InitOpenObj();
        }
        if (closeObj.activeSelf)
        {
            openLevel.text = GameCenter.inventoryMng.CityExpOpenLevel.ToString();
        }
    }

    private void InitOpenObj()
    {
        ChangeSate();
        RefreshItemWhenCurItemNumChange();
    }

    private void ChangeCurItemNum(GameObject _obj)
    {
        // Steps to the next item and wraps to 0 at the end. With three items, index 2 becomes 3
        // and wraps to 0; with no items the index also becomes 0.
        int dataListNum = GameCenter.inventoryMng.CityExpInfoList().Count;
        curItemNum++;
        if (curItemNum >= dataListNum)
        {
            curItemNum = 0;
        }
        RefreshItemWhenCurItemNumChange();
    }

    private void RefreshItemWhenCurItemNumChange()
    {
        bool isCityExp = GameCenter.inventoryMng.IsCityExp;//是否正在挂机
        if (!isCityExp)
        {
            List<EquipmentInfo> infoList = GameCenter.inventoryMng.CityExpInfoList();
            // With no items, only the empty view is shown, and the method returns before the team
            // and double-reward badges are updated.
            if (infoList.Count <= 0)
            {//无
                haveItemObj.SetActive(false);
                noItemObj.SetActive(true);
                return;
            }
            else
            {//有
                haveItemObj.SetActive(true);
                noItemObj.SetActive(false);
                // After the backpack shrinks, curItemNum may point past the end of the list. In
                // that case only an error is logged, and the previous item, ref and counts are
                // kept.
                if (infoList.Count > curItemNum)
                {
                    itemInfo = infoList[curItemNum];
                    if (itemInfo != null)
                    {
                        // The config row is loaded first so that the experience text and tick
                        // counts match the selected item; an item with no row shows empty
                        // experience text.
                        SetMainCityHangUpRefWhenCurItemChange(itemInfo);
                        itemExp.text = curRef != null ? curRef.exp.ToString() : string.Empty;
                        itemUI.FillInfo(itemInfo);
                        itemUI.ShowName();
                    }
                    else
                    { Debug.LogError("info == null"); }
                }
                else
                { Debug.LogError("infoList.count小于" + curItemNum); }
                if (GameCenter.teamMng.isInTeam)
                {
                    teameExpBuf.gameObject.SetActive(true);
                    noTeameExp.gameObject.SetActive(false);
                }
                else
                {
                    teameExpBuf.gameObject.SetActive(false);
                    noTeameExp.gameObject.SetActive(true);
                }
                // The two config values are compared with the hour times 100. At 14:30 the hour
                // gives 1400, so the double badge shows when the first value is at most 1400 and
                // the second is above it; minutes are ignored.
                if ((int)ConfigMng.Instance.GetParaRef(921).val <= GameCenter.mainPlayerMng.TimeDate.Hour * 100 &&
            (int)ConfigMng.Instance.GetParaRef(922).val > GameCenter.mainPlayerMng.TimeDate.Hour * 100)
                {
                    DoubleReward.gameObject.SetActive(true);
                    NoDoubleReward.gameObject.SetActive(false);
                }
                else
                {
                    DoubleReward.gameObject.SetActive(false);
                    NoDoubleReward.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 在当前道具的下标发生变化的时候改变加成对象
    /// </summary>
    /// <param name="_info"></param>
    void SetMainCityHangUpRefWhenCurItemChange(EquipmentInfo _info)
    {
        if (_info != null)
        {
            // Both counts are reset from the row's times, so selecting an item refills the
            // countdown; a missing row leaves the previous counts in place.
            curRef = ConfigMng.Instance.GetMainCityHangUpRef(_info.EID);
            if (curRef != null)
            {
                remainAddExpMaxCount = curRef.times;
                remainAddExpStaticMaxCount = curRef.times;
            }
        }
        else
        { Debug.LogError("_info=null"); }
    }

    private void ChangeSate()
    {
        bool isCityExp = GameCenter.inventoryMng.IsCityExp;
        if (isCityExp)
        {//已开始城镇挂机
            //禁用改变道具按钮
            changeItem.isEnabled = false;
            //隐藏可点击的道具button
            useItemBtn.gameObject.SetActive(false);
            useItemBtnObj.SetActive(false);
            //打开剩余加成次数显示
            remainAddExpCountSlider.gameObject.SetActive(true);
            remainAddExpCountLabelObj.gameObject.SetActive(true);
            //隐藏可点击icon
            itemUI.gameObject.SetActive(false);
            //填入不可点击icon信息
            itemUIDontClick.gameObject.SetActive(true);
            // The locked icon is filled from itemInfo, the item last selected in the idle view.
            itemUIDontClick.FillInfo(itemInfo);
            itemUIDontClick.ShowName();
        }
        else
        {//未开始城镇挂机
            //开启改变道具按钮
            changeItem.isEnabled = true;
            //显示可点击的道具button
            useItemBtn.gameObject.SetActive(true);
            //隐藏剩余加成次数显示
            remainAddExpCountSlider.gameObject.SetActive(false);
            remainAddExpCountLabelObj.gameObject.SetActive(false);
            //该道具最大叠加值
            curUseMaxCount.text = GameCenter.inventoryMng.CurUseMaxCount.ToString();
            //是否可点击道具
            SetUseItemBtn();
            //显示可点击icon
            itemUI.gameObject.SetActive(true);
            //隐藏不可点击icon
            itemUIDontClick.gameObject.SetActive(false);
        }
    }

    private void ClickStartCityExp(GameObject _obj)
    {
        if (itemInfo != null)
        {
            // This only asks the server; the panel changes when the manager raises
            // StartCityExpEvent.
            GameCenter.inventoryMng.C2S_AskStartCityExp(itemInfo.EID);
        }
    }

    private void StartCityExp()
    {
        RefreshItemWhenCurItemNumChange();
        ChangeSate();
        // The label and slider start from the counts set when the item was selected, and Clamp01
        // keeps the slider value between 0 and 1.
        remainAddExpCountLabel.text = remainAddExpMaxCount.ToString();
        float sliderRate = Mathf.Clamp01((float)remainAddExpMaxCount / (float)remainAddExpStaticMaxCount);
        remainAddExpCountSlider.value = sliderRate;
        StartCoroutine("CountTime");
    }

    private void EndCityExp()
    {
        // After a hang-up ends, the selection returns to the first item.
        curItemNum = 0;
        ChangeSate();
        RefreshItemWhenCurItemNumChange();
    }

    private IEnumerator CountTime()
    {
        // Each tick waits the row's loadingTimes seconds, or 3 seconds when no row is loaded. It
        // then takes one off, redraws, and either ends the hang-up at zero or starts a fresh run
        // of itself by name. With times set to 5, the slider goes 1, 0.8, 0.6 and so on.
        int waitTimes = curRef != null ? curRef.loadingTimes : 3;
        yield return new WaitForSeconds(waitTimes);
        remainAddExpMaxCount--;
        remainAddExpCountLabel.text = remainAddExpMaxCount.ToString();
        float sliderRate = Mathf.Clamp01((float)remainAddExpMaxCount / (float)remainAddExpStaticMaxCount);
        remainAddExpCountSlider.value = sliderRate;
        if (remainAddExpMaxCount <= 0)
        {
            ChangeSate();
            GameCenter.inventoryMng.SetIsCityExp(false);
            StopCoroutine("CountTime");
        }
        else
        {
            StartCoroutine("CountTime");
        }
    }

    private void SetUseItemBtn()
    {
        List<EquipmentInfo> infoList = GameCenter.inventoryMng.CityExpInfoList();
        // Using the item needs a positive CurUseMaxCount and at least one item; finishTip shows
        // whenever that count is zero or less, even if items remain.
        bool IsCanUseState = GameCenter.inventoryMng.CurUseMaxCount > 0 && infoList.Count > 0;
        useItemBtn.isEnabled = IsCanUseState;
        useItemBtnObj.SetActive(IsCanUseState);
        finishTip.SetActive(GameCenter.inventoryMng.CurUseMaxCount <= 0);
    }
}
