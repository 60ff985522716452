/*
 * Fills one ranking row for either the consumption or the recharge ranking, and clones itself as a
 * new row under a parent grid.
 */
using UnityEngine;

//全服充值/消费排行面板
public class SingleRankItem : MonoBehaviour 
{
    public UILabel rankLab;
    public UILabel severNameLab;
    public UILabel playerNameLab;
    public UILabel rechargeNumLab;

    /// <summary>
    /// Both overloads fill the same labels, and any missing label is skipped. Only the amount
    /// differs: rank_consume here and rank_recharge in the other overload.
    /// </summary>
    public void SetData(st.net.NetBase.consume_global_rank_list _data)
    {
        if (rankLab != null)
        {
            rankLab.text = _data.rank_no.ToString();
        }
        if (severNameLab != null)
        {
            severNameLab.text = _data.server_name;
        }
        if (playerNameLab != null)
        {
            playerNameLab.text = _data.rank_name;
        }
        if (rechargeNumLab != null)
        {
            rechargeNumLab.text = _data.rank_consume.ToString();
        }
    }
    public void SetData(st.net.NetBase.recharge_global_rank_list _data)
    {
        if (rankLab != null)
        {
            rankLab.text = _data.rank_no.ToString();
        }
        if (severNameLab != null)
        {
            severNameLab.text = _data.server_name;
        }
        if (playerNameLab != null)
        {
            playerNameLab.text = _data.rank_name;
        }
        if (rechargeNumLab != null)
        {
            rechargeNumLab.text = _data.rank_recharge.ToString();
        }
    }

    public SingleRankItem CreateNew(Transform _parent)
    {
        SingleRankItem res = Instantiate(this) as SingleRankItem;
        // Setting parent keeps the world transform, so local position and scale are reset
        // afterwards to put the clone at the grid origin at unit scale. The clone is then
        // activated.
        res.transform.parent = _parent;
        res.transform.localPosition = Vector3.zero;
        res.transform.localScale = Vector3.one;
        res.gameObject.SetActive(true);
        return res;
    }
}
