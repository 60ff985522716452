/*
 * Backpack sub-window: on open it fills an item grid from the inventory manager's backpack
 * dictionary, shows a used/total count, and, if the bag is full, steers the player toward
 * equipping or melting, or else asks the server to use item groups. While bound, every backpack
 * update event re-runs the same refresh. The expand button compares the bag level with a
 * configured value, then shows a price prompt whose confirm sends the expand request.
 */
using UnityEngine;

public class BackPackWnd : SubWnd
{
    /// <summary>
    /// 物品容器模版
    /// </summary>
    public ItemUIContainer itemUIContainer;

    /// <summary>
    /// 扩充背包按钮
    /// </summary>
    public UIButton ExpandButton;

    public UILabel labBagCount;

    /// <summary>
    /// Filled as an out argument by GetEquipListForMelt in CheckIfHaveBetterEQ.
    /// </summary>
    protected System.Collections.Generic.List<uint> curMeltList = new System.Collections.Generic.List<uint>();

    new void Awake()
    {
        if (ExpandButton != null)
        {
            UIEventListener.Get(ExpandButton.gameObject).onClick = OnClickExpandBtn;
        }

        // The grid shows every item type.
        itemUIContainer.CurFilterType = ItemUIContainer.FilterType.All;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshItems();
        CheckIfHaveBetterEQ();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // Unbinding must mirror this line, or RefreshItems would keep firing after the window
            // closes.
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshItems;
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshItems;
        }
    }

    protected void RefreshItems()
    {
        System.Collections.Generic.Dictionary<int, EquipmentInfo> dic = GameCenter.inventoryMng.RealBackPackDictionary;
        // Capacity is the base count plus one increment per bag level and extra level, e.g.
        // InitBagNum 40, Baglv 2, ExtraBaglv 1 and AddBagNum 5 give 40 + 3*5 = 55.
        int bagNum = GameCenter.inventoryMng.InitBagNum + (GameCenter.inventoryMng.Baglv + GameCenter.inventoryMng.ExtraBaglv) * GameCenter.inventoryMng.AddBagNum;
        
        if (itemUIContainer != null)
        {
            // Set before RefreshItems so the refresh uses the new capacity.
            itemUIContainer.MaxGridCount = bagNum;
            itemUIContainer.RefreshItems(dic);
        }

        if (labBagCount != null)
        {
            // Shows occupied entries over capacity, e.g. "37/55".
            labBagCount.text = dic.Count + "/" + bagNum;
        }
    }

    protected void QuikRecycle()
    {
        itemUIContainer.SetRecycle();
    }
    private void OnClickExpandBtn(GameObject obj)
    {
        // Once the bag level reaches the configured value, no prompt is shown and message 551 is
        // sent instead.
        if (GameCenter.inventoryMng.Baglv >= ConfigMng.Instance.GetParaRef(1004).val)
        {
            GameCenter.messageMng.AddClientMsg(551);
        }
        else
        {

            float maxPrice = ConfigMng.Instance.GetParaRef(16).val;
            // Price grows with the next level and is capped at maxPrice, e.g. base 10, step 5 and
            // Baglv 2 give 10 + 3*5 = 25, shown unless maxPrice is lower.
            float curPrice = ConfigMng.Instance.GetParaRef(13).val + (GameCenter.inventoryMng.Baglv + 1) * ConfigMng.Instance.GetParaRef(14).val;

            string[] messParas = new string[1];
            messParas[0] = (curPrice > maxPrice ? maxPrice : curPrice).ToString();
            // Only the confirm callback sends the expand request; the other callback does nothing.
            GameCenter.messageMng.AddClientMsg(159, messParas, (object[] e) =>
            {
                GameCenter.inventoryMng.C2S_ExpandBag();
            }, (object[] f) =>
            {
            });
        }
    }

    protected void CheckIfHaveBetterEQ()
    {
        if (GameCenter.inventoryMng.IsBagFull)
        {
            // Fetches at most 12 melt candidates; only the count is used here, and curMeltList is
            // filled as a side effect.
            System.Collections.Generic.List<EquipmentInfo> list = GameCenter.inventoryMng.GetEquipListForMelt(12, out curMeltList);

            // A pending one-key equip red point takes priority over melt candidates, and both take
            // priority over the item-group request.
            if (GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.OneKeyChangeEquip))
            {
                GameCenter.messageMng.AddClientMsg(555, (object[] args) =>
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.MAINPLAYER_EQUIPMENT);
                });
            }
            else if (list.Count > 0)
            {
                GameCenter.messageMng.AddClientMsg(18, (object[] args) =>
                {
                    if (GameCenter.inventoryMng.OnBagFullOpenWnd != null)
                        GameCenter.inventoryMng.OnBagFullOpenWnd(SubGUIType.EQUIPMELT);
                });
            }
            else
            {
                GameCenter.inventoryMng.C2S_AskItemGroupUse();
            }
        }
    }
}
