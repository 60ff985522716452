// Stand-in for the game server (see README): the state and rules of the role panel's growth: skills and runes
// (SkillMng), the five elements (ElementMng), the legendary level and its peak points (LegendaryLevelMng,
// PeakLevelMng), talents (TalentMng), cosmetics (FashionMng), portraits (HeadSysMng) and titles (TitleMng). The
// numbers follow the client's rows of skillMainConfig, skillMainLvlConfig, skillRuneConfig, element, upgrade,
// LegendaryLevelConfig, TalentAwaken, Talentconfig, TalentLv, Talentlayer, Talentdraw, headLv, headSuit, dressConfig,
// title and titlelv (data/Config).
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class World
    {
        /// <summary>A skill of a profession (skillMainConfig, skillMainLvlConfig): the level it unlocks at, its
        /// highest level, and the gold each level costs.</summary>
        public class SkillRule
        {
            public uint prof;
            public uint unlockLev;
            public uint maxLev;
            public uint learnLev;
            public uint cost;
            /// <summary>The skill's own runes (skillRuneConfig): rune -> diamonds to unlock it.</summary>
            public Dictionary<uint, uint> runes = new Dictionary<uint, uint>();
            /// <summary>The skill level a rune needs.</summary>
            public uint runeSkillLev;
        }

        public static readonly Dictionary<uint, SkillRule> SkillRules = new Dictionary<uint, SkillRule>
        {
            { 301, new SkillRule { prof = 3, unlockLev = 1, maxLev = 10, learnLev = 1, cost = 100, runeSkillLev = 2, runes = { { 3011, 50 }, { 3012, 0 } } } },
            { 601, new SkillRule { prof = 6, unlockLev = 1, maxLev = 10, learnLev = 1, cost = 100, runeSkillLev = 2, runes = { { 6011, 50 }, { 6012, 0 } } } },
            { 901, new SkillRule { prof = 9, unlockLev = 1, maxLev = 10, learnLev = 1, cost = 100, runeSkillLev = 2, runes = { { 9011, 50 }, { 9012, 0 } } } },
        };

        /// <summary>The highest level of an element, and the item that activates and raises the elements
        /// (element, upgrade).</summary>
        public const uint ElementMaxLev = 10;
        public const uint ElementStone = 5940;
        /// <summary>A legendary level (LegendaryLevelConfig): the character level and the legendary experience
        /// it needs.</summary>
        public class LegendaryRule
        {
            public uint needLev;
            public uint needExp;
        }

        /// <summary>Legendary level -> what rising from it to the next needs: its own row, as LegendarySubWnd shows it
        /// (row 3, the last, has no next).</summary>
        public static readonly Dictionary<uint, LegendaryRule> LegendaryRules = new Dictionary<uint, LegendaryRule>
        {
            { 0, new LegendaryRule { needLev = 0, needExp = 0 } },
            { 1, new LegendaryRule { needLev = 1, needExp = 100 } },
            { 2, new LegendaryRule { needLev = 10, needExp = 300 } },
        };

        /// <summary>The talent awakenings (TalentAwaken): awakening level -> the talent shards that raise it to the
        /// next, and the total talent level that needs; the last level has no next.</summary>
        public static readonly uint[] AwakenShards = { 1, 2, 3 };
        public static readonly uint[] AwakenTalentLev = { 0, 0, 0 };
        public const uint TalentShard = 5941;

        /// <summary>The talents (Talentconfig, TalentLv): talent -> the awakening level that unlocks it; each level
        /// up to TalentMaxLev costs one pact card more than the level it starts from.</summary>
        public static readonly Dictionary<uint, uint> TalentAwakening = new Dictionary<uint, uint> { { 1, 0 }, { 2, 1 } };
        public const uint TalentMaxLev = 3;
        public const uint PactCard = 5942;

        /// <summary>A row of the talent wheel (Talentdraw): its weight among the rows, and the item it gives.</summary>
        public class TalentDrawRow
        {
            public uint id;
            public uint probability;
            public uint reward;
        }

        public static readonly TalentDrawRow[] TalentDraws =
        {
            new TalentDrawRow { id = 1, probability = 70, reward = PactCard },
            new TalentDrawRow { id = 2, probability = 30, reward = TalentShard },
        };
        /// <summary>The diamonds of one draw of the talent wheel and of ten (paraConfig 1212, 1215).</summary>
        public const uint TalentDrawOnePrice = 10;
        public const uint TalentDrawTenPrice = 90;
        public static readonly System.Random TalentDrawRandom = new System.Random();

        /// <summary>A row of the talent wheel, picked by the rows' weights.</summary>
        public static TalentDrawRow DrawTalent()
        {
            long roll = TalentDrawRandom.Next((int)TalentDraws.Sum(d => (long)d.probability));
            foreach (TalentDrawRow row in TalentDraws)
            {
                roll -= row.probability;
                if (roll < 0)
                    return row;
            }
            return TalentDraws[TalentDraws.Length - 1];
        }

        /// <summary>The portrait levels (headLv): level -> the portrait essences that raise it to the next; the
        /// last level has no next.</summary>
        public static readonly uint[] HeadLevelEssences = { 1, 2, 3 };
        public const uint PortraitEssence = 5961;

        /// <summary>The portrait suits (headSuit, headPortrait suitid): suit -> its portraits; suit level -> the level
        /// each of them needs for the suit to rise to the next (headlv); the last level has no next.</summary>
        public static readonly Dictionary<uint, uint[]> SuitHeads = new Dictionary<uint, uint[]> { { 0, new uint[] { 0, 1 } } };
        public static readonly uint[] SuitHeadLevels = { 0, 1 };

        /// <summary>The costumes (dressConfig): costume -> the resource its item is held as (ItemConfig serverResId of
        /// dressItem), which activating it takes.</summary>
        public static readonly Dictionary<uint, uint> CostumeItems = new Dictionary<uint, uint>
        {
            { 101, 71001 }, { 102, 71002 }, { 201, 71003 }, { 301, 71004 },
        };
        /// <summary>The costume items (dressConfig dressItem): item -> the resource it is held as, wherever it is given.</summary>
        public static readonly Dictionary<uint, uint> CostumeItemResources = new Dictionary<uint, uint>
        {
            { 5951, 71001 }, { 5952, 71002 }, { 5953, 71003 }, { 5954, 71004 },
        };

        /// <summary>The titles (title): title -> the title experience gaining it gives (addExp); the arena's title,
        /// gained with a first win there; title level -> the experience rising to the next needs (titlelv), the last
        /// level has no next.</summary>
        public static readonly Dictionary<ushort, uint> TitleExps = new Dictionary<ushort, uint> { { 1, 10 }, { 2, 20 }, { 3, 50 } };
        public const ushort ArenaTitle = 3;
        public static readonly uint[] TitleLevelExps = { 100, 300 };

        /// <summary>The item of the unspent peak points (PeakednessSubWnd counts it in the bag).</summary>
        public const uint PeakPointItem = 5925;

        /// <summary>The first dungeon of the character's progress (dungenConfig); the talent layers open by it
        /// (Talentlayer cardnum).</summary>
        public const uint FirstDungeon = 1;

        public partial class Character
        {
            /// <summary>The dungeon the character's progress is at (MainPlayerInfo.DungeonID).</summary>
            public uint sceneLev = FirstDungeon;
            /// <summary>The levels of the five elements (0: not active).</summary>
            public readonly uint[] elements = new uint[5];
            // legendary level (LegendaryLevelMng, the character's PeakLv) and its experience
            public uint legendaryLev;
            public uint legendaryExp;
            /// <summary>The costume items held: resource (CostumeItems) -> how many.</summary>
            public readonly Dictionary<uint, uint> costumeItems = new Dictionary<uint, uint>();

            /// <summary>The character's skill, added at level 0 the first time it is asked for.</summary>
            public normal_skill_list Skill(uint id)
            {
                normal_skill_list s = skills.FirstOrDefault(k => k.skill_id == id);
                if (s == null)
                {
                    s = new normal_skill_list { skill_id = id };
                    skills.Add(s);
                }
                return s;
            }
        }

        /// <summary>The rune slots of a skill, in order.</summary>
        public static uint[] Runes(normal_skill_list s)
        {
            return new uint[] { s.rune_one, s.rune_two, s.rune_three, s.rune_four, s.rune_five, s.rune_six };
        }

        /// <summary>Puts a rune into the skill's first free slot.</summary>
        public static void AddRune(normal_skill_list s, uint rune)
        {
            if (s.rune_one == 0) s.rune_one = rune;
            else if (s.rune_two == 0) s.rune_two = rune;
            else if (s.rune_three == 0) s.rune_three = rune;
            else if (s.rune_four == 0) s.rune_four = rune;
            else if (s.rune_five == 0) s.rune_five = rune;
            else if (s.rune_six == 0) s.rune_six = rune;
        }
    }
}
