/// <summary>
/// 一条公会邀请:邀请人和公会名
/// </summary>
public class GuildeInvitedData
{
    protected string userName;
    protected string guildeName;

    /// <summary>
    /// Copies the inviter's name and the guild name from the invite packet, and the two read-only
    /// properties return them unchanged.
    /// </summary>
    public GuildeInvitedData(pt_invite_join_guild_d119 _pt)
    {
        userName = _pt.user_name;
        guildeName = _pt.guild_name;
    }

    public string UserName
    {
        get { return userName; }
    }

    public string GuildeName
    {
        get { return guildeName; }
    }
}
