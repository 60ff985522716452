// Stand-in for the game server (see README): what it knows of the items of the bag and of the equipment worn
// (InventoryMng): the kinds of item it deals in (the rows of the client's ItemConfig that the jobs use), and the
// places of the bag; and of the god equipment (GodInstalledMng; the client's god_* rows).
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
            /// <summary>The portrait (headPortrait; ItemConfig action_arg) that using one gives.</summary>
            public uint head;
        }

        public static readonly Dictionary<uint, ItemKind> ItemKinds = new Dictionary<uint, ItemKind>
        {
            { 3001, new ItemKind { slot = 1, price = 100, melt = 10 } },
            { 3002, new ItemKind { slot = 1, price = 200, coinRate = 150, melt = 20 } },
            { 7000, new ItemKind { price = 10, buff = 7000, buffSeconds = 1800 } },
            { 3931, new ItemKind { price = 5, head = 1 } },
        };

        /// <summary>The experience recycling an item gives: ten for each gold of its price (RecycleSubWnd).</summary>
        public static uint RecycleExp(ItemKind kind, uint num) { return kind.price * num * 10; }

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
        /// <summary>A gem exchange (the client's ItemExchange rows, by id): the items it gives for its cost items.</summary>
        public class GemExchange
        {
            public uint item;
            public uint count;
            public uint cost;
            public uint costCount;
        }

        public static readonly Dictionary<uint, GemExchange> GemExchanges = new Dictionary<uint, GemExchange>
        {
            { 1, new GemExchange { item = 3912, count = 1, cost = 3911, costCount = 3 } },
        };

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

        /// <summary>The items sold at once for diamonds where a use lacks them (ItemConfig quickBuy): item -> diamonds each.</summary>
        public static readonly Dictionary<uint, uint> QuickBuyPrices = new Dictionary<uint, uint> { { RecastStone, 5 } };

        /// <summary>The properties of a piece, in order (equ_one to equ_four, the empty ones left out).</summary>
        public static List<uint> Props(item_des item)
        {
            return new[] { item.equ_one, item.equ_two, item.equ_three, item.equ_four }.Where(p => p != 0).ToList();
        }

        /// <summary>The god equipment positions (god_position); the first two are open from the start.</summary>
        public const uint GodPositionCount = 12;
        public const uint GodFreePositions = 2;
        /// <summary>The bag place of the first god equipment position (20001-20012, as InventoryMng reads them).</summary>
        public const uint GodFirstPosition = 20001;
        /// <summary>The god equipment pieces (ItemConfig family GODCOSTUME): piece -> its part (EquipSlot 21-32).</summary>
        public static readonly Dictionary<uint, uint> GodParts = new Dictionary<uint, uint>
        {
            { 3801, 21 }, { 3802, 22 }, { 3811, 23 }, { 3812, 24 }, { 3813, 25 }, { 3814, 26 }, { 3815, 27 }, { 3816, 28 },
            { 3817, 29 }, { 3818, 30 }, { 3819, 31 }, { 3820, 32 },
        };

        /// <summary>The god equipment's stages (god_stage_reward): the next stage takes all twelve positions worn with
        /// pieces above the stage, and these divine tokens; stage 0 is not yet opened.</summary>
        public static readonly uint[] GodStageTokens = { 2, 4 };

        /// <summary>Raising a god piece a level (god_strengthen upOne) takes one piece of its kind at level 0 more than the
        /// level it starts from, up to the highest level of its suit (god_arm_config uplimit).</summary>
        public static uint GodUpPieces(uint fromLev) { return fromLev + 1; }
        public static uint GodMaxLevel(uint type) { return GodSuits[type] == 1 ? 2u : 1u; }

        /// <summary>
        /// The god equipment draw (god_draw_price, god_position_price, god_lottery): a draw costs a divine token, ten
        /// cost ten; leaving suits out costs 1-3 tokens more a draw (nine times for ten draws); by the suits kept, a
        /// draw's pieces are multiplied (multiple, at a chance in 10000). Each piece is drawn among the suits kept
        /// (god_arm_config ascription) into the god bag (places 30001 on, paraConfig 1244, and the expansions).
        /// </summary>
        public const uint DivineToken = 3803;
        public const uint GodSuitCount = 4;
        public const uint GodBagPlaces = 60;
        /// <summary>An expansion of the god bag adds five places for twenty diamonds, ten times at most (paraConfig
        /// 1246, 1245, 1247).</summary>
        public const uint GodBagAddPlaces = 5;
        public const uint GodBagExpandDiamonds = 20;
        public const uint GodBagMaxLevel = 10;
        public static uint GodLeaveOutTokens(uint suitsLeftOut) { return suitsLeftOut; }
        public static readonly uint[] GodDrawMultiple = { 3, 2, 2, 1 };
        public static readonly uint[] GodDrawMultipleChance = { 5000, 5000, 2500, 10000 };
        /// <summary>The suit of each piece: the celestial set (3801-3802) and the astral set (3811-3820).</summary>
        public static readonly Dictionary<uint, uint> GodSuits = GodParts.ToDictionary(p => p.Key, p => p.Key < 3811 ? 1u : 2u);
        public static readonly Random GodDrawRandom = new Random();

        /// <summary>The god equipment album (god_single_illustration): an entry -> the piece and level it takes in; and
        /// its sets (god_illustration): a set -> its entries, complete once all are in.</summary>
        public static readonly Dictionary<uint, uint[]> GodAlbumEntries = new Dictionary<uint, uint[]> { { 1, new uint[] { 3801, 1 } }, { 2, new uint[] { 3802, 0 } } };
        public static readonly Dictionary<uint, uint[]> GodAlbumSets = new Dictionary<uint, uint[]> { { 1, new uint[] { 1, 2 } } };

        public static bool IsGodPosition(uint pos)
        {
            return pos >= GodFirstPosition && pos < GodFirstPosition + GodPositionCount;
        }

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
            /// <summary>The god equipment (GodInstalledMng): the positions opened, and the stage (0: not opened).</summary>
            public uint godPositions;
            public uint godStage;
            /// <summary>The album entries filled and the album sets completed.</summary>
            public readonly List<uint> godAlbum = new List<uint>();
            public readonly List<uint> godAlbumSets = new List<uint>();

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

            /// <summary>The free places of the god bag (30001 on).</summary>
            public List<uint> FreeGodPlaces()
            {
                List<uint> free = new List<uint>();
                for (uint pos = 30001; pos <= 30000 + GodBagPlaces + godBagLev * GodBagAddPlaces; pos++)
                {
                    if (!items.Any(i => i.pos == pos))
                        free.Add(pos);
                }
                return free;
            }

            public item_des Item(ulong id)
            {
                return items.FirstOrDefault(i => i.id == id);
            }
        }
    }
}
