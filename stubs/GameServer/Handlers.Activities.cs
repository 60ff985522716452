// Stand-in for the game server (see README): the operating activities of the activity window (RunActiveWnd, jobs
// 46-50): the pass activity, cumulative and daily top-up and spending, the kill rush, weekly tasks and special
// drops, festival login and the collection exchange, the cross-server ranks and integral shops, the limited
// achievements, the home rebuild and the magic diamond disc. The client asks every activity's state on entering; an
// activity the World does not run is answered with no time (its tab stays hidden). No top-up is ever paid here, so
// what counts top-ups counts only what a set-up gives; what counts spending counts the diamonds spent in these
// activities and in the main mall.
using System;
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>GoblinTreasureMng: the ranks (1354 recharge, 1355 spending), the integral shops (1356, 1357) and an
        /// exchange in them (14000: shop 1 charge / 2 consume, item, count); the limited achievements (11054) and a
        /// goal's reward (11055); the home rebuild (11075) and a reward of it (11076).</summary>
        const int ChargeRankAction = 1354, ConsumeRankAction = 1355, ChargeShopAction = 1356, ConsumeShopAction = 1357;
        const int ShopExchangeAction = 14000;
        const int AchievementsAction = 11054, AchievementRewardAction = 11055, HomeRebuildAction = 11075, HomeRebuildRewardAction = 11076;
        /// <summary>StoryRewardMng.C2S_AskExchangeReward: one trade of a collection task (data = task).</summary>
        const int CollectionAction = 17034;
        /// <summary>The magic diamond disc: its state (11100), a draw (11101: 1 or 10 turns) and a point reward (11102).</summary>
        const int LotteryAction = 11100, LotteryDrawAction = 11101, LotteryPointRewardAction = 11102;
        /// <summary>pt_show_fetched_reward_f10e.type: a reward shown in the reward box (100: a top-up tier's, and the other
        /// activities'), a spending tier's (101), a weekly task's (102) and a kill rush buy (104).</summary>
        const uint ShownRecharge = 100, ShownSpending = 101, ShownWeekly = 102, ShownKillRush = 104;
        /// <summary>gm_act_sale_des.sort of the kill rush's offers bought with diamonds (1) and with points (2).</summary>
        const uint KillRushOffers = 1, KillRushPointOffers = 2;
        /// <summary>The states of the tiers in the lists: 0 to take, 1 not reached, 2 taken.</summary>
        const uint TierReady = 0, TierNotReached = 1, TierTaken = 2;
        /// <summary>Refusals (ErrorCodeConfig).</summary>
        const int TierNotDone = 1391, SoldOut = 1393, NoPoints = 695;

        partial void RegistActivitiesJobs()
        {
            // Activities this stand-in does not run.
            OnAction((int)ActionID.PT_REST_DOUBLE_RECHARGE, (s, c, pt) => s.Send(new pt_gm_act_limit_double_recharge_f046 { desc = "" }));
            OnAction((int)ActionID.PT_GET_PROPSFOR, (s, c, pt) => s.Send(new pt_gm_act_exchange_f115 { desc = "" }));
            OnAction((int)ActionID.PT_GM_ACT_EXCHANGE, (s, c, pt) => s.Send(new pt_exchange_info_d30a()));

            // The pass activity (its goals are the stages cleared; the pass achievements have none here).
            OnAction((int)ActionID.ACT_BARRIER_INFO, (s, c, pt) => s.Send(PassGoals(c, (int)((pt_action_int_d003)pt).data)));
            OnAction((int)ActionID.ACT_RECEIVE_BARRIER_REWARD, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                World.ActivityTier goal = ask.data_One == (ulong)PassRewardType.Activity ? World.PassGoals.Find(t => t.id == ask.data_Two) : null;
                if (TakeTier(s, c, world.PassActivity, "pass", goal, c.sceneLev - 1, ShownRecharge))
                    s.Send(PassGoals(c, (int)PassRewardType.Activity));
            });

            // The double top-up and the system discounts, the operators' timed events (also pushed on entering).
            OnAction((int)ActionID.PT_GET_DOUBLE_RECHARGE, (s, c, pt) => s.Send(DoubleRecharge()));
            OnAction((int)ActionID.PT_GET_SYSTEM_DISCOUNT, (s, c, pt) => s.Send(SystemDiscount()));

            // The single top-up page: a tier's reward for each top-up of its amount, up to its times.
            OnAction((int)ActionID.PT_GET_SINGLE_RECHARGE, (s, c, pt) => s.Send(SingleRecharge(c)));
            OnAction((int)ActionID.PT_RECEIVE_SINGLE_REWARD, (s, c, pt) =>
            {
                World.ActivityTier tier = world.SingleRecharge.tiers.Find(t => t.id == ((pt_action_int_d003)pt).data);
                uint done, picked;
                c.singleRecharges.TryGetValue(tier != null ? tier.id : 0, out done);
                c.singlePicked.TryGetValue(tier != null ? tier.id : 0, out picked);
                if (tier == null || !Running(world.SingleRecharge) || done <= picked || picked >= World.SingleRechargeTimes)
                {
                    s.Send(new pt_error_info_d001 { error = TierNotDone });
                    return;
                }
                if (c.FreePlaces() < tier.items.Length)
                {
                    s.Send(new pt_error_info_d001 { error = BagFull });
                    return;
                }
                c.singlePicked[tier.id] = picked + 1;
                s.Send(new pt_picked_single_recharge_d307 { type = tier.id, items = GiveTierItems(s, c, tier.items, tier.counts, 1, ShownRecharge).rewards });
                s.Send(SingleRecharge(c));
            });

            // Cumulative top-up and spending.
            OnAction((int)ActionID.PT_GET_REPEAT_RECHARGE, (s, c, pt) => s.Send(TotalRecharge(c)));
            OnAction((int)ActionID.PT_GET_REPEAT_BUY, (s, c, pt) => s.Send(TotalSpending(c)));
            OnAction((int)ActionID.PT_RECEIVE_REPEAT_REWARD, (s, c, pt) =>
            {
                // The client names the tier by the diamonds it needs.
                uint need = (uint)((pt_action_int_d003)pt).data;
                World.ActivityTier tier = world.TotalRecharge.tiers.Find(t => t.need == need);
                if (TakeTier(s, c, world.TotalRecharge, "recharge", tier, c.recharged, ShownRecharge))
                    s.Send(TotalRecharge(c));
            });
            OnAction((int)ActionID.PT_BUY_REPEAT_REWARD, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                World.ActivityTier tier = world.TotalSpending.tiers.Find(t => t.id == id);
                if (TakeTier(s, c, world.TotalSpending, "spending", tier, c.spent, ShownSpending))
                    s.Send(TotalSpending(c));
            });

            OnAction((int)ActionID.PT_GET_THREE_RECHARGE, (s, c, pt) => s.Send(new pt_gm_act_reset_recharge_f017 { startTime = world.ThreeDayRecharge.start, endTime = world.ThreeDayRecharge.end, desc = world.ThreeDayRecharge.desc }));
            OnAction((int)ActionID.PT_GET_DAILY_REPEAT_RECHARGE, (s, c, pt) => s.Send(DailyRecharge(c)));
            OnAction((int)ActionID.PT_GET_DAILY_REPEAT_BUY, (s, c, pt) => s.Send(DailySpending(c)));
            OnAction((int)ActionID.PT_RECEIVE_DAILY_REPEAT_REWARD, (s, c, pt) =>
            {
                uint need = (uint)((pt_action_int_d003)pt).data;
                World.ActivityTier tier = world.DailyRecharge.tiers.Find(t => t.need == need);
                if (TakeTier(s, c, world.DailyRecharge, Today("dailyRecharge"), tier, c.rechargedToday, ShownRecharge))
                    s.Send(DailyRecharge(c));
            });
            OnAction((int)ActionID.PT_BUY_DAILY_REPEAT_REWARD, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                World.ActivityTier tier = world.DailySpending.tiers.Find(t => t.id == id);
                if (TakeTier(s, c, world.DailySpending, Today("dailySpending"), tier, c.SpentToday(), ShownSpending))
                    s.Send(DailySpending(c));
            });

            // The kill rush and the special drops.
            OnAction((int)ActionID.PT_GET_SPECIALDROP, (s, c, pt) => s.Send(new pt_gm_act_drop_f117 { startTime = world.SpecialDrop.start, endTime = world.SpecialDrop.end, desc = world.SpecialDrop.desc }));
            OnAction((int)ActionID.PT_GET_LIMITEDTIMEKILL, (s, c, pt) => s.Send(KillRush(c)));
            OnAction((int)ActionID.PT_LIMITEDTIMEKILL_REWARD, (s, c, pt) =>
            {
                // data = offer * 100 + count (LimitedTimeKillWnd.ConfirmBuy), or a points offer, one (TimeKillBackItemUI).
                ulong data = ((pt_action_int_d003)pt).data;
                bool forPoints = data < 100;
                World.SaleOffer offer = World.SaleOffers.Find(o => o.id == (forPoints ? data : data / 100) && (o.points != 0) == forPoints);
                uint count = forPoints ? 1 : (uint)(data % 100), bought;
                c.saleBought.TryGetValue(offer != null ? offer.id : 0, out bought);
                if (offer == null || !Running(world.KillRush) || count == 0 || bought + count > offer.limit)
                {
                    s.Send(new pt_error_info_d001 { error = SoldOut });
                    return;
                }
                uint cost = (forPoints ? offer.points : offer.price) * count;
                if ((forPoints ? c.killRushSpent - c.killRushPointsUsed : c.money) < cost)
                {
                    s.Send(new pt_error_info_d001 { error = forPoints ? NoPoints : NoDiamond });
                    return;
                }
                if (c.FreePlaces() < offer.items.Length)
                {
                    s.Send(new pt_error_info_d001 { error = BagFull });
                    return;
                }
                if (forPoints)
                    c.killRushPointsUsed += cost;
                else
                {
                    c.killRushSpent += cost;
                    Spend(s, c, cost);
                }
                c.saleBought[offer.id] = bought + count;
                s.Send(GiveTierItems(s, c, offer.items, offer.counts, count, ShownKillRush));
                s.Send(KillRush(c));
            });

            OnAction((int)ActionID.PT_GET_WEEKLY_BENEFITS, (s, c, pt) => s.Send(WeeklyBenefits(c)));
            OnAction((int)ActionID.PT_WEEKLY_BENEFITS_REWARD, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                World.ActivityTier task = world.WeeklyBenefits.tiers.Find(t => t.id == id);
                if (task != null && TakeTier(s, c, world.WeeklyBenefits, "weekly", task, WeeklyDone(c, task), ShownWeekly))
                    s.Send(WeeklyBenefits(c));
            });

            // Festival login (the days are counted on entering, Handlers.Enter.cs).
            OnAction((int)ActionID.PT_GM_ACT_ACC_LOGIN, (s, c, pt) => s.Send(FestivalLogin(c)));
            OnAction((int)ActionID.PT_GM_ACT_ACC_LOGIN_RECEIVE, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                World.ActivityTier tier = world.FestivalLogin.tiers.Find(t => t.id == id);
                if (TakeTier(s, c, world.FestivalLogin, "login", tier, (uint)c.loginDays.Count, ShownRecharge))
                    s.Send(FestivalLogin(c));
            });

            // The collection exchange (StoryRewardMng): its tasks are pushed on entering (Handlers.Enter.cs).
            OnAction(CollectionAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data, done;
                World.ActivityTier task = world.Collection.tiers.Find(t => t.id == id);
                c.collected.TryGetValue(id, out done);
                if (task == null || !Running(world.Collection) || done >= task.need)
                {
                    s.Send(new pt_error_info_d001 { error = TierNotDone });
                    return;
                }
                for (int i = 0; i < task.items.Length; i++)
                {
                    if (Held(c, task.items[i]) < task.counts[i])
                    {
                        s.Send(new pt_error_info_d001 { error = NotEnoughItems });
                        return;
                    }
                }
                uint[] reward = World.CollectionRewards[id];
                if (c.FreePlace() == 0)
                {
                    s.Send(new pt_error_info_d001 { error = BagFull });
                    return;
                }
                for (int i = 0; i < task.items.Length; i++)
                    TakeAndTell(s, c, task.items[i], task.counts[i]);
                GiveItem(s, c, reward[0], reward[1]);
                c.collected[id] = done + 1;
                s.Send(Collection(c));
            });

            // The cross-server ranks (this server's players) and the integral shops.
            OnAction(ChargeRankAction, (s, c, pt) => s.Send(Ranking(c, false)));
            OnAction(ConsumeRankAction, (s, c, pt) => s.Send(Ranking(c, true)));
            OnAction(ChargeShopAction, (s, c, pt) => s.Send(ChargeShop(c)));
            OnAction(ConsumeShopAction, (s, c, pt) => s.Send(ConsumeShop(c)));
            OnAction(ShopExchangeAction, (s, c, pt) =>
            {
                pt_action_tri_int_f025 ask = (pt_action_tri_int_f025)pt;
                bool charge = ask.data_One == 1;
                World.RunActivity shop = charge ? world.ChargeShop : world.ConsumeShop;
                World.ActivityTier goods = shop.tiers.Find(t => t.id == ask.data_Two);
                uint count = (uint)Math.Min(ask.data_Three, 99);
                if (goods == null || count == 0 || !Running(shop))
                    return;
                uint points = charge ? c.recharged - c.chargePointsUsed : c.spent - c.consumePointsUsed;
                if (points < goods.need * count)
                {
                    s.Send(new pt_error_info_d001 { error = NoPoints });
                    return;
                }
                if (!GiveItem(s, c, goods.items[0], goods.counts[0] * count))
                    return;
                if (charge)
                    c.chargePointsUsed += goods.need * count;
                else
                    c.consumePointsUsed += goods.need * count;
                s.Send(charge ? (Pt)ChargeShop(c) : ConsumeShop(c));
            });

            // The limited achievements.
            OnAction(AchievementsAction, (s, c, pt) => s.Send(LimitAchievements(c)));
            OnAction(AchievementRewardAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                World.ActivityTier goal = world.LimitAchievements.tiers.Find(t => t.id == id);
                if (goal != null && TakeTier(s, c, world.LimitAchievements, AchieveKey(goal), goal, AchieveDone(c, goal), ShownRecharge))
                    s.Send(LimitAchievements(c));
            });

            // The home rebuild.
            OnAction(HomeRebuildAction, (s, c, pt) => s.Send(HomeRebuild(c)));
            OnAction(HomeRebuildRewardAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                World.ActivityTier goal = world.HomeRebuild.tiers.Find(t => t.id == id);
                if (goal != null && TakeTier(s, c, world.HomeRebuild, "home", goal, HomeDone(c, goal), ShownRecharge))
                    s.Send(HomeRebuild(c));
            });

            // The magic diamond disc.
            OnAction(LotteryAction, (s, c, pt) => s.Send(Lottery(c)));
            OnAction(LotteryDrawAction, (s, c, pt) =>
            {
                uint turns = (uint)((pt_action_int_d003)pt).data;
                uint cost = turns == 1 ? World.LotteryOne : turns == 10 ? World.LotteryTen : 0;
                if (cost == 0 || !Running(world.Lottery))
                    return;
                if (c.money < cost)
                {
                    s.Send(new pt_error_info_d001 { error = NoDiamond });
                    return;
                }
                if (c.FreePlaces() < turns)
                {
                    s.Send(new pt_error_info_d001 { error = BagFull });
                    return;
                }
                c.lotteryPoints += turns;
                world.lotteryPool += cost;
                Spend(s, c, cost);
                pt_lottery_carousel_list_f057 drawn = new pt_lottery_carousel_list_f057();
                for (uint i = 0; i < turns; i++)
                {
                    World.ActivityTier slot = world.DrawLottery();
                    GiveItem(s, c, slot.items[0], slot.counts[0]);
                    drawn.list.Add(new id_list { id = slot.id });
                }
                // The disc turns onto the slots drawn, then asks its state again (MagicDiamondDiscSubWnd).
                s.Send(drawn);
            });
            OnAction(LotteryPointRewardAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                World.ActivityTier reward = world.LotteryPointRewards.Find(t => t.id == id);
                if (TakeTier(s, c, world.Lottery, "lottery", reward, c.lotteryPoints, ShownRecharge))
                    s.Send(Lottery(c));
            });
        }

        /// <summary>Spends diamonds in an activity or the main mall and tells the diamonds left and the activities that count
        /// spending.</summary>
        void Spend(Session s, World.Character c, uint diamonds)
        {
            c.Spend(diamonds);
            s.Send(Resources(c, ActorBaseTag.Diamond));
            s.Send(TotalSpending(c));
            s.Send(DailySpending(c));
            s.Send(WeeklyBenefits(c));
            s.Send(Ranking(c, true));
            s.Send(ConsumeShop(c));
            s.Send(HomeRebuild(c));
        }

        /// <summary>Gives a tier's items once it is reached and not yet taken: true when given.</summary>
        bool TakeTier(Session s, World.Character c, World.RunActivity activity, string key, World.ActivityTier tier, uint done, uint shown)
        {
            if (tier == null || !Running(activity) || TierState(c, key, tier, done) != TierReady)
            {
                s.Send(new pt_error_info_d001 { error = TierNotDone });
                return false;
            }
            if (c.FreePlaces() < tier.items.Length)
            {
                s.Send(new pt_error_info_d001 { error = BagFull });
                return false;
            }
            c.tiersTaken.Add(key + tier.id);
            s.Send(GiveTierItems(s, c, tier.items, tier.counts, 1, shown));
            return true;
        }

        /// <summary>Puts the items in the bag and the reward to show.</summary>
        static pt_show_fetched_reward_f10e GiveTierItems(Session s, World.Character c, uint[] items, uint[] counts, uint times, uint shown)
        {
            pt_show_fetched_reward_f10e reward = new pt_show_fetched_reward_f10e { type = shown };
            for (int i = 0; i < items.Length; i++)
            {
                GiveItem(s, c, items[i], counts[i] * times);
                reward.rewards.Add(new item_list { item_id = items[i], item_num = counts[i] * times });
            }
            return reward;
        }

        static uint TierState(World.Character c, string key, World.ActivityTier tier, uint done)
        {
            return c.tiersTaken.Contains(key + tier.id) ? TierTaken : done >= tier.need ? TierReady : TierNotReached;
        }

        static List<item_list> Items(World.ActivityTier tier)
        {
            List<item_list> list = new List<item_list>();
            for (int i = 0; i < tier.items.Length; i++)
                list.Add(new item_list { item_id = tier.items[i], item_num = tier.counts[i] });
            return list;
        }

        pt_acc_recharge_info_f10d TotalRecharge(World.Character c)
        {
            World.RunActivity a = world.TotalRecharge;
            pt_acc_recharge_info_f10d info = new pt_acc_recharge_info_f10d { startTime = a.start, endTime = a.end, picture = "" };
            foreach (World.ActivityTier t in a.tiers)
                info.datas.Add(new acc_recharge_des { sort = t.id, need_diamond = t.need, recharge_diamond = c.recharged, state = TierState(c, "recharge", t, c.recharged), sort_desc = "", desc = a.desc, products = Items(t) });
            return info;
        }

        pt_acc_cost_f111 TotalSpending(World.Character c)
        {
            World.RunActivity a = world.TotalSpending;
            pt_acc_cost_f111 info = new pt_acc_cost_f111 { startTime = a.start, endTime = a.end, desc = a.desc, picture = "", cost_coin = c.spent };
            foreach (World.ActivityTier t in a.tiers)
                info.datas.Add(new acc_cost_des { id = t.id, need_cost = t.need, state = TierState(c, "spending", t, c.spent), items = Items(t) });
            return info;
        }

        /// <summary>The key of a daily tier among the tiers taken: taken once a day.</summary>
        static string Today(string key)
        {
            return key + World.Now() / 86400 + "-";
        }

        pt_gm_act_double_f112 DoubleRecharge()
        {
            return new pt_gm_act_double_f112 { startTime = world.DoubleEvent.start, endTime = world.DoubleEvent.end, desc = world.DoubleEvent.desc };
        }

        pt_gm_act_discount_f113 SystemDiscount()
        {
            return new pt_gm_act_discount_f113 { startTime = world.DiscountEvent.start, endTime = world.DiscountEvent.end, desc = world.DiscountEvent.desc };
        }

        /// <summary>The pass goals of a type: reached (state 1) once the character's progress is past the goal's dungeon, 2 taken.</summary>
        static pt_barrier_rewards_info_f12d PassGoals(World.Character c, int type)
        {
            pt_barrier_rewards_info_f12d info = new pt_barrier_rewards_info_f12d { type = type };
            if (type != (int)PassRewardType.Activity)
                return info;
            foreach (World.ActivityTier t in World.PassGoals)
            {
                // The dungeon the character is at is the next to clear: the ones before it are cleared.
                uint done = c.sceneLev > t.need ? 1u : 0u;
                uint state = c.tiersTaken.Contains("pass" + t.id) ? (uint)PassRewardState.Geted : done == 1 ? (uint)PassRewardState.NotGet : 0;
                info.datas.Add(new barrier_rewards_des { id = t.id, done = done, state = state });
            }
            return info;
        }

        /// <summary>Today's top-up (nothing is paid here: what a set-up gives).</summary>
        pt_daily_acc_recharge_info_f120 DailyRecharge(World.Character c)
        {
            World.RunActivity a = world.DailyRecharge;
            pt_daily_acc_recharge_info_f120 info = new pt_daily_acc_recharge_info_f120 { startTime = a.start, endTime = a.end };
            foreach (World.ActivityTier t in a.tiers)
                info.datas.Add(new daily_acc_recharge_des { sort = t.id, need_diamond = t.need, recharge_diamond = c.rechargedToday, state = TierState(c, Today("dailyRecharge"), t, c.rechargedToday), sort_desc = "", desc = a.desc, products = Items(t) });
            return info;
        }

        /// <summary>The single top-up: each tier's top-ups (of its amount, type) and rewards taken.</summary>
        pt_gm_act_single_recharge_f076 SingleRecharge(World.Character c)
        {
            World.RunActivity a = world.SingleRecharge;
            pt_gm_act_single_recharge_f076 info = new pt_gm_act_single_recharge_f076 { startTime = a.start, endTime = a.end, close_time = a.end, desc = a.desc };
            foreach (World.ActivityTier t in a.tiers)
            {
                uint done, picked;
                c.singleRecharges.TryGetValue(t.id, out done);
                c.singlePicked.TryGetValue(t.id, out picked);
                info.datas.Add(new single_recharge_des { id = t.id, type = t.need, charge_times = done, pick_times = picked, max_times = World.SingleRechargeTimes, items = Items(t) });
            }
            return info;
        }

        pt_daily_acc_cost_f121 DailySpending(World.Character c)
        {
            World.RunActivity a = world.DailySpending;
            pt_daily_acc_cost_f121 info = new pt_daily_acc_cost_f121 { startTime = a.start, endTime = a.end, cost_coin = c.SpentToday(), desc = a.desc };
            foreach (World.ActivityTier t in a.tiers)
                info.datas.Add(new daily_acc_cost_des { id = t.id, need_cost = t.need, state = TierState(c, Today("dailySpending"), t, c.SpentToday()), items = Items(t) });
            return info;
        }

        /// <summary>A weekly task's progress: the days logged in (task 1) or the diamonds spent (2).</summary>
        static uint WeeklyDone(World.Character c, World.ActivityTier task)
        {
            return task.id == 1 ? (uint)c.loginDays.Count : c.spent;
        }

        pt_gm_act_week_task_f114 WeeklyBenefits(World.Character c)
        {
            World.RunActivity a = world.WeeklyBenefits;
            pt_gm_act_week_task_f114 info = new pt_gm_act_week_task_f114 { startTime = a.start, endTime = a.end, desc = a.desc };
            foreach (World.ActivityTier t in a.tiers)
            {
                uint done = WeeklyDone(c, t);
                info.datas.Add(new gm_act_week_task_des { id = t.id, sort = t.id, tab_title = t.desc, done = done, state = TierState(c, "weekly", t, done), condtion = new List<uint> { t.id, t.need }, items = Items(t) });
            }
            return info;
        }

        pt_gm_act_sale_f116 KillRush(World.Character c)
        {
            World.RunActivity a = world.KillRush;
            uint points = c.killRushSpent - c.killRushPointsUsed;
            pt_gm_act_sale_f116 info = new pt_gm_act_sale_f116 { startTime = a.start, endTime = a.end, desc = a.desc, exchange_score = points };
            foreach (World.SaleOffer o in World.SaleOffers)
            {
                uint bought;
                c.saleBought.TryGetValue(o.id, out bought);
                // A points offer is not reached (1) while the points are fewer than it costs.
                uint state = bought >= o.limit ? TierTaken : o.points > points ? TierNotReached : TierReady;
                gm_act_sale_des d = new gm_act_sale_des { id = o.id, client_id = o.id, sort = o.points != 0 ? KillRushPointOffers : KillRushOffers, tab_title = "", original_price = o.originalPrice,
                    present_price = o.price, cost_score = o.points, limit = o.limit, left_times = o.limit - bought, state = state };
                for (int i = 0; i < o.items.Length; i++)
                    d.items.Add(new item_list { item_id = o.items[i], item_num = o.counts[i] });
                info.datas.Add(d);
            }
            return info;
        }

        pt_gm_act_acc_login_f077 FestivalLogin(World.Character c)
        {
            World.RunActivity a = world.FestivalLogin;
            uint days = (uint)c.loginDays.Count;
            pt_gm_act_acc_login_f077 info = new pt_gm_act_acc_login_f077 { startTime = a.start, endTime = a.end, close_time = a.end, days = days, desc = a.desc };
            foreach (World.ActivityTier t in a.tiers)
                info.datas.Add(new acc_login_des { id = t.id, days = t.need, fetched = TierState(c, "login", t, days), items = Items(t) });
            return info;
        }

        /// <summary>The collection tasks: what each takes and gives, and how many times the character has done it.</summary>
        pt_gm_act_literature_collection_f055 Collection(World.Character c)
        {
            World.RunActivity a = world.Collection;
            pt_gm_act_literature_collection_f055 info = new pt_gm_act_literature_collection_f055 { startTime = a.start, endTime = a.end, close_time = a.end, desc = a.desc };
            foreach (World.ActivityTier t in a.tiers)
            {
                uint done;
                c.collected.TryGetValue(t.id, out done);
                uint[] reward = World.CollectionRewards[t.id];
                info.datas.Add(new act_literature_collection_des { task_id = t.id, max_times = t.need, times = done, need_item = Items(t), reward_item = new List<item_list> { new item_list { item_id = reward[0], item_num = reward[1] } } });
            }
            return info;
        }

        /// <summary>The rewards of the first ranks of a ranking activity.</summary>
        static List<global_rewards_info> RankRewards(World.RunActivity a)
        {
            return a.tiers.ConvertAll(t => new global_rewards_info { desc = t.desc, treasure_rewards_info = Items(t) });
        }

        /// <summary>The goods of an integral shop.</summary>
        static List<jifen_shop> ShopGoods(World.RunActivity a)
        {
            return a.tiers.ConvertAll(t => new jifen_shop { itemid = t.id, num = t.counts[0], need_jifen = t.need });
        }

        /// <summary>The ranking of the players' top-ups, or (spent) of their spending, and the asker's place (0: none).</summary>
        Pt Ranking(World.Character c, bool spent)
        {
            World.RunActivity a = spent ? world.ConsumeRank : world.ChargeRank;
            List<World.Character> ranking = world.RechargeRanking(spent);
            uint rank = (uint)(ranking.IndexOf(c) + 1);
            if (spent)
                return new pt_consume_global_rank_info_d41a { start_time = a.start, end_time = a.end, close_time = a.end, rank = rank, consume_num = c.spent, desc = a.desc, global_rewards_info = RankRewards(a),
                    consume_global_rank_list = ranking.ConvertAll(r => new consume_global_rank_list { rank_no = (uint)ranking.IndexOf(r) + 1, server_name = "S1", rank_name = r.name, rank_consume = r.spent }) };
            return new pt_recharge_global_rank_info_d41b { start_time = a.start, end_time = a.end, close_time = a.end, rank = rank, recharge_num = c.recharged, desc = a.desc, global_rewards_info = RankRewards(a),
                recharge_global_rank_list = ranking.ConvertAll(r => new recharge_global_rank_list { rank_no = (uint)ranking.IndexOf(r) + 1, server_name = "S1", rank_name = r.name, rank_recharge = r.recharged }) };
        }

        pt_rechargejifen_shop_d41f ChargeShop(World.Character c)
        {
            World.RunActivity a = world.ChargeShop;
            return new pt_rechargejifen_shop_d41f { start_time = a.start, end_time = a.end, close_time = a.end, my_jifen = c.recharged - c.chargePointsUsed, desc = a.desc, jifen_shop = ShopGoods(a) };
        }

        pt_consumejifen_shop_d41e ConsumeShop(World.Character c)
        {
            World.RunActivity a = world.ConsumeShop;
            return new pt_consumejifen_shop_d41e { start_time = a.start, end_time = a.end, close_time = a.end, my_jifen = c.spent - c.consumePointsUsed, desc = a.desc, jifen_shop = ShopGoods(a) };
        }

        /// <summary>A goal's key among the tiers taken: a goal of the day is taken once a day.</summary>
        static string AchieveKey(World.ActivityTier goal)
        {
            return goal.id < World.AchieveOwnGoals ? Today("achieve") : "achieve";
        }

        /// <summary>What is done of a goal: logged in today (1), the level, or the players of the level.</summary>
        uint AchieveDone(World.Character c, World.ActivityTier goal)
        {
            if (goal.id < World.AchieveOwnGoals)
                return 1;
            return goal.id < World.AchieveServerGoals ? c.level : (uint)world.PlayersOfLevel(World.AchieveServerLevel);
        }

        /// <summary>A home goal's points: the character's own or all players'.</summary>
        uint HomeDone(World.Character c, World.ActivityTier goal)
        {
            return goal.id < World.HomeAllGoals ? c.spent : world.AllSpent();
        }

        pt_gm_act_recharge_point_f047 HomeRebuild(World.Character c)
        {
            World.RunActivity a = world.HomeRebuild;
            act_recharge_point_des home = new act_recharge_point_des { need = World.HomeRankPoints, own_point = c.spent, all_point = world.AllSpent() };
            foreach (World.ActivityTier t in a.tiers)
            {
                uint done = HomeDone(c, t), state = TierState(c, "home", t, done);
                if (t.id < World.HomeAllGoals)
                    home.own_list.Add(new act_recharge_own_des { own_id = t.id, own_point = done, own_need = t.need, own_desc = t.desc, own_reward = Items(t), can_own = state });
                else
                    home.total_list.Add(new act_recharge_total_des { all_id = t.id, all_point = done, all_need = t.need, all_desc = t.desc, all_reward = Items(t), can_all = state });
            }
            List<World.Character> ranking = world.RechargeRanking(true).FindAll(r => r.spent >= World.HomeRankPoints);
            for (int i = 0; i < ranking.Count; i++)
            {
                home.rank_list.Add(new act_recharge_ranklist_des { uid = ranking[i].id, rank = (uint)i + 1, prof = ranking[i].prof, name = ranking[i].name, point = ranking[i].spent,
                    rank_reward = new List<item_list> { new item_list { item_id = World.HomeRankReward[0], item_num = World.HomeRankReward[1] } } });
            }
            pt_gm_act_recharge_point_f047 info = new pt_gm_act_recharge_point_f047 { startTime = a.start, endTime = a.end, close_time = a.end, desc = a.desc };
            info.datas.Add(home);
            return info;
        }

        pt_gm_act_lottery_carousel_f056 Lottery(World.Character c)
        {
            World.RunActivity a = world.Lottery;
            act_lottery_carousel_des disc = new act_lottery_carousel_des { one_time = World.LotteryOne, ten_time = World.LotteryTen, point = c.lotteryPoints, price_pool = world.lotteryPool, max_price_pool = World.LotteryMaxPool };
            foreach (World.ActivityTier t in a.tiers)
                disc.reward_item.Add(new carousel_item_list { id = t.id, type = t.items[0], num = t.counts[0] });
            foreach (World.ActivityTier t in world.LotteryPointRewards)
                disc.point_reward_list.Add(new point_reward_list_des { id = t.id, des = t.desc, status = TierState(c, "lottery", t, c.lotteryPoints), reward = Items(t) });
            List<World.Character> ranking = world.LotteryRanking();
            for (int i = 0; i < ranking.Count; i++)
                disc.point_ranklist.Add(new point_ranklist_des { uid = ranking[i].id, name = ranking[i].name, rank = (uint)i + 1, server_name = "S1", point = ranking[i].lotteryPoints });
            pt_gm_act_lottery_carousel_f056 info = new pt_gm_act_lottery_carousel_f056 { startTime = a.start, endTime = a.end, close_time = a.end, desc = a.desc };
            info.datas.Add(disc);
            return info;
        }

        pt_limit_achievement_info_f029 LimitAchievements(World.Character c)
        {
            World.RunActivity a = world.LimitAchievements;
            limit_achievement_des goals = new limit_achievement_des();
            foreach (World.ActivityTier t in a.tiers)
            {
                uint done = AchieveDone(c, t), state = TierState(c, AchieveKey(t), t, done);
                if (t.id < World.AchieveOwnGoals)
                    goals.day_list.Add(new limit_achievement_day_des { day_id = t.id, day_desc = t.desc, day_times = done, day_need = t.need, day_reward = Items(t), can_day = state });
                else if (t.id < World.AchieveServerGoals)
                    goals.own_list.Add(new limit_achievement_own_des { own_id = t.id, own_desc = t.desc, own_times = done, own_need = t.need, own_reward = Items(t), can_own = state });
                else
                    goals.total_list.Add(new limit_achievement_total_des { all_id = t.id, all_desc = t.desc, all_times = done, all_need = t.need, all_reward = Items(t), can_all = state });
            }
            List<World.Character> ranking = world.AchieveRanking();
            goals.rank_list = ranking.ConvertAll(r => new limit_achievement_ranking_des { rank = (uint)ranking.IndexOf(r) + 1, name = r.name, times = (uint)r.AchievesTaken() });
            pt_limit_achievement_info_f029 info = new pt_limit_achievement_info_f029 { startTime = a.start, endTime = a.end, desc = a.desc };
            info.datas.Add(goals);
            return info;
        }
    }
}
