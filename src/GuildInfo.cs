/*
 * Holds the player's own guild. It can be built from the public-info message d114 or from a member
 * dictionary, whichever comes first. Later messages update single parts through the Update
 * methods, which replace values and references instead of merging them. Updating the members sets
 * memberNum from the dictionary count and reads myPosition from the main player's own entry.
 * Authority looks up config for myPosition on every read.
 */
using System.Collections.Generic;

/// <summary>
/// 自己公会的数据:公共信息、成员、申请人、副本和自己的职位
/// </summary>
public class GuildInfo
{
    public ulong guildId;
    public string guildName = string.Empty;
    public int lev;
    public int guild_exp;
    public int guildFight;
    public int memberNum;
    public string notice = string.Empty;
    public GuildMemPosition myPosition = GuildMemPosition.MEMBER;

    protected FDictionary guildMemberDic = new FDictionary();
    protected List<GuildMemberData> newMemberList = new List<GuildMemberData>();
    /// <summary>
    /// 公会副本,key为副本ID
    /// </summary>
    protected FDictionary dungeonDic = new FDictionary();

    /// <summary>
    /// 先收到成员列表时,只由成员建立
    /// </summary>
    public GuildInfo(FDictionary _memberDic)
    {
        // Built from members only, the guild id, name, level and notice keep their defaults until
        // Update receives d114.
        UpdateGuildMember(_memberDic);
    }

    public GuildInfo(pt_guild_commonality_d114 _pt)
    {
        Update(_pt);
    }

    /// <summary>
    /// 成员,key为成员ID
    /// </summary>
    public FDictionary GuildMemberDic
    {
        get { return guildMemberDic; }
    }

    /// <summary>
    /// 入会申请人
    /// </summary>
    public List<GuildMemberData> NewMemberList
    {
        get { return newMemberList; }
    }

    /// <summary>
    /// 自己职位的权限
    /// </summary>
    public AuthorityRef Authority
    {
        get { return ConfigMng.Instance.GetAuthority((int)myPosition); }
    }

    public void Update(pt_guild_commonality_d114 _pt)
    {
        // memberNum is set here too, so whichever of d114 or the member list arrived last decides
        // the value.
        guildId = _pt.guild_id;
        guildName = _pt.guild_name;
        lev = (int)_pt.lev;
        guild_exp = (int)_pt.exp;
        guildFight = (int)_pt.fighting;
        memberNum = (int)_pt.member_num;
        notice = _pt.notice;
    }

    /// <summary>
    /// 成员列表更新,自己的职位取自己的成员数据
    /// </summary>
    public void UpdateGuildMember(FDictionary _memberDic)
    {
        guildMemberDic = _memberDic;
        // The count of the new dictionary replaces the member_num value from d114.
        memberNum = _memberDic.Count;
        // When the main player's entry is not a GuildMemberData, self is null and myPosition keeps
        // its earlier value.
        GuildMemberData self = _memberDic[GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID] as GuildMemberData;
        if (self != null)
        {
            myPosition = self.memberPosition;
        }
    }

    public void UpdateNewMember(List<GuildMemberData> _list)
    {
        // Copies the list, so later changes to the caller's list do not reach it.
        newMemberList = new List<GuildMemberData>(_list);
    }

    public void UpdateNotice(string _notice)
    {
        notice = _notice;
    }

    public void UpdatePosition(int _position)
    {
        // The raw server number is cast to GuildMemPosition without a range check. Authority then
        // looks up config with that number.
        myPosition = (GuildMemPosition)_position;
    }

    public void UpdataDungeonList(FDictionary _dungeonDic)
    {
        dungeonDic = _dungeonDic;
    }
}
