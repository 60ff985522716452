// Stand-in for the game server (see README): the goods of the stores (MallMng). Each good is a cell of the client's
// storeCells rows: its store, its cell, the row, the item and how many, what it costs (costType: the item paid, 1 gold,
// 2 diamonds, or an item of the bag). The recharge tiers, the first recharge's and the VIP levels' rewards, the cards,
// the growth fund, the continuous top-up's rewards and the top-up and spending gifts.
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class World
    {
        public class ShopGoods
        {
            public uint store;
            public uint cell;
            public uint row;
            public uint item;
            public uint count;
            public uint costType;
            public uint price;
        }

        /// <summary>Diamonds for gold (the client's buyGold rows): the n-th buy of the day costs BuyGoldCost[n-1]
        /// diamonds for BuyGoldCoin gold; a day allows BuyGoldTimes buys (VIPexp buyGoldTimes of VIP 0).</summary>
        public static readonly uint[] BuyGoldCost = { 10, 20, 30, 40, 50 };
        public const uint BuyGoldCoin = 1000;
        public const uint BuyGoldTimes = 5;

        /// <summary>The recharge tiers (the client's ChargeConfig rows): tier -> diamonds it would give once paid.</summary>
        public static readonly Dictionary<uint, uint> RechargeTiers = new Dictionary<uint, uint> { { 1, 60 }, { 2, 300 }, { 3, 680 }, { 11, 180 }, { 12, 300 }, { 13, 980 } };

        /// <summary>The first recharge's tiers (the client's chargeFirstConfig ids, a row of sort 1 and 2 each; a recharge
        /// reaches the next) and a tier's reward, the same for every tier and profession: item, count, ...</summary>
        public const uint FirstChargeTiers = 4;
        public static readonly uint[] FirstChargeRewards = { 5016, 2, 3901, 5 };

        /// <summary>The VIP levels' rewards and daily rewards (the client's VIPexp rows): level -> item, count, ...</summary>
        public static readonly Dictionary<uint, uint[]> VipRewards = new Dictionary<uint, uint[]> { { 1, new uint[] { 3902, 2 } } };
        public static readonly Dictionary<uint, uint[]> VipDailyRewards = new Dictionary<uint, uint[]> { { 1, new uint[] { 3911, 1 } } };

        /// <summary>The cards (the client's ChargeConfig rows of sort 1-3), by recharge tier: the sort pt_charge_card_f00d
        /// tells (0 monthly, 1 lifetime, 2 weekly), and the items the card gives each day.</summary>
        public static readonly Dictionary<uint, uint> CardSorts = new Dictionary<uint, uint> { { 11, 2 }, { 12, 0 }, { 13, 1 } };
        public static readonly Dictionary<uint, uint[]> CardRewards = new Dictionary<uint, uint[]>
        {
            { 11, new uint[] { 5016, 1 } }, { 12, new uint[] { 5016, 2, 3901, 1 } }, { 13, new uint[] { 5017, 1 } },
        };

        /// <summary>The growth fund (the client's grow_fund rows of step 1): its price in diamonds, reward id -> level,
        /// and reward id -> the diamonds it gives.</summary>
        public const uint GrowFundCost = 100;
        public static readonly SortedDictionary<uint, uint> GrowFundLevels = new SortedDictionary<uint, uint> { { 1, 1 }, { 2, 10 }, { 3, 20 } };
        public static readonly Dictionary<uint, uint> GrowFundDiamonds = new Dictionary<uint, uint> { { 1, 100 }, { 2, 150 }, { 3, 200 } };

        /// <summary>The token the dungeon store takes (an item of the bag), and the item that stands for the emblems the
        /// jackpot store takes (ActorBaseTag.Emblem).</summary>
        public const uint HuntToken = 3921;
        public const uint EmblemItem = 23;

        /// <summary>The goods on sale: the hero mall (store 1), the general store (store 3), the dungeon store (store 5), the
        /// jackpot store (store 8).</summary>
        public static readonly List<ShopGoods> Goods = new List<ShopGoods>
        {
            new ShopGoods { store = 1, cell = 1, row = 101, item = 5016, count = 1, costType = 2, price = 50 },
            // The facade mall (store 2): a costume and a mount skin.
            new ShopGoods { store = 2, cell = 1, row = 201, item = 5951, count = 1, costType = 2, price = 30 },
            new ShopGoods { store = 2, cell = 2, row = 202, item = 6111, count = 1, costType = 2, price = 60 },
            new ShopGoods { store = 3, cell = 1, row = 301, item = 3901, count = 1, costType = 2, price = 20 },
            new ShopGoods { store = 3, cell = 2, row = 302, item = 3902, count = 1, costType = 2, price = 30 },
            // The quick buy (store 4): what the star-up, the draws, the artifact, a gem socket and the buff slot lack,
            // bought where they are short.
            new ShopGoods { store = 4, cell = 1, row = 401, item = 3901, count = 1, costType = 2, price = 20 },
            new ShopGoods { store = 4, cell = 2, row = 402, item = 5971, count = 1, costType = 2, price = 30 },
            new ShopGoods { store = 4, cell = 3, row = 403, item = 5972, count = 1, costType = 2, price = 30 },
            new ShopGoods { store = 4, cell = 4, row = 404, item = 6165, count = 1, costType = 2, price = 10 },
            new ShopGoods { store = 4, cell = 5, row = 405, item = 3902, count = 1, costType = 2, price = 30 },
            new ShopGoods { store = 4, cell = 6, row = 406, item = 7000, count = 1, costType = 2, price = 10 },
            new ShopGoods { store = 5, cell = 1, row = 501, item = 5016, count = 1, costType = HuntToken, price = 5 },
            new ShopGoods { store = 5, cell = 2, row = 502, item = 6170, count = 1, costType = HuntToken, price = 2 },
            new ShopGoods { store = 8, cell = 1, row = 801, item = 3911, count = 1, costType = EmblemItem, price = 10 },
            new ShopGoods { store = 8, cell = 2, row = 802, item = 7, count = 1, costType = EmblemItem, price = 20 },
        };

        /// <summary>A reward of the continuous top-up (ContinuousTopUpMng): what it gives, and what it takes: diamonds topped
        /// up today (the any and special tiers) or days in a row with a top-up (the day rows).</summary>
        public class ContinuousReward
        {
            public uint id;
            public string desc;
            public uint item;
            public uint count;
            public uint todayDiamonds;
            public uint days;
        }

        /// <summary>The continuous top-up event, running this week (start and end 0: not running; its button then hides).</summary>
        public readonly TimedEvent ContinuousEvent = ThisWeek("Top up on days in a row");
        public static readonly ContinuousReward ContinuousAny =
            new ContinuousReward { id = 1, desc = "Top up any amount today", item = 3901, count = 1, todayDiamonds = 1 };
        public static readonly ContinuousReward ContinuousSpecial =
            new ContinuousReward { id = 2, desc = "Top up 300 diamonds today", item = 3902, count = 2, todayDiamonds = 300 };
        public static readonly List<ContinuousReward> ContinuousDays = new List<ContinuousReward>
        {
            new ContinuousReward { id = 11, desc = "Top up 2 days in a row", item = 3901, count = 2, days = 2 },
            new ContinuousReward { id = 12, desc = "Top up 3 days in a row", item = 3902, count = 3, days = 3 },
            new ContinuousReward { id = 13, desc = "Top up 5 days in a row", item = 5016, count = 1, days = 5 },
        };

        /// <summary>The top-up and spending gifts (ChargeGiftWnd), by gift_des.type - 1: today's top-up, today's spending, all
        /// top-up, all spending; a tier's need is the diamonds it takes (gift_des.starNum).</summary>
        public readonly RunActivity[] Gifts =
        {
            ThisWeek("", new ActivityTier { id = 1, need = 60, items = new uint[] { 3901 }, counts = new uint[] { 1 } }),
            ThisWeek("", new ActivityTier { id = 1, need = 50, items = new uint[] { 3911 }, counts = new uint[] { 2 } }),
            ThisWeek("", new ActivityTier { id = 1, need = 300, items = new uint[] { 3902 }, counts = new uint[] { 2 } }),
            ThisWeek("", new ActivityTier { id = 1, need = 100, items = new uint[] { 3911 }, counts = new uint[] { 3 } },
                new ActivityTier { id = 2, need = 500, items = new uint[] { 3902, 7 }, counts = new uint[] { 1, 2 } }),
        };

        public static ContinuousReward FindContinuousReward(uint id)
        {
            if (id == ContinuousAny.id)
                return ContinuousAny;
            return id == ContinuousSpecial.id ? ContinuousSpecial : ContinuousDays.Find(r => r.id == id);
        }

        public partial class Character
        {
            /// <summary>The emblems held (the jackpot store's price).</summary>
            public uint emblem;

            /// <summary>The continuous top-up (and today's top-up of the activities): diamonds topped up today, days in a row
            /// with a top-up (from recharges paid before; none is paid here), and the rewards taken.</summary>
            public uint rechargedToday;
            public uint rechargeDaysInRow;
            public readonly HashSet<uint> continuousFetched = new HashSet<uint>();

            /// <summary>A continuous top-up reward's state: 0 to take, 1 not reached, 2 taken.</summary>
            public uint ContinuousState(ContinuousReward r)
            {
                if (continuousFetched.Contains(r.id))
                    return 2;
                bool reached = r.days > 0 ? rechargeDaysInRow >= r.days : rechargedToday >= r.todayDiamonds;
                return reached ? 0u : 1u;
            }

            /// <summary>Diamonds for gold: the buys of the day buyGoldDay, and of all days.</summary>
            public uint buyGoldDay;
            public uint buyGoldToday;
            public uint buyGoldTotal;

            /// <summary>The recharge orders made (tier:order); the pay stand-in never pays them, so none is credited.</summary>
            public readonly List<string> rechargeOrders = new List<string>();

            /// <summary>The cards held (bought by recharges paid before; none is paid here): recharge tier -> the day (since
            /// 1970) it runs out; and the day of the cards' last daily reward.</summary>
            public readonly Dictionary<uint, uint> cardEnds = new Dictionary<uint, uint>();
            public uint cardRewardDay;

            /// <summary>The first recharge's tier reached: one a recharge.</summary>
            public uint FirstChargeReached()
            {
                return System.Math.Min(rechargeTimes, FirstChargeTiers);
            }

            /// <summary>The growth fund: bought, and the last reward taken.</summary>
            public bool growFundBought;
            public uint growFundFetched;

            /// <summary>The recharge rebate not yet taken (from recharges paid before; none is paid here).</summary>
            public uint rebateDiamond;
            public uint rebateExp;

            public uint BuyGoldUsed()
            {
                return buyGoldDay == Now() / 86400 ? buyGoldToday : 0;
            }
        }

        /// <summary>Puts the goods on sale in their stores (once).</summary>
        public void StockStores()
        {
            lock (sync)
            {
                if (stores.Count != 0)
                    return;
                foreach (ShopGoods g in Goods)
                {
                    List<store_cell_info> cells;
                    if (!stores.TryGetValue(g.store, out cells))
                        stores[g.store] = cells = new List<store_cell_info>();
                    cells.Add(new store_cell_info { cell_id = g.cell, config_id = g.row, buy_price = g.price });
                }
            }
        }

        public static ShopGoods FindGoods(uint store, uint cell)
        {
            return Goods.Find(g => g.store == store && g.cell == cell);
        }
    }
}
