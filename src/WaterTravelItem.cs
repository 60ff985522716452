/*
 * One row of the sailing screens: each Fill method writes only the labels its data has, and
 * SetText skips labels left unassigned, so one prefab can serve the guard, plunder and rank
 * layouts.
 */
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 航海界面的一行：可护航的船队、可掠夺的船队或公会积分排行（同一预制，按所填数据显示）
/// </summary>
public class WaterTravelItem : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel guildNameLabel;
    public UILabel serverLabel;
    public UILabel fightLabel;
    public UILabel rankLabel;
    public UILabel numLabel;

    public void FillProtectInfo(guard_list _info)
    {
        SetText(nameLabel, _info.name);
        SetText(fightLabel, _info.fighting.ToString());
        SetText(numLabel, _info.barrier.ToString());
    }

    public void FillRobInfo(plunder_list _info)
    {
        SetText(nameLabel, _info.name);
        SetText(guildNameLabel, _info.guild_name);
        SetText(serverLabel, _info.server_name);
        SetText(fightLabel, _info.fighting.ToString());
        SetText(numLabel, _info.scene_lev.ToString());
    }

    public void FillRankInfo(global_guild_ranklist _info)
    {
        SetText(rankLabel, _info.rank.ToString());
        SetText(guildNameLabel, _info.guild_name);
        SetText(serverLabel, _info.server_name);
        SetText(numLabel, _info.num.ToString());
    }

    protected void SetText(UILabel _label, string _text)
    {
        if (_label != null)
        {
            _label.text = _text;
        }
    }

    /// <summary>
    /// Called on a template row: it clones this object, puts it under the parent, resets local
    /// position and scale because reparenting keeps the world transform, and activates the copy so
    /// the template itself can stay hidden.
    /// </summary>
    public WaterTravelItem CreatNew(Transform _parent)
    {
        WaterTravelItem item = Instantiate(this) as WaterTravelItem;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }
}
