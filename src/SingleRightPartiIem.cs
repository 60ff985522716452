/*
 * Shows one ranking row with rank, name and count, each written only when its label is set, and
 * clones itself under a parent through CreatNew.
 */
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 单右限时达成列表.
/// </summary>
public class SingleRightPartiIem : MonoBehaviour
{


    public UILabel rankLab;       //排名
    public UILabel playerName;    //玩家名
    public UILabel countLab;      //完成次数	


    /// <summary>
    /// Any label left unset is skipped; the others take the data's rank, name and times as text.
    /// </summary>
    public void SetData(limit_achievement_ranking_des _data)
    {
        if (rankLab != null)
        {
            rankLab.text = _data.rank.ToString();
        }

        if (playerName != null)
        {
            playerName.text = _data.name.ToString();
        }

        if (countLab != null)
        {
            countLab.text = _data.times.ToString();
        }
    }

    /// <summary>
    /// 调用生成器
    /// </summary>
    /// <param name="_parent"></param>
    /// <returns></returns>
    public SingleRightPartiIem CreatNew(Transform _parent)
    {
        // Clones this instance under _parent with zero local position and unit scale; the caller
        // fills it through SetData.
        SingleRightPartiIem o = Instantiate(this) as SingleRightPartiIem;
        o.transform.parent = _parent;
        o.transform.localPosition = Vector3.zero;
        o.transform.localScale = Vector3.one;

        return o;
    }
}
