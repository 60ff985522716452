// Stand-in for the game server (see README): the stores' purchases (MallMng) and diamonds for gold (InventoryMng).
// The store's goods are answered on opening by Handlers.Shop.cs (StoreAction); the goods are stocked here.
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>Refusals (ErrorCodeConfig).</summary>
        const int NoSuchGoods = 1201;
        const int BuyGoldAtMax = 1202;
        /// <summary>RechargeMng.C2S_GetRebateReward: takes the rebate.</summary>
        const int RebateAction = 20064;
        /// <summary>RechargeMng.C2S_RequestRecharge: the order of a tier, handed to the pay stand-in.</summary>
        const int RechargeAction = 20062;
        /// <summary>pt_gen_order_e11e.type of a recharge of diamonds.</summary>
        const uint OrderDiamonds = 2;

        partial void Regist12()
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
                ActorBaseTag tag = goods.costType == 2 ? ActorBaseTag.Diamond : ActorBaseTag.Coin;
                uint held = tag == ActorBaseTag.Diamond ? c.money : c.gold;
                if (held < cost)
                {
                    s.Send(new pt_error_info_d001 { error = tag == ActorBaseTag.Diamond ? NoDiamond : NoGold });
                    return;
                }
                if (!GiveItem(s, c, goods.item, goods.count * buy.buy_num))
                    return;
                if (tag == ActorBaseTag.Diamond)
                    c.money -= cost;
                else
                    c.gold -= cost;
                s.Send(Resources(c, tag));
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

        /// <summary>The rebate to take (state 1) or none (0); pushed on entering (Handlers.Enter.cs).</summary>
        static pt_recharge_rebate_f140 Rebate(World.Character c)
        {
            bool some = c.rebateDiamond != 0 || c.rebateExp != 0;
            return new pt_recharge_rebate_f140 { state = some ? 1u : 0u, diamond = c.rebateDiamond, exp = c.rebateExp };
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
