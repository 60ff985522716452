// Stand-in for the game server (see README): the arena (ArenaMng): the ranking of the characters who have looked
// at it, and the asker's challenges, rewards, task and store.
// The arena (ArenaMng): challenging a rival, the rivals, the battle records,
// buying challenges, the cooldown, the inspire, the rewards, the task, the store and the defence team; and the cross-server arena
// (StrideArenaMng): its info, buying challenges, looking for a match (fought against another character looking, or
// given up), the daily tasks, the respects and last season's ranking. The arena's info itself, its reward states and
// the task and store as they are, are told by RegistArena (reused after each change); a refusal sends the
// error (pt_error_info_d001).
using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>Refusals (ErrorCodeConfig).</summary>
        const int NoArenaChallenges = 2001;
        const int NoArenaGold = 2002;
        const int ArenaRewardNotReady = 2003;
        const int ArenaGoodsLimit = 2004;
        const int ArenaRankTooLow = 2005;
        const int ArenaInspireAtMax = 2006;

        /// <summary>The cross-server arena's actions (StrideArenaMng).</summary>
        const int StrideInfoAction = 11068;
        const int StrideBuyAction = 11069;
        const int StrideTaskAction = 11070;
        const int StrideMatchAction = 11071;
        const int StrideCancelAction = 11072;
        const int StrideWorshipAction = 11073;
        const int StrideLastWeekAction = 11074;

        partial void RegistArenaJobs()
        {
            // data_One: the rival, data_Two: the place it was seen at; it must still be there.
            OnAction((int)cmd_def.C2S_Cmd_Arena_Ask_Challenge, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                if (ArenaChallengesADay + c.arenaBuys <= c.arenaChallenges)
                {
                    s.Send(new pt_error_info_d001 { error = NoArenaChallenges });
                    return;
                }
                int rank = world.ArenaRank(c.id);
                List<World.Character> at = world.ArenaPlaces((int)ask.data_Two, (int)ask.data_Two);
                pt_arena_result_d22e result = new pt_arena_result_d22e { curr_rank = rank, to_rank = (int)ask.data_Two, name = c.name, lev = (int)c.level, prof = (int)c.prof, headid = (int)c.headIcon };
                if (at.Count == 0 || at[0].id != ask.data_One || at[0] == c)
                {
                    result.result = -1;
                    s.Send(result);
                    return;
                }
                World.Character target = at[0];
                c.arenaChallenges++;
                c.arenaCooldown = World.Now() + World.ArenaCooldownSeconds;
                bool win = world.ArenaFight(c, target);
                int now = world.ArenaRank(c.id);
                if (win)
                {
                    c.arenaWins++;
                    GainTitle(s, c, World.ArenaTitle);
                }
                result.result = win ? 1 : 0;
                result.curr_rank = now;
                result.up_rank = rank - now;
                result.challed_name = target.name;
                result.challed_lev = (int)target.level;
                result.challed_prof = (int)target.prof;
                c.arenaRecords.Insert(0, new arena_record { chall_name = target.name, sort = win ? 1u : 2u, chg_rank = (uint)(rank - now), time = World.Now() });
                target.arenaRecords.Insert(0, new arena_record { chall_name = c.name, sort = win ? 2u : 1u, chg_rank = (uint)(rank - now), time = World.Now() });
                // The daily reward comes with the first challenge of the day, the final one with a win.
                if (c.arenaSeasonState == 0)
                    c.arenaSeasonState = 1;
                if (win && c.arenaTimeState == 0)
                    c.arenaTimeState = 1;
                World.ArenaTaskRow task;
                if (World.ArenaTasks.TryGetValue(c.arenaTask, out task) && c.arenaTaskState == 0 && (task.type == 1 || win))
                {
                    c.arenaTaskCount++;
                    if (c.arenaTaskCount >= task.amount)
                        c.arenaTaskState = 1;
                }
                s.Send(result);
                ArenaInfo(s, pt);
                s.Send(new pt_arnea_season_info_f073 { season_state = c.arenaSeasonState, time_state = c.arenaTimeState });
                s.Send(new pt_arnea_task_info_f074 { task_id = c.arenaTask, count = c.arenaTaskCount, status = c.arenaTaskState });
            });
            OnAction((int)cmd_def.C2S_Cmd_Arena_Ask_ChallengersList, (s, c, pt) =>
            {
                // Another batch: the rivals above, or below for the first places.
                int rank = world.ArenaRank(c.id);
                pt_challenger_reflush_d22b list = new pt_challenger_reflush_d22b();
                list.challengers.AddRange(rank > ArenaRivals ? Challengers(rank - ArenaRivals, rank - 1) : Challengers(rank + 1, rank + ArenaRivals));
                s.Send(list);
            });
            // The arena's defence team (set with the battle team's request, Handlers.Heroes.cs).
            OnAction((int)cmd_def.C2S_Cmd_Arena_Ask_Guard_Info, (s, c, pt) => s.Send(ArenaGuard(c)));
            OnAction((int)cmd_def.C2S_Cmd_Arena_Ask_RecordInfo, (s, c, pt) =>
            {
                pt_arena_record_info_d22c info = new pt_arena_record_info_d22c();
                info.records.AddRange(c.arenaRecords);
                s.Send(info);
            });
            OnAction((int)cmd_def.C2S_Cmd_Arena_Ask_BuyArenaNum, (s, c, pt) =>
            {
                uint price = World.ArenaBuyPrice(c.arenaBuys);
                if (c.money < price)
                {
                    s.Send(new pt_error_info_d001 { error = NoDiamond });
                    return;
                }
                c.money -= price;
                c.arenaBuys++;
                s.Send(Resources(c, ActorBaseTag.Diamond));
                ArenaInfo(s, pt);
            });
            OnAction((int)cmd_def.C2S_Cmd_Arena_Ask_Reset_CD, (s, c, pt) =>
            {
                if (!PayAnyDiamonds(s, c, World.ArenaResetPrice))
                    return;
                c.arenaCooldown = 0;
                s.Send(Resources(c, ActorBaseTag.Diamond, ActorBaseTag.BindDiamond));
                s.Send(new pt_arena_reflush_cd_d22d());
                ArenaInfo(s, pt);
            });
            OnAction((int)StNetCSType.C_ArenaBuySpirit, (s, c, pt) =>
            {
                if (c.arenaInspire >= World.ArenaInspirePrices.Length)
                {
                    s.Send(new pt_error_info_d001 { error = ArenaInspireAtMax });
                    return;
                }
                uint price = World.ArenaInspirePrices[c.arenaInspire];
                if (c.gold < price)
                {
                    s.Send(new pt_error_info_d001 { error = NoArenaGold });
                    return;
                }
                c.gold -= price;
                c.arenaInspire++;
                s.Send(Resources(c, ActorBaseTag.Coin));
                ArenaInfo(s, pt);
            });
            // A new task, drawn for diamonds: the next one of the list.
            OnAction((int)StNetCSType.C_ArenaPlayerRefreshInfo, (s, c, pt) =>
            {
                if (c.money < World.ArenaTaskPrice)
                {
                    s.Send(new pt_error_info_d001 { error = NoDiamond });
                    return;
                }
                c.money -= World.ArenaTaskPrice;
                c.arenaTask = c.arenaTask % (uint)World.ArenaTasks.Count + 1;
                c.arenaTaskCount = 0;
                c.arenaTaskState = 0;
                s.Send(Resources(c, ActorBaseTag.Diamond));
                s.Send(new pt_arnea_task_info_f074 { task_id = c.arenaTask, count = c.arenaTaskCount, status = c.arenaTaskState });
            });
            // The task's reward, once it is done.
            OnAction((int)StNetCSType.C_ReceiveArenaReward, (s, c, pt) =>
            {
                World.ArenaTaskRow task;
                if (!World.ArenaTasks.TryGetValue(c.arenaTask, out task) || c.arenaTaskState != 1)
                {
                    s.Send(new pt_error_info_d001 { error = ArenaRewardNotReady });
                    return;
                }
                if (!GiveItem(s, c, task.item, task.count))
                    return;
                c.arenaTaskState = 2;
                s.Send(new pt_arnea_task_info_f074 { task_id = c.arenaTask, count = c.arenaTaskCount, status = c.arenaTaskState });
            });
            // data: 1 the final reward, 2 the daily one, by the character's place.
            OnAction((int)StNetCSType.C_ReceiveArenaTask, (s, c, pt) =>
            {
                int kind = (int)((pt_action_int_d003)pt).data;
                uint state = kind == 1 ? c.arenaTimeState : c.arenaSeasonState;
                if (state != 1)
                {
                    s.Send(new pt_error_info_d001 { error = ArenaRewardNotReady });
                    return;
                }
                uint[] reward = World.ArenaReward(kind, world.ArenaRank(c.id));
                if (!GiveItem(s, c, reward[0], reward[1]))
                    return;
                if (kind == 1)
                    c.arenaTimeState = 2;
                else
                    c.arenaSeasonState = 2;
                s.Send(new pt_arnea_season_info_f073 { season_state = c.arenaSeasonState, time_state = c.arenaTimeState });
            });
            // data_One: the store item, data_Two: how many.
            OnAction((int)StNetCSType.C_ReceiveArenaShopReward, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                uint id = (uint)ask.data_One;
                uint num = (uint)Math.Min(ask.data_Two, 999);
                World.ArenaGoods goods;
                if (num == 0 || !World.ArenaStore.TryGetValue(id, out goods))
                    return;
                uint bought;
                c.arenaStoreBuys.TryGetValue(id, out bought);
                int error = bought + num > goods.dayLimit ? ArenaGoodsLimit
                    : goods.rank != 0 && world.ArenaRank(c.id) > goods.rank ? ArenaRankTooLow
                    : c.gold < goods.price * num ? NoArenaGold : 0;
                if (error != 0)
                {
                    s.Send(new pt_error_info_d001 { error = error });
                    return;
                }
                if (!GiveItem(s, c, goods.item, goods.count * num))
                    return;
                c.gold -= goods.price * num;
                c.arenaStoreBuys[id] = bought + num;
                s.Send(Resources(c, ActorBaseTag.Coin));
                pt_arnea_store_info_f075 store = new pt_arnea_store_info_f075();
                store.list.Add(new arena_store_info_list { id = id, num = c.arenaStoreBuys[id] });
                s.Send(store);
            });

            OnAction(StrideInfoAction, (s, c, pt) => SendStrideInfo(s, c));
            OnAction(StrideBuyAction, (s, c, pt) =>
            {
                uint price = World.StrideBuyPrice(c.strideBuys);
                if (c.money < price)
                {
                    s.Send(new pt_error_info_d001 { error = NoDiamond });
                    return;
                }
                c.money -= price;
                c.strideBuys++;
                s.Send(Resources(c, ActorBaseTag.Diamond));
                SendStrideInfo(s, c);
            });
            // Looking for a match: fought at once against another character looking, else it waits for one.
            OnAction(StrideMatchAction, (s, c, pt) =>
            {
                if (World.StrideChallengesADay + c.strideBuys <= c.strideChallenges)
                {
                    s.Send(new pt_error_info_d001 { error = NoArenaChallenges });
                    return;
                }
                World.Character other = world.StrideOpponent(c);
                if (other == null)
                {
                    c.strideMatchStart = World.Now();
                    s.Send(new pt_global_arena_match_start_f044 { time = c.strideMatchStart + World.StrideMatchSeconds });
                    return;
                }
                other.strideMatchStart = 0;
                bool win = c.level >= other.level;
                StrideFight(s, c, other, win);
            });
            OnAction(StrideCancelAction, (s, c, pt) =>
            {
                c.strideMatchStart = 0;
                s.Send(new pt_global_arena_match_start_f044 { time = 0 });
            });
            // data: the daily task whose gold to take, once its challenges are fought.
            OnAction(StrideTaskAction, (s, c, pt) =>
            {
                uint task = (uint)((pt_action_int_d003)pt).data;
                uint[] row;
                if (!World.StrideDailyTasks(World.StrideRank(c.strideHonour)).TryGetValue(task, out row) || c.strideChallenges < row[0] || c.strideTasksClaimed.Contains(task))
                {
                    s.Send(new pt_error_info_d001 { error = ArenaRewardNotReady });
                    return;
                }
                c.strideTasksClaimed.Add(task);
                c.gold += row[1];
                s.Send(Resources(c, ActorBaseTag.Coin));
                SendStrideInfo(s, c);
            });
            // data_One: one of last season's first places to pay respects to, once a day, for gold.
            OnAction(StrideWorshipAction, (s, c, pt) =>
            {
                World.Character other = world.Find(((pt_action_two_int_d012)pt).data_One);
                if (c.strideWorshipped || other == null)
                    return;
                c.strideWorshipped = true;
                other.strideRespects++;
                c.gold += World.StrideWorshipGold;
                s.Send(Resources(c, ActorBaseTag.Coin));
                SendStrideInfo(s, c);
                SendLastRanking(s, c);
            });
            // The ranking (this stand-in keeps one season: the ranking as it is now).
            OnAction(StrideLastWeekAction, (s, c, pt) => SendLastRanking(s, c));
        }

        /// <summary>The arena's info as the request on entering answers it (Handlers.Arena.cs).</summary>
        void ArenaInfo(Session s, Pt pt)
        {
            byAction[(int)cmd_def.C2S_Cmd_Arena_Ask_ArenaInfo](s, pt);
        }

        /// <summary>Puts items in a free place of the bag and tells them; false (and the error) when the bag is full. A
        /// costume item or a hero's soul (an item whose row names a serverResId) is held as that resource instead.</summary>
        static bool GiveItem(Session s, World.Character c, uint type, uint count)
        {
            uint tag, held;
            if (World.CostumeItemResources.TryGetValue(type, out tag))
            {
                c.costumeItems.TryGetValue(tag, out held);
                c.costumeItems[tag] = held + count;
                SendCosmetics(s, c);
                return true;
            }
            World.HeroKind kind = World.HeroKinds.Values.FirstOrDefault(k => k.soulItem == type);
            if (kind != null)
            {
                c.heroSouls.TryGetValue(kind.soul, out held);
                c.heroSouls[kind.soul] = held + count;
                s.Send(HeroResources(c));
                return true;
            }
            uint place = c.FreePlace();
            if (place == 0)
            {
                s.Send(new pt_error_info_d001 { error = BagFull });
                return false;
            }
            item_des item = new item_des { id = c.nextItemId++, type = type, num = count, pos = place };
            c.items.Add(item);
            s.Send(Changed(item));
            return true;
        }

        /// <summary>A cross-server fight: the asker's honour and log, the result (type 0: the cross-server arena) and the ranking.</summary>
        void StrideFight(Session s, World.Character c, World.Character other, bool win)
        {
            c.strideChallenges++;
            c.strideMatchStart = 0;
            uint before = World.StrideRank(c.strideHonour);
            uint change = win ? World.StrideWinHonour : Math.Min(World.StrideLossHonour, c.strideHonour);
            if (win)
            {
                c.strideHonour += change;
                c.strideWins++;
            }
            else
            {
                c.strideHonour -= change;
            }
            uint rank = World.StrideRank(c.strideHonour);
            c.strideLog.Insert(0, new global_arena_daily_log { name = other.name, result = win ? 1u : 0u, rank = rank, honor_change = change, time = World.Now() });
            // The result tells the rank before and whether it rose (1) or fell (2): the settlement window adds the change
            // to the info it holds, which the client asks again when the arena opens next.
            s.Send(new pt_global_arena_result_f045 { type = 0, win_lose = win ? 0u : 1u, rank = before, rank_change = rank > before ? 1u : rank < before ? 2u : 0u, honor_change = change });
            SendStrideRanking(s, c);
        }

        void SendStrideInfo(Session s, World.Character c)
        {
            pt_global_arena_info_f040 info = new pt_global_arena_info_f040();
            info.rank = World.StrideRank(c.strideHonour);
            info.honor = c.strideHonour;
            info.challenge_num = World.StrideChallengesADay + c.strideBuys - c.strideChallenges;
            info.buy_times = c.strideBuys;
            info.daily_honor = World.StrideWinHonour;
            info.season_win_time = c.strideWins;
            info.season_state = 0;
            info.season_endtime = NextDay() - World.Now();
            info.worship_time = c.strideWorshipped ? 0u : 1u;
            foreach (KeyValuePair<uint, uint[]> task in World.StrideDailyTasks(info.rank))
                info.daily_task.Add(new global_arena_daily_task { id = task.Key, state = c.strideTasksClaimed.Contains(task.Key) ? 2u : c.strideChallenges >= task.Value[0] ? 0u : 1u });
            info.daily_log.AddRange(c.strideLog);
            s.Send(info);
        }

        /// <summary>Last season's first ten; can_worship 0 while the asker may still pay its respects today.</summary>
        void SendLastRanking(Session s, World.Character c)
        {
            pt_global_last_arena_ranklist_f042 last = new pt_global_last_arena_ranklist_f042();
            uint place = 1;
            foreach (World.Character o in world.StrideRanking())
            {
                if (place > 10)
                    break;
                last.ranklist.Add(new global_arena_last_ranklist_info { uid = o.id, name = o.name, rank_num = place++, lev = o.level, head_id = o.headIcon, rank = World.StrideRank(o.strideHonour), honor = o.strideHonour, win_time = o.strideWins, can_worship = c.strideWorshipped ? 1u : 0u, be_worship_time = o.strideRespects, server_name = "" });
            }
            s.Send(last);
        }

        static pt_arena_guard_entourage_f031 ArenaGuard(World.Character c)
        {
            pt_arena_guard_entourage_f031 guard = new pt_arena_guard_entourage_f031();
            foreach (uint etype in c.arenaGuard)
                guard.entourage_list.Add(new guard_entourage_list { etype = etype });
            return guard;
        }

        void SendStrideRanking(Session s, World.Character c)
        {
            pt_global_arena_ranklist_f041 list = new pt_global_arena_ranklist_f041 { is_rank = 1 };
            uint place = 1;
            foreach (World.Character o in world.StrideRanking())
            {
                if (o == c)
                    list.is_rank = 0;
                list.ranklist.Add(new global_arena_ranklist_info { name = o.name, rank_num = place++, lev = o.level, head_id = o.headIcon, rank = World.StrideRank(o.strideHonour), honor = o.strideHonour, win_time = o.strideWins, server_name = "" });
            }
            s.Send(list);
        }
    }
}
