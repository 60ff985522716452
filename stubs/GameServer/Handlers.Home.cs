// Stand-in for the game server (see README): the main screen's item buffs (BuffTimeMng) and the home
// (NewHomePlayMng): the list of a home's buildings, their upgrades, the council meeting, the farm's and the mine's
// harvest, the heroes posted there and the war college's studies. Every answer ends with the home's list as it is
// now (pt_home_building_list_d270), which the windows read; a refusal sends its error (pt_error_info_d001) first.
using System;
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>BuffTimeMng.C2S_AskBuffState.</summary>
        const int BuffStateAction = 20003;
        /// <summary>NewHomePlayMng's requests.</summary>
        const int HomeListAction = 13000;
        const int HomeUpLevAction = 13002;
        const int HomeMeetOpenAction = 11021;
        const int HomeMeetRewardAction = 11023;
        const int HomeQuickUpLevAction = 11024;
        const int HomeAddHeroAction = 11025;
        const int HomeRemoveHeroAction = 11026;
        const int HomeRewardAction = 11027;
        const int HomeStudyAction = 11028;
        const int HomeInviteAction = 11030;
        const int HomeQuickBatchAction = 11031;
        /// <summary>Refusals (ErrorCodeConfig).</summary>
        const int NoGold = 1501;
        const int NoHomeMaterial = 1502;
        const int NoDiamond = 1503;
        const int HallTooLow = 1504;
        const int LevelTooLow = 1505;
        const int NoStudyItem = 1506;
        const int HeroBusy = 1507;

        partial void RegistHomeJobs()
        {
            OnAction(BuffStateAction, (s, c, pt) => s.Send(BuffState(c)));
            // Another character's home may be looked at; its owner's id comes with the list.
            OnAction(HomeListAction, (s, c, pt) =>
            {
                World.Character owner = world.Find(((pt_action_int_d003)pt).data) ?? c;
                SendHome(s, owner);
            });
            OnAction(HomeUpLevAction, (s, c, pt) => OnBuilding(s, c, ((pt_action_int_d003)pt).data, b =>
            {
                bool idle = b.status == 0 || b.type == HomeBulidType.RULING && b.status >= 3;
                if (!idle || b.level >= World.HomeMaxLevel)
                    return 0;
                uint coin = World.UpgradeCoin(b.type, b.level);
                uint material = World.UpgradeMaterial(b.level);
                if (c.level < b.level)
                    return LevelTooLow;
                if (c.Building(HomeBulidType.RULING).level < World.UpgradeHallLevel(b.type, b.level))
                    return HallTooLow;
                if (c.gold < coin)
                    return NoGold;
                if (c.homeMaterial < material)
                    return NoHomeMaterial;
                c.gold -= coin;
                c.homeMaterial -= material;
                b.status = 1;
                b.upgradeEnd = World.Now() + World.UpgradeSeconds(b.level);
                b.attendees.Clear();
                s.Send(Resources(c, ActorBaseTag.Coin, ActorBaseTag.HomeMatriel));
                return 0;
            }));
            OnAction(HomeQuickUpLevAction, (s, c, pt) => OnBuilding(s, c, ((pt_action_int_d003)pt).data, b =>
            {
                if (b.status != 1)
                    return 0;
                uint diamonds = World.QuickDiamonds(b.upgradeEnd - Math.Min(World.Now(), b.upgradeEnd));
                if (c.money < diamonds)
                    return NoDiamond;
                c.money -= diamonds;
                b.upgradeEnd = World.Now();
                s.Send(Resources(c, ActorBaseTag.Diamond));
                return 0;
            }));
            OnAction(HomeMeetOpenAction, (s, c, pt) => OnBuilding(s, c, ((pt_action_int_d003)pt).data, b =>
            {
                if (b.type != HomeBulidType.RULING || b.status != 0)
                    return 0;
                b.status = 2;
                b.workEnd = World.Now() + World.MeetSeconds(b.level);
                b.attendees.Clear();
                return 0;
            }));
            // The character's friends come to the meeting, as many as the hall seats.
            OnAction(HomeInviteAction, (s, c, pt) =>
            {
                World.Settle(c);
                World.HomeBuilding b = c.Building(HomeBulidType.RULING);
                if (b.status == 2)
                {
                    foreach (ulong id in c.friends)
                    {
                        World.Character friend = world.Find(id);
                        if (b.attendees.Count < World.MeetSeats(b.level) && friend != null && !b.attendees.Contains(friend.name))
                            b.attendees.Add(friend.name);
                    }
                }
                SendHome(s, c);
            });
            OnAction(HomeMeetRewardAction, (s, c, pt) => OnBuilding(s, c, ((pt_action_int_d003)pt).data, b =>
            {
                if (b.type != HomeBulidType.RULING || b.status != 3)
                    return 0;
                c.gold += World.MeetBaseReward(b.level) + (uint)b.attendees.Count * World.MeetAttendeeReward(b.level);
                b.attendees.Clear();
                b.status = 4;
                b.restEnd = World.Now() + World.MeetCooldown;
                s.Send(Resources(c, ActorBaseTag.Coin));
                return 0;
            }));
            // The harvest: the farm's grain is the home material, the mine's ore is gold.
            OnAction(HomeRewardAction, (s, c, pt) => OnBuilding(s, c, ((pt_action_int_d003)pt).data, b =>
            {
                if (b.stored == 0)
                    return 0;
                pt_show_fetched_reward_f10e shown = new pt_show_fetched_reward_f10e { type = 105 };
                if (b.type == HomeBulidType.FARM)
                {
                    c.homeMaterial += b.stored;
                    shown.rewards.Add(new item_list { item_id = World.HomeMaterialItem, item_num = b.stored });
                    s.Send(Resources(c, ActorBaseTag.HomeMatriel));
                }
                else
                {
                    c.gold += b.stored;
                    shown.rewards.Add(new item_list { item_id = World.MineItem, item_num = b.stored });
                    s.Send(Resources(c, ActorBaseTag.Coin));
                }
                b.stored = 0;
                s.Send(shown);
                return 0;
            }));
            OnAction(HomeQuickBatchAction, (s, c, pt) => OnBuilding(s, c, ((pt_action_int_d003)pt).data, b =>
            {
                if (!World.Grows(b.type) || b.status != 0)
                    return 0;
                uint diamonds = World.QuickBatchDiamonds(b.quickBuys + 1);
                if (c.money < diamonds)
                    return NoDiamond;
                c.money -= diamonds;
                b.quickBuys++;
                World.Grow(b);
                b.workEnd = World.Now() + World.BatchSeconds;
                s.Send(Resources(c, ActorBaseTag.Diamond));
                return 0;
            }));
            // A hero of the character's (by its type) is posted at the farm or the mine; one hero a building, and a
            // hero in one building at a time. The hero's details follow (HeroInfo), as its place changes.
            OnAction(HomeAddHeroAction, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                OnBuilding(s, c, ask.data_One, b =>
                {
                    entourage_list_new hero = c.entourages.Find(e => e.etype == ask.data_Two && e.is_active != 0);
                    if (hero == null || !World.Grows(b.type))
                        return 0;
                    if (c.Home.Exists(o => o.commanders.Exists(h => h.hero_id == hero.etype)))
                        return HeroBusy;
                    b.commanders.Clear();
                    b.commanders.Add(new help_work_list
                    {
                        hero_id = hero.etype,
                        hero_lev = hero.lev,
                        name = c.name,
                        fighting = World.HeroFighting(hero),
                        add_ratio = 500 + 100 * hero.lev + 500 * hero.star,
                    });
                    s.Send(HeroInfo(c, hero));
                    return 0;
                });
            });
            OnAction(HomeRemoveHeroAction, (s, c, pt) => OnBuilding(s, c, ((pt_action_int_d003)pt).data, b =>
            {
                List<help_work_list> left = new List<help_work_list>(b.commanders);
                b.commanders.Clear();
                foreach (help_work_list h in left)
                {
                    entourage_list_new hero = c.entourages.Find(e => e.etype == h.hero_id);
                    if (hero != null)
                        s.Send(HeroInfo(c, hero));
                }
                return 0;
            }));
            OnAction(HomeStudyAction, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                OnBuilding(s, c, ask.data_One, b =>
                {
                    uint attr = (uint)ask.data_Two;
                    uint lev;
                    if (!b.studies.TryGetValue(attr, out lev) || lev >= World.StudyLevelCap(b.level))
                        return 0;
                    uint coin = World.StudyCoin(lev);
                    uint items = World.StudyItems(lev);
                    if (c.gold < coin)
                        return NoGold;
                    if (!TakeItems(c, World.StudyItem, items))
                        return NoStudyItem;
                    c.gold -= coin;
                    b.studies[attr] = lev + 1;
                    s.Send(Resources(c, ActorBaseTag.Coin));
                    if (items > 0)
                        SendBag(s, c);
                    return 0;
                });
            });
        }

        /// <summary>The character's item buffs still running, with the seconds they have left (also pushed on entering).</summary>
        static pt_medicine_f012 BuffState(World.Character c)
        {
            pt_medicine_f012 info = new pt_medicine_f012();
            foreach (buff_list buff in c.LiveBuffs())
                info.buff.Add(new buff_list { id = buff.id, end_time = buff.end_time - World.Now() });
            return info;
        }

        /// <summary>
        /// Runs a request on one of the character's own buildings (brought up to now first): a refusal's error code,
        /// or 0; then sends the home.
        /// </summary>
        void OnBuilding(Session s, World.Character c, ulong buildingId, Func<World.HomeBuilding, int> h)
        {
            World.Settle(c);
            World.HomeBuilding b = c.Building(buildingId);
            if (b == null)
                return;
            int error = h(b);
            if (error != 0)
                s.Send(new pt_error_info_d001 { error = error });
            SendHome(s, c);
        }

        /// <summary>The home's list (the owner's own, brought up to now), after the news of the upgrades just finished.</summary>
        void SendHome(Session s, World.Character owner)
        {
            List<HomeBulidType> upgraded = World.Settle(owner);
            if (owner == s.player)
            {
                foreach (HomeBulidType type in upgraded)
                    s.Send(new pt_building_upgrade_complete_f015 { id = (uint)type });
            }
            pt_home_building_list_d270 list = new pt_home_building_list_d270 { uid = owner.id };
            foreach (World.HomeBuilding b in owner.Home)
                list.building_list.Add(World.HomeInfo(b));
            s.Send(list);
        }

        /// <summary>The character's amounts of these resources (pt_update_base_d01d).</summary>
        static pt_update_base_d01d Resources(World.Character c, params ActorBaseTag[] tags)
        {
            pt_update_base_d01d update = new pt_update_base_d01d { uid = c.id };
            foreach (ActorBaseTag tag in tags)
            {
                uint value = tag == ActorBaseTag.Coin ? c.gold : tag == ActorBaseTag.Diamond ? c.money : tag == ActorBaseTag.BindDiamond ? c.bindDiamonds
                    : tag == ActorBaseTag.HomeMatriel ? c.homeMaterial : 0;
                update.property_list.Add(new property { type = (uint)tag, data = value });
            }
            return update;
        }

        /// <summary>Takes that many items of a type from the bag; false when it holds fewer.</summary>
        static bool TakeItems(World.Character c, uint type, uint count)
        {
            uint held = 0;
            foreach (item_des item in c.items)
            {
                if (item.type == type)
                    held += item.num;
            }
            if (held < count)
                return false;
            for (int i = c.items.Count - 1; i >= 0 && count > 0; i--)
            {
                item_des item = c.items[i];
                if (item.type != type)
                    continue;
                uint taken = Math.Min(item.num, count);
                item.num -= taken;
                count -= taken;
                if (item.num == 0)
                    c.items.RemoveAt(i);
            }
            return true;
        }
    }
}
