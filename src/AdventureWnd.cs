/*
 * Daily dungeon entry window. It lists one toggle entry per AdventureRef and keeps one entry
 * selected. For that entry it shows the artwork, description, drop preview, swap item and the
 * player's counters. Opening the window asks the server for free counts and then builds the list.
 * The list selects the entry whose function matches dungeonMng.curDungeonsType and runs
 * RefreshCurType. RefreshCurType sets curChooseCopyType, curDungeon and curinfo, which the refresh
 * methods and the buy, go and sweep handlers all read. Dungeon-info and backpack events refresh
 * the counters and the swap-item count while the window is bound.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;


/// <summary>
/// 副本入口界面（日常）
/// </summary>
public class AdventureWnd :GUIBase{

    /// <summary>
    /// Entries are keyed by AdventureRef.id. They are created once and reused on every later open.
    /// </summary>
    protected Dictionary<int, AdventureAccessUI> objDic = new Dictionary<int, AdventureAccessUI>();

    public UIButton closeBtn;

    //存储副本入口界面的风格
    public UIGrid father;


    ////////////每一个具体副本界面的UI的设定//////////////////////
    public AdventureAccessUI adventureAccessUI;

    public UITexture tex;

    public UIGrid rewardFather;

    public UILabel restCopyTime;
    public UILabel copyDes;

    public UIButton goBtn;

    /// <summary>
    /// Set either by the matching entry in CreateMailItem or through the callback given to each
    /// entry. It is cleared again in OnClose.
    /// </summary>
    private AdventureRef curChooseCopyType;
    private DungeonRef curDungeon; 

    private int restCopyTimes;
    private DungeonInfo curinfo;
   
    private List<ItemUI> rewardItems = new List<ItemUI>();

    public UILabel mostDamage;
    public UIButton swapBtn;

    //购买次数
    public UIButton buyCopyTimeBtn;
    public UILabel buyCopyTimeLab;
    public UILabel buyCopyCost;
    public UITimer addChallengeTimer;

    /// <summary>
    /// Filled in by RefreshCopyTime and checked by BuyCopyTime before a purchase request is sent.
    /// </summary>
    private int restBuyTimes;
    /// <summary>
    /// The capped price of the next purchase. RefreshCopyTime computes it and shows it in
    /// buyCopyCost.
    /// </summary>
    private float buyCopyCostNum;

    public UIButton rankBtn;
    private UIScrollView uiscr;


    public UILabel swapItemNum;
    public UILabel swapItemName;
    private ItemUI swapItemui;
    public Transform swapItemUiFather;
    private EquipmentInfo swapItem;

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;

        if (goBtn != null)
        {
            UIEventListener.Get(goBtn.gameObject).onClick = OnClickGo;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }

        if (buyCopyTimeBtn != null)
        {
            UIEventListener.Get(buyCopyTimeBtn.gameObject).onClick = BuyCopyTime;
        }

        if (swapBtn != null)
        {
            UIEventListener.Get(swapBtn.gameObject).onClick = OnClickSwap;
        }

        if (rankBtn != null)
        {
            // Reads curChooseCopyType when clicked, so it depends on a selection having been made
            // since the window opened.
            UIEventListener.Get(rankBtn.gameObject).onClick = delegate
            {
                GameCenter.rankingMng.OpenRankingWndByType(RankingButtonType.UnderDungeon, (RankingDataType)curChooseCopyType.hurtType);
            };
        }
        if (uiscr == null)
        {
            // The scroll view is the parent of the reward grid. RefreshCurDungeon uses it to reset
            // the drag position.
            uiscr = rewardFather.transform.parent.GetComponent<UIScrollView>();
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        // The request is sent before the list is built. The list first shows cached counts, and
        // OnDungeonInfoListUpdate later refreshes the red points and counters.
        GameCenter.dungeonMng.C2S_RequestDGFreeNum(); 
        CreateMailItem();
    }

    protected override void OnClose()
    {
        base.OnClose();
        curChooseCopyType = null;
        // The next CreateMailItem selects the entry whose function equals curDungeonsType. Unless
        // something sets that value before the window reopens, the entry matching BREAK is
        // selected.
        GameCenter.dungeonMng.curDungeonsType = DungeonsType.BREAK;
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.dungeonMng.OnDungeonInfoListUpdate += RefreshCopyTime;
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshSwapItem;
        }
        else
        {
            GameCenter.dungeonMng.OnDungeonInfoListUpdate -= RefreshCopyTime;
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshSwapItem;
        }
    }


    private void CreateMailItem()
    {
        FDictionary adventureRefs = ConfigMng.Instance.GetAdventureRefTable();

        foreach (AdventureRef r in adventureRefs.Values)
        {
            if (!objDic.ContainsKey(r.id))
            {
                AdventureAccessUI nItem =  InstantiateAdventureItem(r.id);
                if (nItem != null)
                {
                    objDic[r.id] = nItem;
                }
            }

            DungeonInfo dingInfo = GameCenter.dungeonMng.GetDungeonInfoById(r.function);  
            
            // Entries are reactivated and refilled on every open. FillInfo receives RefreshCurType
            // as the entry's callback.
            objDic[r.id].gameObject.SetActive(true);
            objDic[r.id].FillInfo(r, RefreshCurType); 
            
            // The red point shows only when the server reports at least one free run for that
            // entry's function.
            objDic[r.id].SetRedPoint((dingInfo != null && dingInfo.DGFreeNum > 0));

            if ((int)GameCenter.dungeonMng.curDungeonsType == r.function)
            {
                curChooseCopyType = r;
                curinfo = GameCenter.dungeonMng.GetDungeonInfoById(curChooseCopyType.function);
                objDic[r.id].GetComponent<UIToggle>().value = true;
            }
        }
        father.Reposition();

        // The second argument is not read by RefreshCurType.
        RefreshCurType(curChooseCopyType,true);
    }

    protected void RefreshCurType(AdventureRef _info,bool _isOpen)
    {
        curChooseCopyType = _info;

        curinfo = GameCenter.dungeonMng.GetDungeonInfoById(curChooseCopyType.function);

        // The swap item is a preview built from its config id. The owned count is read separately
        // from the inventory.
        swapItem = new EquipmentInfo(curChooseCopyType.swapItemId, EquipmentBelongTo.PREVIEW, 0);

        if (swapItemNum != null)
        {
            swapItemNum.text = GameCenter.inventoryMng.GetNumberByType(curChooseCopyType.swapItemId) + "";
        }
        if (swapItemName != null)
        {
            swapItemName.text = swapItem.ItemName;
        }
        if (swapItemui == null)
        {
            // Created once, on the first selection. Later selections refill the same ItemUI.
            swapItemui = ItemUI.CreatNew(swapItemUiFather, Vector3.zero, Vector3.one,true);
        }
        if (swapItemui != null)
        {
            swapItemui.FillInfo(swapItem);
        }
        if (tex != null)
        {
            Texture _tex  =   exResources.GetResource(ResourceType.TEXTURE, _info.pic) as Texture;
            if (_tex != null)
            {
                tex.mainTexture = _tex;
                _tex = null;
            }
            else
            {
                Debug.LogError("地下城副本表找不到名为" + _info.pic + "的原画");
            }
        }

        // The entry's function value doubles as the DungeonsType used to pick the dungeon config.
        // The go, sweep and level checks all use this config.
        curDungeon = ConfigMng.Instance.GetDungeonRefTableByType((DungeonsType)_info.function);
      
        
        // Dungeon details are drawn before the counters.
        RefreshCurDungeon();

        RefreshCopyTime();

    }
    /// <summary>
    /// Runs on backpack updates, so the owned count of the swap item stays current while the window
    /// is open.
    /// </summary>
    private void RefreshSwapItem()
    {
        if (swapItemNum != null)
        {
            swapItemNum.text = GameCenter.inventoryMng.GetNumberByType(curChooseCopyType.swapItemId) + "";
        }
    }
    protected void RefreshCurDungeon()
    {
        if (curDungeon != null)
        {
            if (copyDes != null)
            {
                copyDes.text = curDungeon.dungeonDes;
            }
           
            // The reward slots form a pool: all are hidden first, and the drop list then reuses
            // slots by index. For example, with five pooled slots and three drops, slots 0–2 are
            // refilled and 3–4 stay hidden. With two pooled slots and four drops, two are reused
            // and two are created.
            for (int i = 0, max = rewardItems.Count; i < max; i++)
            {
                rewardItems[i].gameObject.SetActive(false);
            }
            for (int i = 0, max = curDungeon.dropListShow.Count; i < max; i++)
            {
                if (rewardItems.Count > i)
                {
                    rewardItems[i].gameObject.SetActive(true);
                    rewardItems[i].FillInfo(new EquipmentInfo(curDungeon.dropListShow[i].eid, EquipmentBelongTo.PREVIEW, 0));
                }
                else
                {
                    ItemUI newitem = ItemUI.CreatNew(rewardFather.transform, Vector3.zero, Vector3.one,true);

                    if (newitem != null)
                    {
                        newitem.FillInfo(new EquipmentInfo(curDungeon.dropListShow[i].eid, EquipmentBelongTo.PREVIEW, 0));
                        rewardItems.Add(newitem);
                    }
                }
            }
            if(uiscr!= null)
            {
                // Moves the reward scroll view back near its start, so a new selection does not
                // open partway down the list.
                uiscr.SetDragAmount(0.01f, 0.01f, false);
            }
            if (rewardFather != null)
            {
                rewardFather.Reposition();
            }
        }


      
    }

    private void RefreshCopyTime()
    {
        // Red points are recomputed for every entry, not only the selected one, because the update
        // event carries counts for all dungeons.
        FDictionary adventureRefs = ConfigMng.Instance.GetAdventureRefTable();
        foreach (AdventureRef r in adventureRefs.Values)
        {
            if (objDic.ContainsKey(r.id))
            {
                DungeonInfo dingInfo = GameCenter.dungeonMng.GetDungeonInfoById(r.function);

                objDic[r.id].SetRedPoint((dingInfo != null && dingInfo.DGFreeNum > 0));
            }
        }

        curinfo = GameCenter.dungeonMng.GetDungeonInfoById(curChooseCopyType.function);

        // The VIP level decides both the free-run total and the purchase limit shown below.
        VIPexpRef vipRef = ConfigMng.Instance.GetVipRef(GameCenter.mainPlayerMng.MainPlayerInfo.VipLev);

        if (curinfo != null)
        {
            if (addChallengeTimer != null)
            {
                // The timer appears only when the server gives a time for the next added
                // challenge. It counts the difference between that time and the player's current
                // time.
                addChallengeTimer.gameObject.SetActive(curinfo.AddChallengeDungeonTime > 0);
                if (curinfo.AddChallengeDungeonTime>0)
                {
                    addChallengeTimer.StartIntervalTimer(curinfo.AddChallengeDungeonTime - GameCenter.mainPlayerMng.CurTime);
                }
            }
            if (mostDamage != null)
            {
                string str = ConfigMng.Instance.GetRankElementRef(curChooseCopyType.hurtType).fighting;
                // When no damage has been recorded, MostHurt is 0 and text-replace entry 133 is
                // shown instead of a number.
                mostDamage.text = str + ":" + (curinfo.MostHurt > 0 ? curinfo.MostHurt.ToString() : ConfigMng.Instance.GetTextReplaceConfigRef(133).textReplace);
            }
            if (restCopyTime != null)
            {
                restCopyTime.text = curinfo.DGFreeNum + "/" + vipRef.dungeons;
                restCopyTimes = curinfo.DGFreeNum;
            }
            if (buyCopyTimeLab != null)
            {
                // The remaining purchases are the VIP limit minus what has been bought. For
                // example, with a limit of 3 and 1 bought, the label reads "2/3" and restBuyTimes
                // becomes 2.
                buyCopyTimeLab.text = (vipRef.buyDungeonTimes - curinfo.BuyDungeonTime) + "/" + vipRef.buyDungeonTimes;
                restBuyTimes = vipRef.buyDungeonTimes - curinfo.BuyDungeonTime;
            }

            // The price grows linearly with purchases and is capped by parameter 1078. For
            // example, with a base of 10, a step of 5 and a cap of 30, the price after 3 purchases
            // is 10+3×5=25. After 5 purchases it would be 35, so 30 is shown.
            float buyCost = ConfigMng.Instance.GetParaRef(1036).val + curinfo.BuyDungeonTime * ConfigMng.Instance.GetParaRef(1037).val;
            buyCopyCostNum = buyCost > ConfigMng.Instance.GetParaRef(1078).val ? ConfigMng.Instance.GetParaRef(1078).val : buyCost;
            if (buyCopyCost != null)
            {
                buyCopyCost.text = buyCopyCostNum.ToString();
            }
        }
        else
        {
            Debug.LogError("dungeonInfoDictionary副本剩余次数字典中找不到id为 ：" + curChooseCopyType.function + "的数据");
        }

     
    }

 

    protected AdventureAccessUI InstantiateAdventureItem(int _index)
    {
        if (father != null)
        {
            // The clone is parented to the grid. Its local position is temporary until
            // father.Reposition lays out all entries.
            AdventureAccessUI itemAccess = (AdventureAccessUI)GameObject.Instantiate(adventureAccessUI);
            Transform tranParent = father.gameObject.transform;

            itemAccess.transform.parent = tranParent;
            itemAccess.transform.localScale = Vector3.one;
            itemAccess.transform.localPosition = Vector3.one;
            return itemAccess;
        }
        // Without a grid no entry is created.
        return null;
    }

    protected void BuyCopyTime(GameObject go)
    {
        // Uses the count from the last RefreshCopyTime and does not check the player's balance
        // against buyCopyCostNum before sending.
        if (restBuyTimes <= 0)
        {
            GameCenter.messageMng.AddClientMsg(475);
            return;
        }
        GameCenter.dungeonMng.C2S_RequestBuyDungeon((ulong)curChooseCopyType.function);
    }
    /// <summary>
    /// This is the same level and prior-dungeon rule that DungeonAdventureUi uses to lock entries.
    /// A dead player is refused first with message 598. When no dungeon config was found, only the
    /// alive check applies.
    /// </summary>
    public bool IsCanChallenge()
    {
        if (!GameCenter.mainPlayerMng.MainPlayerInfo.IsAlive)
        {
            GameCenter.messageMng.AddClientMsg(598);
            return false;
        }
        if (curDungeon != null)
        {
            // A dungeon with front above 0 also needs the player's DungeonID to have reached
            // front.
            if (GameCenter.mainPlayerMng.MainPlayerInfo.Level < curDungeon.dungeonLvl || (curDungeon.front > 0 && GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID < curDungeon.front))
            {
                GameCenter.messageMng.AddClientMsg(528);
                return false;
            }
        }
        return true;
    }
    protected void OnClickGo(GameObject go)
    {
        if (curDungeon != null && IsCanChallenge())
        {
            GameCenter.dungeonMng.C2S_RequestSingleIntoDG(curDungeon.id);
            // Switching to GUIType.NONE closes this window right after the enter request is sent.
            GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
        }
       
    }

    protected void OnClickSwap(GameObject go)
    {
        // The sweep uses the same checks as entering but leaves the window open, so the counters
        // refresh from the resulting update event.
        if (curDungeon != null && IsCanChallenge())
        {
            GameCenter.dungeonMng.C2S_RequestDgSweep(curDungeon.id);
        }
    }

}
