// Stand-in for the game server (see README): the arena (ArenaMng): the ranking of the characters who have looked
// at it, and the asker's challenges, rewards, task and store.
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>The stand-in's rules: challenges a day, and how many places above the asker it may challenge.</summary>
        const int ArenaChallengesADay = 5;
        const int ArenaRivals = 3;

        void RegistArena()
        {
            OnAction((int)cmd_def.C2S_Cmd_Arena_Ask_ArenaInfo, (s, c, pt) =>
            {
                int rank = world.ArenaRank(c.id);
                pt_arena_info_d22a info = new pt_arena_info_d22a();
                info.rank = rank;
                info.challnum = ArenaChallengesADay + (int)c.arenaBuys - (int)c.arenaChallenges;
                info.buynum = (int)c.arenaBuys;
                info.retime = (int)(c.arenaCooldown > World.Now() ? c.arenaCooldown : 0);
                info.inspire = (int)c.arenaInspire;
                info.top_ten.AddRange(Challengers(1, 10));
                info.challenge_list.AddRange(Challengers(rank - ArenaRivals, rank - 1));
                s.Send(info);
            });
            OnAction((int)StNetCSType.C_RequestArenaRewardInfo, (s, c, pt) =>
                s.Send(new pt_arnea_season_info_f073 { season_state = c.arenaSeasonState, time_state = c.arenaTimeState }));
            // The personal season info: the arena task, and what was bought in the arena store.
            OnAction((int)StNetCSType.C_RefreshArenaPersonalInfo, (s, c, pt) =>
            {
                s.Send(new pt_arnea_task_info_f074 { task_id = c.arenaTask, count = c.arenaTaskCount, status = c.arenaTaskState });
                pt_arnea_store_info_f075 store = new pt_arnea_store_info_f075();
                foreach (KeyValuePair<uint, uint> buy in c.arenaStoreBuys)
                    store.list.Add(new arena_store_info_list { id = buy.Key, num = buy.Value });
                s.Send(store);
            });
        }

        List<challenge_list> Challengers(int from, int to)
        {
            List<challenge_list> list = new List<challenge_list>();
            int rank = System.Math.Max(from, 1);
            foreach (World.Character c in world.ArenaPlaces(from, to))
                list.Add(new challenge_list { id = c.id, name = c.name, prof = c.prof, headid = c.headIcon, rank = (uint)rank++, inspire = c.arenaInspire });
            return list;
        }
    }
}
