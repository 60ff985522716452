/*
 * Main window of the big wheel. It shows the jackpot size, the count of the draw item, the
 * one-draw and ten-draw diamond prices and the activity period, and it forwards draw, claim and
 * record requests to the random-chest manager. Results come back as manager events bound in
 * HandEvent: a reward refreshes the labels and the collected-reward bag, pool data refreshes the
 * jackpot, a backpack change refreshes the item count, and record data opens the record list. The
 * spinning itself is done by the PlayCircleUI wheels, and the bag's contents come from the
 * manager's circleDic.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class PlayCircleSubWnd : GUIBase {

    public UILabel jackPot;

    public UILabel costItemNum;

    public UILabel onecostDiamond;

    public UILabel tencostDiamond;

    public UILabel time;

    public PlayCircleUI bigCircle;

    public PlayCircleUI smallCircle;

    public ItemUIContainer container;

    public GameObject luckBag;

    public GameObject clickObj;

    public GameObject luckBagBtn;

    public GameObject desBtn;

    public GameObject desShow;

    public GameObject checkRecord;

    public PlayCheckRecord playCheckRecord;

    protected PlayCircleInfo curPlayCircleInfo;


    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        // Clicking anywhere on the open record panel, or on the description panel below, closes
        // that panel again.
        UIEventListener.Get(playCheckRecord.gameObject).onClick = OnCloseRecord;

        UIEventListener.Get(desShow).onClick = OnCloseDes;

        if (clickObj != null)
        {
            UIEventListener.Get(clickObj).onClick = CloseLukyBag;
        }

        if (desBtn!=null)
        {
            UIEventListener.Get(desBtn).onClick = OnShowDes;
        }

        //抽奖记录
        if(checkRecord!=null)
        {
            UIEventListener.Get(checkRecord.gameObject).onClick = OnclickCheckRecord;
        }

        //抽一次消耗
        if(onecostDiamond!=null)
        {
            // The prices are written here and again in OnOpen, so a reopened window shows the
            // manager's current values.
            onecostDiamond.text = GameCenter.randomChestMng.OneCostDiamondNum.ToString();
        }

        //抽十次消耗
        if (tencostDiamond != null)
        {
            tencostDiamond.text = GameCenter.randomChestMng.TenCostDiamondNum.ToString();
        }

        //时间
        if(time!=null)
        {
             // The period is shown as the start day and end day joined by a double dash.
             time.text = TimeStamp.TimeToDayString(GameCenter.randomChestMng.OpenTime) + "——" + TimeStamp.TimeToDayString(GameCenter.randomChestMng.EndTime);
        }
    }

    private void OnCloseRecord(GameObject go)
    {
        if (playCheckRecord!=null)
        {
            playCheckRecord.gameObject.SetActive(false);
        }
    }

    private void OnCloseDes(GameObject go)
    {
        if (desShow != null)
        {
            desShow.gameObject.SetActive(false);
        }
    }


    private void OnShowDes(GameObject go)
    {
        if (desShow != null)
        {
            desShow.gameObject.SetActive(true);
        }
    }

    private void OnEnable()
    {
     
    }

    private void OnDisable()
    {
     
    }


    private void Refresh()
    {
        Dictionary<int, EquipmentInfo> _allGetReward = GameCenter.randomChestMng.circleDic;

        if (luckBagBtn != null)
        {
            // The bag button appears only when circleDic holds at least one collected reward.
            luckBagBtn.gameObject.SetActive(_allGetReward.Count>0);
        }

        RefreshJackPot();
        RefreshCostItem();
    }

    private void RefreshJackPot()
    {
        if(checkRecord!=null)
        {
            jackPot.text = GameCenter.randomChestMng.CurJackPotCount.ToString();
        }
    }

    private void RefreshCostItem()
    {
        if(checkRecord!=null)
        {
            costItemNum.text = GameCenter.randomChestMng.CurItemCount;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if (onecostDiamond != null)
        {
            onecostDiamond.text = GameCenter.randomChestMng.OneCostDiamondNum.ToString();
        }

        if (tencostDiamond != null)
        {
            tencostDiamond.text = GameCenter.randomChestMng.TenCostDiamondNum.ToString();
        }

        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }


    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // On a reward, Refresh runs before RefreshBagAfterGetReward because they are added in
            // that order; the unbind branch must remove the same handlers.
            GameCenter.randomChestMng.GetPlayCircleRewardEvent+=Refresh;
            GameCenter.randomChestMng.GetPlayCircleRewardEvent += RefreshBagAfterGetReward;
            GameCenter.randomChestMng.GetPlayCirclePoolDataEvent += RefreshJackPot;
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshCostItem;
            // Removing the handler before adding it keeps a single subscription even if binding
            // happens twice.
            GameCenter.randomChestMng.OnPlayCheckRecordEvent-=RefCheckRecord;
            GameCenter.randomChestMng.OnPlayCheckRecordEvent += RefCheckRecord;
        }
        else
        {
            GameCenter.randomChestMng.GetPlayCircleRewardEvent -= Refresh; 
            GameCenter.randomChestMng.GetPlayCircleRewardEvent -= RefreshBagAfterGetReward;
            GameCenter.randomChestMng.GetPlayCirclePoolDataEvent -= RefreshJackPot;
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshCostItem;
            GameCenter.randomChestMng.OnPlayCheckRecordEvent -= RefCheckRecord;
        }
    }

    /// <summary>
    /// 消耗物品抽一次
    /// </summary>
    public void PlayCircleCostItem()
    {
        // The argument selects the draw: 0 spends the item, while 1 and 10 spend diamonds for that
        // many draws; the wheel spins only once the manager raises GetPlayCircleDataEvent.
        GameCenter.randomChestMng.C2S_AskPlayCircle(0);
    }

    /// <summary>
    /// 消耗钻石抽一次
    /// </summary>
    public void PlayCircleOneCostDiamond()
    {
        GameCenter.randomChestMng.C2S_AskPlayCircle(1);
    }

    /// <summary>
    /// 消耗钻石抽十次
    /// </summary>
    public void PlayCircleTenCostDiamond()
    {
        GameCenter.randomChestMng.C2S_AskPlayCircle(10);
    }

    public void OpenLukyBag()
    {
        Dictionary<int, EquipmentInfo> _allGetReward = GameCenter.randomChestMng.circleDic;
        if(checkRecord!=null)
        {
            // The bag opens only when it has contents; RefreshBagAfterGetReward then fills it.
            luckBag.gameObject.SetActive(_allGetReward.Count>0);
        }
        RefreshBagAfterGetReward();
    }

    protected void RefreshBagAfterGetReward()
    {
        Dictionary<int,EquipmentInfo> _allGetReward = GameCenter.randomChestMng.circleDic;
        List<EquipmentInfo> _singleList = new List<EquipmentInfo>();
        if(_allGetReward.Count>0)
        {
            foreach (int _item in _allGetReward.Keys)
            {
                // Each collected reward is copied as a preview item with its item id and stack
                // count, so the bag only displays them.
                _singleList.Add(new EquipmentInfo(_allGetReward[_item].EID, _allGetReward[_item].StackCurCount, EquipmentBelongTo.PREVIEW, 0));
            }    
            container.RefreshItems(_singleList, 5, _singleList.Count); 
        }
        else
        {
            // With nothing collected, the bag is hidden instead of the container being emptied.
            if(checkRecord!=null)
            {
                luckBag.gameObject.SetActive(false);
            }
        }
    }

    public void CloseLukyBag(GameObject _obj)
    {
        if(checkRecord!=null)
        {
            luckBag.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 领取所有奖励
    /// </summary>
    public void AskAllCircleBagReward()
    {
        GameCenter.randomChestMng.C2S_AskAllCircleBagReward();
    }

    private void OnclickCheckRecord(GameObject _obj)
    {
        // Only requests the records; the list is shown when OnPlayCheckRecordEvent calls
        // RefCheckRecord.
        GameCenter.randomChestMng.C2S_RecordPlayCircle();
    }

    private void RefCheckRecord()
    {
        // Reads the record info the manager holds; if it is null nothing changes, and a missing
        // playCheckRecord reference is only logged.
        curPlayCircleInfo = GameCenter.randomChestMng.CurPlayCircleRecordInfo;
        if (playCheckRecord != null)
        {
            if (curPlayCircleInfo != null)
            {
                if (checkRecord != null)
                {
                    playCheckRecord.gameObject.SetActive(true);
                }
                if (checkRecord != null)
                {
                    playCheckRecord.ShowCheckRecord(curPlayCircleInfo);
                }
            }
        }
        else
        {
            Debug.LogError("大转盘上抽奖记录预制引用丢失");
        }
    }   
}
