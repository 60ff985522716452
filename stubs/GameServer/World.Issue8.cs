// Stand-in for the game server (see README): the state of the heroes' jobs: the hero killer's round (HeroKillerMng):
// its stages (the client's rows of herosChallenge), the stages killed in this round and the day's new starts, kept
// as the free times of the stages' dungeon.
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

        public partial class Character
        {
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
