// Stand-in for the game server (see README): stores, recharge and the daily activity (MallMng, RechargeRewardMng,
// TreasureBookMng). The pay stand-in never pays, so the recharge counts stay as they are.
// The stores' purchases (MallMng) and diamonds for gold (InventoryMng); the
// recharge orders (never paid), the growth fund, the rebate, the continuous top-up (ContinuousTopUpMng) and the top-up
// and spending gifts (RechargeRewardMng, ChargeGiftWnd).
// The store's goods are answered on opening (StoreAction); the goods are stocked in World.Shop.cs. The first recharge's
// and the VIP levels' rewards, and the cards' days and daily rewards (RechargeMng, VipRechargeMng).
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>MallMng.C2S_AskRefresh(2007, store): a store's goods.</summary>
        const int StoreAction = 2007;
        /// <summary>RechargeMng.C2S_RequestRechargeIsDouble, VipRechargeMng.C2S_RequestVip / C2S_DalilyReawardState.</summary>
        const int RechargeDoubleAction = 20063;
        const int VipRewardsAction = 20065;
        const int VipDailyAction = 20067;
        /// <summary>VipRechargeMng.C2S_RequestReceiveVIPReward (data: the VIP level) / C2S_GetDalilyReaward.</summary>
        const int VipRewardAction = 20066;
        const int VipDailyRewardAction = 20068;

        void RegistShop()
        {
            OnAction(StoreAction, (s, c, pt) =>
            {
                uint store = (uint)((pt_action_int_d003)pt).data;
                uint refreshed;
                c.storeRefreshes.TryGetValue(store, out refreshed);
                pt_store_info_d033 info = new pt_store_info_d033();
                info.store_id = store;
                info.auto_fresh_time = NextDay();
                info.fresh_times = refreshed;
                info.cell_list.AddRange(world.StoreGoods(store));
                s.Send(info);
            });
            // The first recharge: the tiers reached, the tier to show (the next to draw, else the last drawn); state 0
            // while a recharge is not yet drawn for, 2 once every tier is drawn (the client then hides its button), 1
            // otherwise.
            OnAction((int)ActionID.PT_FIRST_RECHARGE_INFO, (s, c, pt) =>
                s.Send(new pt_first_recharge_d14b
                {
                    recharge_time = (int)c.FirstChargeReached(),
                    recharge_draw_id = (int)System.Math.Min(c.FirstChargeReached(), c.firstChargeDrawn + 1),
                    recharge_draw_money = (int)c.rechargeMoney,
                    recharge_draw_state = c.FirstChargeReached() > c.firstChargeDrawn ? 0 : c.firstChargeDrawn >= World.FirstChargeTiers ? 2 : 1,
                }));
            // A tier's reward, the next to draw once a recharge has reached it.
            OnAction((int)ActionID.PT_FIRST_RECHARGE_AGAIN, (s, c, pt) =>
            {
                uint tier = (uint)((pt_action_int_d003)pt).data;
                if (tier != c.firstChargeDrawn + 1 || tier > c.FirstChargeReached())
                {
                    s.Send(new pt_error_info_d001 { error = NotReachedYet });
                    return;
                }
                if (!GiveItems(s, c, World.FirstChargeRewards))
                    return;
                c.firstChargeDrawn = tier;
                pt_first_extend_recharge_d151 done = new pt_first_extend_recharge_d151 { recharge_succeed_id = tier };
                for (int i = 0; i < World.FirstChargeRewards.Length; i += 2)
                    done.rewards.Add(new item_list { item_id = World.FirstChargeRewards[i], item_num = World.FirstChargeRewards[i + 1] });
                s.Send(done);
            });
            OnAction(RechargeDoubleAction, (s, c, pt) =>
            {
                pt_recharge_data_d233 info = new pt_recharge_data_d233();
                foreach (KeyValuePair<uint, uint> tier in c.rechargeDoubles)
                    info.datas.Add(new recharge_list { id = tier.Key, reset_type = tier.Value });
                s.Send(info);
            });
            OnAction(VipRewardsAction, (s, c, pt) =>
            {
                pt_vip_rewards_d149 info = new pt_vip_rewards_d149();
                foreach (uint lev in c.vipRewardsTaken)
                    info.vip_rewards_list.Add(new vip_rewards_list { vip_lev = lev });
                s.Send(info);
            });
            // The VIP daily reward: 0 to take, 1 without VIP, 2 taken.
            OnAction(VipDailyAction, (s, c, pt) =>
                s.Send(new pt_vip_daily_reward_f141 { state = c.vipDailyTaken ? 2u : c.vipLev == 0 ? 1u : 0u }));
            // A VIP level's reward, once the character's VIP level reaches it (VIP 0 has none).
            OnAction(VipRewardAction, (s, c, pt) =>
            {
                uint lev = (uint)((pt_action_int_d003)pt).data;
                uint[] items;
                if (lev > c.vipLev || c.vipRewardsTaken.Contains(lev) || !World.VipRewards.TryGetValue(lev, out items))
                {
                    s.Send(new pt_error_info_d001 { error = NotReachedYet });
                    return;
                }
                if (!GiveItems(s, c, items))
                    return;
                c.vipRewardsTaken.Add(lev);
                s.Send(new pt_vip_succeed_d150 { vip_succeed_id = lev });
            });
            // The daily reward of the character's VIP level, once a day.
            OnAction(VipDailyRewardAction, (s, c, pt) =>
            {
                uint[] items;
                if (c.vipDailyTaken || !World.VipDailyRewards.TryGetValue(c.vipLev, out items))
                {
                    s.Send(new pt_error_info_d001 { error = NotReachedYet });
                    return;
                }
                if (!GiveItems(s, c, items))
                    return;
                c.vipDailyTaken = true;
                s.Send(new pt_vip_daily_reward_f141 { state = 2 });
            });
            OnAction((int)TreasureBookMng.TreasureBookMngActionType.AskActivityData, (s, c, pt) =>
            {
                pt_activity_info_d106 info = new pt_activity_info_d106();
                info.activity_info.AddRange(c.activities);
                info.activity_rewards.AddRange(c.activityRewards);
                info.activity_val = c.activityVal;
                s.Send(info);
            });
        }

        /// <summary>Refusals (ErrorCodeConfig).</summary>
        const int NoSuchGoods = 1201;
        const int BuyGoldAtMax = 1202;
        /// <summary>RechargeMng.C2S_GetRebateReward: takes the rebate.</summary>
        const int RebateAction = 20064;
        /// <summary>RechargeMng.C2S_RequestRecharge: the order of a tier, handed to the pay stand-in.</summary>
        const int RechargeAction = 20062;
        /// <summary>ContinuousTopUpMng.C2S_AskRechargeReward: takes a continuous top-up reward.</summary>
        const int ContinuousRewardAction = 20011;
        const int NotReachedYet = 1203;
        /// <summary>pt_gen_order_e11e.type of a recharge of diamonds.</summary>
        const uint OrderDiamonds = 2;

        partial void RegistShopJobs()
        {
            world.StockStores();
            OnMessage(0xD034, (s, c, pt) =>
            {
                pt_store_buy_d034 buy = (pt_store_buy_d034)pt;
                World.ShopGoods goods = World.FindGoods(buy.store_id, buy.cell_id);
                if (goods == null || buy.buy_num == 0 || buy.buy_num > 999)
                {
                    s.Send(new pt_error_info_d001 { error = NoSuchGoods });
                    return;
                }
                uint cost = goods.price * buy.buy_num;
                bool emblems = goods.costType == World.EmblemItem;
                uint held = emblems ? c.emblem : goods.costType > 2 ? Held(c, goods.costType) : goods.costType == 2 ? c.money : c.gold;
                if (held < cost)
                {
                    s.Send(new pt_error_info_d001 { error = goods.costType == 2 ? NoDiamond : goods.costType == 1 ? NoGold : NotEnoughItems });
                    return;
                }
                if (!GiveItem(s, c, goods.item, goods.count * buy.buy_num))
                    return;
                if (emblems)
                {
                    c.emblem -= cost;
                    s.Send(Emblems(c));
                }
                else if (goods.costType > 2)
                {
                    TakeAndTell(s, c, goods.costType, cost);
                }
                else if (goods.costType == 2)
                {
                    // Diamonds spent in the mall count for the spending activities.
                    Spend(s, c, cost);
                }
                else
                {
                    c.gold -= cost;
                    s.Send(Resources(c, ActorBaseTag.Coin));
                }
            });
            // An order only: the pay stand-in answers unpaid, so nothing is credited.
            OnAction(RechargeAction, (s, c, pt) =>
            {
                uint tier = (uint)((pt_action_int_d003)pt).data;
                if (!World.RechargeTiers.ContainsKey(tier))
                    return;
                string order = c.id + "-" + (c.rechargeOrders.Count + 1);
                c.rechargeOrders.Add(tier + ":" + order);
                s.Send(new pt_gen_order_e11e { type = OrderDiamonds, order = order });
            });
            OnAction((int)ActionID.PT_GROW_FUND_INFO, (s, c, pt) => s.Send(GrowFund(c)));
            OnAction((int)ActionID.PT_BUY_GROW_FUND, (s, c, pt) =>
            {
                if (c.growFundBought)
                    return;
                if (c.money < World.GrowFundCost)
                {
                    s.Send(new pt_error_info_d001 { error = NoDiamond });
                    return;
                }
                c.money -= World.GrowFundCost;
                c.growFundBought = true;
                s.Send(Resources(c, ActorBaseTag.Diamond));
                s.Send(GrowFund(c));
            });
            // The next reward of the fund, when the level reaches it.
            OnAction((int)ActionID.PT_GET_GROW_REWARD, (s, c, pt) =>
            {
                uint next = c.growFundFetched + 1;
                if (next > GrowFund(c).can_fetch_id)
                    return;
                c.growFundFetched = next;
                c.money += World.GrowFundDiamonds[next];
                s.Send(Resources(c, ActorBaseTag.Diamond));
                s.Send(GrowFund(c));
            });
            OnAction(RebateAction, (s, c, pt) =>
            {
                if (c.rebateDiamond == 0 && c.rebateExp == 0)
                    return;
                c.money += c.rebateDiamond;
                c.exp += c.rebateExp;
                c.rebateDiamond = 0;
                c.rebateExp = 0;
                s.Send(Resources(c, ActorBaseTag.Diamond));
                s.Send(Rebate(c));
            });
            // A reward of the running event that the character has reached and not yet taken; the event's info follows.
            OnAction(ContinuousRewardAction, (s, c, pt) =>
            {
                World.ContinuousReward r = World.FindContinuousReward((uint)((pt_action_int_d003)pt).data);
                if (r == null || !Running(world.ContinuousEvent) || c.ContinuousState(r) != 0)
                {
                    s.Send(new pt_error_info_d001 { error = NotReachedYet });
                    return;
                }
                if (!GiveItem(s, c, r.item, r.count))
                    return;
                c.continuousFetched.Add(r.id);
                s.Send(ContinuousTopUp(c));
            });
            OnAction((int)ActionID.PT_GET_GIFT_RECHARGE, (s, c, pt) => s.Send(Gifts(c)));
            // data_One: the gift's type, data_Two: its tier (the diamonds it takes).
            OnAction((int)ActionID.PT_RECEIVE_GIFT_REWARD, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                uint type = (uint)ask.data_One;
                World.RunActivity gifts = type >= 1 && type <= world.Gifts.Length ? world.Gifts[type - 1] : null;
                World.ActivityTier tier = gifts == null ? null : gifts.tiers.Find(t => t.need == ask.data_Two);
                if (TakeTier(s, c, gifts, GiftKey(type), tier, GiftDone(c, type), type % 2 == 0 ? ShownSpending : ShownRecharge))
                    s.Send(Gifts(c));
            });
            OnAction((int)PutAction.ASK_COIN_INFO, (s, c, pt) => s.Send(BuyGoldInfo(c, 0)));
            OnAction((int)PutAction.BUY_COIN, (s, c, pt) =>
            {
                uint used = c.BuyGoldUsed();
                if (used >= World.BuyGoldTimes)
                {
                    s.Send(new pt_error_info_d001 { error = BuyGoldAtMax });
                    return;
                }
                uint cost = World.BuyGoldCost[used];
                if (c.money < cost)
                {
                    s.Send(new pt_error_info_d001 { error = NoDiamond });
                    return;
                }
                c.money -= cost;
                c.gold += World.BuyGoldCoin;
                c.buyGoldDay = World.Now() / 86400;
                c.buyGoldToday = used + 1;
                c.buyGoldTotal++;
                s.Send(Resources(c, ActorBaseTag.Diamond, ActorBaseTag.Coin));
                s.Send(BuyGoldInfo(c, World.BuyGoldCoin));
            });
        }

        /// <summary>The character's emblems (the jackpot store's price); pushed on entering (Handlers.Enter.cs).</summary>
        static pt_update_base_d01d Emblems(World.Character c)
        {
            pt_update_base_d01d update = new pt_update_base_d01d { uid = c.id };
            update.property_list.Add(new property { type = (uint)ActorBaseTag.Emblem, data = c.emblem });
            return update;
        }

        /// <summary>The cards held with their days left; a card's items of the day are mailed on the day's first entering
        /// (Handlers.Enter.cs).</summary>
        static void Cards(Session s, World.Character c)
        {
            uint today = World.Now() / 86400;
            foreach (KeyValuePair<uint, uint> card in c.cardEnds)
            {
                if (card.Value <= today)
                    continue;
                s.Send(new pt_charge_card_f00d { sort = World.CardSorts[card.Key], date = (int)(card.Value - today) });
                if (c.cardRewardDay == today)
                    continue;
                mail_list mail = new mail_list { mail_id = c.mails.Count == 0 ? 1 : c.mails.Max(m => m.mail_id) + 1, title = "Card reward",
                    content = "Today's reward of your card.", end_time = World.Now() + 7 * 86400 };
                uint[] items = World.CardRewards[card.Key];
                for (int i = 0; i < items.Length; i += 2)
                    mail.items.Add(new item_list { item_id = items[i], item_num = items[i + 1] });
                c.mails.Add(mail);
            }
            c.cardRewardDay = today;
        }

        /// <summary>The rebate to take (state 1) or none (0); pushed on entering (Handlers.Enter.cs).</summary>
        static pt_recharge_rebate_f140 Rebate(World.Character c)
        {
            bool some = c.rebateDiamond != 0 || c.rebateExp != 0;
            return new pt_recharge_rebate_f140 { state = some ? 1u : 0u, diamond = c.rebateDiamond, exp = c.rebateExp };
        }

        /// <summary>The continuous top-up event: its time, the days in a row topped up, and its one record of rewards with
        /// their states; pushed on entering (Handlers.Enter.cs).</summary>
        pt_continuous_recharge_info_f028 ContinuousTopUp(World.Character c)
        {
            World.TimedEvent e = world.ContinuousEvent;
            pt_continuous_recharge_info_f028 info = new pt_continuous_recharge_info_f028
            {
                startTime = e.start, endTime = e.end, total_recharge = c.rechargeDaysInRow, desc = e.desc,
            };
            if (!Running(e))
                return info;
            continuous_recharge_des des = new continuous_recharge_des
            {
                any_id = World.ContinuousAny.id, any_desc = World.ContinuousAny.desc, can_any = c.ContinuousState(World.ContinuousAny),
                spe_id = World.ContinuousSpecial.id, spe_desc = World.ContinuousSpecial.desc, can_spe = c.ContinuousState(World.ContinuousSpecial),
            };
            des.any_reward.Add(new item_list { item_id = World.ContinuousAny.item, item_num = World.ContinuousAny.count });
            des.spe_reward.Add(new item_list { item_id = World.ContinuousSpecial.item, item_num = World.ContinuousSpecial.count });
            foreach (World.ContinuousReward r in World.ContinuousDays)
            {
                continuous_recharge_reward_des day = new continuous_recharge_reward_des { id = r.id, desc = r.desc, can_fetch = c.ContinuousState(r) };
                day.reward.Add(new item_list { item_id = r.item, item_num = r.count });
                des.continuous_list.Add(day);
            }
            info.datas.Add(des);
            return info;
        }

        /// <summary>The top-up and spending gifts with the diamonds of each kind and whether each tier is taken (picked 1).</summary>
        pt_gift_recharge_info_d304 Gifts(World.Character c)
        {
            pt_gift_recharge_info_d304 info = new pt_gift_recharge_info_d304 { startTime = world.Gifts[0].start, endTime = world.Gifts[0].end };
            info.allRecharge = GiftDone(c, 3);
            info.allSpend = GiftDone(c, 4);
            info.dayRecharge = GiftDone(c, 1);
            info.daySpend = GiftDone(c, 2);
            for (uint type = 1; type <= world.Gifts.Length; type++)
            {
                foreach (World.ActivityTier t in world.Gifts[type - 1].tiers)
                {
                    uint picked = TierState(c, GiftKey(type), t, 0) == TierTaken ? 1u : 0u;
                    info.gifts.Add(new gift_des { type = type, starNum = t.need, picked = picked, products = Items(t) });
                }
            }
            return info;
        }

        /// <summary>The diamonds a kind of gift counts: topped up today, spent today, topped up, spent (none is paid here:
        /// the top-ups are a set-up's).</summary>
        static uint GiftDone(World.Character c, uint type)
        {
            return type == 1 ? c.rechargedToday : type == 2 ? c.SpentToday() : type == 3 ? c.recharged : type == 4 ? c.spent : 0;
        }

        /// <summary>What marks a taken tier of a kind of gift: today's for the kinds of the day.</summary>
        static string GiftKey(uint type)
        {
            return type <= 2 ? Today("gift" + type) : "gift" + type;
        }

        /// <summary>The growth fund: bought or not, the last reward taken and the last one the level reaches.</summary>
        static pt_grow_fund_info_f122 GrowFund(World.Character c)
        {
            uint canFetch = 0;
            foreach (KeyValuePair<uint, uint> reward in World.GrowFundLevels)
            {
                if (c.growFundBought && c.level >= reward.Value)
                    canFetch = reward.Key;
            }
            return new pt_grow_fund_info_f122 { have = c.growFundBought ? 1u : 0u, step = 1, fetched_id = c.growFundFetched, can_fetch_id = canFetch };
        }

        /// <summary>The buys of the day and of all days; coin: the gold just bought (0 when asked).</summary>
        static pt_buy_coin_d163 BuyGoldInfo(World.Character c, uint coin)
        {
            return new pt_buy_coin_d163 { buy_coin_time = c.BuyGoldUsed(), total_times = c.buyGoldTotal, coin = coin };
        }
    }
}
