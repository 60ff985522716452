// Stand-in for the game server (see README): welfare (check-in, online reward, quick fight), the new server's carnival,
// targets, achievements, function rewards and notices. The seven-day targets' lists and the current function
// notice are answered on opening by Handlers.Tasks.cs (SevenDayAction, SevenTargetAction, StoryShowAction).
using System.Collections.Generic;
using System.Linq;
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
        /// <summary>NewAchieveMng.C2S_GetAchieveReward: takes an achievement's reward (data = its id).</summary>
        const int AchieveRewardAction = 8019;
        /// <summary>StoryRewardMng.C2S_AskFunctionInfo / C2S_AskFunctionReward (data = sort) / C2S_AskFunctionNoticeReward
        /// (data = notice id).</summary>
        const int FunctionInfoAction = 17030, FunctionRewardAction = 17031, FunctionNoticeRewardAction = 17033;
        /// <summary>pt_task_step_info_f00a.status and pt_story_show_f003.step: 0 not reached, 1 to take, 2 all taken.</summary>
        const uint NotReached = 0, ToTake = 1, AllTaken = 2;
        /// <summary>QuickFightMng.C2S_ReqSystemList: data 1 asks the times and income, 2 makes a quick fight.</summary>
        const int QuickFightAction = 16061;
        const int QuickFightNoTimes = 271;
        /// <summary>OpenServiceMng: the carnival's time left (76), its rankings' time left (62), a ranking (63, data = kind)
        /// and the taking of a kind's reward (61, data = kind: 2 the level's, 3 the heroes', 4 the strength's).</summary>
        const int CarnivalTimeAction = 76, CarnivalRankTimeAction = 62, CarnivalRankAction = 63, CarnivalRewardAction = 61;
        const uint CarnivalLevelKind = 2, CarnivalHeroKind = 3, CarnivalFightingKind = 4;
        /// <summary>EioMng: the online reward's state (12000), a draw of its wheel (12001), its extra reward (10035).</summary>
        const int OnlineInfoAction = 12000, OnlineDrawAction = 12001, OnlineExtraAction = 10035;
        /// <summary>pt_time_reward_info_f001.extra_reward_state: 0 to take, 1 not yet (slots left), 2 taken.</summary>
        const uint ExtraToTake = 0, ExtraNotYet = 1, ExtraTaken = 2;
        /// <summary>GoblinTreasureMng.C2S_AskCDKReward: a gift code (pt_action_string_d004.data).</summary>
        const int GiftCodeAction = 8017;
        const int GiftCodeNotValid = 1721, GiftCodeUsed = 1722;
        /// <summary>DailyActivityMng.C2S_AskCheckData.</summary>
        const int SignInfoAction = 16011;

        partial void RegistWelfareJobs()
        {
            OnAction(OnlineInfoAction, (s, c, pt) => s.Send(OnlineInfo(c)));
            OnAction(OnlineDrawAction, (s, c, pt) =>
            {
                // A draw, once its time has come, gives one of the slots not drawn yet by their chances.
                List<uint> left = Enumerable.Range(1, World.OnlineRewards.Length).Select(i => (uint)i).Where(i => !c.onlineDrawn.Contains(i)).ToList();
                if (left.Count > 0 && World.Now() >= c.onlineNext)
                {
                    int roll = System.Random.Shared.Next((int)left.Sum(i => World.OnlineRewards[i - 1][0]));
                    uint slot = left.First(i => (roll -= (int)World.OnlineRewards[i - 1][0]) < 0);
                    uint[] row = World.OnlineRewards[slot - 1];
                    if (!GiveItems(s, c, new[] { row[1], row[2] }))
                        return;
                    c.onlineDrawn.Add(slot);
                    c.onlineNext = World.Now() + (uint)c.onlineDrawn.Count * World.OnlineStepWait;
                    pt_time_reward_item_f002 drawn = new pt_time_reward_item_f002 { reward_id = slot };
                    drawn.item_list.Add(new time_reward { type = row[1], num = row[2] });
                    s.Send(drawn);
                }
                s.Send(OnlineInfo(c));
            });
            OnAction(OnlineExtraAction, (s, c, pt) =>
            {
                if (OnlineInfo(c).extra_reward_state == ExtraToTake && GiveItems(s, c, World.OnlineExtraReward))
                    c.onlineExtraTaken = true;
                s.Send(OnlineInfo(c));
            });
            OnAction(GiftCodeAction, (s, c, pt) =>
            {
                string code = ((pt_action_string_d004)pt).data;
                uint[] items;
                if (!World.GiftCodes.TryGetValue(code, out items))
                    s.Send(new pt_error_info_d001 { error = GiftCodeNotValid });
                else if (c.giftCodesUsed.Contains(code))
                    s.Send(new pt_error_info_d001 { error = GiftCodeUsed });
                else if (GiveItems(s, c, items))
                    c.giftCodesUsed.Add(code);
            });
            OnAction(SignInfoAction, (s, c, pt) => s.Send(SignInfo(c)));
            OnMessage(new pt_sign_day_f034().Id, (s, c, pt) =>
            {
                // Today's day of the month is signed once; a new month starts after its last day.
                if (c.signedOn != c.day && ((pt_sign_day_f034)pt).day_num == c.signDays % World.SignDaysAMonth + 1)
                {
                    uint day = c.signDays % World.SignDaysAMonth + 1;
                    if (!GiveItems(s, c, World.SignReward(day, c.vipLev)))
                        return;
                    c.signDays = day;
                    c.signedOn = c.day;
                }
                s.Send(SignInfo(c));
            });
            OnAction(CarnivalTimeAction, (s, c, pt) =>
                s.Send(new pt_open_svr_time_limit_d257 { time = CarnivalTimeLeft(World.CarnivalDays) }));
            OnAction(CarnivalRankTimeAction, (s, c, pt) =>
                s.Send(new pt_open_svr_five_day_time_d249 { time = CarnivalTimeLeft(World.CarnivalRankDays) }));
            OnAction(CarnivalRankAction, (s, c, pt) =>
            {
                // The level, hero and strength rankings are kept here (not the camp fights').
                uint kind = (uint)((pt_action_int_d003)pt).data;
                if (kind >= CarnivalLevelKind && kind <= CarnivalFightingKind)
                    s.Send(CarnivalRanking(c, kind));
                else
                    System.Console.WriteLine("server: no answer for the carnival's ranking " + kind);
            });
            OnAction(CarnivalRewardAction, (s, c, pt) =>
            {
                uint kind = (uint)((pt_action_int_d003)pt).data;
                uint[] reward = kind == CarnivalLevelKind ? World.CarnivalLevelReward
                    : kind == CarnivalHeroKind ? World.CarnivalHeroReward : World.CarnivalFightingReward;
                if (kind < CarnivalLevelKind || kind > CarnivalFightingKind || CarnivalRanking(c, kind).prize_stat != ToTake
                    || !GiveItems(s, c, reward))
                    return;
                c.carnivalTaken.Add(kind);
                s.Send(new pt_open_svr_five_day_reward_d24b { sort = (int)kind });
            });
            OnAction(FunctionInfoAction, (s, c, pt) =>
            {
                foreach (uint sort in World.FunctionRewards.Keys.Select(k => k.Item1).Distinct())
                    s.Send(FunctionStep(c, sort));
            });
            OnAction(FunctionRewardAction, (s, c, pt) =>
            {
                uint sort = (uint)((pt_action_int_d003)pt).data;
                pt_task_step_info_f00a step = FunctionStep(c, sort);
                uint[] row;
                // A step's reward is given once its tasks are done; the next step starts with none done.
                if (step.status == ToTake && World.FunctionRewards.TryGetValue((sort, step.step), out row))
                {
                    if (!GiveItems(s, c, row.Skip(1).ToArray()))
                        return;
                    c.functionSteps[sort] = step.step + 1;
                    c.functionTasks[sort] = 0;
                    step = FunctionStep(c, sort);
                }
                s.Send(step);
            });
            OnAction(FunctionNoticeRewardAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                uint[] reward;
                // The notice shown, once reached, gives its reward and the next notice follows (none after the last).
                if (id == c.storyChapter && c.storyStep == ToTake && World.FunctionNotices.TryGetValue(id, out reward))
                {
                    if (!GiveItems(s, c, reward))
                        return;
                    c.storyChapter = World.FunctionNotices.ContainsKey(id + 1) ? id + 1 : 0;
                    c.storyStep = c.storyChapter != 0 ? NotReached : AllTaken;
                }
                s.Send(new pt_story_show_f003 { chapter = c.storyChapter, step = c.storyStep });
            });
            OnAction(QuickFightAction, (s, c, pt) =>
            {
                if (c.quickFightsDay != c.day)
                {
                    c.quickFightsDay = c.day;
                    c.quickFights = 0;
                }
                if (((pt_action_int_d003)pt).data == 2)
                {
                    if (c.quickFights >= World.QuickFightsADay)
                    {
                        s.Send(new pt_error_info_d001 { error = QuickFightNoTimes });
                        return;
                    }
                    uint price = World.QuickFightPrices[c.quickFights];
                    if (c.money < price)
                    {
                        s.Send(new pt_error_info_d001 { error = NoDiamond });
                        return;
                    }
                    c.money -= price;
                    c.quickFights++;
                    c.gold += World.QuickFightHours * World.OfflineGoldAnHour;
                    c.exp += World.QuickFightHours * World.OfflineExpAnHour;
                    pt_update_base_d01d update = Resources(c, ActorBaseTag.Diamond, ActorBaseTag.Coin);
                    update.property_list.Add(new property { type = (uint)ActorBaseTag.Exp, data = c.exp });
                    s.Send(update);
                }
                s.Send(new pt_update_quick_fight_info_c101
                {
                    max_times = (int)World.QuickFightsADay,
                    surplus_times = (int)(World.QuickFightsADay - c.quickFights),
                    reward_exp = World.QuickFightHours * World.OfflineExpAnHour,
                    reward_copper = World.QuickFightHours * World.OfflineGoldAnHour,
                });
            });
            OnAction(AchieveDataAction, (s, c, pt) => s.Send(Achieves(c)));
            OnAction(AchieveRewardAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                uint[] row;
                // Only a category's current achievement, once its progress is reached, gives its reward.
                if (World.Achievements.TryGetValue(id, out row) && Achieves(c).achieves.Exists(a => a.type == id && a.num >= row[1]))
                {
                    if (!GiveItems(s, c, row.Skip(2).ToArray()))
                        return;
                    c.achievesTaken.Add(id);
                }
                s.Send(Achieves(c));
            });
            OnAction(SevenDayRewardAction, (s, c, pt) =>
            {
                uint day = (uint)((pt_action_int_d003)pt).data;
                uint[] reward;
                // A day's reward is given once, when enough of its goals are done; the day list tells the state either way.
                if (World.SevenGoalsDone(c, day) >= World.SevenDayGoalsForReward && !c.sevenDaysTaken.Contains(day)
                    && World.SevenDayRewards.TryGetValue(day, out reward))
                {
                    if (!GiveItems(s, c, reward))
                        return;
                    pt_seven_day_target_succeed_d185 succeed = new pt_seven_day_target_succeed_d185();
                    for (int i = 0; i < reward.Length; i += 2)
                        succeed.item_list.Add(new item_list { item_id = reward[i], item_num = reward[i + 1] });
                    c.sevenDaysTaken.Add(day);
                    s.Send(succeed);
                }
                byAction[SevenDayAction](s, pt);
            });
            OnAction(SevenGoalRewardAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                uint[] goal;
                if (!World.SevenGoals.TryGetValue(id, out goal))
                    return;
                // Only a goal that is done and not yet taken pays its reward (gold, or an item); the reply tells its state
                // either way.
                if (!c.sevenGoalsTaken.Contains(id) && World.SevenGoalProgress(c, goal) >= goal[2])
                {
                    if (goal[3] == World.GoldItem)
                    {
                        c.gold += goal[4];
                        s.Send(Resources(c, ActorBaseTag.Coin));
                    }
                    else if (!GiveItem(s, c, goal[3], goal[4]))
                        return;
                    c.sevenGoalsTaken.Add(id);
                }
                uint state = c.sevenGoalsTaken.Contains(id) ? GoalTaken : World.SevenGoalProgress(c, goal) >= goal[2] ? GoalDone : 0;
                s.Send(new pt_seven_day_target_status_f00b { activitieid = id, status = state });
            });
        }

        /// <summary>Gives the items (item, count, item, count...) when the bag has a place for each; else tells it is full.</summary>
        static bool GiveItems(Session s, World.Character c, uint[] items)
        {
            if (c.FreePlaces() * 2 < items.Length)
            {
                s.Send(new pt_error_info_d001 { error = BagFull });
                return false;
            }
            for (int i = 0; i < items.Length; i += 2)
                GiveItem(s, c, items[i], items[i + 1]);
            return true;
        }

        /// <summary>A kind of function reward: its step (from 1), the tasks done and whether its reward is to take.</summary>
        static pt_task_step_info_f00a FunctionStep(World.Character c, uint sort)
        {
            uint step, done;
            uint[] row;
            if (!c.functionSteps.TryGetValue(sort, out step))
                step = 1;
            c.functionTasks.TryGetValue(sort, out done);
            uint status = !World.FunctionRewards.TryGetValue((sort, step), out row) ? AllTaken : done >= row[0] ? ToTake : NotReached;
            return new pt_task_step_info_f00a { sort = sort, step = step, num = done, status = status };
        }

        /// <summary>Seconds left of the carnival's part that lasts these days from the server's start.</summary>
        int CarnivalTimeLeft(uint days)
        {
            long left = (long)world.Opened + days * 86400 - World.Now();
            return (int)System.Math.Max(0, left);
        }

        /// <summary>The level (2), hero (3) or strength (4) ranking's first rows (for heroes, each one's best hero), the
        /// asker's place (0 outside them) and its reward's state.</summary>
        pt_open_svr_five_day_data_d24a CarnivalRanking(World.Character c, uint kind)
        {
            System.Func<World.Character, entourage_list_new> best = ch => ch.entourages.OrderByDescending(World.HeroFighting).FirstOrDefault();
            System.Func<World.Character, ulong> measure = ch => kind == CarnivalLevelKind ? ch.level
                : kind == CarnivalFightingKind ? World.Fighting(ch) : best(ch) != null ? World.HeroFighting(best(ch)) : 0;
            List<World.Character> ranking = world.RankedBy(measure);
            int place = ranking.IndexOf(c) + 1;
            pt_open_svr_five_day_data_d24a info = new pt_open_svr_five_day_data_d24a { sort = (int)kind };
            info.rank = place <= World.CarnivalRanks ? place : 0;
            bool reached = kind == CarnivalLevelKind ? c.level >= World.CarnivalLevel
                : kind == CarnivalFightingKind ? measure(c) >= World.CarnivalFighting
                : c.entourages.Exists(e => e.is_active != 0 && e.star >= World.CarnivalHeroStars);
            info.prize_stat = (int)(c.carnivalTaken.Contains(kind) ? AllTaken : reached ? ToTake : NotReached);
            foreach (World.Character top in ranking.Take((int)World.CarnivalRanks))
            {
                string hero;
                if (kind != CarnivalHeroKind || best(top) == null || !World.HeroNames.TryGetValue(best(top).etype, out hero))
                    hero = string.Empty;
                info.datas.Add(new five_act_info { name = top.name, data = (uint)measure(top), ent_name = hero });
            }
            return info;
        }

        /// <summary>Each achievement category's current achievement (0 when all are taken) and the character's progress in it.</summary>
        static pt_ret_achieves_e11a Achieves(World.Character c)
        {
            pt_ret_achieves_e11a info = new pt_ret_achieves_e11a();
            foreach (uint sort in World.Achievements.Values.Select(r => r[0]).Distinct())
            {
                uint current = World.Achievements.Where(a => a.Value[0] == sort && !c.achievesTaken.Contains(a.Key)).Select(a => a.Key).FirstOrDefault();
                uint num = sort == World.LevelAchievements ? c.level : sort == World.HeroAchievements ? (uint)c.entourages.Count : 0;
                info.achieves.Add(new achieve { sort = sort, type = current, num = num });
            }
            return info;
        }

        /// <summary>Whether today is signed, the days signed this month and those days' rewards taken.</summary>
        static pt_return_sign_d105 SignInfo(World.Character c)
        {
            pt_return_sign_d105 info = new pt_return_sign_d105 { signe_state = c.signedOn == c.day ? 1u : 0u, sign_dates = c.signDays };
            for (uint day = 1; day <= c.signDays; day++)
                info.fetched_list.Add(day);
            return info;
        }

        /// <summary>The online reward's step (the next draw, from 1), when it may be, the slots drawn and the extra's state.</summary>
        static pt_time_reward_info_f001 OnlineInfo(World.Character c)
        {
            bool allDrawn = c.onlineDrawn.Count == World.OnlineRewards.Length;
            pt_time_reward_info_f001 info = new pt_time_reward_info_f001 { step = (uint)c.onlineDrawn.Count + 1, next_time = c.onlineNext };
            info.extra_reward_state = c.onlineExtraTaken ? ExtraTaken : allDrawn ? ExtraToTake : ExtraNotYet;
            info.fetched_list.AddRange(c.onlineDrawn);
            return info;
        }
    }
}
