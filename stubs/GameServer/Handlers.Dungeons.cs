// Stand-in for the game server (see README): the character's dungeons (DungeonMng).
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>DungeonMng.C2S_RequestDGFreeNum.</summary>
        const int DungeonTimesAction = 15;

        void RegistDungeons()
        {
            OnAction(DungeonTimesAction, (s, c, pt) =>
            {
                c.RenewDungeonTimes();
                pt_copy_times_d206 info = new pt_copy_times_d206();
                info.copys.AddRange(c.dungeonTimes);
                info.passed.AddRange(c.dungeonsPassed);
                s.Send(info);
            });
        }
    }
}
