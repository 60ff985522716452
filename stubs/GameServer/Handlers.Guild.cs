// Stand-in for the game server (see README): the guilds (GuildMng): the list and the search, founding a guild and
// asking to join one; in the guild's main window, answering the applicants, writing the notice, the blessings, the
// guild's records and leaving it; the members' asks for soul stones and the stones given to them (GuildGivingWnd); the
// wages the chairman pays and the members take; impeaching the chairman, the officers' call for members (recruit). The
// guild's own info and lists are told by Handlers.Social.cs (reused here after a change); a
// refusal sends the error (pt_error_info_d001).
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>Refusals (ErrorCodeConfig).</summary>
        const int GuildNameTaken = 2101;
        const int AlreadyInGuild = 2102;
        const int NoSuchGuild = 2103;
        const int GuildNameEmpty = 11;
        const int NotGuildOfficer = 2104;
        const int NoBlessingLeft = 2105;
        const int NoBlessingItem = 2106;
        const int ChairmanCannotLeave = 2107;
        const int StonesAskedToday = 2108;
        const int NoStoneToGive = 2109;
        const int WagesPaidToday = 2110;
        const int NoWagesToTake = 2111;
        const int ImpeachHeld = 2112;
        /// <summary>The recruiting guild's call, told in the system chat (ErrorCodeConfig, #0#: the guild).</summary>
        const int GuildRecruitText = 2113;
        /// <summary>An agree refused: the applicant (#0#) is in a guild, or the guild is full.</summary>
        const int ApplicantInGuild = 2114;
        const int GuildFull = 2115;

        /// <summary>GuildMng.C2S_RequireBlessingInfo, C2S_RequireBlessing, C2S_RequireRecrods.</summary>
        const int BlessInfoAction = 11065;
        const int BlessAction = 11066;
        const int GuildRecordsAction = 11067;
        /// <summary>GuildMng.C2S_RequestSendSoulStoneInfo, C2S_RequestSendSoulStoneDonation (ask; give to a member's ask).</summary>
        const int StoneAsksAction = 12008;
        const int AskStonesAction = 12009;
        const int GiveStoneAction = 12010;
        /// <summary>GuildMng.C2S_RequestSendHowmuchWages (the chairman pays), C2S_RequestGotWageReward (a member takes).</summary>
        const int PayWagesAction = 1291;
        const int TakeWagesAction = 1352;
        /// <summary>GuildMng.C2S_RequireImpeach: a member asks to impeach the chairman; the members' answers (1 agrees).</summary>
        const int ImpeachAction = 11117;
        const int ImpeachAnswerAction = 11118;

        partial void RegistGuildJobs()
        {
            OnAction((int)GuildAction.GUILDLIST, (s, c, pt) => GuildList(s, null));
            OnAction((int)GuildAction.SEARCHGUILD, (s, c, pt) => GuildList(s, ((pt_action_string_d004)pt).data));
            // The founder pays the price and becomes the chairman; the guild's info follows, then the client is told
            // to leave the list for the guild's main window (operation 3).
            OnAction((int)GuildAction.CREATEGUILD, (s, c, pt) =>
            {
                string name = ((pt_action_string_d004)pt).data;
                int error = 0;
                if (c.guild != 0)
                    error = AlreadyInGuild;
                else if (string.IsNullOrEmpty(name))
                    error = GuildNameEmpty;
                else if (c.money < World.GuildCreatePrice)
                    error = NoDiamond;
                else if (world.FoundGuild(c, name) == null)
                    error = GuildNameTaken;
                if (error != 0)
                {
                    s.Send(new pt_error_info_d001 { error = error });
                    return;
                }
                c.money -= World.GuildCreatePrice;
                s.Send(Resources(c, ActorBaseTag.Diamond));
                s.Send(new pt_guild_name_d137 { guild_name = name });
                byAction[(int)GuildAction.PUBLICINFO](s, pt);
                s.Send(new pt_guild_post_d171 { post_id = (uint)GuildMemPosition.CHAIRMAN });
                s.Send(new pt_guild_operation_f03e { operation_type = 3 });
            });
            // The character is put on the guild's list of applicants (once), for its officers to answer.
            OnAction((int)GuildAction.RequireJoinGuilde, (s, c, pt) =>
            {
                World.Guild g = world.GuildNamed(((pt_action_string_d004)pt).data);
                if (g == null || c.guild != 0)
                {
                    s.Send(new pt_error_info_d001 { error = g == null ? NoSuchGuild : AlreadyInGuild });
                    return;
                }
                world.ApplyToGuild(g, c);
            });
            // data_One: the applicant (0: all of them), data_Two: 1 yes, 0 no. A yes refused is told why; the lists and
            // the guild's info follow. An applicant who joins, when in the game, is told its guild, the info and the members.
            OnAction((int)GuildAction.REPLY, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                World.Guild g = OfficerGuild(s, c);
                if (g == null)
                    return;
                List<World.Character> refused = new List<World.Character>();
                foreach (World.Character joined in world.AnswerApplicants(g, ask.data_One, ask.data_Two == 1, refused))
                {
                    Session o = s.InGame().Find(x => x.player == joined);
                    if (o == null)
                        continue;
                    o.Send(new pt_guild_name_d137 { guild_name = g.name });
                    byAction[(int)GuildAction.PUBLICINFO](o, pt);
                    byAction[(int)GuildAction.MEMBER](o, pt);
                }
                foreach (World.Character r in refused)
                    s.Send(new pt_error_info_d001 { error = r.guild != 0 ? ApplicantInGuild : GuildFull, msg = { new normal_info { data = r.name } } });
                byAction[(int)GuildAction.NEWMEMBER](s, pt);
                byAction[(int)GuildAction.MEMBER](s, pt);
                byAction[(int)GuildAction.PUBLICINFO](s, pt);
            });
            OnAction((int)GuildAction.REVISENOTICE, (s, c, pt) =>
            {
                World.Guild g = OfficerGuild(s, c);
                if (g == null)
                    return;
                g.notice = ((pt_action_string_d004)pt).data;
                s.Send(new pt_guild_notice_d138 { data = g.notice });
            });
            OnAction(BlessInfoAction, (s, c, pt) => s.Send(new pt_guild_blessing_info_f03d { blessing_step = World.GuildBlessStep(c) }));
            // The blessing due takes its items (none for the first) and gives the guild its experience; the next is told,
            // and the guild's info.
            OnAction(BlessAction, (s, c, pt) =>
            {
                World.Guild g = world.FindGuild(c.guild);
                uint step = World.GuildBlessStep(c);
                if (g == null || step > World.GuildBlessings.Length)
                {
                    s.Send(new pt_error_info_d001 { error = NoBlessingLeft });
                    return;
                }
                uint[] blessing = World.GuildBlessings[step - 1];
                if (blessing[1] > 0 && !TakeAndTell(s, c, blessing[0], blessing[1]))
                {
                    s.Send(new pt_error_info_d001 { error = NoBlessingItem });
                    return;
                }
                world.AddGuildExp(g, blessing[2]);
                c.guildBlessStep = step + 1;
                world.GuildRecord(g, 7, c.name, c.guildBlessStep.ToString());
                s.Send(new pt_guild_blessing_info_f03d { blessing_step = c.guildBlessStep });
                byAction[(int)GuildAction.PUBLICINFO](s, pt);
            });
            // data: 0 to leave (a chairman only as the last member, which ends the guild), or the member an officer
            // puts out. The one who left is told the record (type 1: one more record), which takes it out of the guild;
            // the members still in it and in the game (an officer who put one out among them), the record (which takes
            // the member off their lists) and the guild's info; the member put out, when in the game, what the one who
            // left is told.
            OnAction((int)GuildAction.OUTGUILD, (s, c, pt) =>
            {
                ulong id = ((pt_action_int_d003)pt).data;
                World.Guild g = id == 0 ? world.FindGuild(c.guild) : OfficerGuild(s, c);
                if (g == null)
                    return;
                World.Character member = id == 0 ? c : world.Find(id);
                uint position;
                if (member == null || !g.members.TryGetValue(member.id, out position) || id != 0 && World.IsGuildOfficer(position))
                {
                    s.Send(new pt_error_info_d001 { error = NotGuildOfficer });
                    return;
                }
                if (position == (uint)GuildMemPosition.CHAIRMAN && g.members.Count > 1)
                {
                    s.Send(new pt_error_info_d001 { error = ChairmanCannotLeave });
                    return;
                }
                pt_guild_succeed_d115 record = new pt_guild_succeed_d115 { type = 1 };
                record.guild_operation_list.Add(world.LeaveGuild(g, member, c));
                s.Send(record);
                foreach (Session o in s.InGame())
                {
                    if (o.player.guild != g.id)
                        continue;
                    if (o != s)
                        o.Send(record);
                    byAction[(int)GuildAction.PUBLICINFO](o, pt);
                }
                if (member == c)
                    s.Send(new pt_guild_name_d137 { guild_name = string.Empty });
                else
                {
                    Session left = s.InGame().Find(o => o.player == member);
                    if (left != null)
                    {
                        left.Send(record);
                        left.Send(new pt_guild_name_d137 { guild_name = string.Empty });
                    }
                }
            });
            // The souls held come first: an ask's row shows how many of them the player holds.
            OnAction(StoneAsksAction, (s, c, pt) =>
            {
                World.Guild g = world.FindGuild(c.guild);
                if (g == null)
                    return;
                s.Send(HeroResources(c));
                s.Send(StoneAsks(c, world.GuildStoneAsks(g)));
            });
            // data: the soul item asked for; one ask a day.
            OnAction(AskStonesAction, (s, c, pt) =>
            {
                World.Guild g = world.FindGuild(c.guild);
                if (g == null)
                    return;
                if (!world.AskGuildStones(g, c, (uint)((pt_action_int_d003)pt).data))
                    s.Send(new pt_error_info_d001 { error = StonesAskedToday });
                s.Send(StoneAsks(c, world.GuildStoneAsks(g)));
            });
            // data_One: the member who asked, data_Two: the soul item; one of the giver's souls goes to that member.
            OnAction(GiveStoneAction, (s, c, pt) =>
            {
                pt_action_two_int_d012 give = (pt_action_two_int_d012)pt;
                World.Guild g = world.FindGuild(c.guild);
                if (g == null)
                    return;
                if (!world.GiveGuildStone(g, c, give.data_One, (uint)give.data_Two))
                    s.Send(new pt_error_info_d001 { error = NoStoneToGive });
                s.Send(HeroResources(c));
                s.Send(StoneAsks(c, world.GuildStoneAsks(g)));
            });
            // data: the diamonds the chairman pays for the day's wages (once a day).
            OnAction(PayWagesAction, (s, c, pt) =>
            {
                uint diamonds = (uint)((pt_action_int_d003)pt).data;
                World.Guild g = world.FindGuild(c.guild);
                uint position;
                if (g == null || !g.members.TryGetValue(c.id, out position) || position != (uint)GuildMemPosition.CHAIRMAN)
                {
                    s.Send(new pt_error_info_d001 { error = NotGuildOfficer });
                    return;
                }
                if (c.money < diamonds)
                {
                    s.Send(new pt_error_info_d001 { error = NoDiamond });
                    return;
                }
                if (!world.PayGuildWages(g))
                {
                    s.Send(new pt_error_info_d001 { error = WagesPaidToday });
                    return;
                }
                c.money -= diamonds;
                s.Send(Resources(c, ActorBaseTag.Diamond));
            });
            // A member's wages of the day, once the chairman has paid them; the guild's state follows (wages taken).
            OnAction(TakeWagesAction, (s, c, pt) =>
            {
                World.Guild g = world.FindGuild(c.guild);
                if (g == null || !world.GuildWagesPaidToday(g) || World.TookGuildWagesToday(c))
                {
                    s.Send(new pt_error_info_d001 { error = NoWagesToTake });
                    return;
                }
                if (!GiveItem(s, c, World.GuildWagesItem, World.GuildWagesCount))
                    return;
                c.guildWagesTakenDay = World.Now() / 86400;
                byAction[RedBoxTimesAction](s, pt);
            });
            // The other members in the game (the chairman aside) are asked to agree (f062 names the chairman); the one
            // who asked agrees.
            OnAction(ImpeachAction, (s, c, pt) =>
            {
                World.Guild g = world.FindGuild(c.guild);
                if (g == null || !world.StartImpeach(g, c))
                {
                    s.Send(new pt_error_info_d001 { error = ImpeachHeld });
                    return;
                }
                World.Character chairman = world.GuildChairman(g);
                foreach (Session o in s.InGame())
                {
                    if (o.player != c && o.player != chairman && o.player.guild == g.id)
                        o.Send(new pt_guild_impeach_f062 { impeach_person = chairman.name });
                }
                AnswerImpeach(s, c, g, true);
            });
            OnAction(ImpeachAnswerAction, (s, c, pt) =>
            {
                World.Guild g = world.FindGuild(c.guild);
                if (g != null)
                    AnswerImpeach(s, c, g, ((pt_action_int_d003)pt).data == 1);
            });
            // An officer's call for members goes to every player in the game, in the system chat.
            OnAction((int)GuildAction.RECRUIT, (s, c, pt) =>
            {
                World.Guild g = OfficerGuild(s, c);
                if (g == null)
                    return;
                pt_chat_d208 chat = new pt_chat_d208 { chanle = (uint)ChatInfo.Type.System };
                chat.content.Add(GuildRecruitText.ToString());
                chat.content.Add(g.name);
                foreach (Session o in s.InGame())
                    o.Send(chat);
            });
            // data: the guild looked at (the client asks for its own): its info.
            OnAction((int)GuildAction.CHECKDETAILS, (s, c, pt) =>
            {
                if (((pt_action_int_d003)pt).data == c.guild)
                    byAction[(int)GuildAction.PUBLICINFO](s, pt);
                else
                    s.Send(new pt_error_info_d001 { error = NoSuchGuild });
            });
            // The whole list (type 0); the client puts the newest first.
            OnAction(GuildRecordsAction, (s, c, pt) =>
            {
                World.Guild g = world.FindGuild(c.guild);
                if (g == null)
                    return;
                pt_guild_succeed_d115 records = new pt_guild_succeed_d115 { type = 0 };
                records.guild_operation_list.AddRange(world.GuildRecords(g));
                s.Send(records);
            });
        }

        /// <summary>The asks of the character's guild and whether it may still ask today (can_get 0).</summary>
        static pt_req_guild_stone_info_f006 StoneAsks(World.Character c, List<guild_stone_list> asks)
        {
            pt_req_guild_stone_info_f006 info = new pt_req_guild_stone_info_f006 { type = 0, can_get = World.AskedStonesToday(c) ? 1u : 0u };
            info.stone_list.AddRange(asks);
            return info;
        }

        /// <summary>Counts the member's answer; when the chairman is impeached, the guild's members in the game are told the
        /// record, the members and the guild's info.</summary>
        void AnswerImpeach(Session s, World.Character c, World.Guild g, bool agree)
        {
            guild_operation_list record = world.AnswerImpeach(g, c, agree);
            if (record == null)
                return;
            pt_guild_succeed_d115 update = new pt_guild_succeed_d115 { type = 1 };
            update.guild_operation_list.Add(record);
            foreach (Session o in s.InGame())
            {
                if (o.player.guild != g.id)
                    continue;
                o.Send(update);
                byAction[(int)GuildAction.MEMBER](o, null);
                byAction[(int)GuildAction.PUBLICINFO](o, null);
            }
        }

        /// <summary>The character's guild if it is one of its officers; else the refusal is sent and null returned.</summary>
        World.Guild OfficerGuild(Session s, World.Character c)
        {
            World.Guild g = world.FindGuild(c.guild);
            uint position;
            if (g != null && g.members.TryGetValue(c.id, out position) && World.IsGuildOfficer(position))
                return g;
            s.Send(new pt_error_info_d001 { error = NotGuildOfficer });
            return null;
        }

        /// <summary>The guilds (all, or those whose name holds the text), by rank: each one's level, members and chairman.</summary>
        void GuildList(Session s, string part)
        {
            pt_all_guild_list_info_d111 list = new pt_all_guild_list_info_d111();
            foreach (World.Guild g in world.Guilds(part))
                list.guild_info_list.Add(new guild_info_list { guild_id = g.id, guild_name = g.name, lev = g.lev,
                    member_num = (uint)g.members.Count, president_name = world.GuildChairman(g).name });
            s.Send(list);
        }
    }
}
