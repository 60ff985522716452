// Stand-in for the game server (see README): tasks and the character's progress (TaskMng, ReincarnationMng,
// RebornMng, ChapterMng, SevenTargetMng, StoryRewardMng).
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
                info.seven_day_target_rewards_list.AddRange(c.sevenRewards);
                s.Send(info);
            });
            OnAction(SevenTargetAction, (s, c, pt) =>
            {
                pt_seven_day_target_info_d183 info = new pt_seven_day_target_info_d183();
                info.seven_day_target_info_list.AddRange(c.sevenTargets);
                s.Send(info);
            });
            OnAction(StoryShowAction, (s, c, pt) =>
                s.Send(new pt_story_show_f003 { chapter = c.storyChapter, step = c.storyStep }));
            OnAction(WorldLevelAction, (s, c, pt) =>
                s.Send(new pt_worldlevel_info_f03c { world_level = world.WorldLevel(), is_reward = c.worldLevRewarded ? 1u : 0u }));
        }
    }
}
