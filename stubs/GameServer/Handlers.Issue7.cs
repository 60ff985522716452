// Stand-in for the game server (see README): the bag and the equipment (InventoryMng): using and selling items,
// expanding the bag, melting equipment, wearing, taking off and strengthening equipment. Each change of items is
// sent as the items changed (pt_item_chg_d008: an item whose number is 0 is gone); a refusal sends the error
// (pt_error_info_d001) instead.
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
            // data_One the piece worn (data_Two 1: diamonds for the stones, which this server does not sell).
            OnAction((int)PutAction.STRENGTH, (s, c, pt) =>
            {
                item_des item = c.Item(((pt_action_two_int_d012)pt).data_One);
                List<item_des> stones = c.items.FindAll(i => i.type == World.StrengthStone);
                if (item != null && item.pos >= 10000)
                    SendStrengthened(s, c, item, stones, Strengthen(c, item));
            });
            // As many levels as the stones, the gold and the character's level allow, up to the next break.
            OnAction((int)PutAction.ONCE_STRENGTH, (s, c, pt) =>
            {
                item_des item = c.Item(((pt_action_int_d003)pt).data);
                if (item == null || item.pos < 10000)
                    return;
                List<item_des> stones = c.items.FindAll(i => i.type == World.StrengthStone);
                int error = Strengthen(c, item);
                if (error == 0)
                {
                    while (Strengthen(c, item) == 0)
                    {
                    }
                }
                SendStrengthened(s, c, item, stones, error);
            });
            OnAction((int)PutAction.BREAK, (s, c, pt) =>
            {
                item_des item = c.Item(((pt_action_two_int_d012)pt).data_One);
                if (item == null || item.pos < 10000 || item.lev != World.BreakLevel(item.lev) || item.break_state != 0 || item.lev >= World.StrengthMaxLevel)
                    return;
                List<item_des> stones = c.items.FindAll(i => i.type == World.StrengthStone);
                int error = 0;
                if (c.gold < World.BreakCoin)
                    error = NoGold;
                else if (!TakeItems(c, World.StrengthStone, World.BreakStones))
                    error = NotEnoughItems;
                else
                {
                    c.gold -= World.BreakCoin;
                    item.break_state = 1;
                }
                SendStrengthened(s, c, item, stones, error);
            });
            // One star more for a piece worn, for star stones and gold.
            OnAction((int)PutAction.STAR_UP, (s, c, pt) =>
            {
                item_des item = c.Item(((pt_action_int_d003)pt).data);
                if (item == null || item.pos < 10000 || item.star >= World.MaxStar)
                    return;
                uint to = item.star + 1;
                List<item_des> stones = c.items.FindAll(i => i.type == World.StarStone);
                int error = 0;
                if (c.gold < World.StarCoin(to))
                    error = NoGold;
                else if (!TakeItems(c, World.StarStone, World.StarStones(to)))
                    error = NotEnoughItems;
                else
                {
                    c.gold -= World.StarCoin(to);
                    item.star = to;
                }
                SendStrengthened(s, c, item, stones, error);
                // The stars of all that is worn, as on entering (Handlers.Bag.cs).
                if (error == 0)
                    byAction[(int)PutAction.ASK_ALL_STAR_INFO](s, pt);
            });
            // The pieces of equipment in the bag, melted into melting value.
            OnMessage(0xD30E, (s, c, pt) =>
            {
                List<item_des> melted = new List<item_des>();
                uint value = 0;
                foreach (uint id in ((pt_req_melting_d30e)pt).ids)
                {
                    item_des item = c.Item(id);
                    World.ItemKind kind;
                    if (item == null || item.pos >= 10000 || !World.ItemKinds.TryGetValue(item.type, out kind) || kind.slot == 0)
                        continue;
                    value += kind.melt * item.num;
                    item.num = 0;
                    c.items.Remove(item);
                    melted.Add(item);
                }
                if (melted.Count == 0)
                    return;
                c.meltValue += value;
                s.Send(Changed(melted.ToArray()));
                pt_update_base_d01d update = new pt_update_base_d01d { uid = c.id };
                update.property_list.Add(new property { type = (uint)ActorBaseTag.EquipMeltingValue, data = c.meltValue });
                s.Send(update);
                s.Send(new pt_melting_suc_d30f { melting_num = (int)value });
            });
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

        /// <summary>
        /// One strengthen level of a piece worn, for stones and gold, up to the character's level; a piece at its break
        /// level breaks through first (BREAK). The error code of a refusal, or 0.
        /// </summary>
        static int Strengthen(World.Character c, item_des item)
        {
            uint to = item.lev + 1;
            if (item.lev >= World.StrengthMaxLevel || item.lev == World.BreakLevel(item.lev) && item.break_state == 0)
                return CannotUse;
            if (item.lev >= c.level)
                return LevelTooLow;
            if (c.gold < World.StrengthCoin(to, item.type))
                return NoGold;
            if (!TakeItems(c, World.StrengthStone, World.StrengthStones(to)))
                return NotEnoughItems;
            c.gold -= World.StrengthCoin(to, item.type);
            item.lev = to;
            item.break_state = 0;
            return 0;
        }

        /// <summary>
        /// The piece and the stones held before (those used up now at 0) after a strengthen, a break or a star, with
        /// the gold; or the refusal.
        /// </summary>
        static void SendStrengthened(Session s, World.Character c, item_des item, List<item_des> stones, int error)
        {
            if (error != 0)
                s.Send(new pt_error_info_d001 { error = error });
            pt_item_chg_d008 chg = Changed(item);
            chg.item_list.AddRange(stones);
            s.Send(chg);
            s.Send(Resources(c, ActorBaseTag.Coin));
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
