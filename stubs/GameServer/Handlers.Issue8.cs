// Stand-in for the game server (see README): the answers of the heroes' jobs: the hero killer (HeroKillerMng): the
// stages killed in the round, the fight with the current stage's monster (decided at once: the character's level
// against the stage's), going on after it, and a new round for one of the day's times.
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>HeroKillerMng's requests.</summary>
        const int KillerListAction = 17020;
        const int KillerFightAction = 17021;
        const int KillerReloadAction = 17022;
        const int KillerContinueAction = 17023;
        /// <summary>Refusals (ErrorCodeConfig).</summary>
        const int NoKillerRounds = 1801;

        partial void Regist8()
        {
            OnAction(KillerListAction, (s, c, pt) => SendKiller(s, c));
            // Only the current stage is fought; a win kills it and drops its gold, a loss drops nothing.
            OnAction(KillerFightAction, (s, c, pt) =>
            {
                World.KillerStage stage = c.CurrentStage();
                if (stage == null || stage.id != ((pt_action_int_d003)pt).data)
                    return;
                pt_req_continue_hc_e118 result = new pt_req_continue_hc_e118();
                if (c.level >= stage.level)
                {
                    c.killedStages.Add(stage.id);
                    c.gold += stage.gold;
                    result.drops.Add(new drop_des { type = World.GoldItem, num = stage.gold, owner = c.id });
                    s.Send(Resources(c, ActorBaseTag.Coin));
                }
                s.Send(result);
            });
            OnAction(KillerContinueAction, (s, c, pt) => SendKiller(s, c));
            OnAction(KillerReloadAction, (s, c, pt) =>
            {
                copy_times times = c.KillerTimes();
                if (times.times == 0)
                    s.Send(new pt_error_info_d001 { error = NoKillerRounds });
                else
                {
                    times.times--;
                    c.killedStages.Clear();
                }
                SendKiller(s, c);
            });
        }

        /// <summary>The dungeons' free times (the new rounds left), then the stages killed in the round.</summary>
        void SendKiller(Session s, World.Character c)
        {
            c.KillerTimes();
            pt_copy_times_d206 times = new pt_copy_times_d206();
            times.copys.AddRange(c.dungeonTimes);
            times.passed.AddRange(c.dungeonsPassed);
            s.Send(times);
            pt_join_hero_challenge_d416 killed = new pt_join_hero_challenge_d416();
            killed.hero_challenge_id_list.AddRange(c.killedStages);
            s.Send(killed);
        }
    }
}
