/*
 * Shows one growth-plan reward with a bold title and count, and chooses among the receive button,
 * a claimed mark and an unclaimed mark. The choice compares this reward's id with the manager's
 * GrowCanFetchedId and GrowFetchedId. Clicking receive only requests a reward when this is the
 * next id after the last fetched one.
 */
using UnityEngine;

/// <summary>
/// 成长计划子条目
/// </summary>
public class ChargeGrowWndItem : MonoBehaviour
{
    /// <summary> 成长计划标题 </summary>
    public UILabel titleLab;
    /// <summary> 成长计划数量 </summary>
    public UILabel numLab;
    /// <summary> 领取按钮 </summary>
    public GameObject receiveBtn;
    /// <summary> 已领取状态 </summary>
    public GameObject hasGot;
    /// <summary> 未领取状态 </summary>
    public GameObject unhasGot;
    /// <summary> 成长计划信息 </summary>
    protected ChargeGrowRewardRef chargeGrowInfo;

    private void Awake()
    {
        if (receiveBtn != null)
        {
            UIEventListener.Get(receiveBtn.gameObject).onClick = OnClickGetReward;
        }
    }
    /// <summary>
    /// A null _info returns at once, keeping the previous chargeGrowInfo and visuals. The row
    /// collection hides this object in that case.
    /// </summary>
    public void SetData(ChargeGrowRewardRef _info)
    {
        if (_info != null)
        {
            this.chargeGrowInfo = _info;
            if (titleLab != null)
            {
                titleLab.text = "[b]" + _info.des;
            }
            if (numLab != null)
            {
                numLab.text = "[b]" + _info.reward.count;
            }
            // With GrowFetchedId 3 and GrowCanFetchedId 5, id 2 shows hasGot, id 4 shows
            // receiveBtn and id 6 shows unhasGot. A GrowSortHave of 0 hides all three.
            if (GameCenter.rechargeRewardMng.GrowSortHave != 0)
            {
                if (chargeGrowInfo.id <= GameCenter.rechargeRewardMng.GrowCanFetchedId)
                {
                    if (chargeGrowInfo.id <= GameCenter.rechargeRewardMng.GrowFetchedId)
                    {
                        if (receiveBtn != null)
                        {
                            receiveBtn.SetActive(false);
                        }
                        if (hasGot != null)
                        {
                            hasGot.SetActive(true);
                        }
                        if (unhasGot != null)
                        {
                            unhasGot.SetActive(false);
                        }
                    }
                    else if (chargeGrowInfo.id <= GameCenter.rechargeRewardMng.GrowCanFetchedId)
                    {
                        if (receiveBtn != null)
                        {
                            receiveBtn.SetActive(true);
                        }
                        if (hasGot != null)
                        {
                            hasGot.SetActive(false);
                        }
                        if (unhasGot != null)
                        {
                            unhasGot.SetActive(false);
                        }
                    }
                }
                else
                {
                    if (receiveBtn != null)
                    {
                        receiveBtn.SetActive(false);
                    }
                    if (hasGot != null)
                    {
                        hasGot.SetActive(false);
                    }
                    if (unhasGot != null)
                    {
                        unhasGot.SetActive(true);
                    }
                }

            }
            else
            {
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }
                if (hasGot != null)
                {
                    hasGot.SetActive(false);
                }
                if (unhasGot != null)
                {
                    unhasGot.SetActive(false);
                }
            }
        }
    
    }

    /// <summary>
    /// 领取按钮回调
    /// </summary>
    /// <param name="_obj"></param>
    public void OnClickGetReward(GameObject _obj)
    {
        // Rewards must be claimed in order. With GrowFetchedId 3, clicking id 4 sends the request,
        // while clicking id 5 shows client message 564.
        if (chargeGrowInfo.id == GameCenter.rechargeRewardMng.GrowFetchedId + 1)
        {
            GameCenter.rechargeRewardMng.C2S_AskGetGrowReward();
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(564);
        }
    }
}
