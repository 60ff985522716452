/*
 * Shows the price and prize preview for the additional gold chest and sends one-draw or ten-draw
 * requests for it. Awake binds both buttons and loads the chest's draw config once into
 * goldBoxinfo, which every later method reads. OnOpen rewrites the price labels and rebuilds the
 * preview grids each time the window opens. Each request checks free bag slots first, then the
 * player's gold against the matching price, and only then asks randomChestMng to draw.
 */
using UnityEngine;

public class GoldBoxSubWnd : GUIBase
{
    public GameObject requestOneBtn;
    public GameObject requestTenBtn;
    public UILabel requestOneCoin;
    public UILabel requestTenCoin;
    /// <summary>
    /// Draw config for the gold chest type, set in Awake. OnOpen, RefreshReward and both request
    /// handlers read it without a null check, so they rely on Awake having run first.
    /// </summary>
    private DrawRef goldBoxinfo;

    public UIGrid itemGrid;
    public UIGrid seniorItemGrid;

    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        if (requestOneBtn != null)
        {
            UIEventListener.Get(requestOneBtn).onClick = RequestOneReward;
        }
        if (requestTenBtn != null)
        {
            UIEventListener.Get(requestTenBtn).onClick = RequestTenReward;
        }
        goldBoxinfo = ConfigMng.Instance.GetDrawRef((int)RandomChestType.S2_CHEST_TYPE_ADDITION_GOLD_CHEST);

        requestOneCoin.text = goldBoxinfo.openPrice.ToString();
        requestTenCoin.text = goldBoxinfo.tenPrice.ToString();
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        requestOneCoin.text = goldBoxinfo.openPrice.ToString();
        requestTenCoin.text = goldBoxinfo.tenPrice.ToString();
        RefreshReward();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    /// <summary>
    /// Each call removes the old preview cells and adds a new set of cells to the grids.
    /// </summary>
    void RefreshReward()
    {
        NGUITools.DestroyChildren(itemGrid.transform);
        NGUITools.DestroyChildren(seniorItemGrid.transform);
        // desList cells go into itemGrid and expensiveList cells into seniorItemGrid, each built
        // as a preview item with an owner value of 0.
        for (int i = 0; i < goldBoxinfo.desList.Count; ++i)
        {
            EquipmentInfo info = new EquipmentInfo(goldBoxinfo.desList[i], EquipmentBelongTo.PREVIEW, 0);
            ItemUI temitem = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one);
            temitem.FillInfo(info);
        }


        for (int i = 0; i < goldBoxinfo.expensiveList.Count; ++i)
        {
            EquipmentInfo info = new EquipmentInfo(goldBoxinfo.expensiveList[i], EquipmentBelongTo.PREVIEW, 0);
            ItemUI temitem = ItemUI.CreatNew(seniorItemGrid.transform, Vector3.zero, Vector3.one);
            temitem.FillInfo(info);
        }
    }

    void RequestOneReward(GameObject obj)
    {
        // Free slots are the total bag size minus occupied slots, and a single draw needs at least
        // 2. For example, 30 slots with 29 used leaves 1, so the code sends the bag expansion
        // request instead of a draw.
        if (2 <= (GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum))
        {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= (ulong)goldBoxinfo.openPrice)
            {
                GameCenter.randomChestMng.C2S_AskSelectChest((int)RandomChestType.S2_CHEST_TYPE_ADDITION_GOLD_CHEST, 1);
            }
            else
            {
                // With too little gold, the client message is filled with the name of the item
                // whose id is openType.
                GameCenter.messageMng.AddClientMsg(12, new string[]
                {
                    ConfigMng.Instance.GetEquipmentRef(goldBoxinfo.openType).name
                });
            }

        }
        else
        {
            //背包中可存放的新物品不足以放下本次探索获取的物品，无法重新探索，请清理背包
            GameCenter.inventoryMng.C2S_ExpandBagForRandomChest();
        }
    }
    void RequestTenReward(GameObject obj)
    {
        // The ten-draw path mirrors the single one, with a free-slot threshold of 11 and the
        // tenPrice. Its missing-funds message also names the openType item.
        if (11 <= (GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum))
        {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= (ulong)goldBoxinfo.tenPrice)
            {
                GameCenter.randomChestMng.C2S_AskSelectChest((int)RandomChestType.S2_CHEST_TYPE_ADDITION_GOLD_CHEST, 10);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(12, new string[]
                {
                    ConfigMng.Instance.GetEquipmentRef(goldBoxinfo.openType).name
                });
            }
        }
        else
        {
            //背包中可存放的新物品不足以放下本次探索获取的物品，无法重新探索，请清理背包
            GameCenter.inventoryMng.C2S_ExpandBagForRandomChest();
        }
    }

}
