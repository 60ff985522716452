/*
 * Shows the items in GameCenter.inventoryMng.randomChestList in a popup above other windows, with
 * one button. The button's behaviour depends on the static rewardType, which callers set before
 * the window is enabled. Each enable subscribes to item-detail and search-treasure updates and
 * refills the list, and each disable unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShowBoxRewardUI : GUIBase 
{
    public enum ShowBoxRewardType
    {
        None,
        RandomChest,
        SearchTreasure
    }

    public ItemUIContainer container;
    public UIButton btn;
    public UILabel btnLabel;
    /// <summary>
    /// Being static, the value persists across instances and openings until something changes it.
    /// None behaves like RandomChest.
    /// </summary>
    public static ShowBoxRewardType rewardType = ShowBoxRewardType.None;
    public GameObject effect;
    void Awake()
    {
        this.mutualExclusion = false;
        this.layer = GUIZLayer.COVER;
        transform.localPosition = new Vector3(-11,57,-40);
    }

    void OnEnable()
    {
        GameCenter.inventoryMng.OnUpdateDetailItem += GetItemDetailData;
        GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent += RefreshAlongServer;
        // Runs after subscribing, so every show repaints from the current list.
        ShowBoxReward();
    }

    void OnDisable()
    {
        GameCenter.inventoryMng.OnUpdateDetailItem -= GetItemDetailData;
        GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= RefreshAlongServer;
    }

    protected void GetItemDetailData(EquipmentInfo _info)
    {
        container.SelectItemUI.GetItemDetailData(_info);
    }

    public void ShowBoxReward()
    { 
        // For SearchTreasure the button label is not set here; RefreshAlongServer sets it when the
        // search-treasure info updates. The click handler is assigned with =, so only one handler
        // is kept per show.
        switch(rewardType)
        {
            case ShowBoxRewardType.None:
            case ShowBoxRewardType.RandomChest:
                ShowBoxRewardWithRandomChest();
                TextReplaceConfigRef tempConfig = ConfigMng.Instance.GetTextReplaceConfigRef(20);
                if(tempConfig != null)
                {
                    btnLabel.text = tempConfig.textReplace;
                }
                UIEventListener.Get(btn.gameObject).onClick = CloseThisUI; break;
            case ShowBoxRewardType.SearchTreasure:
                ShowBoxRewardWithSearchTreature();
                UIEventListener.Get(btn.gameObject).onClick = GotoSearchTreasureWnd; break;
        }
    }

    public void CloseThisUI(GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.RANDOMCHESTBOX);
    } 

    /// <summary>
    /// 随机宝箱奖励展示
    /// </summary>
    public void ShowBoxRewardWithRandomChest()
    {
        List<EquipmentInfo> randomChestList = GameCenter.inventoryMng.randomChestList;
        // A null list leaves the container's current items unchanged.
        if (null != randomChestList )
            container.RefreshItems(randomChestList, 5, randomChestList.Count);
        else
            return;
    }

    /// <summary>
    /// 探宝展示奖励
    /// </summary>
    public void ShowBoxRewardWithSearchTreature()
    {
        List<EquipmentInfo> randomChestList = GameCenter.inventoryMng.randomChestList;
        if (null != randomChestList)
            container.RefreshItems(randomChestList, 5, randomChestList.Count);
        else
            return;    
    }

    protected void RefreshAlongServer()
    {
        TextReplaceConfigRef claincConfig = ConfigMng.Instance.GetTextReplaceConfigRef(20);
        TextReplaceConfigRef tianxing = ConfigMng.Instance.GetTextReplaceConfigRef(21);
        //btnLabel设置
        if(claincConfig != null && tianxing != null)
        {
            // Text entry 20 is used once the adventure has ended, and entry 21 while it is
            // running. If either entry is missing, the label is left as it is.
            btnLabel.text = GameCenter.searchTreasureMng.curAdventureInfo.isEnd == true ? claincConfig.textReplace : tianxing.textReplace;
        }
    }

    /// <summary>
    /// 跳转探宝的ui
    /// 如果结束了活动，那么就点击领取就没有必要去跳转ui，否则跳转UI。
    /// </summary>
    /// <param name="_obj"></param>
    public void GotoSearchTreasureWnd(GameObject _obj)
    {        
        GameCenter.uIMng.HideGUI(GUIType.RANDOMCHESTBOX);
        if (GameCenter.searchTreasureMng.curAdventureInfo.isEnd == false)
            GameCenter.uIMng.SwitchToUI(GUIType.SEARCHTREASURE, GUIType.NONE);
    }    
}
