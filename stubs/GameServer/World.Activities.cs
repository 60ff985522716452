// Stand-in for the game server (see README): the operating activities of the activity window (RunActiveWnd)
// that the server runs, their tiers, and what each character has done and taken of them.
using System.Collections.Generic;
using System.Linq;

namespace GameServerStandIn
{
    public partial class World
    {
        /// <summary>A tier of an activity: what it needs (diamonds, days, points, a level), its text and its items.</summary>
        public class ActivityTier
        {
            public uint id;
            public uint need;
            public string desc = "";
            public uint[] items;
            public uint[] counts;
        }

        /// <summary>An operating activity: its time, text and tiers (or offers).</summary>
        public class RunActivity : TimedEvent
        {
            public List<ActivityTier> tiers = new List<ActivityTier>();
        }

        /// <summary>An offer of the kill rush: its price in diamonds (before and now) or in points (the kill rush's points, one
        /// for each diamond spent in it), how many one may buy, its items.</summary>
        public class SaleOffer
        {
            public uint id;
            public uint originalPrice;
            public uint price;
            public uint points;
            public uint limit;
            public uint[] items;
            public uint[] counts;
        }

        static RunActivity ThisWeek(string desc, params ActivityTier[] tiers)
        {
            return new RunActivity { start = Now(), end = Now() + 7 * 86400, desc = desc, tiers = tiers.ToList() };
        }

        /// <summary>The pass activity's goals (the client's passActivity rows): tier id = row, need = the dungeon to clear.</summary>
        public static readonly List<ActivityTier> PassGoals = new List<ActivityTier>
        {
            new ActivityTier { id = 1, need = 1, items = new uint[] { 3901 }, counts = new uint[] { 2 } },
            new ActivityTier { id = 2, need = 3, items = new uint[] { 3902 }, counts = new uint[] { 1 } },
        };
        /// <summary>The pass activity: from the server's start for a week.</summary>
        public readonly RunActivity PassActivity = ThisWeek("Clear the stages");

        /// <summary>Cumulative top-up (need: diamonds recharged) and cumulative spending (need: diamonds spent).</summary>
        public readonly RunActivity TotalRecharge = ThisWeek("Top up during the week",
            new ActivityTier { id = 1, need = 100, items = new uint[] { 3901 }, counts = new uint[] { 2 } },
            new ActivityTier { id = 2, need = 500, items = new uint[] { 3902, 7 }, counts = new uint[] { 1, 5 } });
        public readonly RunActivity TotalSpending = ThisWeek("Spend diamonds during the week",
            new ActivityTier { id = 1, need = 50, items = new uint[] { 3911 }, counts = new uint[] { 1 } },
            new ActivityTier { id = 2, need = 200, items = new uint[] { 3902 }, counts = new uint[] { 1 } });
        /// <summary>Single top-up (need: the diamonds of one top-up), its reward given up to SingleRechargeTimes times.</summary>
        public readonly RunActivity SingleRecharge = ThisWeek("A gift for each top-up of 60 diamonds",
            new ActivityTier { id = 1, need = 60, items = new uint[] { 3901 }, counts = new uint[] { 2 } });
        public const uint SingleRechargeTimes = 3;
        /// <summary>Three-day top-up: a text only (the top-up itself is the recharge window's).</summary>
        public readonly RunActivity ThreeDayRecharge = ThisWeek("Top up on three days of the week for a gift");
        /// <summary>Daily top-up and daily spending: the same, counted again each day (tiers taken once a day).</summary>
        public readonly RunActivity DailyRecharge = ThisWeek("Top up today",
            new ActivityTier { id = 1, need = 60, items = new uint[] { 7 }, counts = new uint[] { 3 } });
        public readonly RunActivity DailySpending = ThisWeek("Spend diamonds today",
            new ActivityTier { id = 1, need = 30, items = new uint[] { 7 }, counts = new uint[] { 2 } },
            new ActivityTier { id = 2, need = 100, items = new uint[] { 3901 }, counts = new uint[] { 1 } });
        /// <summary>Weekly benefits: tasks of the week, tier id 1 the days logged in, 2 the diamonds spent (need: how many).</summary>
        public readonly RunActivity WeeklyBenefits = ThisWeek("Tasks of the week",
            new ActivityTier { id = 1, need = 2, desc = "Log in on 2 days", items = new uint[] { 3901 }, counts = new uint[] { 1 } },
            new ActivityTier { id = 2, need = 100, desc = "Spend 100 diamonds", items = new uint[] { 3902 }, counts = new uint[] { 1 } });
        /// <summary>Special drops: a text only (the drops themselves are the dungeons').</summary>
        public readonly RunActivity SpecialDrop = ThisWeek("Double drops in every dungeon");
        /// <summary>The kill rush: offers bought with diamonds (what is spent counts for the spending activities).</summary>
        public readonly RunActivity KillRush = ThisWeek("Limited offers");
        public static readonly List<SaleOffer> SaleOffers = new List<SaleOffer>
        {
            new SaleOffer { id = 1, originalPrice = 100, price = 40, limit = 2, items = new uint[] { 3901 }, counts = new uint[] { 5 } },
            new SaleOffer { id = 2, originalPrice = 300, price = 120, limit = 3, items = new uint[] { 3902, 7 }, counts = new uint[] { 2, 5 } },
            new SaleOffer { id = 3, points = 30, limit = 1, items = new uint[] { 3911 }, counts = new uint[] { 1 } },
        };
        /// <summary>Festival login: need = days logged in during the event.</summary>
        public readonly RunActivity FestivalLogin = ThisWeek("Log in during the festival",
            new ActivityTier { id = 1, need = 1, items = new uint[] { 3901 }, counts = new uint[] { 1 } },
            new ActivityTier { id = 2, need = 2, items = new uint[] { 3911 }, counts = new uint[] { 2 } },
            new ActivityTier { id = 3, need = 3, items = new uint[] { 3902 }, counts = new uint[] { 1 } });
        /// <summary>The collection exchange (StoryRewardMng): tier id = task, need = times it may be done, items = the items it
        /// takes (collect), counts their numbers; its reward is the item and count of the task's reward.</summary>
        public readonly RunActivity Collection = ThisWeek("Collect the pieces and trade them",
            new ActivityTier { id = 1, need = 3, items = new uint[] { 3901 }, counts = new uint[] { 2 } },
            new ActivityTier { id = 2, need = 1, items = new uint[] { 3911, 7 }, counts = new uint[] { 1, 5 } });
        public static readonly Dictionary<uint, uint[]> CollectionRewards = new Dictionary<uint, uint[]> { { 1, new uint[] { 3902, 1 } }, { 2, new uint[] { 5016, 1 } } };
        /// <summary>Home rebuild: points for the diamonds spent, the character's own (tier ids 1xx) and all players' (2xx),
        /// and a ranking of players from a number of points (HomeRankPoints) with the rank rewards.</summary>
        public readonly RunActivity HomeRebuild = ThisWeek("Rebuild the homes together",
            new ActivityTier { id = 101, need = 50, desc = "Spend 50 diamonds", items = new uint[] { 7 }, counts = new uint[] { 5 } },
            new ActivityTier { id = 201, need = 200, desc = "All players spend 200 diamonds", items = new uint[] { 3901 }, counts = new uint[] { 2 } });
        public const uint HomeAllGoals = 200, HomeRankPoints = 20;
        public static readonly uint[] HomeRankReward = { 3902, 2 };
        /// <summary>The magic diamond disc (lottery): a draw costs LotteryOne diamonds (ten: LotteryTen), gives a point each and
        /// the item of a slot drawn at random (tier id = slot); its pool is what all draws have cost. Point rewards: tier id,
        /// need = points.</summary>
        public readonly RunActivity Lottery = ThisWeek("Turn the disc: every turn gives a lucky point",
            new ActivityTier { id = 1, items = new uint[] { 3901 }, counts = new uint[] { 1 } },
            new ActivityTier { id = 2, items = new uint[] { 3911 }, counts = new uint[] { 2 } },
            new ActivityTier { id = 3, items = new uint[] { 7 }, counts = new uint[] { 5 } },
            new ActivityTier { id = 4, items = new uint[] { 3902 }, counts = new uint[] { 1 } });
        public readonly List<ActivityTier> LotteryPointRewards = new List<ActivityTier>
        {
            new ActivityTier { id = 1, need = 5, desc = "5 lucky points", items = new uint[] { 3902 }, counts = new uint[] { 1 } },
            new ActivityTier { id = 2, need = 20, desc = "20 lucky points", items = new uint[] { 5016 }, counts = new uint[] { 1 } },
        };
        public const uint LotteryOne = 20, LotteryTen = 180, LotteryMaxPool = 100000;
        /// <summary>What all draws have cost.</summary>
        public uint lotteryPool;

        /// <summary>A slot of the disc, drawn at random.</summary>
        public ActivityTier DrawLottery()
        {
            lock (sync)
                return Lottery.tiers[random.Next(Lottery.tiers.Count)];
        }

        /// <summary>The players who have drawn, most points first.</summary>
        public List<Character> LotteryRanking()
        {
            lock (sync)
                return characters.Values.Where(c => c.lotteryPoints > 0).OrderByDescending(c => c.lotteryPoints).ThenBy(c => c.id).ToList();
        }

        /// <summary>The integral shops: points from recharging (charge) or spending (consume); tier id = item, need = points.</summary>
        public readonly RunActivity ChargeShop = ThisWeek("One point for each diamond recharged",
            new ActivityTier { id = 3901, need = 10, items = new uint[] { 3901 }, counts = new uint[] { 1 } },
            new ActivityTier { id = 3902, need = 50, items = new uint[] { 3902 }, counts = new uint[] { 1 } });
        public readonly RunActivity ConsumeShop = ThisWeek("One point for each diamond spent",
            new ActivityTier { id = 3901, need = 10, items = new uint[] { 3901 }, counts = new uint[] { 1 } },
            new ActivityTier { id = 3911, need = 30, items = new uint[] { 3911 }, counts = new uint[] { 1 } });
        /// <summary>The ranks of recharging and spending of all the server's players, and what the first ranks win.</summary>
        public readonly RunActivity ChargeRank = ThisWeek("Top up the most", new ActivityTier { id = 1, desc = "Rank 1", items = new uint[] { 3902 }, counts = new uint[] { 3 } });
        public readonly RunActivity ConsumeRank = ThisWeek("Spend the most", new ActivityTier { id = 1, desc = "Rank 1", items = new uint[] { 3902 }, counts = new uint[] { 3 } });
        /// <summary>Limited achievements: a goal of the day (logged in today), of the character (its level) and of the
        /// server (players of that level); tier id = goal id, need = days / level / players.</summary>
        public readonly RunActivity LimitAchievements = ThisWeek("Reach the goals before the week ends",
            new ActivityTier { id = 101, need = 1, desc = "Log in today", items = new uint[] { 7 }, counts = new uint[] { 5 } },
            new ActivityTier { id = 201, need = 5, desc = "Reach level 5", items = new uint[] { 3901 }, counts = new uint[] { 2 } },
            new ActivityTier { id = 301, need = 2, desc = "Two players reach level 5", items = new uint[] { 3911 }, counts = new uint[] { 1 } });
        public const uint AchieveOwnGoals = 200, AchieveServerGoals = 300, AchieveServerLevel = 5;

        /// <summary>The players who have recharged (or spent), most first.</summary>
        public List<Character> RechargeRanking(bool spent)
        {
            lock (sync)
                return characters.Values.Where(c => (spent ? c.spent : c.recharged) > 0)
                    .OrderByDescending(c => spent ? c.spent : c.recharged).ThenBy(c => c.id).ToList();
        }

        /// <summary>The diamonds all players have spent.</summary>
        public uint AllSpent()
        {
            lock (sync)
                return (uint)characters.Values.Sum(c => c.spent);
        }

        /// <summary>The players by the limited achievements' goals they have taken, most first.</summary>
        public List<Character> AchieveRanking()
        {
            lock (sync)
                return characters.Values.Where(c => c.AchievesTaken() > 0).OrderByDescending(c => c.AchievesTaken()).ThenBy(c => c.id).ToList();
        }

        /// <summary>How many players have reached a level.</summary>
        public int PlayersOfLevel(uint level)
        {
            lock (sync)
                return characters.Values.Count(c => c.level >= level);
        }

        public partial class Character
        {
            /// <summary>Diamonds recharged (never, here: the pay stand-in answers unpaid) and spent in the activities.</summary>
            public uint recharged;
            public uint spent;
            /// <summary>The single top-up: tier -> top-ups of its amount (never, here), and rewards taken.</summary>
            public readonly Dictionary<uint, uint> singleRecharges = new Dictionary<uint, uint>();
            public readonly Dictionary<uint, uint> singlePicked = new Dictionary<uint, uint>();
            /// <summary>The lucky points of the magic diamond disc (one a draw).</summary>
            public uint lotteryPoints;
            /// <summary>The day of the diamonds spent today.</summary>
            public uint spentDay, spentToday;
            /// <summary>Integral points used in the shops (charge, consume).</summary>
            public uint chargePointsUsed;
            public uint consumePointsUsed;
            /// <summary>The tiers taken: an activity's key and the tier's id (the key of a daily tier holds the day).</summary>
            public readonly HashSet<string> tiersTaken = new HashSet<string>();
            /// <summary>The days (since 1970) on which the character entered the game (during the activities: all of them run
            /// from the server's start).</summary>
            public readonly HashSet<uint> loginDays = new HashSet<uint>();
            /// <summary>How many goals of the limited achievements the character has taken (their keys start "achieve").</summary>
            public int AchievesTaken()
            {
                return tiersTaken.Count(k => k.StartsWith("achieve"));
            }

            /// <summary>Spends diamonds (enough held) in the activities or the main mall, where spending counts.</summary>
            public void Spend(uint diamonds)
            {
                money -= diamonds;
                spent += diamonds;
                if (spentDay != Now() / 86400)
                {
                    spentDay = Now() / 86400;
                    spentToday = 0;
                }
                spentToday += diamonds;
            }

            public uint SpentToday()
            {
                return spentDay == Now() / 86400 ? spentToday : 0;
            }

            /// <summary>Collection tasks done: task -> times.</summary>
            public readonly Dictionary<uint, uint> collected = new Dictionary<uint, uint>();
            /// <summary>The kill rush's points: diamonds spent in it, and points used.</summary>
            public uint killRushSpent, killRushPointsUsed;
            /// <summary>Kill rush offers bought: offer -> count.</summary>
            public readonly Dictionary<uint, uint> saleBought = new Dictionary<uint, uint>();
        }
    }
}
