/*
 * Displays one day's entry of the seven-day targets: the day sprite, a marker for the current day,
 * a claim button, the day's sub-target slots and a row of reward icons. SetData binds a
 * TargetMainInfo and builds everything. Refresh later re-reads the claim state and the sub-targets
 * from that same info, so SetData must run first. CreateTargetMain clones this object as a new
 * instance under a given parent.
 */
using UnityEngine;
using System.Collections.Generic;

//七日目标详细主目标预置
public class TargetMainUI : MonoBehaviour
{
    public UISprite day;
    public GameObject showItem;//展示状态
    /// <summary>
    /// The display state is driven only by curTargetMainInfo and the manager.
    /// </summary>
    protected ItemUI showItemUi;
    public UIButton getBtn;//领取按钮
    public UISpriteEx getEx;//领取置灰
    public GameObject getedl;//已领取bg
    public GameObject redPoint;
    public GameObject effect;
    public GameObject target;
    /// <summary>
    /// Fixed slots for the day's sub-targets, filled in the order of the day's config list.
    /// </summary>
    public TargetItemSubUI[] targetItems;
    public TargetMainInfo curTargetMainInfo;

    public UIExGrid rewards;
    /// <summary>
    /// Pool of created reward icons, reused by later SetData calls.
    /// </summary>
    protected List<ItemUI> items = new List<ItemUI>();

    void Awake()
    {
        // The current-day marker starts hidden, and only SetData turns it on.
        if(target != null)
            target.SetActive(false);
    }

    //传入单个数据
    public void SetData(TargetMainInfo info)
    {
        if(info == null)
            return;
        curTargetMainInfo = info;

        if(target != null)
            target.SetActive(false);

        if(day != null)
            day.spriteName = info.DayDes;

        if(info.Day == GameCenter.sevenTargetMng.curDay && target != null)
            target.SetActive(true);

        if(effect != null)
            effect.SetActive(info.IsShowEffect);

        if(getBtn != null)
        {
            // The handler captures info and checks IsCanGet at click time, so the request is only
            // sent when the reward can be claimed. Each SetData replaces the previous handler.
            UIEventListener.Get(getBtn.gameObject).onClick = delegate(GameObject a) 
            {
                if(info.IsCanGet)
                    GameCenter.sevenTargetMng.C2S_RequestTargetReward(info.Day);
            };
        }

        List<TargetConfigRef> list = ConfigMng.Instance.GetThisDayTargets(info.Day);
        int count = targetItems.Length;
        for(int i = 0;i<count;i++)
        {
            // Slots beyond the day's list are hidden. For example, 5 slots and 3 targets show
            // slots 0–2 and hide slots 3–4. A slot whose target info is missing is still shown,
            // with whatever it held before.
            if(list.Count > i)
            {
                SevenTargetInfo single = GameCenter.sevenTargetMng.GetEveryTargetInfoById(list[i].id);
                if(single != null)
                    targetItems[i].SetData(GameCenter.sevenTargetMng.GetEveryTargetInfoById(list[i].id));
                targetItems[i].gameObject.SetActive(true);
            }
            else
            {
                targetItems[i].gameObject.SetActive(false);
            }
        }
        
        if(redPoint != null)
            redPoint.SetActive(curTargetMainInfo.IsCanGet);

        if(getedl != null)
            getedl.SetActive(curTargetMainInfo.IsGeted);
        if(getBtn != null)
            getBtn.gameObject.SetActive(!curTargetMainInfo.IsGeted);
        if(getEx != null)
            getEx.IsGray = curTargetMainInfo.IsCanGet ? UISpriteEx.ColorGray.Normal : UISpriteEx.ColorGray.Gray;

        // Reward icons are created on demand and kept in items for reuse.
        int rewardCount = curTargetMainInfo.Rewards.Count;
        for(int i = 0;i< rewardCount;i++)
        {
            if(items.Count>i)
            {
                items[i].FillInfo(new EquipmentInfo(curTargetMainInfo.Rewards[i].eid, curTargetMainInfo.Rewards[i].count, EquipmentBelongTo.PREVIEW, 0));
            }
            else
            {
                ItemUI item = ItemUI.CreatNew(rewards, i, null);
                if(item != null)
                {
                    item.FillInfo(new EquipmentInfo(curTargetMainInfo.Rewards[i].eid, curTargetMainInfo.Rewards[i].count, EquipmentBelongTo.PREVIEW, 0));
                    items.Add(item);
                }
            }
            items[i].gameObject.SetActive(true);
        }
        // Leftover pooled icons are hidden. For example, 4 pooled icons and 2 rewards hide indices
        // 2 and 3.
        for(int i = rewardCount;i< items.Count;i++)
            items[i].gameObject.SetActive(false);
    }

    /// <summary>
    /// Re-applies the claim state and the sub-target slots for the bound info. It leaves the day
    /// sprite, the marker, the effect, the click handler and the rewards as they are.
    /// </summary>
    public void Refresh()
    {
        if(redPoint != null)
            redPoint.SetActive(curTargetMainInfo.IsCanGet);
        
        if(getedl != null)
            getedl.SetActive(curTargetMainInfo.IsGeted);
        if(getBtn != null)
            getBtn.gameObject.SetActive(!curTargetMainInfo.IsGeted);
        if(getEx!=null)
            getEx.IsGray = curTargetMainInfo.IsCanGet ? UISpriteEx.ColorGray.Normal : UISpriteEx.ColorGray.Gray;

        List<TargetConfigRef> list = ConfigMng.Instance.GetThisDayTargets(curTargetMainInfo.Day);
        int count = targetItems.Length;
        for(int i = 0;i<count;i++)
        {
            if(list.Count > i)
            {
                SevenTargetInfo single = GameCenter.sevenTargetMng.GetEveryTargetInfoById(list[i].id);
                if(single != null)
                    targetItems[i].SetData(GameCenter.sevenTargetMng.GetEveryTargetInfoById(list[i].id));
                targetItems[i].gameObject.SetActive(true);
            }
            else
            {
                targetItems[i].gameObject.SetActive(false);
            }
        }
    }

    public TargetMainUI CreateTargetMain(Transform _parent)
    {
        GameObject go = null;
        // Instantiate copies this object, and the copy is parented and reset to the parent's
        // origin at unit scale so that it lines up inside the parent.
        go = Instantiate(gameObject) as GameObject;
        go.transform.parent = _parent;
        go.SetActive(true);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        TargetMainUI ss = go.GetComponent<TargetMainUI>();
        if(ss == null)
        {
            // The component is added if the copy somehow lacks it, so the caller always gets a
            // TargetMainUI.
            ss = go.AddComponent<TargetMainUI>();
        }
        return ss;
    }
    private void OpenEveryTraget(GameObject go)
    {
        if(curTargetMainInfo != null && !curTargetMainInfo.isOpen)
        {
            GameCenter.messageMng.AddClientMsg(515, new string[] { curTargetMainInfo.Day.ToString() });
        }
    }
}
