/*
 * Shows a pop-up with the rewards of the first-charge entry whose id is 1, plus a picture chosen
 * by the main player's profession. Its buttons either open the recharge page or simply close it.
 * Awake wires the three buttons once, and each OnOpen clears the cached entry and rebuilds the
 * view through RefItem. Both button paths end in CloseThisGrowWnd, which clears the settlement
 * manager's NeedStongWnd flag before hiding this window.
 */
using UnityEngine;
using System.Collections.Generic;

public class FirstChargeTipWnd : GUIBase
{
    public UIButton chargeBtn;

    public GameObject closeBtn;

    public GameObject blackBtn;

    public UITexture pic;

    public UIGrid grid;

    public ItemUI itemui;

    protected FirstChargeInfo curFirstChargeInfo;

    /// <summary>
    /// Reward slots keyed by their index in rewardList. Slots are created once and reused on later
    /// opens, so a clone is made only when a list is longer than any seen before.
    /// </summary>
    private Dictionary<int, ItemUI> items = new Dictionary<int, ItemUI>();
    protected void Awake()
    {
        if (chargeBtn != null)
        {
            UIEventListener.Get(chargeBtn.gameObject).onClick = OpenChargeWnd;
        }

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = CloseTipWnd;
        }

        if (blackBtn != null)
        {
            UIEventListener.Get(blackBtn).onClick = CloseTipWnd;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        curFirstChargeInfo = null;
        RefItem();
    }

    protected override void OnClose()
    {
        base.OnClose();
        curFirstChargeInfo = null;
    }

    protected void OpenChargeWnd(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP,SubGUIType.RECHARGE,GUIType.NONE);

        CloseThisGrowWnd();
    }

    protected void CloseTipWnd(GameObject go)
    {
        CloseThisGrowWnd();
    }

    protected void CloseThisGrowWnd()
    {
        GameCenter.settlementMng.NeedStongWnd = false;
        GameCenter.uIMng.HideGUI(GUIType.FIRSTCHARGETIP);
    }

    private void RefItem()
    {
        // Only the entry with id 1 is shown. If there is none, the existing slots are left
        // untouched and only the picture below is set.
        curFirstChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find(info => info.id == 1);

        if (curFirstChargeInfo != null)
        {
            for (int i = 0; i < curFirstChargeInfo.rewardList.Count; i++)
            {
                EquipmentInfo info = curFirstChargeInfo.rewardList[i];

                if (!items.ContainsKey(i))
                {
                    ItemUI item = Instantiate(itemui);

                    // Setting the parent keeps the world transform, so local position and scale
                    // are reset afterwards to give the grid a clean child to lay out.
                    item.transform.parent = grid.transform;

                    item.transform.localPosition = Vector3.zero;

                    item.transform.localScale = Vector3.one;

                    item.ShowTooltip = true;

                    item.FillInfo(info);

                    items.Add(i, item);
                }
                else
                {
                    items[i].FillInfo(info);

                    items[i].gameObject.SetActive(true);
                }
            }


            if (grid != null)
            {
                // Reposition runs after all slots are filled so the grid lays out the slots active
                // at that point.
                grid.Reposition();
            }
        }
            
        // The picture name depends on profession, and any profession other than the three listed
        // leaves it empty.
        string iconName = string.Empty;

        switch (GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
        {
            case ProfType.WARRIORF:
                iconName = "Pic_sc_wq02";
                break;
            case ProfType.MASTER:
                iconName = "Pic_sc_wq01";
                break;
            case ProfType.MAGEF:
                iconName = "Pic_sc_wq03";
                break;
        }

        Texture _reward = exResources.GetResource(ResourceType.TEXTURE, iconName) as Texture;

        if (_reward != null)
        {
            if (pic != null)
                pic.mainTexture = _reward;
            _reward = null;
        }
        else
        {
            Debug.LogError("找不到名为" + iconName + "的图片预制");
        }
    }
}
