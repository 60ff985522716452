// Stand-in for the game server (see README): the character's state for welfare (the welfare windows, the carnival,
// achievements, function rewards and notices) and the rows of the client's tables the answers need.
using System.Collections.Generic;
using System.Linq;

namespace GameServerStandIn
{
    public partial class World
    {
        /// <summary>The seven-day targets' day rewards (the client's targetreward rows): day -> item, count, item, count...</summary>
        public static readonly Dictionary<uint, uint[]> SevenDayRewards = new Dictionary<uint, uint[]>
        {
            { 1, new uint[] { 3901, 2, 7, 5 } }, { 2, new uint[] { 3902, 1 } }, { 3, new uint[] { 3911, 5 } }, { 4, new uint[] { 3912, 2 } },
            { 5, new uint[] { 3901, 3 } }, { 6, new uint[] { 3902, 2 } }, { 7, new uint[] { 3901, 5, 3902, 3 } },
        };
        /// <summary>Goals done on a day that make its reward claimable (TargetMainInfo.IsCanGet).</summary>
        public const uint SevenDayGoalsForReward = 3;
        /// <summary>The seven-day goals (the client's targetconfig rows): id -> day, what it counts, how many, and its reward:
        /// item, count. They count the character's level, its arena wins and the achievement rewards it took.</summary>
        public static readonly Dictionary<uint, uint[]> SevenGoals = new Dictionary<uint, uint[]>
        {
            { 101, new uint[] { 1, SevenGoalLevel, 5, GoldItem, 50 } }, { 102, new uint[] { 1, SevenGoalArenaWins, 3, GoldItem, 60 } },
            { 103, new uint[] { 1, SevenGoalAchievements, 1, GoldItem, 40 } }, { 201, new uint[] { 2, SevenGoalLevel, 10, GoldItem, 70 } },
            { 202, new uint[] { 2, SevenGoalArenaWins, 4, GoldItem, 70 } }, { 203, new uint[] { 2, SevenGoalAchievements, 2, GoldItem, 50 } },
            { 301, new uint[] { 3, SevenGoalLevel, 15, GoldItem, 90 } }, { 302, new uint[] { 3, SevenGoalArenaWins, 4, GoldItem, 90 } },
            { 303, new uint[] { 3, SevenGoalAchievements, 2, GoldItem, 70 } },
            { 401, new uint[] { 4, SevenGoalLevel, 20, GoldItem, 100 } }, { 402, new uint[] { 4, SevenGoalArenaWins, 5, GoldItem, 100 } },
            { 403, new uint[] { 4, SevenGoalAchievements, 3, GoldItem, 80 } },
            { 501, new uint[] { 5, SevenGoalLevel, 25, GoldItem, 110 } }, { 502, new uint[] { 5, SevenGoalArenaWins, 6, GoldItem, 110 } },
            { 503, new uint[] { 5, SevenGoalAchievements, 3, GoldItem, 90 } },
            { 601, new uint[] { 6, SevenGoalLevel, 30, GoldItem, 120 } }, { 602, new uint[] { 6, SevenGoalArenaWins, 7, GoldItem, 120 } },
            { 603, new uint[] { 6, SevenGoalAchievements, 3, GoldItem, 100 } },
            { 701, new uint[] { 7, SevenGoalLevel, 35, GoldItem, 130 } }, { 702, new uint[] { 7, SevenGoalArenaWins, 8, GoldItem, 130 } },
            { 703, new uint[] { 7, SevenGoalAchievements, 3, GoldItem, 110 } },
        };
        public const uint SevenGoalLevel = 1, SevenGoalArenaWins = 2, SevenGoalAchievements = 3;

        /// <summary>What a seven-day goal counts of the character now, at most the number it needs.</summary>
        public static uint SevenGoalProgress(Character c, uint[] goal)
        {
            uint now = goal[1] == SevenGoalLevel ? c.level : goal[1] == SevenGoalArenaWins ? c.arenaWins : (uint)c.achievesTaken.Count;
            return System.Math.Min(now, goal[2]);
        }

        /// <summary>The goals of a day the character has done.</summary>
        public static uint SevenGoalsDone(Character c, uint day)
        {
            return (uint)SevenGoals.Values.Count(g => g[0] == day && SevenGoalProgress(c, g) >= g[2]);
        }

        /// <summary>The achievements (the client's achievement rows) in their order: id -> category (achieve.sort), the
        /// progress it needs, then item, count... A category's achievements are taken one after the other.</summary>
        public static readonly Dictionary<uint, uint[]> Achievements = new Dictionary<uint, uint[]>
        {
            { 201, new uint[] { 2, 5, 3901, 1 } }, { 202, new uint[] { 2, 10, 3902, 1 } }, { 601, new uint[] { 6, 2, 7, 2 } },
        };
        /// <summary>Achievement categories: the character's level (2) and its number of heroes (6).</summary>
        public const uint LevelAchievements = 2, HeroAchievements = 6;

        /// <summary>The function rewards (the client's functionTrailerReward rows): (sort, step) -> tasks needed, then
        /// item, count, item, count...</summary>
        public static readonly Dictionary<(uint, uint), uint[]> FunctionRewards = new Dictionary<(uint, uint), uint[]>
        {
            { (1, 1), new uint[] { 2, 3901, 2 } }, { (1, 2), new uint[] { 4, 3902, 1, 7, 3 } },
        };
        /// <summary>The function notices (NewfunctiontrailerConfig rows) in their order: id -> item, count...</summary>
        public static readonly Dictionary<uint, uint[]> FunctionNotices = new Dictionary<uint, uint[]> { { 1, new uint[] { 3911, 5 } }, { 2, new uint[] { 3912, 2 } } };

        /// <summary>Quick fights a day, the hours of offline income one gives, the income an hour of the start
        /// dungeon (dungenConfig 1: exp, gold), and the diamonds of the first, second... fight of the day
        /// (equipMake_price playType 1).</summary>
        public const uint QuickFightsADay = 3, QuickFightHours = 2, OfflineExpAnHour = 120, OfflineGoldAnHour = 1500;
        public static readonly uint[] QuickFightPrices = { 10, 20, 40 };

        /// <summary>The daily check-in's reward of a day of the month (the client's signs rows): 2 gem dust on odd days,
        /// 1 gem shard on even days, every seventh day twice as much from VIP 1.</summary>
        public static uint[] SignReward(uint day, uint vipLev)
        {
            uint times = day % 7 == 0 && vipLev >= 1 ? 2u : 1u;
            return day % 2 == 1 ? new uint[] { 3911, 2 * times } : new uint[] { 3912, times };
        }
        public const uint SignDaysAMonth = 30;

        /// <summary>The online reward's wheel (the client's OutLineReward rows): each slot's chance, item and count; a draw
        /// a step, the next step waiting its number of quarter hours; once all are drawn, an extra reward.</summary>
        public static readonly uint[][] OnlineRewards =
        {
            new uint[] { 20, 3911, 2 }, new uint[] { 15, 3912, 1 }, new uint[] { 15, 3901, 1 }, new uint[] { 10, 3902, 1 },
            new uint[] { 20, 7, 3 }, new uint[] { 10, 3911, 3 }, new uint[] { 5, 3912, 2 }, new uint[] { 5, 3902, 2 },
        };
        public static readonly uint[] OnlineExtraReward = { 3902, 5 };
        public const uint OnlineStepWait = 900;

        /// <summary>The gift codes (GoblinTreasureMng.C2S_AskCDKReward sends them upper-cased): code -> item, count...; each
        /// character may use a code once.</summary>
        public static readonly Dictionary<string, uint[]> GiftCodes = new Dictionary<string, uint[]> { { "WELCOME", new uint[] { 3902, 2, 7, 5 } } };

        /// <summary>The new server's carnival (OpenServiceMng) runs from the server's start: its rankings for the first
        /// days, the whole of it a few days more. The level, hero and strength rankings' rows (Carnival_Level,
        /// Carnival_Hero and Carnival_Gs 2-4); the level, the hero's stars and the strength whose rewards (their row 1,
        /// drops 9101, 9131 and 9111) each character may take once.</summary>
        public readonly uint Opened = Now();
        public const uint CarnivalRankDays = 5, CarnivalDays = 7, CarnivalRanks = 3, CarnivalLevel = 55, CarnivalFighting = 30000,
            CarnivalHeroStars = 4;
        public static readonly uint[] CarnivalLevelReward = { 3901, 3 }, CarnivalFightingReward = { 3911, 5 }, CarnivalHeroReward = { 5016, 2 };
        /// <summary>The heroes' names (the client's Entourage petname), which the hero ranking shows.</summary>
        public static readonly Dictionary<uint, string> HeroNames = new Dictionary<uint, string>
        {
            { 101, "Aldric" }, { 102, "Brenna" }, { 103, "Corwin" }, { 104, "Dagny" },
        };

        /// <summary>The characters by a measure, the highest first (then the first made).</summary>
        public List<Character> RankedBy(System.Func<Character, ulong> measure)
        {
            lock (sync)
            {
                return characters.Values.OrderByDescending(measure).ThenBy(c => c.id).ToList();
            }
        }

        public partial class Character
        {
            /// <summary>The achievements whose reward was taken (NewAchieveMng).</summary>
            public readonly List<uint> achievesTaken = new List<uint>();

            /// <summary>Function rewards (StoryRewardMng): sort -> the step reached (from 1) and the tasks done towards it.</summary>
            public readonly Dictionary<uint, uint> functionSteps = new Dictionary<uint, uint>();
            public readonly Dictionary<uint, uint> functionTasks = new Dictionary<uint, uint>();

            /// <summary>Daily check-in (DailyActivityMng): the days signed this month and the day (days since 1970) last signed.</summary>
            public uint signDays;
            public uint signedOn;

            /// <summary>Online reward (EioMng): the wheel's slots drawn, when the next draw may be, the extra reward taken.</summary>
            public readonly List<uint> onlineDrawn = new List<uint>();
            public uint onlineNext;
            public bool onlineExtraTaken;

            /// <summary>The gift codes used.</summary>
            public readonly List<string> giftCodesUsed = new List<string>();

            /// <summary>The carnival's rewards taken (OpenServiceType).</summary>
            public readonly List<uint> carnivalTaken = new List<uint>();

            /// <summary>Quick fights made today (QuickFightMng).</summary>
            public uint quickFights;
            public uint quickFightsDay;

            /// <summary>How many places of the bag are free.</summary>
            public uint FreePlaces()
            {
                return BagPlaces - (uint)items.Count(i => i.pos >= 1 && i.pos <= BagPlaces);
            }
        }
    }
}
