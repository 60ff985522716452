// Stand-in for the game server (see README): the weekly activities, the goblin treasury,
// the random chests, lucky circle and wheel and the hero and rune card draws. The wheel's turns and lucky
// bag (17004, 17006) are sent by buttons the prefab wires (PlayCircleSubWnd's view binds them).
using System;
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>GoblinTreasureMng: the weekly activities running (the tabs), the mystery package and its purchase.</summary>
        const int WeekActivitiesAction = 11148;
        const int MysteryAction = 10018;
        const int MysteryBuyAction = 10019;
        /// <summary>GoblinTreasureMng: the time discounts, buying or taking a box (data: its id).</summary>
        const int DiscountsAction = 11149;
        const int DiscountBoxAction = 11150;
        /// <summary>GoblinTreasureMng: the slyder adventures, a point reward (data: its id), a turn (data 0: a ticket, 1:
        /// diamonds, 2: all cells left for diamonds) and a refresh.</summary>
        const int SlyderAction = 11155;
        const int SlyderTierAction = 11156;
        const int SlyderTurnAction = 11157;
        const int SlyderRefreshAction = 11158;
        /// <summary>GoblinTreasureMng: the imperial bag, taking it (data: its id).</summary>
        const int BagAction = 11153;
        const int BagTakeAction = 11154;
        /// <summary>GoblinTreasureMng: the imperial diamonds, buying or taking a package (data: its id).</summary>
        const int DiamondPackagesAction = 11151;
        const int DiamondPackageAction = 11152;
        const uint PackageToTake = 0, PackageToBuy = 1, PackageTaken = 2;
        /// <summary>GoblinTreasureMng: the goblin treasury, a draw (data 1: once, 2: ten times), the goblin store's exchange
        /// (data_One the offer, data_Two how many) and the records of the draws.</summary>
        const int GoblinAction = 10041;
        const int GoblinDrawAction = 10040;
        const int GoblinExchangeAction = 10042;
        const int GoblinRecordsAction = 10043;
        /// <summary>RandomChestMng: the chests' free draws and half price, a draw (data_One the chest, data_Two 1 or 10).</summary>
        const int ChestStateAction = 17001;
        const int ChestDrawAction = 17002;
        const int WheelAction = 17007;
        /// <summary>RandomChestMng: a turn of the wheel (data 0: a ticket, 1: diamonds, 10: ten for diamonds), its records,
        /// taking its lucky bag.</summary>
        const int WheelTurnAction = 17004;
        const int WheelRecordsAction = 17005;
        const int WheelBagAction = 17006;
        /// <summary>pt_ret_gamble_price_e125.sort of the wheel; pt_ret_items_buffer_e126.way of its lucky bag.</summary>
        const byte SortWheel = 2;
        const ushort ItemsOfWheelBag = 2;
        /// <summary>RandomChestMng: a turn of the lucky circle.</summary>
        const int TowerAction = 17003;
        /// <summary>pt_ret_gamble_price_e125.sort of the lucky circle.</summary>
        const byte SortTower = 1;
        /// <summary>pt_ret_items_buffer_e126.way of a chest's draw.</summary>
        const ushort ItemsOfChest = 1;
        /// <summary>Refusals (ErrorCodeConfig).</summary>
        const int GiftBought = 1381;
        const int NoGoblinCoins = 1382;
        const int NoDrawItem = 1383;
        const int NoRechargePoints = 1384;

        partial void RegistTreasuryJobs()
        {
            OnAction(WeekActivitiesAction, (s, c, pt) =>
            {
                pt_gm_activity_f078 info = new pt_gm_activity_f078();
                foreach (World.WeekActivity a in world.WeekActivities.Where(a => Running(a.time)))
                    info.activity_list.Add(new activity_list { id = a.id, name = a.name, icon = a.icon });
                s.Send(info);
            });
            OnAction(MysteryAction, (s, c, pt) => s.Send(MysteryPackage(c)));
            OnAction(MysteryBuyAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                World.MysteryGift gift = World.MysteryGifts.Find(g => g.id == id);
                if (gift == null || !Running(world.MysteryEvent) || c.mysteryBought.Contains(id))
                {
                    s.Send(new pt_error_info_d001 { error = GiftBought });
                    return;
                }
                if (c.FreePlaces() < gift.items.Length)
                {
                    s.Send(new pt_error_info_d001 { error = BagFull });
                    return;
                }
                if (!PayDiamonds(s, c, gift.price))
                    return;
                c.mysteryBought.Add(id);
                for (int i = 0; i < gift.items.Length; i++)
                    GiveItem(s, c, gift.items[i], gift.counts[i]);
                s.Send(MysteryPackage(c));
            });
            OnAction(DiscountsAction, (s, c, pt) => s.Send(Discounts(c)));
            OnAction(DiscountBoxAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                DiscountBoxAt(id, out World.DiscountBox[] boxes, out World.DiscountBox box);
                if (box == null || !Running(world.DiscountsEvent) || DiscountState(c, boxes, box) != PackageToTake)
                    return;
                if (c.FreePlaces() == 0)
                {
                    s.Send(new pt_error_info_d001 { error = BagFull });
                    return;
                }
                if (box.type == 1)
                {
                    if (!TakeItems(c, World.RechargePoint, box.points))
                    {
                        s.Send(new pt_error_info_d001 { error = NoRechargePoints });
                        return;
                    }
                    SendBag(s, c);
                }
                c.discountBoxes.TryGetValue(id, out uint times);
                c.discountBoxes[id] = times + 1;
                GiveItem(s, c, box.item, box.count);
                s.Send(Discounts(c));
            });
            OnAction(SlyderAction, (s, c, pt) => s.Send(Slyder(c)));
            OnAction(SlyderRefreshAction, (s, c, pt) =>
            {
                if (!Running(world.SlyderEvent) || c.slyderDrawn.Count == 0)
                    return;
                if (!PayDiamonds(s, c, World.SlyderRefreshCost))
                    return;
                c.slyderDrawn.Clear();
                s.Send(Slyder(c));
            });
            OnAction(SlyderTurnAction, (s, c, pt) =>
            {
                ulong mode = ((pt_action_int_d003)pt).data;
                List<uint> left = Enumerable.Range(1, World.SlyderCells.Length).Select(i => (uint)i).Where(i => !c.slyderDrawn.Contains(i)).ToList();
                if (!Running(world.SlyderEvent) || mode > 2 || left.Count == 0)
                    return;
                List<uint> cells = mode == 2 ? left : new List<uint> { left[Random.Shared.Next(left.Count)] };
                if (c.FreePlaces() < cells.Count)
                {
                    s.Send(new pt_error_info_d001 { error = BagFull });
                    return;
                }
                if (mode == 0)
                {
                    if (!TakeItems(c, World.SlyderTicket, 1))
                    {
                        s.Send(new pt_error_info_d001 { error = NoDrawItem });
                        return;
                    }
                    c.slyderPoints += 1;
                    SendBag(s, c);
                }
                else
                {
                    if (!PayDiamonds(s, c, mode == 1 ? World.SlyderTurnCost : SlyderAllCost(left.Count)))
                        return;
                    c.slyderPoints += (mode == 1 ? World.SlyderTurnCost : World.SlyderTurnCost * (uint)left.Count) / World.SlyderPointRate;
                }
                // The cell the turn stops on (none when all are drawn at once) and the items won.
                pt_gm_act_turntable_draw_result_f083 result = new pt_gm_act_turntable_draw_result_f083 { id = mode == 2 ? 0 : cells[0] };
                foreach (uint cell in cells)
                {
                    c.slyderDrawn.Add(cell);
                    uint[] won = World.SlyderCells[cell - 1];
                    GiveItem(s, c, won[0], won[1]);
                    result.item_list.Add(new item_list { item_id = won[0], item_num = won[1] });
                }
                s.Send(result);
                s.Send(Slyder(c));
            });
            OnAction(SlyderTierAction, (s, c, pt) =>
            {
                uint tier = (uint)((pt_action_int_d003)pt).data;
                if (tier == 0 || tier > World.SlyderTiers.Length || SlyderTierState(c, tier) != PackageToTake)
                    return;
                uint[] reward = World.SlyderTiers[tier - 1];
                if (!GiveItem(s, c, reward[1], reward[2]))
                    return;
                c.slyderTiersTaken.Add(tier);
                s.Send(Slyder(c));
            });
            OnAction(BagAction, (s, c, pt) => s.Send(Bag(c)));
            OnAction(BagTakeAction, (s, c, pt) =>
            {
                if (((pt_action_int_d003)pt).data != World.BagTier || !Running(world.BagEvent) || BagState(c) != PackageToTake)
                    return;
                if (c.FreePlaces() < World.BagTop.Length + World.BagItems.Length)
                {
                    s.Send(new pt_error_info_d001 { error = BagFull });
                    return;
                }
                foreach (uint[] item in World.BagTop.Concat(World.BagItems))
                    GiveItem(s, c, item[0], item[1] * World.BagMulti);
                c.bagTaken = true;
                s.Send(Bag(c));
            });
            OnAction(DiamondPackagesAction, (s, c, pt) => s.Send(DiamondPackages(c)));
            OnAction(DiamondPackageAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                World.DiamondPackage p = World.DiamondPackages.Find(x => x.id == id);
                if (p == null || !Running(world.DiamondEvent))
                    return;
                uint state = PackageState(c, p);
                if (state == PackageToBuy)
                {
                    if (!PayDiamonds(s, c, p.cost))
                        return;
                    c.diamondPackages[id] = PackageToTake;
                }
                else if (state == PackageToTake)
                {
                    if (c.FreePlaces() < p.items.Length)
                    {
                        s.Send(new pt_error_info_d001 { error = BagFull });
                        return;
                    }
                    for (int i = 0; i < p.items.Length; i++)
                        GiveItem(s, c, p.items[i], p.counts[i] * p.multi);
                    c.diamondPackages[id] = PackageTaken;
                }
                s.Send(DiamondPackages(c));
            });
            OnAction(GoblinAction, (s, c, pt) => s.Send(GoblinTreasury(c)));
            OnAction(GoblinRecordsAction, (s, c, pt) => s.Send(GoblinRecords()));
            OnAction(GoblinDrawAction, (s, c, pt) =>
            {
                ulong mode = ((pt_action_int_d003)pt).data;
                uint draws = mode == 2 ? 10u : 1u;
                uint cost = mode == 2 ? World.GoblinTenCost : World.GoblinOneCost;
                if (!Running(world.GoblinEvent) || (mode != 1 && mode != 2))
                    return;
                if (c.FreePlaces() < draws)
                {
                    s.Send(new pt_error_info_d001 { error = BagFull });
                    return;
                }
                if (!PayDiamonds(s, c, cost))
                    return;
                c.goblinDraws += draws;
                c.goblinCoins += draws * World.GoblinCoinsADraw;
                for (uint i = 0; i < draws; i++)
                {
                    uint item = World.GoblinPool[Random.Shared.Next(World.GoblinPool.Length)];
                    GiveItem(s, c, item, 1);
                    lock (world.GoblinRecords)
                        world.GoblinRecords.Add(new treasure_record_des { name = c.name, item = item });
                }
                s.Send(GoblinCoins(c));
                s.Send(GoblinTreasury(c));
                s.Send(GoblinRecords());
            });
            OnAction(GoblinExchangeAction, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                treasure_exchange_des offer = World.GoblinStore.Find(o => o.id == ask.data_One);
                if (offer == null || ask.data_Two == 0 || ask.data_Two > 999)
                    return;
                uint cost = offer.need_num * (uint)ask.data_Two;
                if (c.goblinCoins < cost)
                {
                    s.Send(new pt_error_info_d001 { error = NoGoblinCoins });
                    return;
                }
                if (!GiveItem(s, c, offer.gain_item, offer.gain_num * (uint)ask.data_Two))
                    return;
                c.goblinCoins -= cost;
                s.Send(GoblinCoins(c));
            });
            OnAction(ChestStateAction, (s, c, pt) => SendChests(s, c));
            // The wheel's time (its tab shows while it runs) and the lucky circle's turns (while it runs and turns are left).
            OnAction(WheelAction, (s, c, pt) =>
            {
                s.Send(new pt_turning_wheel_hide_d260 { start_time = world.WheelEvent.start, end_time = world.WheelEvent.end });
                if (!Running(world.WheelEvent))
                    return;
                pt_turning_wheel_config_d25f config = new pt_turning_wheel_config_d25f();
                config.data.AddRange(World.WheelCells);
                s.Send(config);
                SendWheel(s, c);
                if (c.towerTurns < World.TowerTurns)
                    s.Send(Tower(c));
            });
            OnAction(WheelRecordsAction, (s, c, pt) =>
            {
                pt_ret_gamble_record_e12a records = new pt_ret_gamble_record_e12a();
                lock (world.WheelRecords)
                    records.gamble_records.AddRange(Enumerable.Reverse(world.WheelRecords).Take(10));
                s.Send(records);
            });
            OnAction(WheelTurnAction, (s, c, pt) =>
            {
                ulong mode = ((pt_action_int_d003)pt).data;
                if (!Running(world.WheelEvent) || (mode != 0 && mode != 1 && mode != 10))
                    return;
                if (mode == 0)
                {
                    if (!TakeItems(c, World.WheelTicket, 1))
                    {
                        s.Send(new pt_error_info_d001 { error = NoDrawItem });
                        return;
                    }
                    SendBag(s, c);
                }
                else
                {
                    uint cost = mode == 1 ? World.WheelCost : World.WheelTenCost;
                    if (!PayDiamonds(s, c, cost))
                        return;
                    lock (world.WheelRecords)
                        world.WheelPool += cost * World.WheelPoolPercent / 100;
                }
                pt_ret_gamble_price_e125 result = new pt_ret_gamble_price_e125 { sort = SortWheel };
                for (int turn = 0; turn < (mode == 10 ? 10 : 1); turn++)
                {
                    turning_wheel_config_list big = WheelCell(1);
                    result.ids.Add(new id_list { id = big.config_id });
                    if (big.item != 0)
                        WinWheelCell(c, big);
                    else
                    {
                        turning_wheel_config_list small = WheelCell(2);
                        result.ids.Add(new id_list { id = small.config_id });
                        WinWheelCell(c, small);
                    }
                }
                s.Send(result);
                SendWheel(s, c);
            });
            OnAction(WheelBagAction, (s, c, pt) =>
            {
                if (c.wheelBag.Count == 0)
                    return;
                if (c.FreePlaces() < c.wheelBag.Keys.Count(k => k != World.DiamondItem))
                {
                    s.Send(new pt_error_info_d001 { error = BagFull });
                    return;
                }
                foreach (KeyValuePair<uint, uint> won in c.wheelBag)
                {
                    if (won.Key == World.DiamondItem)
                        c.money += won.Value;
                    else
                        GiveItem(s, c, won.Key, won.Value);
                }
                c.wheelBag.Clear();
                s.Send(Resources(c, ActorBaseTag.Diamond));
                SendWheel(s, c);
            });
            OnAction(TowerAction, (s, c, pt) =>
            {
                if (!Running(world.WheelEvent) || c.towerTurns >= World.TowerTurns || c.vipLev < World.TowerVip)
                    return;
                if (!PayAnyDiamonds(s, c, World.TowerCost))
                    return;
                uint won = (uint)Random.Shared.Next((int)World.TowerLow, (int)World.TowerHigh + 1);
                c.bindDiamonds += won;
                c.towerWon += won;
                c.towerTurns++;
                s.Send(Resources(c, ActorBaseTag.Diamond, ActorBaseTag.BindDiamond));
                pt_ret_gamble_price_e125 result = new pt_ret_gamble_price_e125 { sort = SortTower, diamo = (ushort)won };
                result.ids.Add(new id_list { id = c.towerTurns });
                s.Send(result);
                s.Send(Tower(c));
            });
            OnAction(ChestDrawAction, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                World.Chest chest = World.Chests.Find(x => x.id == ask.data_One);
                uint draws = (uint)ask.data_Two;
                if (chest == null || (draws != 1 && draws != 10))
                    return;
                if (c.FreePlaces() < draws + 1)
                {
                    s.Send(new pt_error_info_d001 { error = BagFull });
                    return;
                }
                if (!PayDraw(s, c, chest, draws))
                    return;
                pt_ret_items_buffer_e126 got = new pt_ret_items_buffer_e126 { way = ItemsOfChest };
                for (uint i = 0; i < draws; i++)
                    got.items.Add(new item_list { item_id = chest.pool[Random.Shared.Next(chest.pool.Length)], item_num = 1 });
                got.items.Add(new item_list { item_id = chest.extra[draws == 1 ? 0 : 1], item_num = 1 });
                foreach (item_list item in got.items)
                    GiveItem(s, c, item.item_id, item.item_num);
                SendChests(s, c);
                s.Send(got);
            });
        }

        /// <summary>What the cells left cost at once: SlyderAllPercent of a turn's price each.</summary>
        static uint SlyderAllCost(int cellsLeft)
        {
            return World.SlyderTurnCost * (uint)cellsLeft * World.SlyderAllPercent / 100;
        }

        /// <summary>A point reward's state: 0 to take, 1 not reached, 2 taken.</summary>
        static uint SlyderTierState(World.Character c, uint tier)
        {
            return c.slyderTiersTaken.Contains(tier) ? PackageTaken : c.slyderPoints >= World.SlyderTiers[tier - 1][0] ? PackageToTake : PackageToBuy;
        }

        /// <summary>The slyder adventures' turntable for the character: its cells (status 1: drawn), costs, points and point
        /// rewards (none once it has ended).</summary>
        pt_gm_act_turntable_f082 Slyder(World.Character c)
        {
            World.TimedEvent e = world.SlyderEvent;
            pt_gm_act_turntable_f082 info = new pt_gm_act_turntable_f082 { startTime = e.start, endTime = e.end, close_time = e.end, desc = e.desc };
            if (!Running(e))
                return info;
            int left = World.SlyderCells.Length - c.slyderDrawn.Count;
            act_turntable_des d = new act_turntable_des { discount = "", refresh_cost = World.SlyderRefreshCost, point_exchange = World.SlyderPointRate, all_cost_pre = World.SlyderTurnCost * (uint)left, point = c.slyderPoints };
            for (int i = 0; i < World.SlyderCells.Length; i++)
            {
                act_turntable_reward_list cell = new act_turntable_reward_list { id = (uint)i + 1, status = c.slyderDrawn.Contains((uint)i + 1) ? 1u : 0u };
                cell.item.Add(new item_list { item_id = World.SlyderCells[i][0], item_num = World.SlyderCells[i][1] });
                d.reward.Add(cell);
            }
            d.item_cost.Add(new item_list { item_id = World.SlyderTicket, item_num = 1 });
            d.diamond_cost.Add(new item_list { item_id = World.DiamondItem, item_num = World.SlyderTurnCost });
            d.all_cost.Add(new item_list { item_id = World.DiamondItem, item_num = SlyderAllCost(left) });
            for (uint t = 1; t <= World.SlyderTiers.Length; t++)
            {
                act_turntable_point_reward_list tier = new act_turntable_point_reward_list { id = t, need_point = World.SlyderTiers[t - 1][0], desc = World.SlyderTiers[t - 1][0] + " points", status = SlyderTierState(c, t) };
                tier.reward.Add(new item_list { item_id = World.SlyderTiers[t - 1][1], item_num = World.SlyderTiers[t - 1][2] });
                d.point_reward.Add(tier);
            }
            info.datas.Add(d);
            return info;
        }

        static void DiscountBoxAt(uint id, out World.DiscountBox[] boxes, out World.DiscountBox box)
        {
            boxes = null;
            box = null;
            foreach (KeyValuePair<string, World.DiscountBox[]> p in World.DiscountPackages)
            {
                box = Array.Find(p.Value, b => b.id == id);
                boxes = p.Value;
                if (box != null)
                    return;
            }
        }

        /// <summary>A box's state: 0 to buy or take, 2 sold out or taken, 1 (a free box) while the package's other boxes
        /// are not sold out.</summary>
        static uint DiscountState(World.Character c, World.DiscountBox[] boxes, World.DiscountBox box)
        {
            c.discountBoxes.TryGetValue(box.id, out uint times);
            if (times >= box.maxTimes)
                return PackageTaken;
            if (box.type == 0 && boxes.Any(b => b.type == 1 && (c.discountBoxes.TryGetValue(b.id, out uint t) ? t : 0) < b.maxTimes))
                return PackageToBuy;
            return PackageToTake;
        }

        /// <summary>The time discounts' packages with their boxes' state for the character (none once it has ended).</summary>
        pt_gm_act_point_package_f079 Discounts(World.Character c)
        {
            World.TimedEvent e = world.DiscountsEvent;
            pt_gm_act_point_package_f079 info = new pt_gm_act_point_package_f079 { startTime = e.start, endTime = e.end, close_time = e.end, desc = e.desc };
            if (!Running(e))
                return info;
            uint id = 0;
            foreach (KeyValuePair<string, World.DiscountBox[]> p in World.DiscountPackages)
            {
                act_point_package_des d = new act_point_package_des { id = ++id, name = p.Key };
                foreach (World.DiscountBox b in p.Value)
                {
                    c.discountBoxes.TryGetValue(b.id, out uint times);
                    act_point_package_box_des box = new act_point_package_box_des { id = b.id, max_times = b.maxTimes, times = times, type = b.type, status = DiscountState(c, p.Value, b), content = b.content, discount = b.discount ?? "" };
                    box.item.Add(new item_list { item_id = b.item, item_num = b.count });
                    if (b.type == 1)
                        box.cost.Add(new item_list { item_id = World.RechargePoint, item_num = b.points });
                    d.box_list.Add(box);
                }
                info.datas.Add(d);
            }
            return info;
        }

        /// <summary>The imperial bag's state: 2 taken, 0 to take once the tier's amount has been recharged (paid), else 1.</summary>
        static uint BagState(World.Character c)
        {
            return c.bagTaken ? PackageTaken : c.rechargeMoney >= World.BagRecharge ? PackageToTake : PackageToBuy;
        }

        /// <summary>The imperial bag for the character (none once it has ended).</summary>
        pt_gm_act_rmb_package_f081 Bag(World.Character c)
        {
            World.TimedEvent e = world.BagEvent;
            pt_gm_act_rmb_package_f081 info = new pt_gm_act_rmb_package_f081 { startTime = e.start, endTime = e.end, close_time = e.end, desc = e.desc };
            if (!Running(e))
                return info;
            act_rmb_package_des d = new act_rmb_package_des { id = World.BagTier, status = BagState(c), multi = World.BagMulti };
            foreach (uint[] item in World.BagTop)
                d.reward.Add(new item_list { item_id = item[0], item_num = item[1] });
            foreach (uint[] item in World.BagItems)
                d.item.Add(new item_list { item_id = item[0], item_num = item[1] });
            info.datas.Add(d);
            return info;
        }

        static uint PackageState(World.Character c, World.DiamondPackage p)
        {
            uint state;
            return c.diamondPackages.TryGetValue(p.id, out state) ? state : PackageToBuy;
        }

        /// <summary>The imperial diamonds' packages with their state for the character (none once the event has ended).</summary>
        pt_gm_act_diamond_package_f080 DiamondPackages(World.Character c)
        {
            World.TimedEvent e = world.DiamondEvent;
            pt_gm_act_diamond_package_f080 info = new pt_gm_act_diamond_package_f080 { startTime = e.start, endTime = e.end, close_time = e.end, desc = e.desc };
            if (!Running(e))
                return info;
            foreach (World.DiamondPackage p in World.DiamondPackages)
            {
                act_diamond_package_des d = new act_diamond_package_des { id = p.id, icon = "", title = p.title, status = PackageState(c, p), multi = p.multi };
                for (int i = 0; i < p.items.Length; i++)
                    d.item.Add(new item_list { item_id = p.items[i], item_num = p.counts[i] });
                d.cost.Add(new item_list { item_id = World.DiamondItem, item_num = p.cost });
                info.datas.Add(d);
            }
            return info;
        }

        /// <summary>Takes what a chest's draws cost: a free single draw when it is due, else the single draw's item (gold
        /// for the gold chest), or ten draws' diamonds (gold), half for the first ten draw; false (and why) when short.</summary>
        static bool PayDraw(Session s, World.Character c, World.Chest chest, uint draws)
        {
            uint now = World.Now();
            uint freeAt;
            if (draws == 1 && chest.freeHours > 0 && (!c.chestFreeAt.TryGetValue(chest.id, out freeAt) || freeAt <= now))
            {
                c.chestFreeAt[chest.id] = now + chest.freeHours * 3600;
                return true;
            }
            bool gold = chest.openItem == World.GoldItem;
            uint cost = draws == 1 ? chest.openPrice : !gold && !c.tenDrawHalfUsed ? chest.tenPrice / 2 : chest.tenPrice;
            if (gold)
            {
                if (c.gold < cost)
                {
                    s.Send(new pt_error_info_d001 { error = NoGold });
                    return false;
                }
                c.gold -= cost;
                s.Send(Resources(c, ActorBaseTag.Coin));
                return true;
            }
            if (draws == 10)
            {
                if (!PayDiamonds(s, c, cost))
                    return false;
                c.tenDrawHalfUsed = true;
                return true;
            }
            if (!TakeItems(c, chest.openItem, cost))
            {
                s.Send(new pt_error_info_d001 { error = NoDrawItem });
                return false;
            }
            SendBag(s, c);
            return true;
        }

        static turning_wheel_config_list WheelCell(uint wheel)
        {
            List<turning_wheel_config_list> cells = World.WheelCells.FindAll(x => x.wheelType == wheel);
            return cells[Random.Shared.Next(cells.Count)];
        }

        /// <summary>Puts what a cell wins in the lucky bag (a jackpot share in diamonds, taken from the jackpot) and records it.</summary>
        void WinWheelCell(World.Character c, turning_wheel_config_list cell)
        {
            uint item = cell.item > 0 ? (uint)cell.item : World.DiamondItem;
            uint num;
            lock (world.WheelRecords)
            {
                num = cell.item > 0 ? (uint)cell.num : (uint)(world.WheelPool * cell.num);
                if (cell.item < 0)
                    world.WheelPool -= num;
                world.WheelRecords.Add(new gamble_record { name = c.name, item = (int)item, num = num });
            }
            c.wheelBag.TryGetValue(item, out uint held);
            c.wheelBag[item] = held + num;
        }

        /// <summary>The wheel's jackpot and the character's lucky bag.</summary>
        void SendWheel(Session s, World.Character c)
        {
            lock (world.WheelRecords)
                s.Send(new pt_ret_wheel_info_e128 { pool = (ushort)Math.Min(world.WheelPool, ushort.MaxValue) });
            pt_ret_items_buffer_e126 bag = new pt_ret_items_buffer_e126 { way = ItemsOfWheelBag };
            foreach (KeyValuePair<uint, uint> won in c.wheelBag)
                bag.items.Add(new item_list { item_id = won.Key, item_num = won.Value });
            s.Send(bag);
        }

        /// <summary>The lucky circle's price, VIP, prizes, the turns taken and the bound diamonds won.</summary>
        static pt_ret_gamble_info_e124 Tower(World.Character c)
        {
            return new pt_ret_gamble_info_e124 { cost = (ushort)World.TowerCost, vip = (byte)World.TowerVip, low = (ushort)World.TowerLow, high = (ushort)World.TowerHigh, times = (byte)c.towerTurns, pool = (ushort)c.towerWon };
        }

        /// <summary>The seconds until each chest's free draw (0: due now) and whether the ten draw is at half price (item 0).</summary>
        static void SendChests(Session s, World.Character c)
        {
            uint now = World.Now();
            foreach (World.Chest chest in World.Chests)
            {
                if (chest.freeHours == 0)
                    continue;
                uint freeAt;
                c.chestFreeAt.TryGetValue(chest.id, out freeAt);
                s.Send(new pt_draw_base_f010 { item = chest.id, num = freeAt > now ? freeAt - now : 0 });
            }
            s.Send(new pt_draw_base_f010 { item = 0, num = c.tenDrawHalfUsed ? 0u : 1u });
        }

        /// <summary>The goblin treasury as the player sees it: the costs, what a draw gives, the pool, the store and the ranking.</summary>
        pt_gm_act_treasure_f123 GoblinTreasury(World.Character c)
        {
            World.TimedEvent e = world.GoblinEvent;
            pt_gm_act_treasure_f123 info = new pt_gm_act_treasure_f123 { startTime = e.start, endTime = e.end, desc = e.desc, my_times = c.goblinDraws };
            info.one_times_cost = World.GoblinOneCost;
            info.ten_times_cost = World.GoblinTenCost;
            info.one_times_items.Add(new item_list { item_id = World.GoblinCoin, item_num = World.GoblinCoinsADraw });
            info.ten_times_items.Add(new item_list { item_id = World.GoblinCoin, item_num = 10 * World.GoblinCoinsADraw });
            foreach (uint item in World.GoblinPool)
                info.rand_items.Add(new item_list { item_id = item, item_num = 1 });
            info.exchange.AddRange(World.GoblinStore);
            info.rank_reward.AddRange(World.GoblinRankRewards);
            List<World.Character> ranking = world.GoblinRanking();
            for (int i = 0; i < ranking.Count; i++)
            {
                info.all_times += ranking[i].goblinDraws;
                if (i < 10)
                    info.ranking_list.Add(new treasure_ranking_des { rank = (uint)i + 1, name = ranking[i].name, prof = ranking[i].prof, times = ranking[i].goblinDraws });
                if (ranking[i] == c)
                    info.my_rank = (uint)i + 1;
            }
            return info;
        }

        /// <summary>The records of every player's draws (type 1: the whole list), the last 20.</summary>
        pt_gm_act_treasure_record_f124 GoblinRecords()
        {
            pt_gm_act_treasure_record_f124 info = new pt_gm_act_treasure_record_f124 { type = 1 };
            lock (world.GoblinRecords)
                info.records.AddRange(world.GoblinRecords.Skip(Math.Max(0, world.GoblinRecords.Count - 20)));
            return info;
        }

        /// <summary>The character's goblin coins.</summary>
        static pt_update_base_d01d GoblinCoins(World.Character c)
        {
            pt_update_base_d01d update = Resources(c);
            update.property_list.Add(new property { type = (uint)ActorBaseTag.GoblinStore, data = c.goblinCoins });
            return update;
        }

        /// <summary>Takes diamonds and tells the amount left; false (and the error) when the character holds fewer.</summary>
        static bool PayDiamonds(Session s, World.Character c, uint cost)
        {
            if (c.money < cost)
            {
                s.Send(new pt_error_info_d001 { error = NoDiamond });
                return false;
            }
            c.money -= cost;
            s.Send(Resources(c, ActorBaseTag.Diamond));
            return true;
        }

        /// <summary>Takes diamonds, bound ones first; false (and the error) when the character holds fewer of both.</summary>
        static bool PayAnyDiamonds(Session s, World.Character c, uint cost)
        {
            if (c.money + c.bindDiamonds < cost)
            {
                s.Send(new pt_error_info_d001 { error = NoDiamond });
                return false;
            }
            uint fromBound = Math.Min(c.bindDiamonds, cost);
            c.bindDiamonds -= fromBound;
            c.money -= cost - fromBound;
            return true;
        }

        static bool Running(World.TimedEvent e)
        {
            uint now = World.Now();
            return e.start <= now && now < e.end;
        }

        /// <summary>The mystery package's time and gifts (status 1: bought); no gifts once it has ended.</summary>
        pt_mystery_gift_info_f06b MysteryPackage(World.Character c)
        {
            World.TimedEvent e = world.MysteryEvent;
            pt_mystery_gift_info_f06b info = new pt_mystery_gift_info_f06b { startTime = e.start, endTime = e.end, desc = e.desc };
            if (!Running(e))
                return info;
            foreach (World.MysteryGift g in World.MysteryGifts)
            {
                mystery_gift_info_des d = new mystery_gift_info_des { id = g.id, type = 0, gift_name = g.name, originalPrice = g.originalPrice.ToString(), presentPrice = g.price, checkpoint = g.checkpoint, status = c.mysteryBought.Contains(g.id) ? 1u : 0u, discount = "", backpic = "" };
                for (int i = 0; i < g.items.Length; i++)
                    d.reward_list.Add(new item_list { item_id = g.items[i], item_num = g.counts[i] });
                info.datas.Add(d);
            }
            return info;
        }
    }
}
