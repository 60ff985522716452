// Stand-in for the game server (see README): tasks and the character's progress (TaskMng, ReincarnationMng,
// RebornMng, ChapterMng, SevenTargetMng, StoryRewardMng).
// Tasks and escorts: limited-time tasks (LimitTaskMng), the
// escort (DartMng), sailing (WaterTravelMng), the maze (MazeGameMng: its info and inspiring; the maze's activity is
// told on entering, Handlers.Enter.cs). The task list asked for on entering is answered by RegistTasks. Not
// answered: the maze's other requests (explore, energy, events, rank, settlement: no window in the client sends them).
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>ReincarnationMng.C2S_ReqTaskInfo.</summary>
        const int RelifeTaskAction = 20010;
        /// <summary>RebornMng.C2S_GetRebornTimes.</summary>
        const int ReviveTimesAction = 20001;
        /// <summary>SevenTargetMng.C2S_RequestTargetMainInfo / C2S_RequestEveryTargetInfo.</summary>
        const int SevenDayAction = 1276;
        const int SevenTargetAction = 1275;
        /// <summary>StoryRewardMng.C2S_AskFunctionNoticeInfo / C2S_AskWorldLevInfo.</summary>
        const int StoryShowAction = 17032;
        const int WorldLevelAction = 17035;

        void RegistTasks()
        {
            OnMessage(new pt_req_task_list_d01c().Id, (s, c, pt) =>
            {
                pt_task_list_d013 info = new pt_task_list_d013();
                info.tasks.AddRange(c.tasks);
                s.Send(info);
            });
            OnAction(RelifeTaskAction, (s, c, pt) =>
            {
                pt_relife_task_info_f00e info = new pt_relife_task_info_f00e();
                info.time = c.relifeTimes;
                info.relife_task_info.AddRange(c.relifeTasks);
                s.Send(info);
            });
            OnAction(ReviveTimesAction, (s, c, pt) =>
            {
                uint now = World.Now();
                s.Send(new pt_revive_times_d207 { times = c.reviveTimes, countdown = c.reviveAt > now ? c.reviveAt - now : 0 });
            });
            OnAction((int)ChapterAction.DETAILS, (s, c, pt) =>
                s.Send(new pt_chapter_info_d139 { reward_chapter_id = c.chapterReward, fetched_id = c.chapterFetched }));
            OnAction(SevenDayAction, (s, c, pt) =>
            {
                pt_seven_day_target_rewards_info_d184 info = new pt_seven_day_target_rewards_info_d184();
                // The day of the seven since the character was made, the first day being 1.
                info.day = (World.Now() - c.createTime) / 86400 + 1;
                // Each day's goals done, and whether its reward was taken (1).
                foreach (uint day in World.SevenDayRewards.Keys)
                    info.seven_day_target_rewards_list.Add(new seven_day_target_rewards_list { rewards_id = day, rewards_num = World.SevenGoalsDone(c, day),
                        rewards_state = c.sevenDaysTaken.Contains(day) ? 1u : 0u });
                s.Send(info);
            });
            OnAction(SevenTargetAction, (s, c, pt) =>
            {
                // Each goal's progress from the character's state, done once it reaches the number needed.
                pt_seven_day_target_info_d183 info = new pt_seven_day_target_info_d183();
                foreach (KeyValuePair<uint, uint[]> goal in World.SevenGoals)
                {
                    uint num = World.SevenGoalProgress(c, goal.Value);
                    info.seven_day_target_info_list.Add(new seven_day_target_info_list { target_id = goal.Key, target_num = num,
                        target_state = c.sevenGoalsTaken.Contains(goal.Key) ? GoalTaken : num >= goal.Value[2] ? GoalDone : 0 });
                }
                s.Send(info);
            });
            OnAction(StoryShowAction, (s, c, pt) =>
                s.Send(new pt_story_show_f003 { chapter = c.storyChapter, step = c.storyStep }));
            OnAction(WorldLevelAction, (s, c, pt) =>
                s.Send(new pt_worldlevel_info_f03c { world_level = world.WorldLevel(), is_reward = c.worldLevRewarded ? 1u : 0u }));
        }

        /// <summary>WaterTravelMng.C2S_AskSailingInfo / C2S_AskRobSailingInfo / C2S_AskProtectSailingInfo.</summary>
        const int SailingInfoAction = 20020, SailingRobAction = 20021, SailingGuardAction = 20022;

        /// <summary>LimitTaskMng.C2S_ReqLimitTaskInfo / C2S_ReqReqLimitTaskReward / C2S_ReqReqLimitTaskGiveUp.</summary>
        const int LimitTaskInfoAction = 20006, LimitTaskRewardAction = 20007, LimitTaskGiveUpAction = 20008;

        /// <summary>DartMng.C2S_GetDart: the escort activity of the character's camp.</summary>
        const int DartAction = 1216;
        /// <summary>TaskMng.C2S_ReqAcceptTask (data_One: the task, data_Two: its step).</summary>
        const int AcceptTaskAction = 20012;

        partial void RegistTasksJobs()
        {
            // activity_state 1: running now; activity_time: the runs made today. A camp with no escort has none listed.
            OnAction(DartAction, (s, c, pt) =>
            {
                pt_abddart_activity_d155 info = new pt_abddart_activity_d155();
                uint id;
                if (World.DartActivities.TryGetValue(c.camp, out id))
                    info.abddart_activity_list.Add(new abddart_activity_list { activity_id = id, activity_state = World.DartOpen(world.LocalNow()) ? 1u : 0u,
                        activity_time = World.DartRunsToday(c) });
                s.Send(info);
            });
            // An escort task, taken while the escort runs, within the day's runs and with none held, for its deposit; it
            // stays in progress (nothing here moves the cart).
            OnAction(AcceptTaskAction, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                uint deposit;
                if (!World.DartDeposits.TryGetValue((uint)ask.data_One, out deposit) || !World.DartOpen(world.LocalNow())
                    || World.DartRunsToday(c) >= World.DartRunsADay || c.tasks.Exists(t => World.DartDeposits.ContainsKey(t.task_id))
                    || !PayAnyDiamonds(s, c, deposit))
                    return;
                s.Send(Resources(c, ActorBaseTag.Diamond, ActorBaseTag.BindDiamond));
                c.dartRuns++;
                task_list_info task = new task_list_info { task_id = (uint)ask.data_One, task_step = (uint)ask.data_Two, task_status = (uint)TaskStateType.Process };
                c.tasks.Add(task);
                pt_accept_task_response_d018 accepted = new pt_accept_task_response_d018();
                accepted.tasks.Add(task);
                s.Send(accepted);
            });
            OnAction((int)CommandID.CommandCts_MazeInfo, (s, c, pt) => s.Send(MazeInfo(c)));
            // The next inspire level, for the price of the current one's; none past the last.
            OnAction((int)CommandID.CommandCts_MazeAddEncouraged, (s, c, pt) =>
            {
                if (c.mazeInspire < World.MazeInspirePrices.Length && PayDiamonds(s, c, World.MazeInspirePrices[c.mazeInspire]))
                    c.mazeInspire++;
                s.Send(MazeInfo(c));
            });
            OnAction(LimitTaskInfoAction, (s, c, pt) => SendLimitTask(s, c));
            // The rewards of the goals done, when both are done or time is up; the task then ends.
            OnAction(LimitTaskRewardAction, (s, c, pt) =>
            {
                World.LimitTaskRow row;
                if (c.limitTask != 0 && World.LimitTasks.TryGetValue(c.limitTask, out row))
                {
                    bool done1 = c.limitTask1 >= row.need1, done2 = c.limitTask2 >= row.need2;
                    if (done1 && done2 || c.limitTaskEnd <= World.Now() && (done1 || done2))
                    {
                        List<uint> rewards = new List<uint>();
                        if (done1)
                            rewards.AddRange(row.rewards1);
                        if (done2)
                            rewards.AddRange(row.rewards2);
                        if (!GiveItems(s, c, rewards.ToArray()))
                            return;
                        c.limitTask = 0;
                    }
                }
                SendLimitTask(s, c);
            });
            OnAction(LimitTaskGiveUpAction, (s, c, pt) =>
            {
                c.limitTask = 0;
                SendLimitTask(s, c);
            });
            // The character's own ship, then the guilds' ranking by sailing points (my_rank 0: the guild is not on it).
            OnAction(SailingInfoAction, (s, c, pt) =>
            {
                World.Voyage mine = world.VoyageOf(c);
                bool atSea = mine != null && mine.end > World.Now();
                s.Send(new pt_sailing_info_f051 { status = atSea ? 1u : 0u, sailing_time = world.SailsLeft(c), end_time = atSea ? mine.end : 0 });
                pt_global_guild_ranklist_info_f054 rank = new pt_global_guild_ranklist_info_f054();
                uint place = 0;
                foreach (KeyValuePair<World.Guild, uint> p in world.SailingRanking())
                {
                    place++;
                    rank.ranklist.Add(new global_guild_ranklist { rank = place, guild_id = (uint)p.Key.id, guild_name = p.Key.name, num = p.Value });
                    if (p.Key.id == c.guild)
                        rank.my_rank = place;
                }
                s.Send(rank);
            });
            // Other guilds' ships at sea may be robbed; the character's guild's, guarded.
            OnAction(SailingRobAction, (s, c, pt) =>
            {
                pt_sailing_plunder_info_f052 info = new pt_sailing_plunder_info_f052 { plunder_time = World.SailRobsADay };
                if (c.guild != 0)
                    foreach (World.Voyage v in world.AtSea(c.guild, false))
                        info.plunder_list.Add(new plunder_list { uid = v.owner.id, name = v.owner.name, guild_name = v.guild.name,
                            server_id = v.server != null ? (uint)v.server.id : 0, server_name = v.server != null ? v.server.name : "", scene_lev = v.barrier });
                s.Send(info);
            });
            OnAction(SailingGuardAction, (s, c, pt) =>
            {
                pt_sailing_guard_info_f053 info = new pt_sailing_guard_info_f053 { guard_time = World.SailGuardsADay };
                if (c.guild != 0)
                    foreach (World.Voyage v in world.AtSea(c.guild, true))
                        if (v.owner != c)
                            info.guard_list.Add(new guard_list { uid = v.owner.id, name = v.owner.name, barrier = v.barrier });
                s.Send(info);
            });
        }

        /// <summary>The character's maze: its energy, luck, inspire level and defence records.</summary>
        static pt_maze_info_f049 MazeInfo(World.Character c)
        {
            return new pt_maze_info_f049 { power = c.mazePower, lucky = c.mazeLucky, inspare = c.mazeInspire, records = c.mazeRecords };
        }

        /// <summary>The character's limited-time task (is_pop the first time the client is told of it).</summary>
        static void SendLimitTask(Session s, World.Character c)
        {
            World.LimitTaskRow row;
            pt_random_task_f018 info = new pt_random_task_f018();
            if (c.limitTask != 0 && World.LimitTasks.TryGetValue(c.limitTask, out row))
            {
                info.is_task = 1;
                info.task_id = c.limitTask;
                info.task1_num = c.limitTask1;
                info.task1_status = c.limitTask1 >= row.need1 ? 1u : 0u;
                info.task2_num = c.limitTask2;
                info.task2_status = c.limitTask2 >= row.need2 ? 1u : 0u;
                info.end_time = c.limitTaskEnd;
                info.is_pop = c.limitTaskTold ? 0u : 1u;
                c.limitTaskTold = true;
            }
            s.Send(info);
        }
    }
}
