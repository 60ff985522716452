// Stand-in for the game server (see README): the state of the arena (ArenaMng) beyond what the requests on entering
// read (World.Data.cs), and of the cross-server arena (StrideArenaMng). The rules follow the client's rows: paraConfig
// 1040 (challenges a day), 1042/1043/1079 (the price of one more challenge: base, step, cap), 1239 (the price of a new
// arena task), 1162 (cross-server challenges a day); inspiretype type 104 (the inspire levels and their price in gold);
// arenaTask (the tasks and how many challenges or wins they want); ArenaShop (the store: price, daily limit, the rank
// an item needs); danlevel (the honour each cross-server rank starts at); everyday (the cross-server daily tasks);
// equipMake_price play 7 (the price of one more cross-server challenge).
using System;
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class World
    {
        /// <summary>The price in diamonds of one more arena challenge after that many bought (paraConfig 1042, 1043, 1079).</summary>
        public static uint ArenaBuyPrice(uint bought)
        {
            return Math.Min(10 + bought * 10, 50);
        }

        /// <summary>The arena's cooldown after a challenge (seconds); diamonds, bound first, to clear it (ArenaSubWnd.ResetTime),
        /// and to draw a new arena task (paraConfig 1239).</summary>
        public const uint ArenaCooldownSeconds = 600;
        public const uint ArenaResetPrice = 30;
        public const uint ArenaTaskPrice = 20;

        /// <summary>The gold that raises the arena inspire from a level (inspiretype type 104), and the highest level.</summary>
        public static readonly uint[] ArenaInspirePrices = { 1000, 2000, 3000 };

        /// <summary>An arena task (arenaTask): 1 counts challenges, 2 counts wins; how many it wants and the item it gives.</summary>
        public class ArenaTaskRow
        {
            public uint type;
            public uint amount;
            public uint item;
            public uint count;
        }

        public static readonly Dictionary<uint, ArenaTaskRow> ArenaTasks = new Dictionary<uint, ArenaTaskRow>
        {
            { 1, new ArenaTaskRow { type = 1, amount = 2, item = 7000, count = 1 } },
            { 2, new ArenaTaskRow { type = 2, amount = 3, item = 6100, count = 5 } },
        };

        /// <summary>An arena store item (ArenaShop): what it gives, its price in gold, a day's limit, the rank it needs (0: none).</summary>
        public class ArenaGoods
        {
            public uint item;
            public uint count;
            public uint price;
            public uint dayLimit;
            public uint rank;
        }

        public static readonly Dictionary<uint, ArenaGoods> ArenaStore = new Dictionary<uint, ArenaGoods>
        {
            { 1, new ArenaGoods { item = 6100, count = 1, price = 100, dayLimit = 5, rank = 0 } },
            { 2, new ArenaGoods { item = 7000, count = 1, price = 500, dayLimit = 2, rank = 10 } },
        };

        /// <summary>The arena's final (1, limitReward) and daily (2, everydayReward) rewards by place: item and count, for the first place and the others.</summary>
        public static uint[] ArenaReward(int kind, int rank)
        {
            if (kind == 2)
                return rank == 1 ? new uint[] { 7000, 3 } : new uint[] { 7000, 1 };
            return rank == 1 ? new uint[] { 6100, 10 } : new uint[] { 6100, 2 };
        }

        /// <summary>Cross-server challenges a day (paraConfig 1162), and the honour a win gives and a loss takes.</summary>
        public const uint StrideChallengesADay = 5;
        public const uint StrideWinHonour = 30;
        public const uint StrideLossHonour = 10;
        /// <summary>The gold paying respects to one of last season's first places gives.</summary>
        public const uint StrideWorshipGold = 1000;
        /// <summary>How long a cross-server match is looked for (StrideArenaWnd counts 300 seconds).</summary>
        public const uint StrideMatchSeconds = 300;

        /// <summary>The honour each cross-server rank starts at (danlevel level), rank 1 first.</summary>
        public static readonly uint[] StrideRankHonour = { 0, 100, 300 };

        /// <summary>The cross-server daily tasks of a rank (everyday): task -> the challenges it wants and the gold it gives.</summary>
        public static Dictionary<uint, uint[]> StrideDailyTasks(uint rank)
        {
            uint first = (rank - 1) * 2 + 1;
            return new Dictionary<uint, uint[]> { { first, new uint[] { 1, 500 } }, { first + 1, new uint[] { 3, 1500 } } };
        }

        /// <summary>The price in diamonds of one more cross-server challenge after that many bought (equipMake_price play 7).</summary>
        public static uint StrideBuyPrice(uint bought)
        {
            return 10 * (bought + 1);
        }

        /// <summary>The cross-server rank of an honour (1 = the lowest).</summary>
        public static uint StrideRank(uint honour)
        {
            uint rank = 1;
            for (int i = 0; i < StrideRankHonour.Length; i++)
            {
                if (honour >= StrideRankHonour[i])
                    rank = (uint)i + 1;
            }
            return rank;
        }

        public partial class Character
        {
            // arena (ArenaMng): the battles fought, newest first, and the wins
            public readonly List<arena_record> arenaRecords = new List<arena_record>();
            public uint arenaWins;
            /// <summary>When the cooldown after the last challenge ends (0: none).</summary>
            public uint arenaCooldown;
            /// <summary>The heroes (their types) that defend the arena place (SetArenaTeamWnd).</summary>
            public readonly List<uint> arenaGuard = new List<uint>();

            // cross-server arena (StrideArenaMng)
            public uint strideHonour;
            public uint strideChallenges;
            public uint strideBuys;
            public uint strideWins;
            /// <summary>When the match being looked for started (0: none).</summary>
            public uint strideMatchStart;
            public bool strideWorshipped;
            /// <summary>The respects others paid this character.</summary>
            public uint strideRespects;
            /// <summary>Daily task -> claimed today.</summary>
            public readonly List<uint> strideTasksClaimed = new List<uint>();
            /// <summary>Today's fights (the daily counts above start again with the day: CheckDay).</summary>
            public readonly List<global_arena_daily_log> strideLog = new List<global_arena_daily_log>();
        }

        /// <summary>
        /// An arena fight: a win when the challenger's level is at least the other's; the winner takes the place of the
        /// one it beats when that place is above its own. Whether it won.
        /// </summary>
        public bool ArenaFight(Character challenger, Character target)
        {
            lock (sync)
            {
                bool win = challenger.level >= target.level;
                int from = arena.IndexOf(challenger.id);
                int to = arena.IndexOf(target.id);
                if (win && to >= 0 && from > to)
                {
                    arena[to] = challenger.id;
                    arena[from] = target.id;
                }
                return win;
            }
        }

        /// <summary>The characters of this server by cross-server honour, highest first.</summary>
        public List<Character> StrideRanking()
        {
            lock (sync)
                return characters.Values.Where(c => c.strideHonour > 0 || c.strideChallenges > 0).OrderByDescending(c => c.strideHonour).ToList();
        }

        /// <summary>Another character looking for a cross-server match (for less than the time a match is looked for), if any.</summary>
        public Character StrideOpponent(Character c)
        {
            lock (sync)
                return characters.Values.FirstOrDefault(o => o != c && o.strideMatchStart != 0 && o.strideMatchStart + StrideMatchSeconds > Now());
        }
    }
}
