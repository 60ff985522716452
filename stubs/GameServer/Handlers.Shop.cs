// Stand-in for the game server (see README): stores, recharge and the daily activity (MallMng, RechargeRewardMng,
// TreasureBookMng). The pay stand-in never pays, so the recharge counts stay as they are.
using System.Collections.Generic;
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
            // The first recharge: state 0 while a recharge is not yet drawn for, 1 otherwise.
            OnAction((int)ActionID.PT_FIRST_RECHARGE_INFO, (s, c, pt) =>
                s.Send(new pt_first_recharge_d14b
                {
                    recharge_time = (int)c.rechargeTimes,
                    recharge_draw_id = (int)c.firstChargeDrawn,
                    recharge_draw_money = (int)c.rechargeMoney,
                    recharge_draw_state = c.rechargeTimes > c.firstChargeDrawn ? 0 : 1,
                }));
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
            OnAction((int)TreasureBookMng.TreasureBookMngActionType.AskActivityData, (s, c, pt) =>
            {
                pt_activity_info_d106 info = new pt_activity_info_d106();
                info.activity_info.AddRange(c.activities);
                info.activity_rewards.AddRange(c.activityRewards);
                info.activity_val = c.activityVal;
                s.Send(info);
            });
        }
    }
}
