// Stand-in for the game server (see README): the character's guild, friends and the chat (GuildMng,
// NewMyFriendMng, ChatMng).
// The rankings (RankingMng), another
// player looked at (PreviewManager: the player and its equipment, or its heroes), the friends (NewMyFriendMng: asking to be
// friends, or agreeing when the other asked first; the blacklist; the friendship coins, one a friend a day), the chat
// (ChatMng: a message goes to the players of its channel in the game, the sender too; the world's are kept as the
// recent), the mails (MailBoxMng: all of them on entering; read, their attachments taken into the bag while it has room,
// deleted).
using System.Collections.Generic;
using System.Linq;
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
                        online = (byte)(s.InGame().Exists(o => o.player == member) ? 1 : 0),
                        last_logout_time = member.lastLogoutTime,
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
                        // the friend's stage: the client reads it as a dungenConfig id
                        scene_id = f.sceneLev,
                        state = s.InGame().Exists(o => o.player == f) ? 1u : 0u,
                        last_logout_time = f.lastLogoutTime,
                        // 1: a coin of the friend's to take (2: taken today); 1: a coin may be given to the friend
                        fp_get_flag = (byte)(c.friendCoins.Contains(f.id) ? 1 : c.friendCoinsTaken.Contains(f.id) ? 2 : 0),
                        fp_give_flag = (byte)(c.friendCoinsGiven.Contains(f.id) ? 0 : 1),
                        headid = f.headIcon,
                    });
                }
                info.take_coin_times = (uint)c.friendCoins.Count;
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

        /// <summary>RankingMng.C2S_RequestRankDate: the ranking of the type asked for.</summary>
        const int RankAction = 20013;
        /// <summary>PreviewManager: another player (C2S_AskOPCPreview), its equipment, its information, its heroes.</summary>
        const int PreviewAction = 20070, PreviewEquipAction = 20071, PreviewInfoAction = 20072, PreviewHeroesAction = 20073;

        /// <summary>NewMyFriendMng: ask (or agree) to be friends by id or by name, blacklist, send and take a friendship coin.</summary>
        const int AddFriendAction = 20036, AddFriendByNameAction = 20037, BlacklistAction = 20038, SendCoinAction = 20039, TakeCoinAction = 20040;
        /// <summary>MailBoxMng.SelectMailItem: a mail read the first time.</summary>
        const int ReadMailAction = 16021;
        /// <summary>How many players the recommended friends list holds.</summary>
        const int RecommendCount = 5;

        partial void RegistSocialJobs()
        {
            OnAction(RankAction, (s, c, pt) =>
            {
                uint type = (uint)((pt_action_int_d003)pt).data;
                pt_rank_list_d40e list = new pt_rank_list_d40e { type = type };
                list.list = world.Ranking(type);
                int mine = list.list.FindIndex(r => r.uid == c.id);
                list.my_rank = (uint)(mine + 1);
                s.Send(list);
            });
            foreach (int action in new[] { PreviewAction, PreviewEquipAction, PreviewInfoAction })
            {
                OnAction(action, (s, c, pt) =>
                {
                    World.Character other = world.Find(((pt_action_int_d003)pt).data);
                    if (other != null)
                        s.Send(new pt_usr_info_equi_d123 { pid = other.id, name = other.name, prof = other.prof, camp = other.camp,
                            headid = other.headIcon, vip_lev = other.vipLev, fighting = World.Fighting(other), item_list = other.Worn() });
                });
            }
            OnAction(PreviewHeroesAction, (s, c, pt) =>
            {
                World.Character other = world.Find(((pt_action_int_d003)pt).data);
                if (other == null)
                    return;
                pt_usr_info_entourage_f144 heroes = new pt_usr_info_entourage_f144 { pid = other.id };
                foreach (entourage_list_new hero in other.entourages)
                    heroes.entourage_list.Add(new entourage_info_list { etype = hero.etype, estar = hero.star, lev = hero.lev,
                        egs = World.HeroFighting(hero), estate = hero.is_active == 0 ? (uint)EntourageState.NotGet
                            : other.heroTeam.Contains(hero.etype) ? (uint)EntourageState.GetEntourage : (uint)EntourageState.Pause });
                s.Send(heroes);
            });
            OnAction((int)MyFriendActionType.AskForBalckListData, (s, c, pt) => s.Send(Blacklist(c)));
            OnAction((int)MyFriendActionType.AskForRecommend, (s, c, pt) =>
            {
                pt_recommend_friends_list_d109 list = new pt_recommend_friends_list_d109();
                foreach (World.Character o in world.Recommend(c, RecommendCount))
                    list.relation_info.Add(new relation_info { uid = o.id, name = o.name, lev = o.level, prof = o.prof, camp = o.camp, headid = o.headIcon });
                s.Send(list);
            });
            OnAction((int)MyFriendActionType.AskForDelFriend, (s, c, pt) =>
            {
                World.Character other = world.Find(((pt_action_int_d003)pt).data);
                if (other == null)
                    return;
                c.friends.Remove(other.id);
                other.friends.Remove(c.id);
                FriendsAgain(s, c);
            });
            OnAction((int)MyFriendActionType.DelBlackListForId, (s, c, pt) =>
            {
                c.blacklist.Remove(((pt_action_int_d003)pt).data);
                s.Send(Blacklist(c));
            });
            OnAction(AddFriendAction, (s, c, pt) => AddFriend(s, c, world.Find(((pt_action_int_d003)pt).data)));
            OnAction(AddFriendByNameAction, (s, c, pt) => AddFriend(s, c, world.FindByName(((pt_action_string_d004)pt).data)));
            OnAction(BlacklistAction, (s, c, pt) =>
            {
                World.Character other = world.Find(((pt_action_int_d003)pt).data);
                if (other == null || other == c || c.blacklist.Contains(other.id))
                    return;
                c.blacklist.Add(other.id);
                c.friends.Remove(other.id);
                other.friends.Remove(c.id);
                s.Send(Blacklist(c));
                FriendsAgain(s, c);
            });
            OnAction(SendCoinAction, (s, c, pt) =>
            {
                World.Character other = world.Find(((pt_action_int_d003)pt).data);
                if (other == null || !c.friends.Contains(other.id) || c.friendCoinsGiven.Contains(other.id))
                    return;
                c.friendCoinsGiven.Add(other.id);
                other.friendCoins.Add(c.id);
                FriendsAgain(s, c);
            });
            OnMessage(0xD208, (s, c, pt) =>
            {
                pt_chat_d208 chat = (pt_chat_d208)pt;
                chat.pid = c.id;
                chat.name = c.name;
                chat.vip_lev = c.vipLev;
                chat.sender_camp = c.camp;
                chat.guild_id = c.guild;
                foreach (Session o in s.InGame())
                {
                    if (o.player == c || Hears((ChatInfo.Type)chat.chanle, chat, c, o.player))
                        o.Send(chat);
                }
                if (chat.chanle == (uint)ChatInfo.Type.World || chat.chanle == (uint)ChatInfo.Type.All)
                    world.AddChat(new recent_chat_msg { chanle = chat.chanle, pid = c.id, name = c.name, vip_lev = c.vipLev,
                        sender_camp = c.camp, rec_name = "", guild_id = c.guild, content = chat.content, server_name = "" });
            });
            OnAction(ReadMailAction, (s, c, pt) =>
            {
                mail_list mail = c.mails.Find(m => m.mail_id == ((pt_action_int_d003)pt).data);
                if (mail != null)
                    mail.is_read = 1;
            });
            OnMessage(0xD210, (s, c, pt) =>
            {
                pt_update_mail_d211 update = new pt_update_mail_d211();
                foreach (id_list id in ((pt_read_mail_item_d210)pt).mails)
                {
                    mail_list mail = c.mails.Find(m => m.mail_id == id.id);
                    if (mail == null)
                        continue;
                    mail.is_read = 1;
                    while (mail.items.Count > 0 && GiveItem(s, c, mail.items[0].item_id, mail.items[0].item_num))
                        mail.items.RemoveAt(0);
                    update.update_data.Add(new update_mails { mail_id = mail.mail_id, items = mail.items });
                }
                s.Send(update);
            });
            OnMessage(0xD20D, (s, c, pt) =>
            {
                pt_del_mail_d20d deleted = new pt_del_mail_d20d();
                foreach (id_list id in ((pt_del_mail_d20d)pt).mails)
                {
                    if (c.mails.RemoveAll(m => m.mail_id == id.id) > 0)
                        deleted.mails.Add(id);
                }
                s.Send(deleted);
            });
            OnAction(TakeCoinAction, (s, c, pt) =>
            {
                ulong id = ((pt_action_int_d003)pt).data;
                if (!c.friendCoins.Remove(id))
                    return;
                c.friendCoinsTaken.Add(id);
                FriendsAgain(s, c);
            });
        }

        /// <summary>Whether another player hears a message of the channel: all in the world (or the all tab), the sender's
        /// camp or guild, the one named in a private message; not when the sender is in their blacklist.</summary>
        static bool Hears(ChatInfo.Type channel, pt_chat_d208 chat, World.Character sender, World.Character other)
        {
            if (other.blacklist.Contains(sender.id))
                return false;
            switch (channel)
            {
                case ChatInfo.Type.World:
                case ChatInfo.Type.All: return true;
                case ChatInfo.Type.Camp: return other.camp == sender.camp;
                case ChatInfo.Type.Guild: return sender.guild != 0 && other.guild == sender.guild;
                case ChatInfo.Type.Private: return other.name == chat.rec_name;
                default: return false;
            }
        }

        /// <summary>The friends list again (the answer to AskFriendsScene), after a change.</summary>
        void FriendsAgain(Session s, World.Character c)
        {
            byAction[(int)MyFriendActionType.AskFriendsScene](s, new pt_action_d002 { action = (int)MyFriendActionType.AskFriendsScene });
        }

        pt_blacklist_info_d181 Blacklist(World.Character c)
        {
            pt_blacklist_info_d181 list = new pt_blacklist_info_d181();
            foreach (World.Character o in c.blacklist.Select(id => world.Find(id)))
                list.blacklist_list.Add(new blacklist_list { blacklist_uid = o.id, blacklist_name = o.name, blacklist_lev = o.level,
                    blacklist_prof = o.prof, blacklist_relife = o.relifeTimes, blacklist_headid = o.headIcon });
            return list;
        }

        /// <summary>
        /// Asks to be friends with the other, or agrees when the other asked first (both become friends, and the asker's
        /// applies are sent again); not with oneself, a friend or one not found.
        /// </summary>
        void AddFriend(Session s, World.Character c, World.Character other)
        {
            if (other == null || other == c || c.friends.Contains(other.id))
                return;
            if (c.friendApplies.Remove(other.id))
            {
                c.friends.Add(other.id);
                other.friends.Add(c.id);
                FriendsAgain(s, c);
                byAction[(int)MyFriendActionType.RequsetAddFriend](s, new pt_action_d002 { action = (int)MyFriendActionType.RequsetAddFriend });
            }
            else
                other.friendApplies[c.id] = World.Now();
        }
    }
}
