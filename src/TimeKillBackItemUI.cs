/*
 * Shows one point-tab entry of the limited-time sale. It sets the claim, claimed and not-eligible
 * objects from the entry's state, shows client_id and the point cost, and builds reward icons. The
 * claim click sends a request with the entry id and sets isLinkrecharge to true, so the window
 * keeps the point tab after its next refresh. Nothing happens for a null entry.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System;
using st.net.NetBase;
/// <summary>
/// 限时击杀背包内容
/// </summary>
public class TimeKillBackItemUI : MonoBehaviour
{

    public UILabel titleLable;                 // 购买内容文本


    public GameObject receiveBtn;              // 领取


    public GameObject hasBtn;                  // 已领取


    public GameObject noAccptBtn;              //资格条件不满足


    public UILabel totleNum;                   // 累计积分

    public UIGrid itemGrid;                                     //道具对象
    public UIScrollView ScrollView;                             //拖动view  

    /// <summary>
    /// Icons keyed by reward index; an index already present is not refilled, so its icon keeps the
    /// item it was first filled with.
    /// </summary>
    Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();

    /// <summary>
    /// Rebuilt from _info.items on every call, in the same order.
    /// </summary>
    List<EquipmentInfo> rewardList = new List<EquipmentInfo>();//奖品list

    public void SetData(gm_act_sale_des _info)
    {
        if (_info != null)
        {

            //按钮的显示------------------------------------------------------------------------
            //可领取
            if (_info.state == 0)
            {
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
            //资格不满足
            else if (_info.state == 1)
            {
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
            //已领取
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
            //基础显示----------------------------------------------------------------------------
            //描述
            if (titleLable != null)
            {
                // The client_id number itself is shown as the title.
                titleLable.text = _info.client_id.ToString();
            }


            //每单所需的积分
            if (totleNum != null)
            {
                // The point cost followed by text 138.
                totleNum.text = _info.cost_score + ConfigMng.Instance.GetTextReplaceConfigRef(138).textReplace;
            }


            //奖品显示----------------------------------------------------------------------------
            //奖品
            rewardList.Clear();
            for (int i = 0; i < _info.items.Count; i++)
            {
                rewardList.Add(new EquipmentInfo((int)_info.items[i].item_id, (int)_info.items[i].item_num, EquipmentBelongTo.PREVIEW, (int)_info.items[i].item_lev));
            }

            for (int i = 0; i < rewardList.Count; i++)
            {
                //奖品
                EquipmentInfo equipItem = rewardList[i];
                if (!itemsItemUI.ContainsKey(i))
                {
                    ItemUI _uiItem = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one, true);//不显示数量
                    _uiItem.FillInfo(equipItem);

                    itemsItemUI.Add(i, _uiItem);

                }
                if (itemGrid != null)
                {
                    // The relayout and scroll reset run once for each reward inside the loop, not
                    // once after it.
                    itemGrid.Reposition();
                }

                if (ScrollView != null)
                {
                    ScrollView.SetDragAmount(0.01f, 0.01f, false);
                }
            }

            //监听
            //领取按钮
            UIEventListener.Get(receiveBtn.gameObject).onClick = x =>
            {
                // With a full bag no request is sent and client message 502 is shown instead.
                if (!GameCenter.inventoryMng.IsBagFull)
                {
                    // Sends the bare entry id, not the id*100+quantity form that the window's
                    // ConfirmBuy uses for purchases.
                    GameCenter.rechargeRewardMng.C2S_LimitedTimeKillReward((int)_info.id, _info.items.Count);
                    // Makes the window's next RefreshList show the point rows and hide the
                    // purchase rows.
                    GameCenter.rechargeRewardMng.isLinkrecharge = true;
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(502);
                }

            };

        }
    }
}
