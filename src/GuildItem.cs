/*
 * A row of the guild list. SetData keeps the guild record and fills each label that is assigned:
 * the bold name, the level, the member count with the cap for that level, and the president. The
 * apply button sends a join request that carries the stored guild name. CreateNew clones this row
 * under a parent, one row for each list entry.
 */
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 公会列表中的一个公会
/// </summary>
public class GuildItem : MonoBehaviour
{
    public UILabel guildName;
    public UILabel guildLev;
    public UILabel memberNum;
    public UILabel chairmanName;
    public UIButton applyBtn;

    protected guild_info_list curData;

    void Awake()
    {
        if (applyBtn != null)
        {
            UIEventListener.Get(applyBtn.gameObject).onClick = Apply;
        }
    }

    /// <summary>
    /// 公会名字、等级、成员数(上限取自guildperson)和会长
    /// </summary>
    public void SetData(guild_info_list _data)
    {
        curData = _data;
        if (guildName != null)
        {
            guildName.text = "[b]" + _data.guild_name;
        }
        if (guildLev != null)
        {
            guildLev.text = _data.lev.ToString();
        }
        if (memberNum != null)
        {
            GuildPersonRef gConfig = ConfigMng.Instance.GetGuildPerson((int)_data.lev);
            // The cap comes from the guild-person config row for the guild's level. With no row
            // only the count shows, e.g. 12 members and a cap of 30 give "12/30", and a missing
            // row gives "12".
            memberNum.text = _data.member_num + (gConfig != null ? "/" + gConfig.number : string.Empty);
        }
        if (chairmanName != null)
        {
            chairmanName.text = _data.president_name;
        }
    }

    /// <summary>
    /// 申请加入这个公会(名字)
    /// </summary>
    private void Apply(GameObject _obj)
    {
        GameCenter.guildMng.C2S_RequireJoinUs(GuildAction.RequireJoinGuilde, curData.guild_name);
    }

    public GuildItem CreateNew(Transform _parent)
    {
        GuildItem item = Instantiate(this) as GuildItem;
        // Local position and scale are reset after reparenting, so the clone sits at the parent's
        // origin at unit size.
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        return item;
    }
}
