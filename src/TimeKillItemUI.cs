/*
 * Shows one purchase-tab entry of the limited-time sale, with original and current price, a
 * remaining-count or unlimited text, and reward icons. It chooses the buy, bought or not-eligible
 * object from the entry's state and the player's diamonds. A buy click only passes the entry to
 * the given callback, which in the window opens the quantity panel, and sets isLinkrecharge to
 * false so the purchase tab stays visible. Nothing happens for a null entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 限时击杀主界面内容
/// </summary>
public class TimeKillItemUI : MonoBehaviour
{


    public GameObject receiveBtn;              // 领取
    public GameObject hasBtn;                  // 已购买
    public GameObject noAccptBtn;              //资格条件不满足
    public UILabel totleBuyNum;               //限制购买数量
    public UILabel titleLable;                 // 描述文本
    public UILabel curPrice;                   // 现价
    public UILabel Price;                      // 原价


    public UIGrid itemGrid;                                     //道具对象
    public UIScrollView ScrollView;                             //拖动view  



    /// <summary>
    /// Fixed icon used as the first reward slot; further rewards get icons made in itemGrid.
    /// </summary>
    public ItemUI itemsItemUI;

    /// <summary>
    /// Reward icons by their position in items: the first is itemsItemUI, each further one is made
    /// in itemGrid once and refilled on later SetData calls.
    /// </summary>
    List<ItemUI> rewardItems = new List<ItemUI>();

    public void SetData(gm_act_sale_des _info, Action<gm_act_sale_des> _callback = null)
    {
        if (_info != null)
        {

            //价格显示------------------------------------------------------------------------

            //原价
            if (Price != null)
            {
                Price.text = _info.original_price.ToString();
            }

            //现价
            if (curPrice != null)
            {
                curPrice.text = _info.present_price.ToString();
            }

            //基础显示----------------------------------------------------------------------------
            //描述
            if (titleLable != null)
            {
                titleLable.text = _info.client_id.ToString();
            }

            if (_info.limit != 0)
            {
                //限制购买个数视情况而定
                if (totleBuyNum != null)
                {
                    // A nonzero limit shows left_times followed by text 139; otherwise text 137 is
                    // shown alone.
                    totleBuyNum.text = _info.left_times + ConfigMng.Instance.GetTextReplaceConfigRef(139).textReplace;
                }
            }
            else
            {
                //限制购买个数视情况而定
                if (totleBuyNum != null)
                {
                    totleBuyNum.text = ConfigMng.Instance.GetTextReplaceConfigRef(137).textReplace;
                }
            }
            // Diamonds are compared with the unit present_price. State 0 with 500 diamonds against
            // a price of 300 shows buy, and with 100 diamonds it shows not eligible. State 2
            // always shows bought. State 1 with enough diamonds matches no branch, so the buttons
            // keep their previous state.
            if (_info.state == 0 && GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= _info.present_price)
            {
                //有领取资格并且有钱
                if (receiveBtn != null)
                {
                    receiveBtn.gameObject.SetActive(true);
                }

                if (hasBtn != null)
                {
                    hasBtn.gameObject.SetActive(false);
                }

                if (noAccptBtn != null)
                {
                    noAccptBtn.gameObject.SetActive(false);
                }
            }
            else if (_info.state != 2 && GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount < _info.present_price)
            {
                //没钱
                if (receiveBtn != null)
                {
                    receiveBtn.gameObject.SetActive(false);
                }

                if (hasBtn != null)
                {
                    hasBtn.gameObject.SetActive(false);
                }

                if (noAccptBtn != null)
                {
                    noAccptBtn.gameObject.SetActive(true);
                }
            }
            //已购买
            else if (_info.state == 2)
            {
                if (receiveBtn != null)
                {
                    receiveBtn.gameObject.SetActive(false);
                }

                if (hasBtn != null)
                {
                    hasBtn.gameObject.SetActive(true);
                }

                if (noAccptBtn != null)
                {
                    noAccptBtn.gameObject.SetActive(false);
                }

            }

            //奖品显示----------------------------------------------------------------------------
            for (int i = 0; i < _info.items.Count; i++)
            {
                //奖品
                EquipmentInfo equipItem = new EquipmentInfo((int)_info.items[i].item_id, (int)_info.items[i].item_num, EquipmentBelongTo.PREVIEW, (int)_info.items[i].item_lev);
                // A slot is added only the first time an index is reached; index 0 takes
                // itemsItemUI. Slots past the current items count are left as they were.
                if (rewardItems.Count <= i)
                {
                    rewardItems.Add(i == 0 ? itemsItemUI : ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one, true));
                }
                rewardItems[i].FillInfo(equipItem);
            }
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }

            if (ScrollView != null)
            {
                ScrollView.SetDragAmount(0.01f, 0.01f, false);
            }

            //监听
            //领取按钮
            UIEventListener.Get(receiveBtn.gameObject).onClick = x =>
            {
                // With a full bag client message 502 is shown, and neither the callback nor the
                // flag change happens.
                if (!GameCenter.inventoryMng.IsBagFull)
                {
                    if (_callback != null)
                    {
                        // No request is sent here; with the window's SetBuy as callback, this
                        // opens the quantity panel.
                        _callback(_info);
                    }
                    // Makes the window's next RefreshList show the purchase rows and hide the
                    // point rows.
                    GameCenter.rechargeRewardMng.isLinkrecharge = false;
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(502);
                }

            };

        }
    }
}
