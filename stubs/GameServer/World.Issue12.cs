// Stand-in for the game server (see README): the goods of the stores (MallMng). Each good is a cell of the client's
// storeCells rows: its store, its cell, the row, the item and how many, what it costs (1 silver, 2 diamonds, 3 gold).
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

        /// <summary>The growth fund (the client's grow_fund rows of step 1): its price in diamonds, reward id -> level,
        /// and reward id -> the diamonds it gives.</summary>
        public const uint GrowFundCost = 100;
        public static readonly SortedDictionary<uint, uint> GrowFundLevels = new SortedDictionary<uint, uint> { { 1, 1 }, { 2, 10 }, { 3, 20 } };
        public static readonly Dictionary<uint, uint> GrowFundDiamonds = new Dictionary<uint, uint> { { 1, 100 }, { 2, 150 }, { 3, 200 } };

        /// <summary>The goods on sale: the hero mall (store 1) and the general store (store 3).</summary>
        public static readonly List<ShopGoods> Goods = new List<ShopGoods>
        {
            new ShopGoods { store = 1, cell = 1, row = 101, item = 5016, count = 1, costType = 2, price = 50 },
            new ShopGoods { store = 3, cell = 1, row = 301, item = 3901, count = 1, costType = 2, price = 20 },
            new ShopGoods { store = 3, cell = 2, row = 302, item = 3902, count = 1, costType = 2, price = 30 },
        };

        public partial class Character
        {
            /// <summary>Diamonds for gold: the buys of the day buyGoldDay, and of all days.</summary>
            public uint buyGoldDay;
            public uint buyGoldToday;
            public uint buyGoldTotal;

            /// <summary>The recharge orders made (tier:order); the pay stand-in never pays them, so none is credited.</summary>
            public readonly List<string> rechargeOrders = new List<string>();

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
