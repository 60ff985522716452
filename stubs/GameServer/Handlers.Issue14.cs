// Stand-in for the game server (see README): welfare, targets, achievements and guides (issue 14). The seven-day
// targets' lists are answered on opening by Handlers.Tasks.cs (SevenDayAction, SevenTargetAction).
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>SevenTargetMng.C2S_RequestEveryTargetReward: takes one goal's reward (data = goal id).</summary>
        const int SevenGoalRewardAction = 11011;
        /// <summary>seven_day_target_info_list.target_state: 1 done and not taken, 2 taken (TargetItemSubUI).</summary>
        const uint GoalDone = 1, GoalTaken = 2;
        /// <summary>SevenTargetMng.C2S_RequestTargetReward: takes a day's reward (data = day).</summary>
        const int SevenDayRewardAction = 1280;
        /// <summary>NewAchieveMng.C2S_GetAchieveData: the achievements of each category.</summary>
        const int AchieveDataAction = 8018;

        partial void Regist14()
        {
            OnAction(AchieveDataAction, (s, c, pt) =>
            {
                pt_ret_achieves_e11a info = new pt_ret_achieves_e11a();
                info.achieves.AddRange(c.achieves);
                s.Send(info);
            });
            OnAction(SevenDayRewardAction, (s, c, pt) =>
            {
                uint day = (uint)((pt_action_int_d003)pt).data;
                seven_day_target_rewards_list got = c.sevenRewards.Find(r => r.rewards_id == day);
                uint[] reward;
                // A day's reward is given once, when enough of its goals are done; the day list tells the state either way.
                if (got != null && got.rewards_num >= World.SevenDayGoalsForReward && got.rewards_state != 1
                    && World.SevenDayRewards.TryGetValue(day, out reward))
                {
                    if (c.FreePlaces() * 2 < reward.Length)
                    {
                        s.Send(new pt_error_info_d001 { error = BagFull });
                        return;
                    }
                    pt_seven_day_target_succeed_d185 succeed = new pt_seven_day_target_succeed_d185();
                    for (int i = 0; i < reward.Length; i += 2)
                    {
                        GiveItem(s, c, reward[i], reward[i + 1]);
                        succeed.item_list.Add(new item_list { item_id = reward[i], item_num = reward[i + 1] });
                    }
                    got.rewards_state = 1;
                    s.Send(succeed);
                }
                byAction[SevenDayAction](s, pt);
            });
            OnAction(SevenGoalRewardAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                seven_day_target_info_list goal = c.sevenTargets.Find(g => g.target_id == id);
                // Only a goal that is done and not yet taken changes; the reply tells its state either way.
                if (goal != null && goal.target_state == GoalDone)
                    goal.target_state = GoalTaken;
                s.Send(new pt_seven_day_target_status_f00b { activitieid = id, status = goal != null ? goal.target_state : 0 });
            });
        }
    }
}
