/*
 * Drives one draw card for the random chest type in curOpentype. It shows single-draw and ten-draw
 * costs, a free-draw countdown and a red point, and sends draw requests to the random chest
 * manager. CurInfo is looked up in the manager's list on each access, so every display and check
 * reads current data. OnEnable refreshes the card and subscribes Refresh and ShowEffect to manager
 * events, and OnDisable removes them. The button handlers record the draw type in index so the
 * effect window's again button can repeat the same draw.
 */
using UnityEngine;
using st.net.NetBase;

public class HeroCardUi : MonoBehaviour
{
    public RandomChestType curOpentype = RandomChestType.DiamomdHeroSelect;

    /// <summary>
    /// Searches the manager's list on every read and returns the first entry whose type equals
    /// curOpentype.
    /// </summary>
    protected RandomChestInfo CurInfo {
        get { 
            return GameCenter.randomChestMng.randomChestInfoList.Find( info => {
                return info.randomChestType == curOpentype;        
            });
        }
    }
    public UIButton getBtn;
    public UIButton getTenBtn;
    /// <summary>
    /// Read once in Awake and not reassigned anywhere else in this class.
    /// </summary>
    protected SystemDiscountInfo curSystemDiscountInfo;

    //动画效果
    public GetRewardEffectUi effectUi;

    // 单抽
    [Header("单抽")]
    public ItemUI extraReward;
    public GameObject redPoint;
    public GameObject free;
    public UILabel costNum;
    public UITimer uitimer;
    public UISprite costIcon;

    //十抽
    [Header("十抽")]
    public GameObject canHalfPrice;
    public UILabel tenCostPrice;
    public UILabel oldTenCostPrice;
    public ItemUI tenExtraReward;
    public GameObject disCountObj;
    /// <summary>
    /// The ten-draw price is set by RefCanHalfItemNum and checked against the player's diamonds in
    /// TenLuckyDraw, so Refresh must run before a ten draw; OnEnable does this.
    /// </summary>
    protected int tenPriceNum;
    protected ItemUI tenRewards;

    //预览
    public UIButton showReward;
    // Use this for initialization
    void Awake()
    {
        if( showReward != null ) {
            UIEventListener.Get( showReward.gameObject ).onClick = delegate( GameObject obj ) {
                GameCenter.randomChestMng.OpenPreviewRewardWnd( CurInfo.PreviewReward );
            };
        }

        if (getBtn != null)
        {
            UIEventListener.Get(getBtn.gameObject).onClick = ClickBtnSelect;
        }
        if (getTenBtn != null)
        {
            UIEventListener.Get(getTenBtn.gameObject).onClick = ClickBtnTenSelect;
        }
        curSystemDiscountInfo = GameCenter.rechargeRewardMng.CurSystemDiscountInfo;

        if (effectUi != null) {
            effectUi.gameObject.SetActive( false );
        }
	}

    private void OnEnable() {
        // Refresh runs before subscribing, and OnDisable removes the same three handlers, so
        // repeated enable and disable cycles don't stack subscriptions.
        Refresh();
        GameCenter.randomChestMng.GetRewardEvent += ShowEffect;
        GameCenter.inventoryMng.OnBackpackUpdate += Refresh;
        GameCenter.randomChestMng.AcumulativeNumChangeEvent += Refresh;
    }

    private void OnDisable() {
        GameCenter.randomChestMng.GetRewardEvent -= ShowEffect;
        GameCenter.inventoryMng.OnBackpackUpdate -= Refresh;
        GameCenter.randomChestMng.AcumulativeNumChangeEvent -= Refresh;
    }

    void RefCanHalfItemNum(bool _iscanHalf)
    {
        if (canHalfPrice != null)
        {
            canHalfPrice.SetActive(_iscanHalf);
        }

        if( disCountObj != null ) {
            disCountObj.SetActive( false );
        }
        if (oldTenCostPrice != null) {
            // The [s] prefix is NGUI markup that strikes through the undiscounted ten-draw price.
            oldTenCostPrice.text = "[s]"+CurInfo.TemNeedItemNum.ToString();
        }
   
        // A discount applies only when HasStart is less than HasEnd. The first type 3 entry with a
        // positive discount sets the discounted price and returns. Other positive entries write
        // the undiscounted price and the loop continues. Without a type 3 entry, disCountObj stays
        // hidden.
        if (curSystemDiscountInfo != null &&  curSystemDiscountInfo.HasStart < curSystemDiscountInfo.HasEnd) {
            for (int i =0; i < curSystemDiscountInfo.SystemDiscountList.Count; ++i) {
                if (curSystemDiscountInfo.SystemDiscountList[i].discount > 0) {
                    if (curSystemDiscountInfo.SystemDiscountList[i].type == 3) {
                        if (tenCostPrice != null) {
                            if( disCountObj != null  ) {
                                disCountObj.SetActive( true );
                            }
                            // Example: a discount of 80 and a TemNeedItemNum of 2800 give
                            // 80/100*2800 = 2240. With half price the base is 2800/2 = 1400,
                            // giving 1120. Integer division rounds odd bases down and the cast
                            // truncates the result.
                            tenPriceNum = (int)((float)curSystemDiscountInfo.SystemDiscountList[i].discount / 100 * (_iscanHalf ? (CurInfo.TemNeedItemNum / 2) : CurInfo.TemNeedItemNum));
                            tenCostPrice.text = "[b]"+tenPriceNum;
                            return;
                        }
                    } else {
                        if (tenCostPrice != null) {
                            tenPriceNum = _iscanHalf ? (CurInfo.TemNeedItemNum / 2) : CurInfo.TemNeedItemNum;
                            tenCostPrice.text = tenPriceNum.ToString();
                        }
                    }
                }
            }
        } else {
            if (tenCostPrice != null) {
                tenPriceNum = _iscanHalf ? (CurInfo.TemNeedItemNum / 2) : CurInfo.TemNeedItemNum;
                tenCostPrice.text = tenPriceNum.ToString();
            }
        }
    }
    public void Refresh()
    {
    
        if (extraReward != null) {
            extraReward.FillInfo( new EquipmentInfo( CurInfo.OneExtraRewardId, CurInfo.OneExtraRewardNum, EquipmentBelongTo.PREVIEW,0) );
        }
   
        if (tenExtraReward != null) {
            tenExtraReward.FillInfo( new EquipmentInfo(  CurInfo.TenExtraRewardId, CurInfo.TenExtraRewardNum, EquipmentBelongTo.PREVIEW,0) );
        }

        if (redPoint != null) {
            // Lit when enough draw items are held, or when a free draw exists and its countdown
            // has run out.
            redPoint.SetActive(CurInfo.IsEnough || (CurInfo.HasCanFree && CurInfo.CountTimer <= 0));
        }

        if (GameCenter.randomChestMng.CanHalfPrice) {
            RefCanHalfItemNum( true );
        } else {
            RefCanHalfItemNum( false );
        }

        // There are three states. A free draw still cooling down shows the cost and a timer. An
        // available free draw shows only the free marker. With no free draw, the card shows the
        // cost with the item's IconName sprite.
        if (CurInfo.HasCanFree) {
            if (CurInfo.CountTimer > 0) {
                if (free != null) {
                    free.SetActive(false);
                }
                if (costNum != null) {
                    costNum.gameObject.SetActive(true);
                    costNum.text = CurInfo.NeedItemShow;
                    if (costIcon != null) {
                        costIcon.gameObject.SetActive(true);
                        costIcon.spriteName = CurInfo.ItemInfo.ImageMap;
                        costIcon.MakePixelPerfect();
                    }
                }
                if (uitimer != null) {
                    uitimer.gameObject.SetActive(true);
                    uitimer.StartIntervalTimer(CurInfo.CountTimer);
                    // When the countdown ends, the card switches to the free-draw display and asks
                    // the server for the accumulative numbers.
                    uitimer.onTimeOut = delegate(GameObject x) {
                        uitimer.gameObject.SetActive(false);
                        if (free != null) {
                            free.SetActive(true);
                        }
                        if (costNum != null) {
                            costNum.gameObject.SetActive(false);
                        }  
                        if (costIcon != null) {
                            costIcon.gameObject.SetActive(false);
                        }
                        GameCenter.randomChestMng.C2S_AskAcumulativeNum();
                    };
                }
            } else {
                if (free != null) {
                    free.SetActive(true);
                }
                if (costNum != null) {
                    costNum.gameObject.SetActive(false);
                }  
                if (costIcon != null) {
                    costIcon.gameObject.SetActive(false);
                }
                if (uitimer != null) {
                    uitimer.gameObject.SetActive(false);
                }
            }
        } else {
            if (free != null) {
                free.SetActive(false);
            }
            if (uitimer != null) {
                uitimer.gameObject.SetActive(false);
            }
            if (costNum != null) {
                costNum.gameObject.SetActive(true);
                costNum.text = CurInfo.NeedItemShow;
            }
            if (costIcon != null) {
                costIcon.gameObject.SetActive(true);
                costIcon.spriteName = CurInfo.ItemInfo.IconName;
                costIcon.MakePixelPerfect();
            }
        }
       
        if (effectUi != null) {
            effectUi.ShowCost( CurInfo );
        }
    }

    public void ShowEffect()
    {
        if (effectUi != null) {
            effectUi.ShowEffect();
            // 添加点击同步事件
            UIEventListener.Get(effectUi.againBtn.gameObject).onClick -= AgainBrn;
            UIEventListener.Get( effectUi.againBtn.gameObject ).onClick += AgainBrn;
        }
    }

    /// <summary>
    /// Holds the last draw chosen, 1 for single and 2 for ten; AgainBrn uses it to repeat that
    /// draw.
    /// </summary>
    int index = 0;
    /// <summary>
    /// 一次获取
    /// </summary>
    void OneLuckyDraw()
    {

        // A single draw needs at least two free bag slots, counted as BagSumNum minus BagItemNum;
        // otherwise a bag expansion request is sent.
        if (2 <= GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum)
        {
            if (CurInfo.HasCanFree)
            {
                // Only a free draw whose countdown has ended skips the item check. In every other
                // case, missing draw items open a purchase confirmation for the item in store 4
                // instead of drawing.
                if (CurInfo.CountTimer > 0)
                {
                    if (!CurInfo.IsEnough)
                    {
                        store_cell_info curItem = GameCenter.mallMng.GetStoreCellInfoByItemID(4, CurInfo.OneTimeNeedItem.eid );
                        GameCenter.messageMng.OpenDealConfirmWnd(curItem, 4);
                    }
                    else
                    {
                        GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 1);
                    }
                }
                else
                {
                    GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 1);
                }
            }
            else
            {
                if (!CurInfo.IsEnough)
                {
                    store_cell_info curItem = GameCenter.mallMng.GetStoreCellInfoByItemID(4, CurInfo.OneTimeNeedItem.eid );
                    GameCenter.messageMng.OpenDealConfirmWnd(curItem, 4);
                }
                else
                {
                    GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 1);
                }
            }
        }
        else
        {
            TipBagNotEnough();
        }
    }

    void ClickBtnTenSelect(GameObject _obj)
    {
        index = 2;
        TenLuckyDraw();
    }

    void TenLuckyDraw()
    {
        // Needs one more free slot than TenDrawBoxId has entries, so ten ids require eleven free
        // slots.
        if (CurInfo.TenDrawBoxId.Count + 1 <= GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum)
        {
            // Compares against tenPriceNum from the last Refresh; too few diamonds open the
            // recharge prompt instead of sending the request.
            if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount < (ulong)tenPriceNum)
            {
                TipRechargeDiamond();
            }
            else
            {
                GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 10);
            }
        }
        else
        {
            TipBagNotEnough();
        }
    }

    void TipRechargeDiamond()
    {
        // Confirming message 137 sets RANDCHEST as the window to return to and then opens the
        // recharge page.
        GameCenter.messageMng.AddClientMsg( 137,  (object[] a) => {
            InventoryUtility.SetNextWndType(GUIType.RANDCHEST, SubGUIType.NONE);
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);
        },  (object[] a) => {
            // 取消，什么都不做
        } );
    }

    void TipBagNotEnough()
    {
        GameCenter.inventoryMng.C2S_ExpandBagForRandomChest();
    }

    void ClickBtnSelect(GameObject _obj)
    {
        index = 1;
        OneLuckyDraw();
    }

    private void AgainBrn(GameObject go) {
        // Acts only when the manager's curOpenHeroCardRuneType equals this card's type, so a card
        // of another chest type ignores the click.
        if (GameCenter.randomChestMng.curOpenHeroCardRuneType == (int)curOpentype) {
            if (index == 1) {
                OneLuckyDraw();
            } else if (index == 2) {
                TenLuckyDraw();
            }
        }
    }
}
