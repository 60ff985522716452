// Stand-in for the game server (see README): the bag and the equipment worn (InventoryMng), and the gems (GemMng).
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>GemMng.C2S_GemReq.</summary>
        const int GemAction = 16001;

        void RegistBag()
        {
            OnAction((int)PutAction.GETPACK, (s, c, pt) => SendBag(s, c));
            OnAction((int)PutAction.ASK_GROUP_USE_TIMES, (s, c, pt) =>
            {
                pt_use_item_groupId_d154 info = new pt_use_item_groupId_d154();
                foreach (KeyValuePair<uint, uint> use in c.itemGroupUses)
                    info.use_item_groupId.Add(new use_item_groupId { group_id = use.Key, group_id_time = use.Value });
                s.Send(info);
            });
            // The stars of the equipment worn (bag positions 10000-10011, as InventoryMng reads them).
            OnAction((int)PutAction.ASK_ALL_STAR_INFO, (s, c, pt) =>
            {
                uint stars = 0;
                foreach (item_des item in c.items)
                {
                    if (item.pos >= 10000 && item.pos <= 10011)
                        stars += item.star;
                }
                s.Send(new pt_all_star_d164 { star_num = stars });
            });
            OnAction((int)PutAction.ASK_STRENGTH_INFO, (s, c, pt) =>
            {
                pt_strength_oven_info_d186 info = new pt_strength_oven_info_d186();
                info.strength_oven_list.AddRange(c.ovens);
                s.Send(info);
            });
            OnAction(GemAction, (s, c, pt) =>
            {
                pt_return_gem_update_d103 info = new pt_return_gem_update_d103();
                info.gem_list.AddRange(c.gems);
                s.Send(info);
            });
        }
    }
}
