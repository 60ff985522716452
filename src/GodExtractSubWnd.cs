/*
 * Sub-window for drawing god-installed items once or ten times, with toggles narrowing which
 * numbered options a draw may use. OnOpen selects every toggle, fills list with their 1-based
 * numbers and calls FillInfo. FillInfo shows the base cost of each draw type and runs again on
 * every backpack update while events are bound. OnClickSelect rebuilds list from the toggles, and
 * DisPlayCount shows the odds, multiplier and extra cost for that selection count. The draw
 * handlers check bag space and both costs before sending list to the server.
 */
using UnityEngine;
using System.Collections.Generic;

public class GodExtractSubWnd : SubWnd
{
    #region 公共变量
    public UIToggle[] selectTog ;
    public GameObject maskObj;
    public UIButton oneBtn;
    public UILabel btnOneName;
    public UISprite oneCostIcon;                            //消耗的道具
    public UILabel oneCostNumlab;
    public GameObject costOneObj;
    public UISprite oneCostTwoIcon;                         //消耗的道具
    public UILabel oneCostTwoNumlab;
    public UIButton tenBtn;
    public UILabel btnTenName;
    public UISprite tenCostIcon;                            //消耗的道具
    public UILabel tenCostNumlab;
    public GameObject halfObj;
    public GameObject costTenObj;
    public UISprite tenCostTwoIcon;                         //消耗的道具
    public UILabel tenCostTwoNumlab;
    public UILabel probabilityNumLab;//几率
    public UILabel multipleNumLab;//倍数
    #endregion

    #region 保护变量
    protected GodInstalledDrawPriceRef dataOne = null;//抽取一次神器的消耗信息
    protected GodInstalledDrawPriceRef dataTen = null;//抽取十次神器的消耗信息
    /// <summary>
    /// Holds the 1-based numbers of the selected toggles; it is sent with each draw request, and
    /// its count keys the lottery and extra-cost lookups.
    /// </summary>
    protected List<int> list = new List<int>();
    /// <summary>
    /// Extra-cost entry for the current selection count, re-read by DisPlayCount and by each draw
    /// handler before use.
    /// </summary>
    private GodInstalledPositionPriceRef data = null;
    #endregion
    void Awake()
    {
        if (oneBtn != null)
        {
            UIEventListener.Get(oneBtn.gameObject).onClick = OnClickOneExtract;
        }
        if (tenBtn != null)
        {
            UIEventListener.Get(tenBtn.gameObject).onClick = OnClickTenExtract;
        }
    }
    #region 处理事件
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += FillInfo;
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= FillInfo;
        }
    }
    #endregion

    #region 打开
    protected override void OnOpen()
    {
        base.OnOpen();
        list.Clear();
        for (int i = 0; i < selectTog.Length; i++)
        {
            // Every toggle starts selected, so each open undoes any earlier narrowing and list
            // holds 1 to selectTog.Length.
            selectTog[i].Set(true);
            list.Add(i + 1);
        }
        FillInfo();
    }
    #endregion

    #region 关闭
    protected override void OnClose()
    {
        base.OnClose();
    }
    #endregion

    #region 逻辑

    //显示信息
    private void FillInfo()
    {
        // Config entry 1 is the single draw and 2 the ten draw; the draw handlers read dataOne and
        // dataTen directly, so this must have run before either button is used.
        dataOne = ConfigMng.Instance.GetGodInstalledDrawPriceRef(1);
        EquipmentInfo equipInfoOne =new EquipmentInfo(dataOne.consume.eid, EquipmentBelongTo.PREVIEW);
        if (oneCostIcon != null)
        {
            oneCostIcon.spriteName = equipInfoOne.IconName;
        }
        if (oneCostNumlab != null)
        {
            // Shown as required/owned, e.g. 10/3 when a draw needs 10 and the bag holds 3.
            oneCostNumlab.text = dataOne.consume.count + "/" + GameCenter.inventoryMng.GetNumberByID(equipInfoOne.EID);
        }
        if (btnOneName!=null)
        {
            btnOneName.text = dataOne.name;
        }
        dataTen = ConfigMng.Instance.GetGodInstalledDrawPriceRef(2);
        EquipmentInfo equipInfoTen = new EquipmentInfo(dataTen.consume.eid, EquipmentBelongTo.PREVIEW);
        if (tenCostIcon != null)
        {
            tenCostIcon.spriteName = equipInfoTen.IconName;
        }
        if (tenCostNumlab != null)
        {
            tenCostNumlab.text = dataTen.consume.count + "/" + GameCenter.inventoryMng.GetNumberByID(equipInfoTen.EID);
        }
        if (btnTenName!=null)
        {
            btnTenName.text = dataTen.name;
        }
    }

    //选择特定天赋
    public void OnClickSelect()
    {
        list.Clear();
        for (int i = 0; i < selectTog.Length; i++)
        {
            if (selectTog[i].value)
            {
                list.Add(i + 1);
                if (maskObj != null)
                {
                    // This runs as each selected toggle is added, so the mask ends visible only
                    // when exactly one toggle is on, parented under it with local y reset to 0;
                    // with none on, the loop never touches it.
                    maskObj.SetActive(list.Count == 1);
                    if (list.Count == 1)
                    {
                        maskObj.transform.parent = selectTog[i].transform;
                        maskObj.transform.localPosition = new Vector3(maskObj.transform.localPosition.x, 0, maskObj.transform.localPosition.z);
                    }
                }
            }
        }
        DisPlayCount();
    }
    void DisPlayCount()
    {
        if (costOneObj != null && costTenObj != null)
        {
            // Four or more selected options hide both extra-cost rows, and the price lookup below
            // is skipped.
            costOneObj.SetActive(list.Count < 4);
            costTenObj.SetActive(list.Count < 4);
        }
        if (multipleNumLab!=null && probabilityNumLab!=null)
        {
            GodInstalledLotteryRef lotteryRef = ConfigMng.Instance.GetGodInstalledLotteryRef(list.Count);
            multipleNumLab.text = lotteryRef.multiple.ToString();
            // probability is stored in hundredths of a percent: 2500 shows as 25%.
            probabilityNumLab.text = (lotteryRef.probability / 100f) + "%";
        }
        if(list.Count >= 4)
        {
            return;
        }

        // The price entry is keyed by 4 minus the selection count, so 1 selected reads entry 3 and
        // 3 selected read entry 1.
        data = ConfigMng.Instance.GetgodInstalledPositionPriceRef(4 - list.Count);
        EquipmentInfo equipInfo = new EquipmentInfo(data.consume.eid, EquipmentBelongTo.PREVIEW);
        if (oneCostTwoIcon != null)
        {
            oneCostTwoIcon.spriteName = equipInfo.IconName;
        }
        if (oneCostTwoNumlab != null)
        {
            oneCostTwoNumlab.text = data.consume.count.ToString();
        }
        if (tenCostTwoIcon != null)
        {
            tenCostTwoIcon.spriteName = equipInfo.IconName;
        }
        if (tenCostTwoNumlab != null)
        {
            // The ten draw charges the extra cost nine times, e.g. a per-draw count of 3 shows 27.
            tenCostTwoNumlab.text = (data.consume.count * 9f).ToString();
        }
    }

    //单抽
    private void OnClickOneExtract(GameObject go)
    {
        // A full bag stops the draw. At or above the level in parameter 1247 only message 551
        // shows; otherwise message 159 offers an expansion priced by parameter 1245, and its
        // confirm callback requests it.
        if (GameCenter.inventoryMng.IsGodBagFull)
        {
            ParaConfigRef paradata1247 = ConfigMng.Instance.GetParaRef(1247);
            if (GameCenter.inventoryMng.GodBaglv >= paradata1247.val)
            {
                GameCenter.messageMng.AddClientMsg(551);
            }
            else
            {
                ParaConfigRef paradata1245 = ConfigMng.Instance.GetParaRef(1245);
                GameCenter.messageMng.AddClientMsg(159, new string[] { paradata1245.val.ToString() }, delegate(object[] obj)
                {
                    GameCenter.inventoryMng.C2S_ExpandGodBag();
                }, delegate(object[] obj)
                {
                });
            }
            return;
        }
        // Re-read from the current selection instead of relying on the value DisPlayCount left.
        data = ConfigMng.Instance.GetgodInstalledPositionPriceRef(4 - list.Count);

        // True when the owned count covers the single-draw base cost.
        bool isOneLess = GameCenter.inventoryMng.GetNumberByID(dataOne.consume.eid) >= (ulong)dataOne.consume.count;
        bool isTwoLess = true;
        // With no extra-cost entry the second check passes, so only the base cost decides.
        if(data != null)
        {
            isTwoLess = GameCenter.inventoryMng.GetNumberByID(data.consume.eid) >= (ulong)data.consume.count;
        }
        if (isOneLess && isTwoLess)
        {
            if (data != null)
            {
                // Message 834 asks the player to confirm the extra cost. The callback reads list
                // at confirm time, so any selection change made while the prompt is open is what
                // gets sent.
                GameCenter.messageMng.AddClientMsg(834, new string[] { data.consume.count.ToString() }, delegate(object[] obj)
                {
                    GameCenter.godInstalledMng.C2S_AskGodInstalledLucky(1, list);
                }, delegate(object[] obj)
                {
                });
            }
            else
            {
                GameCenter.godInstalledMng.C2S_AskGodInstalledLucky(1, list);
            }
        }
        else if (isTwoLess)
        {
            // Reached only when the base cost is short and the extra cost is covered, so message
            // 12 names the base item.
            EquipmentInfo equipInfoOne = new EquipmentInfo(dataOne.consume.eid, EquipmentBelongTo.PREVIEW);
            GameCenter.messageMng.AddClientMsg(12, new string[] { equipInfoOne.ItemName });
        }
        else
        {
            // Reached only when the extra-cost check failed, which can happen only when data is
            // not null.
            EquipmentInfo equipInfo = new EquipmentInfo(data.consume.eid, EquipmentBelongTo.PREVIEW);
            GameCenter.messageMng.AddClientMsg(12, new string[] { equipInfo.ItemName });
        }
    }

    //十连抽
    private void OnClickTenExtract(GameObject go)
    {

        if (GameCenter.inventoryMng.IsGodBagFull)
        {
            ParaConfigRef paradata1247 = ConfigMng.Instance.GetParaRef(1247);
            if (GameCenter.inventoryMng.GodBaglv >= paradata1247.val)
            {
                GameCenter.messageMng.AddClientMsg(551);
            }
            else
            {
                ParaConfigRef paradata1245 = ConfigMng.Instance.GetParaRef(1245);
                GameCenter.messageMng.AddClientMsg(159, new string[] { paradata1245.val.ToString() }, delegate(object[] obj)
                {
                    GameCenter.inventoryMng.C2S_ExpandGodBag();
                }, delegate(object[] obj)
                {
                });
            }
            return;
        }
        data = ConfigMng.Instance.GetgodInstalledPositionPriceRef(4 - list.Count);
        // Same checks as the single draw, but with dataTen as the base cost and draw type 2 in the
        // request.
        bool isOneLess = GameCenter.inventoryMng.GetNumberByID(dataTen.consume.eid) >= (ulong)dataTen.consume.count;
        bool isTwoLess = true;
        if(data!=null)
        {
            // The count is cast to ulong and then multiplied: a per-draw count of 4 needs 36
            // owned.
            isTwoLess =  (GameCenter.inventoryMng.GetNumberByID(data.consume.eid)) >= (ulong)data.consume.count*9;
        }
        if (isOneLess && isTwoLess)
        {
            if (data != null)
            {
                GameCenter.messageMng.AddClientMsg(834, new string[] { (data.consume.count * 9f).ToString() }, delegate(object[] obj)
                {
                    GameCenter.godInstalledMng.C2S_AskGodInstalledLucky(2,list);
                }, delegate(object[] obj)
                {
                });
            }
            else
            {
                GameCenter.godInstalledMng.C2S_AskGodInstalledLucky(2, list);
            }
        }
        else if (isTwoLess)
        {
            EquipmentInfo equipInfoTen = new EquipmentInfo(dataTen.consume.eid, EquipmentBelongTo.PREVIEW);
            GameCenter.messageMng.AddClientMsg(12, new string[] { equipInfoTen.ItemName });
        }
        else 
        {
            EquipmentInfo equipInfo = new EquipmentInfo(data.consume.eid, EquipmentBelongTo.PREVIEW);
            GameCenter.messageMng.AddClientMsg(12, new string[] { equipInfo.ItemName });
        }
    }
    #endregion
}
