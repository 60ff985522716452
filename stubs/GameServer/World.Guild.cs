// Stand-in for the game server (see README): the guilds (GuildMng) beyond what the requests on entering read
// (World.Data.cs): founding one, the list and the search, asking to join, the applicants, the records, leaving. The
// rules follow the client's rows: paraConfig 1145 (the price in diamonds of a new guild); guildperson (how many
// members a guild of a level holds); Authority (who may answer applicants and write the notice); blessing (a day's
// blessings: the candles each takes and the experience it gives the guild); the members' asks for soul stones and the
// stones given to them (GuildGivingWnd: by the hero's quality, 4, 2 or 1 stones an ask); the wages (GuildWagesWnd); the
// vote on impeaching the chairman (CheckMenuWnd, Authority: accuse).
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class World
    {
        public partial class Character
        {
            /// <summary>The guild blessing due next today (1 = the first, free) and the day it was counted on.</summary>
            public uint guildBlessStep = 1;
            public uint guildBlessDay;
            /// <summary>The day the character last asked its guild for soul stones (a day allows one ask).</summary>
            public uint guildStoneAskDay;
            /// <summary>The day the character last took its guild wages.</summary>
            public uint guildWagesTakenDay;
        }

        /// <summary>The guild wages: the reward each member takes once the chairman has paid the day's wages (paraConfig
        /// 903: drop 9201).</summary>
        public const uint GuildWagesItem = 6170;
        public const uint GuildWagesCount = 2;

        /// <summary>Guild -> the day its chairman last paid the wages.</summary>
        readonly Dictionary<ulong, uint> guildWagesDay = new Dictionary<ulong, uint>();

        public bool GuildWagesPaidToday(Guild guild)
        {
            lock (sync)
            {
                uint day;
                return guildWagesDay.TryGetValue(guild.id, out day) && day == Now() / 86400;
            }
        }

        public static bool TookGuildWagesToday(Character c)
        {
            return c.guildWagesTakenDay == Now() / 86400;
        }

        /// <summary>Marks the guild's wages of today paid; false when they already were.</summary>
        public bool PayGuildWages(Guild guild)
        {
            lock (sync)
            {
                if (GuildWagesPaidToday(guild))
                    return false;
                guildWagesDay[guild.id] = Now() / 86400;
                return true;
            }
        }

        /// <summary>Guild -> its members' asks for soul stones (the soul item, how many given so far), oldest first.</summary>
        readonly Dictionary<ulong, List<guild_stone_list>> guildStoneAsks = new Dictionary<ulong, List<guild_stone_list>>();

        /// <summary>How many stones an ask of a hero's souls takes, by the hero's quality: 4 of quality 3, 2 of 4, 1 of 5.</summary>
        public static uint GuildStonesWanted(HeroKind kind)
        {
            return kind.quality >= 5 ? 1u : kind.quality == 4 ? 2u : 4u;
        }

        /// <summary>The hero whose soul item that is, or null.</summary>
        public static HeroKind SoulItemKind(uint soulItem)
        {
            return HeroKinds.Values.FirstOrDefault(k => k.soulItem == soulItem);
        }

        /// <summary>The guild's asks for soul stones (a copy).</summary>
        public List<guild_stone_list> GuildStoneAsks(Guild guild)
        {
            lock (sync)
            {
                List<guild_stone_list> asks;
                return guildStoneAsks.TryGetValue(guild.id, out asks) ? new List<guild_stone_list>(asks) : new List<guild_stone_list>();
            }
        }

        /// <summary>Puts the character's ask for a hero's soul item on its guild's list; false when it has asked today.</summary>
        public bool AskGuildStones(Guild guild, Character c, uint soulItem)
        {
            lock (sync)
            {
                if (AskedStonesToday(c) || SoulItemKind(soulItem) == null)
                    return false;
                c.guildStoneAskDay = Now() / 86400;
                List<guild_stone_list> asks;
                if (!guildStoneAsks.TryGetValue(guild.id, out asks))
                    guildStoneAsks[guild.id] = asks = new List<guild_stone_list>();
                asks.Add(new guild_stone_list { target_id = c.id, target_name = c.name, type = soulItem });
                return true;
            }
        }

        /// <summary>
        /// Gives one of the donor's souls to another member's ask of the guild that still wants stones; false when there is
        /// no such ask or the donor holds none of those souls.
        /// </summary>
        public bool GiveGuildStone(Guild guild, Character donor, ulong target, uint soulItem)
        {
            lock (sync)
            {
                HeroKind kind = SoulItemKind(soulItem);
                Character to = Find(target);
                List<guild_stone_list> asks;
                guild_stone_list ask = kind == null || to == null || to == donor || !guildStoneAsks.TryGetValue(guild.id, out asks) ? null
                    : asks.FirstOrDefault(a => a.target_id == target && a.type == soulItem && a.num < GuildStonesWanted(kind));
                uint held;
                if (ask == null || !donor.heroSouls.TryGetValue(kind.soul, out held) || held == 0)
                    return false;
                donor.heroSouls[kind.soul] = held - 1;
                uint got;
                to.heroSouls.TryGetValue(kind.soul, out got);
                to.heroSouls[kind.soul] = got + 1;
                ask.num++;
                return true;
            }
        }

        /// <summary>Whether the character has asked for soul stones today.</summary>
        public static bool AskedStonesToday(Character c)
        {
            return c.guildStoneAskDay == Now() / 86400;
        }

        /// <summary>A blessing (blessing, by step): the item and count it takes, the experience it gives the guild.</summary>
        public static readonly uint[][] GuildBlessings = { new uint[] { 6170, 0, 50 }, new uint[] { 6170, 1, 100 }, new uint[] { 6170, 2, 200 } };

        /// <summary>How much experience takes a guild from a level to the next (guildperson; 0: the highest level).</summary>
        public static readonly uint[] GuildLevelExp = { 1000, 3000, 0 };

        /// <summary>The blessing due next today for the character (a new day starts again at the first).</summary>
        public static uint GuildBlessStep(Character c)
        {
            uint today = Now() / 86400;
            if (c.guildBlessDay != today)
            {
                c.guildBlessDay = today;
                c.guildBlessStep = 1;
            }
            return c.guildBlessStep;
        }

        /// <summary>Adds experience to the guild, rising a level each time it has enough, up to the highest level.</summary>
        public void AddGuildExp(Guild guild, uint exp)
        {
            lock (sync)
            {
                guild.exp += exp;
                uint need;
                while (guild.lev <= GuildLevelExp.Length && (need = GuildLevelExp[guild.lev - 1]) > 0 && guild.exp >= need)
                {
                    guild.exp -= need;
                    guild.lev++;
                }
            }
        }

        /// <summary>Guild -> what happened in it (SingleRecrodsItem: 1 joined, 7 blessed, ...), oldest first.</summary>
        readonly Dictionary<ulong, List<guild_operation_list>> guildRecords = new Dictionary<ulong, List<guild_operation_list>>();

        /// <summary>Writes down what happened in the guild: its type, who did it and to whom (or what).</summary>
        public void GuildRecord(Guild guild, uint type, string name, string beName)
        {
            lock (sync)
            {
                List<guild_operation_list> records;
                if (!guildRecords.TryGetValue(guild.id, out records))
                    guildRecords[guild.id] = records = new List<guild_operation_list>();
                records.Add(new guild_operation_list { time = Now(), type = type, name = name, be_name = beName });
            }
        }

        /// <summary>What happened in the guild.</summary>
        public List<guild_operation_list> GuildRecords(Guild guild)
        {
            lock (sync)
            {
                List<guild_operation_list> records;
                return guildRecords.TryGetValue(guild.id, out records) ? new List<guild_operation_list>(records) : new List<guild_operation_list>();
            }
        }

        /// <summary>The price in diamonds of a new guild (paraConfig 1145).</summary>
        public const uint GuildCreatePrice = 100;

        /// <summary>How many members a guild of a level holds (guildperson, level 1 first; the last for any higher).</summary>
        public static readonly int[] GuildCapacity = { 20, 25, 30 };

        /// <summary>Whether a position may answer applicants and write the notice (Authority: approval, notice).</summary>
        public static bool IsGuildOfficer(uint position)
        {
            return position == (uint)GuildMemPosition.CHAIRMAN || position == (uint)GuildMemPosition.VICECHAIRMAN;
        }

        /// <summary>All guilds, or those whose name holds the text, by rank (GuildRank).</summary>
        public List<Guild> Guilds(string part)
        {
            lock (sync)
            {
                return guilds.Values.Where(g => part == null || g.name.Contains(part))
                    .OrderByDescending(g => g.lev).ThenByDescending(g => g.exp).ToList();
            }
        }

        /// <summary>The guild of that name, or null.</summary>
        public Guild GuildNamed(string name)
        {
            lock (sync)
            {
                return guilds.Values.FirstOrDefault(g => g.name == name);
            }
        }

        /// <summary>A new guild of that name with the character as its chairman, or null when the name is taken.</summary>
        public Guild FoundGuild(Character founder, string name)
        {
            lock (sync)
            {
                if (guilds.Values.Any(g => g.name == name))
                    return null;
                Guild guild = new Guild { id = (ulong)guilds.Count + 1, name = name };
                guild.members[founder.id] = (uint)GuildMemPosition.CHAIRMAN;
                guilds[guild.id] = guild;
                founder.guild = guild.id;
                return guild;
            }
        }

        /// <summary>
        /// Takes the member out of its guild: the record of it (2 left, 5 put out by another), or, when the last member
        /// leaves, the guild ends (4). Returns the record.
        /// </summary>
        public guild_operation_list LeaveGuild(Guild guild, Character member, Character by)
        {
            lock (sync)
            {
                guild.members.Remove(member.id);
                member.guild = 0;
                if (guild.members.Count == 0)
                {
                    guilds.Remove(guild.id);
                    guildRecords.Remove(guild.id);
                    guildImpeachVotes.Remove(guild.id);
                    return new guild_operation_list { time = Now(), type = 4, name = member.name, be_name = "" };
                }
                if (by == member)
                    GuildRecord(guild, 2, member.name, "");
                else
                    GuildRecord(guild, 5, by.name, member.name);
                return guildRecords[guild.id][guildRecords[guild.id].Count - 1];
            }
        }

        /// <summary>A vote to impeach a guild's chairman: the member who asked for it, and each voter's answer.</summary>
        class ImpeachVote
        {
            public ulong by;
            public readonly Dictionary<ulong, bool> answers = new Dictionary<ulong, bool>();
        }

        /// <summary>Guild -> the vote held on impeaching its chairman.</summary>
        readonly Dictionary<ulong, ImpeachVote> guildImpeachVotes = new Dictionary<ulong, ImpeachVote>();

        /// <summary>The guild's chairman.</summary>
        public Character GuildChairman(Guild guild)
        {
            lock (sync)
            {
                return Find(guild.members.First(m => m.Value == (uint)GuildMemPosition.CHAIRMAN).Key);
            }
        }

        /// <summary>Starts the vote on impeaching the guild's chairman, asked by a member; false when one is held.</summary>
        public bool StartImpeach(Guild guild, Character c)
        {
            lock (sync)
            {
                uint position;
                if (guildImpeachVotes.ContainsKey(guild.id) || !guild.members.TryGetValue(c.id, out position)
                    || position == (uint)GuildMemPosition.CHAIRMAN)
                    return false;
                guildImpeachVotes[guild.id] = new ImpeachVote { by = c.id };
                return true;
            }
        }

        /// <summary>
        /// A member's answer to the vote. When more than half of the members but the chairman agree, the member who asked
        /// becomes the chairman and the chairman a member (record 8); when half of them disagree, the vote ends. Returns
        /// the record when the chairman is impeached, else null.
        /// </summary>
        public guild_operation_list AnswerImpeach(Guild guild, Character c, bool agree)
        {
            lock (sync)
            {
                ImpeachVote vote;
                uint position;
                if (!guildImpeachVotes.TryGetValue(guild.id, out vote) || !guild.members.TryGetValue(c.id, out position)
                    || position == (uint)GuildMemPosition.CHAIRMAN)
                    return null;
                vote.answers[c.id] = agree;
                int voters = guild.members.Count - 1;
                if (vote.answers.Count(a => a.Value) * 2 <= voters)
                {
                    if (vote.answers.Count(a => !a.Value) * 2 >= voters)
                        guildImpeachVotes.Remove(guild.id);
                    return null;
                }
                guildImpeachVotes.Remove(guild.id);
                Character chairman = GuildChairman(guild), by = Find(vote.by);
                if (!guild.members.ContainsKey(by.id))
                    return null;
                guild.members[chairman.id] = (uint)GuildMemPosition.MEMBER;
                guild.members[by.id] = (uint)GuildMemPosition.CHAIRMAN;
                GuildRecord(guild, 8, by.name, chairman.name);
                return guildRecords[guild.id][guildRecords[guild.id].Count - 1];
            }
        }

        /// <summary>Puts the character on the guild's list of applicants (once).</summary>
        public void ApplyToGuild(Guild guild, Character c)
        {
            lock (sync)
            {
                if (!guild.applicants.Contains(c.id))
                    guild.applicants.Add(c.id);
            }
        }

        /// <summary>
        /// Answers the applicant (0: every applicant) of the guild: each is taken off the list, and on a yes joins as a
        /// member while the guild has room and the applicant is in no other guild (else it is added to refused, when given).
        /// Returns those who joined.
        /// </summary>
        public List<Character> AnswerApplicants(Guild guild, ulong applicant, bool agree, List<Character> refused = null)
        {
            lock (sync)
            {
                List<Character> joined = new List<Character>();
                foreach (ulong id in guild.applicants.Where(a => applicant == 0 || a == applicant).ToList())
                {
                    guild.applicants.Remove(id);
                    Character c = Find(id);
                    int room = GuildCapacity[System.Math.Min((int)guild.lev, GuildCapacity.Length) - 1];
                    if (!agree || c == null)
                        continue;
                    if (c.guild != 0 || guild.members.Count >= room)
                    {
                        if (refused != null)
                            refused.Add(c);
                        continue;
                    }
                    guild.members[id] = (uint)GuildMemPosition.MEMBER;
                    c.guild = guild.id;
                    GuildRecord(guild, 1, "", c.name);
                    joined.Add(c);
                }
                return joined;
            }
        }
    }
}
