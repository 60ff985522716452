// Stand-in for the game server (see README): the state of the tasks and escorts. Sailing (WaterTravelMng): the guilds'
// ships at sea, robbed by other guilds and guarded by their own; a ship that has arrived gives its guild points
// (its barrier), and the guilds with points are ranked by them. The client has no request that sets sail (the
// sailing tab is missing): ships are put to sea here (SetSail). Limited-time tasks (LimitTaskMng): a task of two goals
// (the client's timelimittask rows), given here (GiveLimitTask: nothing in the client earns one), whose rewards are
// taken when both goals are done, or when time is up with one done. The escort (DartMng): a camp's escort activity
// (the client's Dartactivities rows), open in two spells a day of the server's local time, the runs a character has
// made today, and the escort tasks (the client's truck rows), taken for a deposit of diamonds. The maze (MazeGameMng):
// its activity, open all day, and a character's energy, luck, inspire level (raised for diamonds) and defence records.
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class World
    {
        /// <summary>Ships a guild member may send out, rob, and guard, a day.</summary>
        public const uint SailsADay = 1, SailRobsADay = 3, SailGuardsADay = 3;

        /// <summary>A ship at sea (or arrived): its owner, guild, server, barrier (its grade), departure and arrival.</summary>
        public class Voyage
        {
            public Character owner;
            public Guild guild;
            public ServerEntry server;
            public uint barrier;
            public uint start;
            public uint end;
        }

        readonly List<Voyage> voyages = new List<Voyage>();

        /// <summary>A limited-time task (timelimittask): the counts its two goals need and their rewards (item, count...).</summary>
        public class LimitTaskRow
        {
            public uint need1, need2;
            public uint[] rewards1, rewards2;
        }

        public static readonly Dictionary<uint, LimitTaskRow> LimitTasks = new Dictionary<uint, LimitTaskRow>
        {
            { 1, new LimitTaskRow { need1 = 10, need2 = 3, rewards1 = new uint[] { 3901, 2 }, rewards2 = new uint[] { 7, 5 } } },
            { 2, new LimitTaskRow { need1 = 20, need2 = 5, rewards1 = new uint[] { 3902, 1 }, rewards2 = new uint[] { 3911, 3 } } },
        };

        /// <summary>How long a limited-time task lasts (seconds).</summary>
        public const uint LimitTaskSeconds = 3600;

        /// <summary>The escort activity of each camp (Dartactivities: id by camp).</summary>
        public static readonly Dictionary<uint, uint> DartActivities = new Dictionary<uint, uint> { { 1, 1 }, { 2, 2 }, { 3, 3 } };
        /// <summary>The hours (local time) the escort runs: 10:00-14:00 and 18:00-24:00.</summary>
        public static readonly uint[] DartHours = { 10, 14, 18, 24 };
        /// <summary>The escort tasks (truck: task id) and the diamonds each takes as its deposit.</summary>
        public static readonly Dictionary<uint, uint> DartDeposits = new Dictionary<uint, uint> { { 9001, 1000 }, { 9002, 3000 } };
        /// <summary>Escort runs a character may make a day (DartInfo.maxTimes).</summary>
        public const uint DartRunsADay = 3;

        /// <summary>The maze's activity (system activity 254, open all day) and the diamonds that raise each inspire level
        /// (inspireConfig rows of type 3: the cost of the current level's row; the last level is their count).</summary>
        public const uint MazeActivity = 254;
        public static readonly uint[] MazeInspirePrices = { 100, 200 };

        /// <summary>The server's time zone: seconds east of UTC (told to the client on entering).</summary>
        public int timeZone;

        /// <summary>The server's local time.</summary>
        public uint LocalNow()
        {
            return (uint)(Now() + timeZone);
        }

        public partial class Character
        {
            /// <summary>The limited-time task (0: none), its end, its goals' counts, and whether the client has been told of it.</summary>
            public uint limitTask;
            public uint limitTaskEnd;
            public uint limitTask1, limitTask2;
            public bool limitTaskTold;
            /// <summary>Escort runs made on the day dartDay (days since 1970).</summary>
            public uint dartRuns;
            public uint dartDay;
            /// <summary>The maze: energy, luck, inspire level and the records of the character's defences.</summary>
            public uint mazePower, mazeLucky, mazeInspire;
            public List<maze_record> mazeRecords = new List<maze_record>();
        }

        /// <summary>Whether the escort runs at the time given.</summary>
        public static bool DartOpen(uint time)
        {
            uint hour = time % 86400 / 3600;
            return hour >= DartHours[0] && hour < DartHours[1] || hour >= DartHours[2] && hour < DartHours[3];
        }

        /// <summary>The character's escort runs today.</summary>
        public static uint DartRunsToday(Character c)
        {
            if (c.dartDay != Now() / 86400)
            {
                c.dartDay = Now() / 86400;
                c.dartRuns = 0;
            }
            return c.dartRuns;
        }

        /// <summary>Gives the character the limited-time task (a row of LimitTasks) from now.</summary>
        public static void GiveLimitTask(Character c, uint id)
        {
            c.limitTask = id;
            c.limitTaskEnd = Now() + LimitTaskSeconds;
            c.limitTask1 = c.limitTask2 = 0;
            c.limitTaskTold = false;
        }

        /// <summary>Puts the character's ship to sea until the time given (the character must be in a guild).</summary>
        public Voyage SetSail(Character c, int server, uint barrier, uint end)
        {
            lock (sync)
            {
                Voyage v = new Voyage { owner = c, guild = FindGuild(c.guild), server = Server(server), barrier = barrier, start = Now(), end = end };
                voyages.Add(v);
                return v;
            }
        }

        /// <summary>The character's ship, the last it sent out (null: none).</summary>
        public Voyage VoyageOf(Character c)
        {
            lock (sync)
            {
                return voyages.LastOrDefault(v => v.owner == c);
            }
        }

        /// <summary>How many more ships the character may send out today.</summary>
        public uint SailsLeft(Character c)
        {
            uint today = Now() / 86400;
            lock (sync)
            {
                return SailsADay - (uint)System.Math.Min(SailsADay, voyages.Count(v => v.owner == c && v.start / 86400 == today));
            }
        }

        /// <summary>The ships at sea of the guild (own) or of the other guilds (not own).</summary>
        public List<Voyage> AtSea(ulong guild, bool own)
        {
            uint now = Now();
            lock (sync)
            {
                return voyages.Where(v => v.end > now && v.guild != null && (v.guild.id == guild) == own).ToList();
            }
        }

        /// <summary>The guilds with sailing points (the barriers of their arrived ships), most first.</summary>
        public List<KeyValuePair<Guild, uint>> SailingRanking()
        {
            uint now = Now();
            lock (sync)
            {
                return voyages.Where(v => v.end <= now && v.guild != null).GroupBy(v => v.guild)
                    .Select(g => new KeyValuePair<Guild, uint>(g.Key, (uint)g.Sum(v => v.barrier)))
                    .OrderByDescending(p => p.Value).ThenBy(p => p.Key.id).ToList();
            }
        }
    }
}
