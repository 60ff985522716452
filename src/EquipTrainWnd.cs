/*
 * Training sub-window showing the server's training equipment list, the melting value, the refresh
 * price or free-refresh count, and a countdown to the next free refresh. Awake requests the list,
 * and the list-update and backpack events redraw it. When RefreshTraining runs with true, it also
 * plays an effect and a sound and, if the trained item is better for its slot, opens a panel whose
 * button equips or replaces it. The refresh button asks for confirmation when a better item is
 * listed; otherwise it sends one refresh and blocks further sends until the next redraw.
 */
using UnityEngine;

public class EquipTrainWnd : SubWnd
{
    /// <summary>
    /// 熔铸值
    /// </summary>
    public UILabel labMeltingValue;

    /// <summary>
    /// 刷新按钮
    /// </summary>
    public GameObject btnRefresh;

    /// <summary>
    /// 刷新花费的代币
    /// </summary>
    public UILabel labRefreshCost;

    public EquipTrainingItemUI[] trainingItems;

    /// <summary>
    /// Paid refresh count from the inventory manager; the next price is looked up at this value +
    /// 1.
    /// </summary>
    protected int refreshTimes;

    /// <summary>
    /// Zero means the next refresh is free or has no price entry.
    /// </summary>
    protected int refreshCost;

    /// <summary>
    /// Free refreshes left, from the inventory manager.
    /// </summary>
    protected int restFreeTime;

    public UITimer restRefreshFreeTimer;

    public UILabel curRestFreeTime;

    public GameObject trainEffect;

    public GameObject changeEq;
    public ItemUI changeItem;
    public UIButton changeBtn;
    public GameObject closeChgange;

    protected EquipmentInfo trainInfo;

    public GameObject diamondSp;

    public GameObject redPoint;

    /// <summary>
    /// True after a redraw where a listed item has IsBetterTrainSlot; makes the refresh button ask
    /// for confirmation first.
    /// </summary>
    private bool IsBetter = false;
    /// <summary>
    /// Lets only one unconfirmed refresh request go out per redraw; RefreshTraining sets it back to
    /// true.
    /// </summary>
    private bool IsTwoConfim = false;
    new void Awake()
    {
        if (btnRefresh != null)
        {
            UIEventListener.Get(btnRefresh).onClick = RefreshEquip;
        }

        if (closeChgange != null)
        {
            UIEventListener.Get(closeChgange).onClick = delegate(GameObject a)
            {
                if (changeEq != null)
                {
                    changeEq.SetActive(false);
                }
            };
        }

        // The effect template and the change panel both start hidden.
        if (trainEffect != null)
        {
            trainEffect.SetActive(false);
        }
        if (changeEq != null)
        {
            changeEq.SetActive(false);
        }
        GameCenter.inventoryMng.C2S_ReqTrainingEquipList();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshMeltingValue();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshMeltingValue;
            GameCenter.inventoryMng.OnTrainingEquipUpdateEvent += RefreshTraining;
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshTraining;
        }
        else
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshMeltingValue;
            GameCenter.inventoryMng.OnTrainingEquipUpdateEvent -= RefreshTraining;
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshTraining;
        }
    }
    private void RefreshTraining()
    {
        // Parameterless form for events; it never plays the training effect.
        RefreshTraining(false);
    }
    private void RefreshTraining(bool _isTrain)
    {
        // Re-arms the refresh button for the new list.
        IsTwoConfim = true;
        refreshCost = 0;
        restFreeTime = GameCenter.inventoryMng.restFreeTimes;
        System.Collections.Generic.List<EquipmentInfo> data = GameCenter.inventoryMng.curTrainingEquipList;
        // Ends true if any item has IsBetterTrainSlot and false if the list is non-empty and none
        // does.
        for (int i = 0, n = data.Count; i < n; i++ )
        {
            if (data[i].IsBetterTrainSlot)
            {
                IsBetter = true;
                break;
            }
            else
            {
                IsBetter = false;
            }
        }
        if (trainingItems != null)
        {
            for (int i = 0, n = trainingItems.Length; i < n; i++)
            {
                // Slots past the list length keep their previous content; items are numbered from
                // 1.
                if (data.Count > i)
                {
                    if (trainingItems[i] != null)
                    {
                        trainingItems[i].Refresh(data[i], i+1);
                    }
                }
            }
        }

        if (labRefreshCost != null)
        {
            TextReplaceConfigRef textRef = null;
            // A free refresh makes the cost 0; otherwise the price is the entry for the next
            // refresh, e.g. refreshTimes 3 looks up 4. With no entry, the cost stays 0.
            if (restFreeTime > 0)
            {
                refreshCost = 0;
            }
            else
            {
                refreshTimes = GameCenter.inventoryMng.refreshTrainingEquipTimes;
                EquipmentMakePrice makePrice = ConfigMng.Instance.GetEquipmentMakePrice(0, refreshTimes + 1);
                if (makePrice!=null)
                {
                    refreshCost = makePrice.price;
                }
            }

            if (curRestFreeTime != null)
            {
                curRestFreeTime.text = restFreeTime + "/" + ConfigMng.Instance.GetParaRef(1051).val;
            }
            // Below the configured free maximum, counts down to the next free refresh
            // (restRefreshFreeTime minus current time); at the maximum the timer gets 0.
            if (restFreeTime < ConfigMng.Instance.GetParaRef(1051).val)
            {
                restRefreshFreeTimer.StartIntervalTimer(GameCenter.inventoryMng.restRefreshFreeTime - GameCenter.mainPlayerMng.CurTime);
            }
            else
            {
                restRefreshFreeTimer.StartIntervalTimer(0);
            }

            if (redPoint != null)
            {
                redPoint.SetActive(restFreeTime > 0);
            }
            // A zero cost shows replacement text 107 instead of a number and hides the diamond
            // icon.
            if (refreshCost <= 0)
            {
                textRef = ConfigMng.Instance.GetTextReplaceConfigRef(107);
            }
            labRefreshCost.text = (refreshCost == 0) ? textRef.textReplace : refreshCost.ToString();
            if (diamondSp != null)
            {
                diamondSp.SetActive(refreshCost != 0);
            }
        }
        if (_isTrain)
        {
            EquipmentInfo info = GameCenter.inventoryMng.curTrainInfo;
            if (trainEffect != null)
            {
                // Clones the template the same way as the melting effect.
                GameObject go = (GameObject.Instantiate(trainEffect) as GameObject);
                if (go != null)
                {
                    go.transform.parent = trainEffect.transform.parent;
                    go.transform.position = trainEffect.transform.position;
                    go.transform.localScale = trainEffect.transform.localScale;
                    go.SetActive(true);
                }
            }
            GameCenter.soundMng.PlaySoundEffect(SoundMng.SoundEffectType.AddStar);
            // The panel opens only when the trained item is better for its slot; the button
            // handler is reassigned each time.
            if (info != null && info.IsBetterSlot)
            {
                if (changeEq != null)
                {
                    changeEq.SetActive(true);
                }
                if (changeItem != null)
                {
                    changeItem.FillInfo(info);
                }
                if (changeBtn != null)
                {
                    UIEventListener.Get(changeBtn.gameObject).onClick = OnClickChange;
                }
            }
        }
    }

    /// <summary>
    /// 刷新熔铸值
    /// <summary>
    private void RefreshMeltingValue()
    {
        if (labMeltingValue != null)
        {
            labMeltingValue.text = GameCenter.mainPlayerMng.MainPlayerInfo.MeltingValue.ToString();
        }
    }

    private void RefreshMeltingValue(ActorBaseTag _tag, int _val, bool _fromAbility)
    {
        if (_tag == ActorBaseTag.EquipMeltingValue)
        {
            RefreshMeltingValue();
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void RefreshEquip(GameObject go)
    {
        // The confirmation path leaves IsTwoConfim unchanged.
        if (IsBetter) 
        {
            GameCenter.messageMng.AddClientMsg(638, (object[] args) =>
            {
                GameCenter.inventoryMng.C2S_RefreshTrainingEquipList();
            }, (object[] args) =>
            {
            });
        }
        else if (IsTwoConfim)
        {
            // Cleared before sending so further clicks before the next redraw send nothing.
            IsTwoConfim = false;
            GameCenter.inventoryMng.C2S_RefreshTrainingEquipList();
        }
    }

    private void OnClickChange(GameObject go)
    {
        if (changeEq != null)
        {
            changeEq.SetActive(false);
        }
        EquipmentInfo info = GameCenter.inventoryMng.curTrainInfo;
        if (info != null)
        {
            // If the slot holds an item with LV above 0, the trained item replaces it; otherwise
            // it is used directly.
            EquipmentInfo useInfo = GameCenter.inventoryMng.GetEquipBySlot(info.Slot);
            if (useInfo!=null && useInfo.LV>0)
            {
                GameCenter.inventoryMng.C2S_ReplaceItem(info);
            }
            else
            {
                GameCenter.inventoryMng.C2S_UseItem(info);
            }
        }
        else
        {
            Utils.DebugLog(" 当前打造的装备为空 ！！！  ");
        }
    }
}
