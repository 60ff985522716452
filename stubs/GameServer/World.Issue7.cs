// Stand-in for the game server (see README): what it knows of the items of the bag and of the equipment worn
// (InventoryMng): the kinds of item it deals in (the rows of the client's ItemConfig that the jobs use), and the
// places of the bag.
using System;
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class World
    {
        /// <summary>
        /// A kind of item: the equipment slot it is worn in (0: not worn), its price at the shop, the rate (percent) of
        /// its quality on the gold a strengthen costs (paraConfig 109 + quality), what using one does.
        /// </summary>
        public class ItemKind
        {
            public uint slot;
            public uint price;
            public uint coinRate = 100;
            /// <summary>The melting value that melting one gives (ItemConfig makeValue).</summary>
            public uint melt;
            /// <summary>The item buff (BuffTimeMng) that using one starts, and for how many seconds a use.</summary>
            public uint buff;
            public uint buffSeconds;
        }

        public static readonly Dictionary<uint, ItemKind> ItemKinds = new Dictionary<uint, ItemKind>
        {
            { 3001, new ItemKind { slot = 1, price = 100, melt = 10 } },
            { 3002, new ItemKind { slot = 1, price = 200, coinRate = 150, melt = 20 } },
            { 7000, new ItemKind { price = 10, buff = 7000, buffSeconds = 1800 } },
        };

        /// <summary>The bag's places before it is expanded, and the places an expansion adds (paraConfig 2 and 3).</summary>
        public const uint BagInitPlaces = 40;
        public const uint BagAddPlaces = 5;
        public const uint BagMaxLevel = 10;

        /// <summary>The diamonds the next expansion costs (paraConfig 13, 14, 16: base + step a level, at most the cap).</summary>
        public static uint ExpandDiamonds(uint bagLev)
        {
            return System.Math.Min(10 + (bagLev + 1) * 5, 50u);
        }

        /// <summary>The highest strengthen level (ItemConfig maxPowerLv).</summary>
        public const uint StrengthMaxLevel = 10;
        /// <summary>The strength stones (ImproveLevelConfig needItemId / breakItemId).</summary>
        public const uint StrengthStone = 5960;

        /// <summary>
        /// Strengthening to a level costs that many stones and 100 gold a level (ImproveLevelConfig needItemNum,
        /// multy) times the rate of the item's quality, rounded up (EquipmentStrengthWnd).
        /// </summary>
        public static uint StrengthStones(uint toLevel) { return toLevel; }
        public static uint StrengthCoin(uint toLevel, uint type)
        {
            ItemKind kind;
            uint rate = ItemKinds.TryGetValue(type, out kind) ? kind.coinRate : 100;
            return (100 * toLevel * rate + 99) / 100;
        }
        /// <summary>The level at which a piece must break through before going on (ImproveLevelConfig breakLvl).</summary>
        public static uint BreakLevel(uint level) { return level <= 5 ? 5u : 10u; }
        public const uint BreakStones = 5;
        public const uint BreakCoin = 500;

        /// <summary>The highest star (paraConfig 128); a star costs that many star stones and 200 gold a star (starLevelConfig).</summary>
        public const uint MaxStar = 5;
        public const uint StarStone = 3901;
        public static uint StarStones(uint toStar) { return toStar; }
        public static uint StarCoin(uint toStar) { return 200 * toStar; }

        /// <summary>A gem socket (the client's diamond table): its equipment slot, its order there, the level the gem
        /// before it must have for it to open, and the gem keys that opening it costs.</summary>
        public class GemKind
        {
            public uint slot;
            public uint order;
            public uint openLev;
            public uint keys;
        }

        public static readonly Dictionary<uint, GemKind> GemKinds = new Dictionary<uint, GemKind>
        {
            { 101, new GemKind { slot = 1, order = 1 } },
            { 102, new GemKind { slot = 1, order = 2, openLev = 2, keys = 1 } },
            { 103, new GemKind { slot = 1, order = 3, openLev = 2, keys = 2 } },
        };
        public const uint GemKey = 3902;
        /// <summary>The experience a gem material gives (ItemConfig: its one attribute's value).</summary>
        public static readonly Dictionary<uint, uint> GemMaterialExp = new Dictionary<uint, uint> { { 3911, 10 }, { 3912, 30 } };
        /// <summary>The experience a gem needs to rise from a level (diamondExp), and the highest level.</summary>
        public static uint GemNeedExp(uint lev) { return 10 * lev; }
        public const uint GemMaxLevel = 6;

        /// <summary>
        /// The forge: its three offers are taken in turn from these pieces (a refresh moves on by one); the first two
        /// cost melting value (ActorBaseTag.EquipMeltingValue), the third twice as many diamonds (cost type 2).
        /// </summary>
        public static readonly uint[] ForgePieces = { 3001, 3002 };
        public const uint ForgeFreeRefreshes = 3;
        public static uint ForgeCost(uint type) { return 2 * ItemKinds[type].melt; }
        public static uint ForgeCostType(int offer) { return offer == 2 ? 2u : 1u; }
        /// <summary>A paid refresh (equipMake_price, play type 0): by the refreshes paid before, at most the last tier.</summary>
        public static uint ForgeRefreshDiamonds(uint paidBefore) { return paidBefore == 0 ? 5u : paidBefore == 1 ? 10u : 20u; }

        public static uint[] ForgeOffers(uint refreshes)
        {
            uint[] offers = new uint[3];
            for (int i = 0; i < 3; i++)
                offers[i] = ForgePieces[(refreshes + i) % ForgePieces.Length];
            return offers;
        }

        /// <summary>
        /// A recast (randmPropertyConfig): each property not kept is rolled again among these; it costs recast stones
        /// (paraConfig 149) and diamonds by the properties kept (150-152).
        /// </summary>
        public static readonly uint[] RecastProps = { 1, 2, 3, 4, 5, 6 };
        public const uint RecastStone = 7;
        public const uint RecastStones = 1;
        public static uint RecastKeepDiamonds(int kept) { return kept == 1 ? 5u : kept == 2 ? 10u : kept >= 3 ? 20u : 0u; }
        public static readonly Random RecastRandom = new Random();

        /// <summary>The properties of a piece, in order (equ_one to equ_four, the empty ones left out).</summary>
        public static List<uint> Props(item_des item)
        {
            return new[] { item.equ_one, item.equ_two, item.equ_three, item.equ_four }.Where(p => p != 0).ToList();
        }

        /// <summary>The god equipment positions (god_position); the first two are open from the start.</summary>
        public const uint GodPositionCount = 12;
        public const uint GodFreePositions = 2;

        /// <summary>The bag position of the equipment worn in a slot (10000-10011, as InventoryMng reads them).</summary>
        public static uint WornPos(uint slot)
        {
            return 10000 + slot - 1;
        }

        public partial class Character
        {
            public ulong nextItemId = 1000;
            /// <summary>The melting value (ActorBaseTag.EquipMeltingValue) that melting equipment gave.</summary>
            public uint meltValue;
            /// <summary>The forge (EquipTrainWnd): the refreshes free today, the refreshes paid, the offers.</summary>
            public uint forgeFree = ForgeFreeRefreshes;
            public uint forgeRefreshes;
            public uint[] forgeOffers;
            /// <summary>The properties a recast rolled for a piece (its id), kept until the recast is confirmed.</summary>
            public ulong recastItem;
            public List<uint> recastProps;
            /// <summary>The god equipment (GodInstalledMng): the positions opened, and the stage (1-4).</summary>
            public uint godPositions;
            public uint godStage = 1;

            public uint BagPlaces
            {
                get { return BagInitPlaces + (bagLev + exBagLev) * BagAddPlaces; }
            }

            /// <summary>The first free place of the bag (1-based), or 0 when the bag is full.</summary>
            public uint FreePlace()
            {
                for (uint pos = 1; pos <= BagPlaces; pos++)
                {
                    if (!items.Any(i => i.pos == pos))
                        return pos;
                }
                return 0;
            }

            public item_des Item(ulong id)
            {
                return items.FirstOrDefault(i => i.id == id);
            }
        }
    }
}
