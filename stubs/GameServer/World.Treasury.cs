// Stand-in for the game server (see README): the weekly activities (GoblinTreasureMng) the server runs, their
// offers and what each character has bought of them.
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class World
    {
        /// <summary>An event of the operators running from the server's start for a week.</summary>
        static TimedEvent AWeek(string desc)
        {
            return new TimedEvent { start = Now(), end = Now() + 7 * 86400, desc = desc };
        }

        /// <summary>A tab of the weekly activities window: the activity's id (the client's OpenChildType), name and icon.</summary>
        public class WeekActivity
        {
            public uint id;
            public string name;
            public string icon;
            public TimedEvent time;
        }

        /// <summary>A gift of the mystery package: its price in diamonds (before and now), the checkpoint it shows and its items.</summary>
        public class MysteryGift
        {
            public uint id;
            public string name;
            public uint originalPrice;
            public uint price;
            public uint checkpoint;
            public uint[] items;
            public uint[] counts;
        }

        /// <summary>The weekly activities (the tabs of WeekActivitiesWnd), each with its time.</summary>
        public List<WeekActivity> WeekActivities
        {
            get
            {
                return new List<WeekActivity>
                {
                    new WeekActivity { id = 26, name = "Mystery Package", icon = "week_mystery", time = MysteryEvent },
                    new WeekActivity { id = 27, name = "Time Discounts", icon = "week_discount", time = DiscountsEvent },
                    new WeekActivity { id = 28, name = "Imperial Diamonds", icon = "week_diamond", time = DiamondEvent },
                    new WeekActivity { id = 29, name = "Imperial Bag", icon = "week_bag", time = BagEvent },
                    new WeekActivity { id = 30, name = "Slyder Adventures", icon = "week_slyder", time = SlyderEvent },
                };
            }
        }

        /// <summary>The mystery package: from the server's start for a week.</summary>
        public readonly TimedEvent MysteryEvent = AWeek("Offers for this week only");

        public static readonly List<MysteryGift> MysteryGifts = new List<MysteryGift>
        {
            new MysteryGift { id = 1, name = "Hero Pack", originalPrice = 100, price = 30, items = new uint[] { 5016 }, counts = new uint[] { 2 } },
            new MysteryGift { id = 2, name = "Gem Pack", originalPrice = 300, price = 90, items = new uint[] { 3902, 3911 }, counts = new uint[] { 1, 5 } },
        };

        /// <summary>A box of the time discounts: type 1 bought (maxTimes times) for recharge points (the bag's item
        /// RechargePoint, which only a paid recharge gives), type 0 taken for free once, when the package's other
        /// boxes are sold out.</summary>
        public class DiscountBox
        {
            public uint id;
            public uint type;
            public uint maxTimes;
            public string content;
            public string discount;
            public uint item;
            public uint count;
            public uint points;
        }

        public const uint RechargePoint = 15;

        /// <summary>The time discounts: from the server's start for a week. The last package's box is the window's
        /// free reward.</summary>
        public readonly TimedEvent DiscountsEvent = AWeek("Discounts for recharge points");

        public static readonly List<KeyValuePair<string, DiscountBox[]>> DiscountPackages = new List<KeyValuePair<string, DiscountBox[]>>
        {
            new KeyValuePair<string, DiscountBox[]>("Gem Discounts", new[]
            {
                new DiscountBox { id = 101, type = 1, maxTimes = 3, content = "Two gem keys", discount = "5", item = 3902, count = 2, points = 30 },
                new DiscountBox { id = 102, type = 0, maxTimes = 1, content = "A star stone for buying them all", item = 3901, count = 1 },
            }),
            new KeyValuePair<string, DiscountBox[]>("Free Gift", new[]
            {
                new DiscountBox { id = 201, type = 0, maxTimes = 1, content = "Free this week", item = 5016, count = 2 },
            }),
        };

        /// <summary>The slyder adventures: a turntable of SlyderCells (item, count) from the server's start for a week. A turn
        /// (one cell not drawn since the last refresh) costs a ticket (SlyderTicket, points: 1 a ticket) or SlyderTurnCost
        /// diamonds (points: cost / SlyderPointRate); all cells left cost SlyderAllPercent of their price. A refresh puts
        /// the cells back for SlyderRefreshCost diamonds; SlyderTiers (points, item, count) are rewards for the points.</summary>
        public readonly TimedEvent SlyderEvent = AWeek("Turn the wheel, earn points");
        public static readonly uint[][] SlyderCells =
        {
            new uint[] { 3911, 5 }, new uint[] { 5016, 1 }, new uint[] { 3902, 1 }, new uint[] { 7000, 2 },
            new uint[] { 3901, 1 }, new uint[] { 5015, 3 }, new uint[] { 5960, 2 }, new uint[] { 5017, 1 },
        };
        public const uint SlyderTicket = 5973;
        public const uint SlyderTurnCost = 50;
        public const uint SlyderPointRate = 10;
        public const uint SlyderAllPercent = 80;
        public const uint SlyderRefreshCost = 20;
        public static readonly uint[][] SlyderTiers = { new uint[] { 10, 3902, 1 }, new uint[] { 30, 5017, 1 } };

        /// <summary>A package of the imperial diamonds: bought for diamonds, then its items (times multi) taken.</summary>
        public class DiamondPackage
        {
            public uint id;
            public string title;
            public uint cost;
            public uint multi;
            public uint[] items;
            public uint[] counts;
        }

        /// <summary>The imperial diamonds: from the server's start for a week.</summary>
        public readonly TimedEvent DiamondEvent = AWeek("Buy a package, then take it twice over");

        public const uint DiamondItem = 2;
        public static readonly List<DiamondPackage> DiamondPackages = new List<DiamondPackage>
        {
            new DiamondPackage { id = 1, title = "Tonic Package", cost = 40, multi = 2, items = new uint[] { 5016 }, counts = new uint[] { 3 } },
            new DiamondPackage { id = 2, title = "Gem Package", cost = 80, multi = 2, items = new uint[] { 3902 }, counts = new uint[] { 2 } },
        };

        /// <summary>The imperial bag: a bag for a recharge of the tier BagTier (its amount, BagRecharge, recharged since
        /// the character was made): BagTop and BagItems (item, count), times BagMulti.</summary>
        public readonly TimedEvent BagEvent = AWeek("Recharge once, take the bag");
        public const uint BagTier = 2;
        public const uint BagRecharge = 30;
        public const uint BagMulti = 2;
        public static readonly uint[][] BagTop = { new uint[] { 5954, 1 } };
        public static readonly uint[][] BagItems = { new uint[] { 5017, 2 }, new uint[] { 3902, 3 } };

        /// <summary>The goblin treasury (GoblinTreasuryWnd): from the server's start for a week. A draw costs diamonds
        /// and gives goblin coins (GoblinCoin, the GoblinStore resource) and one item of the pool.</summary>
        public readonly TimedEvent GoblinEvent = AWeek("Draw treasures, earn goblin coins");
        public const uint GoblinOneCost = 50;
        public const uint GoblinTenCost = 450;
        public const uint GoblinCoin = 16;
        public const uint GoblinCoinsADraw = 10;
        public static readonly uint[] GoblinPool = { 3901, 3902, 3911, 5016, 7000 };
        /// <summary>The goblin store: id, the coins it costs, the item it gives.</summary>
        public static readonly List<treasure_exchange_des> GoblinStore = new List<treasure_exchange_des>
        {
            new treasure_exchange_des { id = 1, need_item = GoblinCoin, need_num = 20, gain_item = 5017, gain_num = 1 },
            new treasure_exchange_des { id = 2, need_item = GoblinCoin, need_num = 50, gain_item = 5954, gain_num = 1 },
        };
        /// <summary>The rewards of the ranks of draws (their items are given when the event ends, which it does not here).</summary>
        public static readonly List<treasure_rank_reward_des> GoblinRankRewards = new List<treasure_rank_reward_des>
        {
            new treasure_rank_reward_des { desc = "Rank 1", items = new List<item_list> { new item_list { item_id = 5954, item_num = 1 } } },
            new treasure_rank_reward_des { desc = "Rank 2-10", items = new List<item_list> { new item_list { item_id = 5017, item_num = 2 } } },
        };
        /// <summary>What the draws of every player have won, newest last.</summary>
        public readonly List<treasure_record_des> GoblinRecords = new List<treasure_record_des>();

        /// <summary>The players who have drawn, most draws first.</summary>
        public List<Character> GoblinRanking()
        {
            lock (sync)
                return characters.Values.Where(c => c.goblinDraws > 0).OrderByDescending(c => c.goblinDraws).ThenBy(c => c.id).ToList();
        }

        /// <summary>A chest of the draws (the client's draw rows): the item a single draw costs (Gold: gold) and how many,
        /// the diamonds (gold for the gold chest) of ten draws, the items it gives, its extra rewards (single, ten) and
        /// the hours between free single draws (0: none).</summary>
        public class Chest
        {
            public uint id;
            public uint openItem;
            public uint openPrice;
            public uint tenPrice;
            public uint[] pool;
            public uint[] extra;
            public uint freeHours;
        }

        public static readonly List<Chest> Chests = new List<Chest>
        {
            new Chest { id = 1, openItem = 5972, openPrice = 1, tenPrice = 300, pool = new uint[] { 5941, 5960, 5961 }, extra = new uint[] { 5941, 5941 } },
            new Chest { id = 2, openItem = 5971, openPrice = 1, tenPrice = 280, pool = new uint[] { 8101, 8102, 8103, 5016 }, extra = new uint[] { 5016, 5017 }, freeHours = 24 },
            new Chest { id = 3, openItem = GoldItem, openPrice = 100, tenPrice = 900, pool = new uint[] { 3911, 7000 }, extra = new uint[] { 7000, 7000 } },
        };

        /// <summary>The wheel of fortune's time (RandomChestMng's player circle), which the lucky circle shares: from the
        /// server's start for a week.</summary>
        public readonly TimedEvent WheelEvent = AWeek("");

        /// <summary>The wheel's cells: id, wheel (1 big, 2 small), item (0 on the big wheel: the small wheel turns too;
        /// below 0: a share of the jackpot) and how many (the share for the jackpot). A turn costs a ticket
        /// (WheelTicket) or WheelCost diamonds (ten: WheelTenCost), of which WheelPoolPercent goes to the jackpot.</summary>
        public static readonly List<turning_wheel_config_list> WheelCells = new List<turning_wheel_config_list>
        {
            new turning_wheel_config_list { config_id = 1, wheelType = 1, item = 0, num = 0 },
            new turning_wheel_config_list { config_id = 2, wheelType = 1, item = 3911, num = 3 },
            new turning_wheel_config_list { config_id = 3, wheelType = 1, item = 5015, num = 2 },
            new turning_wheel_config_list { config_id = 4, wheelType = 1, item = 7000, num = 1 },
            new turning_wheel_config_list { config_id = 5, wheelType = 1, item = 3902, num = 1 },
            new turning_wheel_config_list { config_id = 6, wheelType = 1, item = 5960, num = 2 },
            new turning_wheel_config_list { config_id = 7, wheelType = 1, item = 5016, num = 1 },
            new turning_wheel_config_list { config_id = 8, wheelType = 1, item = 3901, num = 1 },
            new turning_wheel_config_list { config_id = 9, wheelType = 2, item = -1, num = 0.05f },
            new turning_wheel_config_list { config_id = 10, wheelType = 2, item = 5017, num = 1 },
            new turning_wheel_config_list { config_id = 11, wheelType = 2, item = -1, num = 0.2f },
            new turning_wheel_config_list { config_id = 12, wheelType = 2, item = 5954, num = 1 },
        };
        public const uint WheelTicket = 5973;
        public const uint WheelCost = 50;
        public const uint WheelTenCost = 450;
        public const uint WheelPoolPercent = 10;

        /// <summary>The wheel's jackpot (diamonds) and what every player has won from it and its cells, newest last.</summary>
        public uint WheelPool = 1000;
        public readonly List<gamble_record> WheelRecords = new List<gamble_record>();

        /// <summary>The lucky circle: a turn costs TowerCost diamonds (bound ones first), needs VIP TowerVip and gives
        /// TowerLow to TowerHigh bound diamonds; TowerTurns turns a player.</summary>
        public const uint TowerCost = 50;
        public const uint TowerVip = 0;
        public const uint TowerLow = 20;
        public const uint TowerHigh = 150;
        public const uint TowerTurns = 6;

        public partial class Character
        {
            /// <summary>The draws: when each chest's free draw is next (chest -> time), whether the half-price ten
            /// draw (the first) has been used.</summary>
            public readonly Dictionary<uint, uint> chestFreeAt = new Dictionary<uint, uint>();
            public bool tenDrawHalfUsed;

            /// <summary>The wheel's lucky bag: what its turns won, not yet taken (item -> how many; 2: diamonds).</summary>
            public readonly Dictionary<uint, uint> wheelBag = new Dictionary<uint, uint>();

            /// <summary>The lucky circle: the turns taken, the bound diamonds held and won.</summary>
            public uint towerTurns;
            public uint bindDiamonds;
            public uint towerWon;

            /// <summary>The mystery gifts bought (one of each).</summary>
            public readonly HashSet<uint> mysteryBought = new HashSet<uint>();

            /// <summary>The time discounts' boxes bought or taken (box -> times).</summary>
            public readonly Dictionary<uint, uint> discountBoxes = new Dictionary<uint, uint>();

            /// <summary>The slyder adventures: the cells drawn since the last refresh, the points, the point rewards taken.</summary>
            public readonly HashSet<uint> slyderDrawn = new HashSet<uint>();
            public uint slyderPoints;
            public readonly HashSet<uint> slyderTiersTaken = new HashSet<uint>();

            /// <summary>The imperial bag taken.</summary>
            public bool bagTaken;

            /// <summary>The imperial diamonds' packages: 0 bought (to take), 2 taken; not here: 1 (to buy).</summary>
            public readonly Dictionary<uint, uint> diamondPackages = new Dictionary<uint, uint>();

            /// <summary>The goblin treasury: the draws made and the goblin coins held.</summary>
            public uint goblinDraws;
            public uint goblinCoins;
        }
    }
}
