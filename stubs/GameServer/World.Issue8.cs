// Stand-in for the game server (see README): the state of the heroes' jobs: the heroes (NewEntourageMng; the client's
// rows of Entourage, EntourageExp, paraConfig): the roster, the souls that call a hero, its experience, strength and
// properties, the battle team; and the hero killer's round (HeroKillerMng): its stages (the client's rows of
// herosChallenge), the stages killed in this round and the day's new starts, kept as the free times of the stages'
// dungeon.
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
            /// <summary>The resource its souls are counted in (the soul item's serverResId, needSoulId).</summary>
            public uint soul;
            public uint fighting;
            public uint hp, atk, def;
            public uint hpInc, atkInc, defInc;
        }

        public static readonly Dictionary<uint, HeroKind> HeroKinds = new Dictionary<uint, HeroKind>
        {
            { 101, new HeroKind { soul = 9001, fighting = 1200, hp = 1200, atk = 150, def = 80, hpInc = 120, atkInc = 15, defInc = 8 } },
            { 102, new HeroKind { soul = 9002, fighting = 900, hp = 900, atk = 180, def = 50, hpInc = 90, atkInc = 18, defInc = 5 } },
            { 103, new HeroKind { soul = 9003, fighting = 700, hp = 700, atk = 120, def = 60, hpInc = 70, atkInc = 12, defInc = 6 } },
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
