// Stand-in for the game server (see README): the character's guild, friends and the chat (GuildMng,
// NewMyFriendMng, ChatMng).
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>GuildMng.C2S_RequestRedBoxTimes.</summary>
        const int RedBoxTimesAction = 1290;
        /// <summary>ChatMng.C2S_GetChattingRecords, and how many of the last messages it gets.</summary>
        const int RecentChatAction = 17010;
        const int RecentChatCount = 50;

        void RegistSocial()
        {
            // Without a guild the public info says so (guild 0); the lists and red packets come only in a guild.
            OnAction((int)GuildAction.PUBLICINFO, (s, c, pt) =>
            {
                World.Guild g = world.FindGuild(c.guild);
                pt_guild_commonality_d114 info = new pt_guild_commonality_d114();
                if (g != null)
                {
                    info.guild_id = g.id;
                    info.guild_name = g.name;
                    info.lev = g.lev;
                    info.exp = g.exp;
                    info.member_num = (uint)g.members.Count;
                    info.notice = g.notice;
                }
                s.Send(info);
            });
            OnAction((int)GuildAction.MEMBER, (s, c, pt) =>
            {
                World.Guild g = world.FindGuild(c.guild);
                if (g == null)
                    return;
                pt_guild_member_info_d112 info = new pt_guild_member_info_d112();
                foreach (KeyValuePair<ulong, uint> m in g.members)
                {
                    World.Character member = world.Find(m.Key);
                    info.guild_member_list.Add(new guild_member_list
                    {
                        uid = member.id,
                        name = member.name,
                        lev = member.level,
                        head_id = member.headIcon,
                        position = m.Value,
                        online = (byte)(member == c ? 1 : 0),
                    });
                }
                s.Send(info);
            });
            OnAction((int)GuildAction.NEWMEMBER, (s, c, pt) =>
            {
                World.Guild g = world.FindGuild(c.guild);
                if (g == null)
                    return;
                pt_members_entry_d113 info = new pt_members_entry_d113();
                foreach (ulong id in g.applicants)
                {
                    World.Character a = world.Find(id);
                    info.guild_members_entry_list.Add(new guild_members_entry_list { uid = a.id, name = a.name, lev = a.level, prof = a.prof, head_id = a.headIcon });
                }
                s.Send(info);
            });
            OnAction(RedBoxTimesAction, (s, c, pt) =>
            {
                World.Guild g = world.FindGuild(c.guild);
                if (g == null)
                    return;
                // No red packets are handed out here: the guild's rank, and whether the character took its wages today.
                s.Send(new pt_red_packet_surplus_time_d189 { guild_rank = world.GuildRank(g), guild_payoff_state = World.TookGuildWagesToday(c) ? 1u : 0u });
            });
            OnAction((int)MyFriendActionType.AskFriendsScene, (s, c, pt) =>
            {
                pt_friends_list_d17f info = new pt_friends_list_d17f();
                foreach (ulong id in c.friends)
                {
                    World.Character f = world.Find(id);
                    info.friends_info.Add(new friends_info
                    {
                        uid = f.id,
                        lev = f.level,
                        camp = f.camp,
                        prof = f.prof,
                        name = f.name,
                        scene_id = f.scene,
                        fp_give_flag = (byte)(c.friendCoinsGiven.Contains(f.id) ? 1 : 0),
                        headid = f.headIcon,
                    });
                }
                info.take_coin_times = c.friendCoins;
                info.send_coin_times = (uint)(c.friends.Count - c.friendCoinsGiven.Count);
                s.Send(info);
            });
            OnAction((int)MyFriendActionType.RequsetAddFriend, (s, c, pt) =>
            {
                pt_friend_apply_list_f009 info = new pt_friend_apply_list_f009();
                foreach (KeyValuePair<ulong, uint> apply in c.friendApplies)
                {
                    World.Character a = world.Find(apply.Key);
                    info.apply_info.Add(new apply_info { uid = a.id, relife_time = a.relifeTimes, name = a.name, lev = a.level, headid = a.headIcon, prof = a.prof, time = apply.Value });
                }
                s.Send(info);
            });
            OnAction(RecentChatAction, (s, c, pt) =>
            {
                pt_recent_chat_f119 info = new pt_recent_chat_f119();
                info.msgs.AddRange(world.RecentChat(RecentChatCount));
                s.Send(info);
            });
        }
    }
}
