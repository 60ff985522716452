/*
 * Turns either a server guild-member record or a join-applicant record into one shape for the
 * guild UI. The member constructor fills every field, maps the position number onto
 * GuildMemPosition and treats online == 1 as true. The applicant constructor fills only id, name,
 * level and head icon, so VIP level, position, online and last-logout time keep their defaults.
 */
using st.net.NetBase;

/// <summary>
/// 公会成员(或入会申请人)的数据
/// </summary>
public class GuildMemberData
{
    public ulong memberID;
    public string memberName;
    public int memberLv;
    public int memberVipLev;
    public int headIconId;
    public GuildMemPosition memberPosition;
    public bool isOnline;
    /// <summary>
    /// 上次下线的时间(秒)
    /// </summary>
    public int recentTime;

    /// <summary>
    /// 公会成员
    /// </summary>
    public GuildMemberData(guild_member_list _data)
    {
        memberID = _data.uid;
        memberName = _data.name;
        memberLv = (int)_data.lev;
        memberVipLev = (int)_data.vip;
        headIconId = (int)_data.head_id;
        memberPosition = (GuildMemPosition)_data.position;
        isOnline = _data.online == 1;
        recentTime = (int)_data.last_logout_time;
    }

    /// <summary>
    /// 入会申请人
    /// </summary>
    public GuildMemberData(guild_members_entry_list _data)
    {
        memberID = _data.uid;
        memberName = _data.name;
        memberLv = (int)_data.lev;
        headIconId = (int)_data.head_id;
    }
}
