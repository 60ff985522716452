// Stand-in for the game server (see README): the state of the heroes' jobs: the heroes (NewEntourageMng; the client's
// rows of Entourage, EntourageExp, paraConfig, skillMainLvlConfig, filiation, filiationLevel, exchange, rune, open,
// upgrade1, upgrade2, awaken): the roster, the souls that call a hero, its experience, strength and properties, the
// skills, the bonds, the runes, the awakening, what souls are worth, the battle team; and the hero killer's round
// (HeroKillerMng): its stages (the client's rows of herosChallenge), the stages killed in this round and the day's new
// starts, kept as the free times of the stages' dungeon.
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class World
    {
        /// <summary>A hero killer stage (herosChallenge): its monster must be beaten at this level, its drop is gold.</summary>
        public class KillerStage
        {
            public uint id;
            public uint level;
            public uint gold;
        }

        public static readonly List<KillerStage> KillerStages = new List<KillerStage>
        {
            new KillerStage { id = 1, level = 1, gold = 500 },
            new KillerStage { id = 2, level = 3, gold = 1000 },
            new KillerStage { id = 3, level = 5, gold = 2000 },
        };

        /// <summary>The item a stage drops (gold, item 1 of ItemConfig).</summary>
        public const uint GoldItem = 1;
        /// <summary>The dungeon of the stages (herosChallenge dungeonID) and the new rounds a day.</summary>
        public const uint KillerDungeon = 10501;
        public const uint KillerDailyRounds = 2;

        /// <summary>A kind of hero (the client's rows of Entourage): its strength at level 1 and 1 star (baseFighting), its
        /// hit points, attack and defence at level 1, and what a level adds to them (hpLimitInc, atkInc, defInc).</summary>
        public class HeroKind
        {
            /// <summary>The resource its souls are counted in (the soul item's serverResId), and the soul item (needSoulId).</summary>
            public uint soul;
            public uint soulItem;
            /// <summary>Its quality (quility), which sets what its souls are worth in an exchange.</summary>
            public uint quality;
            public uint fighting;
            public uint hp, atk, def;
            public uint hpInc, atkInc, defInc;
        }

        public static readonly Dictionary<uint, HeroKind> HeroKinds = new Dictionary<uint, HeroKind>
        {
            { 101, new HeroKind { soul = 9001, soulItem = 8101, quality = 5, fighting = 1200, hp = 1200, atk = 150, def = 80, hpInc = 120, atkInc = 15, defInc = 8 } },
            { 102, new HeroKind { soul = 9002, soulItem = 8102, quality = 4, fighting = 900, hp = 900, atk = 180, def = 50, hpInc = 90, atkInc = 18, defInc = 5 } },
            { 103, new HeroKind { soul = 9003, soulItem = 8103, quality = 3, fighting = 700, hp = 700, atk = 120, def = 60, hpInc = 70, atkInc = 12, defInc = 6 } },
            { 104, new HeroKind { soul = 9004, soulItem = 8104, quality = 6, fighting = 1500, hp = 1500, atk = 200, def = 100, hpInc = 150, atkInc = 20, defInc = 10 } },
        };
        /// <summary>The heroes a battle team holds (Reincarnation_reward heronum).</summary>
        public const int HeroTeamMax = 3;
        /// <summary>The souls that call a hero (Entourage needSoulNum).</summary>
        public const uint HeroActiveSouls = 10;
        /// <summary>The most stars a hero has (paraConfig 1093); the souls and the hero level that going up from a number of
        /// stars needs (paraConfig 803-810 and 811-815).</summary>
        public const uint HeroMaxStar = 6;
        public static uint StarUpSouls(uint star) { return 10u << (int)(star - 1); }
        public static uint StarUpLevel(uint star) { return (star - 1) * 10 + 1; }
        /// <summary>What one soul of a hero of a quality is worth in an exchange: gold (exchange rows of sort 1, itemId 1),
        /// or bond points (sort 2, itemId 29: the resource ActorBaseTag.HeroFettersPoint).</summary>
        public static readonly Dictionary<uint, uint> SoulExchangeGold = new Dictionary<uint, uint> { { 2, 5 }, { 3, 10 }, { 4, 20 }, { 5, 40 }, { 6, 80 } };
        /// <summary>The heroes' runes to exchange for gold like souls (ItemConfig family HERORUNE): item -> quality.</summary>
        public static readonly Dictionary<uint, uint> RuneItemQuality = new Dictionary<uint, uint> { { 8501, 3 }, { 8502, 4 } };
        public static readonly Dictionary<uint, uint> SoulExchangeBondPoints = new Dictionary<uint, uint> { { 2, 1 }, { 3, 2 }, { 4, 4 }, { 5, 8 }, { 6, 16 } };

        /// <summary>A bond of a hero with another (filiation, filiationLevel): open once the hero has its stars and the
        /// other is got, at level 1; each level up to the last asks the other's level and stars and bond points.</summary>
        public class Bond
        {
            public uint hero, target, star;
            /// <summary>By level (from 1): the other's level and stars, and the bond points, to go up from it.</summary>
            public uint[] targetLevel, targetStar, points;
            public uint MaxLevel { get { return (uint)points.Length + 1; } }
        }

        public static readonly Dictionary<uint, Bond> Bonds = new Dictionary<uint, Bond>
        {
            { 1011, new Bond { hero = 101, target = 102, star = 1, targetLevel = new uint[] { 1, 5 }, targetStar = new uint[] { 1, 1 }, points = new uint[] { 5, 10 } } },
            { 1021, new Bond { hero = 102, target = 101, star = 1, targetLevel = new uint[] { 1, 5 }, targetStar = new uint[] { 1, 1 }, points = new uint[] { 5, 10 } } },
            { 1031, new Bond { hero = 103, target = 101, star = 2, targetLevel = new uint[] { 1, 5 }, targetStar = new uint[] { 1, 1 }, points = new uint[] { 5, 10 } } },
        };

        /// <summary>The awakening of a hero of the highest quality (6) at the most stars: up to 6 awakening stars, each at a
        /// hero level (paraConfig 816-821: 10, then 5 more a star) for awakening stones (awaken: its number plus one); each
        /// adds what a star adds to its strength and a tenth of its hit points, attack and defence.</summary>
        public const uint AwakenQuality = 6, AwakenMax = 6, AwakenStone = 8401;
        public static uint AwakenLevel(uint awakened) { return 10 + 5 * awakened; }

        /// <summary>All of a hero's properties: its hit points, attack and defence with its awakening, and its rune's.</summary>
        public static List<property_list> HeroAllProperties(Character c, entourage_list_new hero)
        {
            uint awakened;
            c.heroAwakening.TryGetValue(hero.etype, out awakened);
            List<property_list> list = HeroProperties(hero);
            foreach (property_list p in list)
                p.propertyVal = p.propertyVal * (10 + awakened) / 10;
            foreach (property_list rune in Rune(c, hero).property_list)
            {
                property_list same = list.Find(p => p.propertyId == rune.propertyId);
                if (same != null)
                    same.propertyVal += rune.propertyVal;
                else
                    list.Add(rune);
            }
            return list;
        }

        /// <summary>A hero's skills (Entourage skillList), each at level 1 once the hero is got, raised with skill points
        /// (skillMainLvlConfig: its level times 50, plus 100) up to the hero's level and the skill's last (10); a reset
        /// (paraConfig 1146, 1147: its price in diamonds) brings them back to 1 and gives back 80% of the points, or all
        /// of them for the dearer one.</summary>
        public static readonly Dictionary<uint, uint[]> HeroSkills = new Dictionary<uint, uint[]>
        {
            { 101, new uint[] { 1011, 1012 } }, { 102, new uint[] { 1021 } }, { 103, new uint[] { 1031 } }, { 104, new uint[] { 1041 } },
        };
        public const uint HeroSkillMaxLevel = 10;
        public static uint HeroSkillCost(uint level) { return level * 50 + 100; }
        public static readonly uint[] SkillResetDiamonds = { 20, 50 };

        /// <summary>A hero's rune (rune, open, upgrade1, upgrade2): a level raised with rune dust (a level's number plus
        /// one), an order raised with rune tonics (the order's number plus one) that opens one more of its quality's
        /// attributes (open: 1 at first); an attribute is its quality's value times the level's rate (0.2 a level).</summary>
        public const uint RuneDust = 8301, RuneTonic = 8302;
        public const uint RuneMaxLevel = 5, RuneMaxOrder = 3, RuneFirstOpen = 1;
        /// <summary>A rune recast back to level and order 0 (paraConfig 1133, 1134: its price in diamonds) gives back 80%
        /// of the dust and tonics it took, or all of them for the dearer one.</summary>
        public static readonly uint[] RuneRecastDiamonds = { 20, 50 };
        public static readonly Dictionary<uint, uint[][]> RuneAttributes = new Dictionary<uint, uint[][]>
        {
            { 3, new[] { new uint[] { 104, 300 }, new uint[] { 101, 36 }, new uint[] { 102, 24 }, new uint[] { 1, 180 }, new uint[] { 2, 60 } } },
            { 4, new[] { new uint[] { 104, 400 }, new uint[] { 101, 48 }, new uint[] { 102, 32 }, new uint[] { 1, 240 }, new uint[] { 2, 80 } } },
            { 5, new[] { new uint[] { 104, 500 }, new uint[] { 101, 60 }, new uint[] { 102, 40 }, new uint[] { 1, 300 }, new uint[] { 2, 100 } } },
            { 6, new[] { new uint[] { 104, 600 }, new uint[] { 101, 72 }, new uint[] { 102, 48 }, new uint[] { 1, 360 }, new uint[] { 2, 120 } } },
        };

        /// <summary>A hero's rune: whether it has one (a hero got), its level and order, its open attributes.</summary>
        public static entourage_rune_list Rune(Character c, entourage_list_new hero)
        {
            entourage_rune_list rune = new entourage_rune_list { can_have = hero.is_active != 0 ? 1u : 0u };
            HeroKind kind;
            uint[][] attributes;
            if (rune.can_have == 0 || !HeroKinds.TryGetValue(hero.etype, out kind) || !RuneAttributes.TryGetValue(kind.quality, out attributes))
                return rune;
            c.runeLevels.TryGetValue(hero.etype, out rune.lev);
            c.runeOrders.TryGetValue(hero.etype, out rune.step);
            for (int i = 0; i < attributes.Length && i < RuneFirstOpen + rune.step; i++)
                rune.property_list.Add(new property_list { propertyId = attributes[i][0], propertyVal = attributes[i][1] * rune.lev / 5 });
            return rune;
        }

        /// <summary>What a level and a star add to a hero's strength.</summary>
        public const uint HeroLevelFighting = 100;
        public const uint HeroStarFighting = 300;
        /// <summary>The properties the client shows of a hero: hit points, attack, defence (ActorPropertyTag 104, 101, 102).</summary>
        public const uint HeroHp = 104, HeroAtk = 101, HeroDef = 102;

        public static uint HeroFighting(entourage_list_new hero)
        {
            HeroKind kind;
            uint baseFighting = HeroKinds.TryGetValue(hero.etype, out kind) ? kind.fighting : 0;
            return baseFighting + (System.Math.Max(hero.lev, 1) - 1) * HeroLevelFighting + (System.Math.Max(hero.star, 1) - 1) * HeroStarFighting;
        }

        /// <summary>The experience a hero needs from a level to the next (EntourageExp), and what a tonic gives (ItemConfig action_arg).</summary>
        public static uint HeroLevelExp(uint level) { return 200 * level; }
        public static readonly Dictionary<uint, uint> HeroTonics = new Dictionary<uint, uint> { { 5015, 100 }, { 5016, 500 }, { 5017, 2000 } };

        /// <summary>Gives a hero experience: it goes up levels while it has enough, never past its master's level.</summary>
        public static void AddHeroExp(Character c, entourage_list_new hero, uint exp)
        {
            hero.exp += exp;
            while (hero.lev < c.level && hero.exp >= HeroLevelExp(hero.lev))
            {
                hero.exp -= HeroLevelExp(hero.lev);
                hero.lev++;
            }
        }

        /// <summary>All the experience a hero has gained above level 1.</summary>
        public static uint HeroTotalExp(entourage_list_new hero)
        {
            uint total = hero.exp;
            for (uint lev = 1; lev < hero.lev; lev++)
                total += HeroLevelExp(lev);
            return total;
        }

        /// <summary>What passing a hero's growth on costs: gold for 80% of it (InheriteType.BIND, paraConfig 1069),
        /// diamonds for all of it (UNBIND, paraConfig 1070).</summary>
        public const uint InheritGold = 5000;
        public const uint InheritDiamonds = 50;

        /// <summary>A hero's hit points, attack and defence at its level.</summary>
        public static List<property_list> HeroProperties(entourage_list_new hero)
        {
            List<property_list> list = new List<property_list>();
            HeroKind kind;
            if (!HeroKinds.TryGetValue(hero.etype, out kind))
                return list;
            uint levels = System.Math.Max(hero.lev, 1) - 1;
            list.Add(new property_list { propertyId = HeroHp, propertyVal = kind.hp + levels * kind.hpInc });
            list.Add(new property_list { propertyId = HeroAtk, propertyVal = kind.atk + levels * kind.atkInc });
            list.Add(new property_list { propertyId = HeroDef, propertyVal = kind.def + levels * kind.defInc });
            return list;
        }

        public partial class Character
        {
            /// <summary>The heroes' souls held: soul resource -> number.</summary>
            public readonly Dictionary<uint, uint> heroSouls = new Dictionary<uint, uint>();
            /// <summary>The bond points held (ActorBaseTag.HeroFettersPoint), and the bonds raised above level 1.</summary>
            public uint bondPoints;
            public readonly Dictionary<uint, uint> bondLevels = new Dictionary<uint, uint>();

            /// <summary>A bond's level: 0 while it is not open.</summary>
            public uint BondLevel(uint id)
            {
                Bond bond;
                if (!Bonds.TryGetValue(id, out bond))
                    return 0;
                entourage_list_new hero = entourages.Find(e => e.etype == bond.hero && e.is_active != 0);
                if (hero == null || hero.star < bond.star || !entourages.Exists(e => e.etype == bond.target && e.is_active != 0))
                    return 0;
                uint level;
                return bondLevels.TryGetValue(id, out level) ? level : 1;
            }

            /// <summary>The heroes' skill points (ActorBaseTag.HeroSkillPoint), and their skills raised above level 1.</summary>
            public uint heroSkillPoints;
            public readonly Dictionary<uint, uint> heroSkillLevels = new Dictionary<uint, uint>();
            /// <summary>The heroes awakened: hero -> awakening stars.</summary>
            public readonly Dictionary<uint, uint> heroAwakening = new Dictionary<uint, uint>();
            /// <summary>The heroes' runes raised: hero -> level, hero -> order.</summary>
            public readonly Dictionary<uint, uint> runeLevels = new Dictionary<uint, uint>();
            public readonly Dictionary<uint, uint> runeOrders = new Dictionary<uint, uint>();
            /// <summary>The heroes (their types) in the battle team.</summary>
            public readonly List<uint> heroTeam = new List<uint>();

            /// <summary>Every hero: the character's, and the others not got yet (is_active 0).</summary>
            public List<entourage_list_new> HeroRoster()
            {
                List<entourage_list_new> roster = new List<entourage_list_new>(entourages);
                foreach (uint etype in HeroKinds.Keys)
                {
                    if (!entourages.Exists(e => e.etype == etype))
                        roster.Add(new entourage_list_new { etype = etype });
                }
                return roster;
            }

            /// <summary>The hero killer stages killed in this round.</summary>
            public readonly List<uint> killedStages = new List<uint>();
            uint killerDay;

            /// <summary>The free times of the stages' dungeon (the new rounds left today), given again each day.</summary>
            public copy_times KillerTimes()
            {
                copy_times times = dungeonTimes.Find(t => t.group_id == KillerDungeon);
                if (times == null)
                {
                    times = new copy_times { group_id = KillerDungeon };
                    dungeonTimes.Add(times);
                }
                uint today = Now() / 86400;
                if (killerDay != today)
                {
                    killerDay = today;
                    times.times = KillerDailyRounds;
                }
                return times;
            }

            /// <summary>The stage to beat now: the first of the round not killed (null when all are).</summary>
            public KillerStage CurrentStage()
            {
                return KillerStages.Find(st => !killedStages.Contains(st.id));
            }
        }
    }
}
