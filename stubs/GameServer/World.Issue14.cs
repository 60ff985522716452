// Stand-in for the game server (see README): the character's state for issue 14 (achievements).
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class World
    {
        /// <summary>The seven-day targets' day rewards (the client's targetreward rows): day -> item, count, item, count...</summary>
        public static readonly Dictionary<uint, uint[]> SevenDayRewards = new Dictionary<uint, uint[]> { { 1, new uint[] { 3901, 2, 7, 5 } }, { 2, new uint[] { 3902, 1 } } };
        /// <summary>Goals done on a day that make its reward claimable (TargetMainInfo.IsCanGet).</summary>
        public const uint SevenDayGoalsForReward = 3;

        public partial class Character
        {
            /// <summary>Achievements (NewAchieveMng): per category (sort), the current achievement id (type, 0 when the
            /// category is all done) and its progress (num).</summary>
            public readonly List<achieve> achieves = new List<achieve>();

            /// <summary>How many places of the bag are free.</summary>
            public uint FreePlaces()
            {
                return BagPlaces - (uint)items.Count(i => i.pos >= 1 && i.pos <= BagPlaces);
            }
        }
    }
}
