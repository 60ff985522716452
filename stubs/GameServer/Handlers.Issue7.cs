// Stand-in for the game server (see README): the bag and the equipment (InventoryMng): using and selling items,
// expanding the bag, wearing and taking off equipment. Each change of items is sent as the items changed
// (pt_item_chg_d008: an item whose number is 0 is gone); a refusal sends the error (pt_error_info_d001) instead.
using System;
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>Refusals (ErrorCodeConfig).</summary>
        const int BagFull = 1701;
        const int BagAtMax = 1702;
        const int NotEnoughItems = 1703;
        const int CannotUse = 1704;

        partial void Regist7()
        {
            // data_One the item, data_Two how many: a piece of equipment is worn (EquiepSubWnd's one-key change uses
            // it so); each use of another item starts (or lengthens) the item's buff.
            OnAction((int)PutAction.USE_ITEM, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                item_des item = c.Item(ask.data_One);
                World.ItemKind kind;
                if (item != null && World.ItemKinds.TryGetValue(item.type, out kind) && kind.slot != 0)
                {
                    Wear(s, c, item);
                    return;
                }
                if (item == null || !World.ItemKinds.TryGetValue(item.type, out kind) || kind.buff == 0)
                {
                    s.Send(new pt_error_info_d001 { error = CannotUse });
                    return;
                }
                uint count = (uint)ask.data_Two;
                if (count == 0 || count > item.num)
                {
                    s.Send(new pt_error_info_d001 { error = NotEnoughItems });
                    return;
                }
                item.num -= count;
                if (item.num == 0)
                    c.items.Remove(item);
                buff_list buff = c.LiveBuffs().Find(b => b.id == kind.buff);
                if (buff == null)
                {
                    buff = new buff_list { id = kind.buff, end_time = World.Now() };
                    c.buffs.Add(buff);
                }
                buff.end_time += count * kind.buffSeconds;
                s.Send(Changed(item));
                s.Send(BuffState(c));
            });
            // data_One the item, data_Two how many, for the shop's price each.
            OnAction((int)PutAction.SELL, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                item_des item = c.Item(ask.data_One);
                World.ItemKind kind;
                uint count = (uint)ask.data_Two;
                if (item == null || item.pos >= 10000 || !World.ItemKinds.TryGetValue(item.type, out kind) || count == 0 || count > item.num)
                {
                    s.Send(new pt_error_info_d001 { error = NotEnoughItems });
                    return;
                }
                item.num -= count;
                if (item.num == 0)
                    c.items.Remove(item);
                c.gold += kind.price * count;
                s.Send(Changed(item));
                s.Send(Resources(c, ActorBaseTag.Coin));
            });
            OnAction((int)PutAction.EXPAND, (s, c, pt) =>
            {
                if (c.bagLev >= World.BagMaxLevel)
                {
                    s.Send(new pt_error_info_d001 { error = BagAtMax });
                    return;
                }
                uint diamonds = World.ExpandDiamonds(c.bagLev);
                if (c.money < diamonds)
                {
                    s.Send(new pt_error_info_d001 { error = NoDiamond });
                    return;
                }
                c.money -= diamonds;
                c.bagLev++;
                s.Send(Resources(c, ActorBaseTag.Diamond));
                s.Send(new pt_backpack_upgrade_d140 { backpack_lev = (int)c.bagLev, ex_backpack_lev = (int)c.exBagLev, god_bag_lev = (int)c.godBagLev });
            });
            // The item goes to its slot; what was worn there takes the item's place in the bag.
            OnAction((int)PutAction.EQUIP, (s, c, pt) => Wear(s, c, c.Item(((pt_action_int_d003)pt).data)));
            OnAction((int)PutAction.UNEQUIP, (s, c, pt) =>
            {
                item_des item = c.Item(((pt_action_int_d003)pt).data);
                if (item == null || item.pos < 10000)
                    return;
                uint place = c.FreePlace();
                if (place == 0)
                {
                    s.Send(new pt_error_info_d001 { error = BagFull });
                    return;
                }
                item.pos = place;
                s.Send(Changed(item));
            });
        }

        static void Wear(Session s, World.Character c, item_des item)
        {
            World.ItemKind kind;
            if (item == null || item.pos >= 10000 || !World.ItemKinds.TryGetValue(item.type, out kind) || kind.slot == 0)
            {
                s.Send(new pt_error_info_d001 { error = CannotUse });
                return;
            }
            uint worn = World.WornPos(kind.slot);
            item_des old = c.items.Find(i => i.pos == worn);
            if (old != null)
                old.pos = item.pos;
            item.pos = worn;
            s.Send(Changed(item, old));
        }

        /// <summary>The items changed, as they are now.</summary>
        static pt_item_chg_d008 Changed(params item_des[] items)
        {
            pt_item_chg_d008 chg = new pt_item_chg_d008();
            foreach (item_des item in items)
            {
                if (item != null)
                    chg.item_list.Add(item);
            }
            return chg;
        }
    }
}
