// Stand-in for the game server (see README): the character's dungeons (DungeonMng).
// Dungeons, battle results, bosses and maps. A dungeon is
// entered from the city (its scene loaded) and fought as the character stands in it: each life deals damage by the
// character's level; the boss falls when the damage reaches its health, else the character dies and may revive for gold
// or give up; the result is settled, and leaving goes back to the city. A cleared dungeon, or a passed stage of the
// main line (for a sweep scroll), may be swept. The limited-time boss is such a dungeon, with its own event; the world
// map and the lines move the character between towns and their lines. The dungeons' free times are answered by
// RegistDungeons (DungeonTimesAction). Not answered: the dungeon matches (no code sends them), the main line's
// stage boss (8015: the stand-in runs no monsters to kill first), the world and snatch bosses (20019, 20018: their
// windows have no class).
using System.Linq;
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

        /// <summary>DungeonMng: enter a dungeon alone (data = dungeon), leave it, sweep it (data_One = dungeon,
        /// data_Two = times), buy a time (data = group).</summary>
        const int DungeonEnterAction = 16, DungeonQuitAction = 17, DungeonSweepAction = 8036, DungeonBuyAction = 11005;
        const int NoDungeonTimes = 1601;
        const int DungeonNotCleared = 1602;
        /// <summary>The client's own text for no purchases left (AdventureWnd).</summary>
        const int NoDungeonBuys = 475;
        /// <summary>RebornMng.C2S_AskReborn, SettlementMng.C2S_AskDGSettlement (give up reviving).</summary>
        const int ReviveAction = 20002, GiveUpAction = 20069;
        /// <summary>The client's own texts for no revivals left and not enough to pay one (TheResurrectionWnd).</summary>
        const int NoRevivals = 623, NoReviveGold = 624;
        /// <summary>pt_copy_data_f12a.data_type (CountDownMng): the revival's countdown, revived now.</summary>
        const uint ReviveCountDown = 2, RevivedNow = 3;
        /// <summary>BossTimeLimitMng: the challenges left, the event and a boss's dungeon (data), challenge it (data =
        /// dungeon), buy a challenge (data = dungeon). Its ranking is RankingMng's (RankAction).</summary>
        const int LimitBossTimesAction = 20014, LimitBossInfoAction = 20015, LimitBossChallengeAction = 20016, LimitBossBuyAction = 20017;
        /// <summary>GoblinTreasureMng.C2S_AskSpecialofferInfo: the special offer, while it lasts.</summary>
        const int SpecialOfferAction = 11119;
        /// <summary>LargeMapMng.C2S_AskFlyMapPoint (data = map), ChangeLineMng.C2S_RequestFlyLine (data = line).</summary>
        const int FlyMapAction = 16051, ChangeLineAction = 20004;
        /// <summary>The client's own text for a locked map (SingleMapSpot).</summary>
        const int MapLocked = 180;
        /// <summary>A line's count that marks the asker's own line (ChangeLineUI).</summary>
        const uint OwnLine = 9999;

        partial void RegistDungeonsJobs()
        {
            OnAction(DungeonEnterAction, (s, c, pt) => EnterDungeon(s, c, (uint)((pt_action_int_d003)pt).data));
            OnAction(SpecialOfferAction, (s, c, pt) =>
            {
                uint end = c.createTime + World.SpecialOfferSeconds;
                s.Send(new pt_random_gift_package_f063 { has_package = World.Now() < end ? 1u : 0u, id = World.SpecialOffer,
                    num = c.rechargeTimes, end_time = end });
            });
            OnAction(LimitBossTimesAction, (s, c, pt) => s.Send(LimitBossTimes(c)));
            OnAction(LimitBossInfoAction, (s, c, pt) =>
            {
                uint today = World.Now() / 86400 * 86400;
                pt_all_system_activity_f021 open = new pt_all_system_activity_f021();
                open.list.Add(new system_activity_info { id = World.LimitBossActivity, state = 1, start_time = today, end_time = today + 86400 });
                s.Send(open);
                s.Send(LimitBossTimes(c));
            });
            OnAction(LimitBossChallengeAction, (s, c, pt) =>
            {
                EnterDungeon(s, c, (uint)((pt_action_int_d003)pt).data);
                s.Send(LimitBossTimes(c));
            });
            OnAction(LimitBossBuyAction, (s, c, pt) =>
            {
                World.Dungeon d = World.Dungeons.Find(x => x.id == ((pt_action_int_d003)pt).data);
                if (d == null)
                    return;
                copy_times times = c.DungeonTimes(d.group);
                uint price = World.LimitBossPrices[System.Math.Min(times.buy_times, World.LimitBossPrices.Length - 1)];
                if (!Buy(s, c, price))
                    return;
                times.buy_times++;
                times.times++;
                s.Send(LimitBossTimes(c));
            });
            // The fight starts when the character stands in the dungeon's scene.
            System.Action<Session, Pt> entered = byId[new pt_usr_enter_scene_b003().Id];
            OnMessage(new pt_usr_enter_scene_b003().Id, (s, c, pt) =>
            {
                entered(s, pt);
                if (c.dungeonIn != 0 && c.dungeonDamage == 0)
                    Fight(s, c);
                else if (c.dungeonIn == 0)
                    PushLines(s, c.scene);
            });
            OnAction(FlyMapAction, (s, c, pt) =>
            {
                World.LargeMap map = World.LargeMaps.Find(m => m.id == ((pt_action_int_d003)pt).data);
                if (map == null || c.dungeonIn != 0 || map.scene == c.scene)
                    return;
                int error = c.level < map.level ? MapLocked : c.gold < map.cost ? NoGold : 0;
                if (error != 0)
                {
                    s.Send(new pt_error_info_d001 { error = error });
                    return;
                }
                uint left = c.scene;
                c.gold -= map.cost;
                c.scene = map.scene;
                s.Send(Resources(c, ActorBaseTag.Coin));
                s.Send(new pt_req_load_scene_b104 { scene = c.scene });
                PushLines(s, left);
            });
            OnAction(ChangeLineAction, (s, c, pt) =>
            {
                uint line = (uint)((pt_action_int_d003)pt).data;
                if (line < 1 || line > World.Lines || line == c.line || c.dungeonIn != 0)
                    return;
                c.line = line;
                s.Send(new pt_req_load_scene_b104 { scene = c.scene });
            });
            OnAction(ReviveAction, (s, c, pt) =>
            {
                if (!c.dungeonDead)
                    return;
                uint cost = World.ReviveGold(c.reviveTimes + 1);
                int error = c.reviveTimes >= World.ReviveTimes(c.vipLev) ? NoRevivals : c.gold < cost ? NoReviveGold : 0;
                if (error != 0)
                {
                    s.Send(new pt_error_info_d001 { error = error });
                    return;
                }
                c.gold -= cost;
                c.reviveTimes++;
                c.dungeonDead = false;
                c.reviveAt = 0;
                s.Send(Resources(c, ActorBaseTag.Coin));
                s.Send(new pt_revive_times_d207 { times = c.reviveTimes });
                s.Send(new pt_copy_data_f12a { data_type = RevivedNow });
                Fight(s, c);
            });
            OnAction(GiveUpAction, (s, c, pt) =>
            {
                if (c.dungeonDead)
                    Settle(s, c, false);
            });
            OnAction(DungeonQuitAction, (s, c, pt) =>
            {
                if (c.dungeonIn == 0)
                    return;
                c.dungeonIn = 0;
                c.dungeonDamage = 0;
                c.dungeonDead = false;
                c.scene = c.cityScene;
                s.Send(new pt_req_load_scene_b104 { scene = c.scene });
            });
            OnAction(DungeonSweepAction, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                World.Dungeon d = World.Dungeons.Find(x => x.id == ask.data_One);
                uint count = (uint)ask.data_Two;
                if (d == null)
                {
                    SweepStage(s, c, (uint)ask.data_One, count);
                    return;
                }
                copy_times times = c.DungeonTimes(d.group);
                int error = !c.dungeonsPassed.Contains(d.id) ? DungeonNotCleared : times.times < count ? NoDungeonTimes
                    : c.FreePlaces() < d.rewards.Where((r, i) => i % 2 == 0 && r != 1).Count() ? BagFull : 0;
                if (error != 0)
                {
                    s.Send(new pt_error_info_d001 { error = error });
                    return;
                }
                times.times -= count;
                pt_ret_fast_copy_e127 reward = new pt_ret_fast_copy_e127 { id = d.group, times = (byte)count };
                reward.items.AddRange(Reward(s, c, d.rewards, count));
                s.Send(reward);
                byAction[DungeonTimesAction](s, pt);
            });
            OnAction(DungeonBuyAction, (s, c, pt) =>
            {
                copy_times times = c.DungeonTimes((uint)((pt_action_int_d003)pt).data);
                if (times == null)
                    return;
                if (times.buy_times >= World.DungeonBuyTimes(c.vipLev))
                {
                    s.Send(new pt_error_info_d001 { error = NoDungeonBuys });
                    return;
                }
                if (!Buy(s, c, World.DungeonBuyPrice(times.buy_times)))
                    return;
                times.buy_times++;
                times.times++;
                byAction[DungeonTimesAction](s, pt);
            });
        }

        /// <summary>Tells the characters standing in a scene its lines and how many stand on each (their own marked), as
        /// the counts change.</summary>
        static void PushLines(Session s, uint scene)
        {
            System.Collections.Generic.List<Session> here = s.InGame().FindAll(o => o.player.scene == scene && o.player.dungeonIn == 0);
            foreach (Session o in here)
            {
                pt_scene_branching_info_d145 lines = new pt_scene_branching_info_d145();
                for (uint i = 1; i <= World.Lines; i++)
                    lines.scene_branching_info.Add(new scene_branching_info { branching_id = i,
                        people_number = i == o.player.line ? OwnLine : (uint)here.Count(x => x.player.line == i) });
                o.Send(lines);
            }
        }

        /// <summary>Enters a dungeon alone, with a time of its group, from the city.</summary>
        void EnterDungeon(Session s, World.Character c, uint id)
        {
            World.Dungeon d = World.Dungeons.Find(x => x.id == id);
            if (d == null || c.dungeonIn != 0)
                return;
            if (c.level < d.level)
            {
                s.Send(new pt_error_info_d001 { error = LevelTooLow });
                return;
            }
            copy_times times = c.DungeonTimes(d.group);
            if (times.times == 0)
            {
                s.Send(new pt_error_info_d001 { error = NoDungeonTimes });
                return;
            }
            times.times--;
            c.dungeonIn = d.id;
            c.cityScene = c.scene;
            c.scene = d.scene;
            byAction[DungeonTimesAction](s, null);
            s.Send(new pt_req_load_scene_b104 { scene = c.scene });
            PushLines(s, c.cityScene);
        }

        /// <summary>Sweeps a stage of the main line the character has passed, for a sweep scroll a time: its gold.</summary>
        static void SweepStage(Session s, World.Character c, uint stage, uint count)
        {
            if (stage < World.FirstMainStage || stage > World.LastMainStage)
                return;
            int error = stage >= c.sceneLev ? DungeonNotCleared : !TakeItems(c, World.SweepScroll, count) ? NotEnoughItems : 0;
            if (error != 0)
            {
                s.Send(new pt_error_info_d001 { error = error });
                return;
            }
            SendBag(s, c);
            pt_ret_fast_copy_e127 reward = new pt_ret_fast_copy_e127 { id = stage, times = (byte)count };
            reward.items.AddRange(Reward(s, c, new uint[] { 1, World.StageSweepGold }, count));
            s.Send(reward);
        }

        /// <summary>Takes the diamonds of a purchase; false (the client told) when there are not enough.</summary>
        static bool Buy(Session s, World.Character c, uint price)
        {
            if (c.money < price)
            {
                s.Send(new pt_error_info_d001 { error = NoDiamond });
                return false;
            }
            c.money -= price;
            s.Send(Resources(c, ActorBaseTag.Diamond));
            return true;
        }

        /// <summary>The limited-time boss's challenges left and bought today (the times of its dungeon's group).</summary>
        static pt_system_activity_limitboss_f020 LimitBossTimes(World.Character c)
        {
            copy_times times = c.DungeonTimes(World.Dungeons.Find(d => d.type == (uint)DungeonsType.LIMITBOSS).group);
            return new pt_system_activity_limitboss_f020 { times = times.times, buy_times = times.buy_times };
        }

        /// <summary>One life of the character against the dungeon's boss: the boss falls when all the damage dealt
        /// reaches its health; else the character dies and may revive until the wait is over.</summary>
        void Fight(Session s, World.Character c)
        {
            World.Dungeon d = World.Dungeons.Find(x => x.id == c.dungeonIn);
            c.dungeonDamage += c.level * World.DamagePerLevel;
            if (c.dungeonDamage >= d.bossHp)
            {
                Settle(s, c, true);
                return;
            }
            c.dungeonDead = true;
            c.reviveAt = World.Now() + World.ReviveWait;
            s.Send(new pt_revive_times_d207 { times = c.reviveTimes, countdown = World.ReviveWait });
            s.Send(new pt_copy_notice_revive_d242());
            s.Send(new pt_copy_data_f12a { data_type = ReviveCountDown, data = World.ReviveWait });
        }

        /// <summary>The dungeon's result: its best damage kept; a win clears it (it may be swept) and gives its rewards.</summary>
        void Settle(Session s, World.Character c, bool win)
        {
            World.Dungeon d = World.Dungeons.Find(x => x.id == c.dungeonIn);
            c.dungeonDead = false;
            copy_times times = c.DungeonTimes(d.group);
            times.my_history_record = System.Math.Max(times.my_history_record, c.dungeonDamage);
            pt_copy_settlement_f142 result = new pt_copy_settlement_f142
            {
                result = win ? 1u : 0u,
                type = d.adventure,
                dungeons_type = d.type,
                damage = (uint)c.dungeonDamage,
                boss_hp = win ? 0 : (uint)((d.bossHp - c.dungeonDamage) * 100 / d.bossHp),
            };
            if (win)
            {
                if (!c.dungeonsPassed.Contains(d.id))
                    c.dungeonsPassed.Add(d.id);
                foreach (item_list item in Reward(s, c, d.rewards, 1))
                {
                    if (item.item_id == 1)
                        result.coin = item.item_num;
                    else
                        result.rewards.Add(item);
                }
            }
            s.Send(result);
        }

        /// <summary>Gives the rewards (item, count, ...; item 1 is gold) that many times; the items given.</summary>
        static item_list[] Reward(Session s, World.Character c, uint[] rewards, uint times)
        {
            item_list[] given = new item_list[rewards.Length / 2];
            for (int i = 0; i < rewards.Length; i += 2)
            {
                uint count = rewards[i + 1] * times;
                if (rewards[i] == 1)
                    c.gold += count;
                else
                    GiveItem(s, c, rewards[i], count);
                given[i / 2] = new item_list { item_id = rewards[i], item_num = count };
            }
            s.Send(Resources(c, ActorBaseTag.Coin));
            return given;
        }
    }
}
