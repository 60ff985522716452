// Stand-in for the game server (see README): the bag and the equipment worn (InventoryMng), and the gems (GemMng).
// The bag and the equipment (InventoryMng): using, selling and recycling
// items, expanding the bag and the god bag, melting and forging equipment, wearing, taking off, strengthening,
// raising the stars of and recasting equipment, buying at once what a use lacks; the gems (GemMng): opening,
// raising and exchanging them; the god equipment (GodInstalledMng): its positions and stages, the pieces put on
// them, raised, drawn and put in its album. Each change of items is sent as the items changed (pt_item_chg_d008:
// an item whose number is 0 is gone); a refusal sends the error (pt_error_info_d001) instead.
using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>Refusals (ErrorCodeConfig).</summary>
        const int BagFull = 1701;
        const int BagAtMax = 1702;
        const int NotEnoughItems = 1703;
        const int CannotUse = 1704;
        /// <summary>GemMng's opening and raising of a gem.</summary>
        const int GemAddAction = 16002;
        const int GemUpAction = 16003;
        /// <summary>GemMng.C2S_GemExchange.</summary>
        const int GemExchangeAction = 16004;
        /// <summary>GodInstalledMng's opening of the next god equipment position, and its putting on of a piece.</summary>
        const int GodPositionAction = 11132;
        const int GodAddAction = 11130;
        const int GodUpAction = 11131;
        const int GodDrawAction = 11136;
        const int GodAlbumAction = 11135;
        const int GodStageAction = 11134;

        partial void RegistBagJobs()
        {
            // data_One the item, data_Two how many: a piece of equipment is worn (EquiepSubWnd's one-key change uses
            // it so); a portrait's item gives its portrait, once; each use of another item starts (or lengthens) the
            // item's buff.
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
                if (item != null && World.ItemKinds.TryGetValue(item.type, out kind) && kind.head != 0 && !c.headIcons.Contains(kind.head))
                {
                    TakeAndTell(s, c, item.type, 1);
                    c.headIcons.Add(kind.head);
                    s.Send(HeadIcons(c));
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
            OnAction((int)PutAction.EXPAND_GOD, (s, c, pt) =>
            {
                if (c.godBagLev >= World.GodBagMaxLevel || c.money < World.GodBagExpandDiamonds)
                {
                    s.Send(new pt_error_info_d001 { error = c.godBagLev >= World.GodBagMaxLevel ? BagAtMax : NoDiamond });
                    return;
                }
                c.money -= World.GodBagExpandDiamonds;
                c.godBagLev++;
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
            // A gem socket opens when the gem before it has the level asked, for gem keys.
            OnAction(GemAddAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                World.GemKind kind;
                if (!World.GemKinds.TryGetValue(id, out kind) || kind.order == 1 || c.gems.Exists(g => g.gem_id == id))
                    return;
                bool open = false;
                foreach (KeyValuePair<uint, World.GemKind> before in World.GemKinds)
                {
                    if (before.Value.slot == kind.slot && before.Value.order == kind.order - 1)
                        open = c.gems.Exists(g => g.gem_id == before.Key && g.gem_lev >= kind.openLev);
                }
                List<item_des> keys = c.items.FindAll(i => i.type == World.GemKey);
                if (!open || !TakeItems(c, World.GemKey, kind.keys))
                {
                    s.Send(new pt_error_info_d001 { error = open ? NotEnoughItems : CannotUse });
                    return;
                }
                gem_list gem = new gem_list { gem_id = id, gem_lev = 1 };
                c.gems.Add(gem);
                s.Send(Changed(keys.ToArray()));
                pt_return_gem_update_d103 update = new pt_return_gem_update_d103();
                update.gem_list.Add(gem);
                s.Send(update);
            });
            // data_One the gem, data_Two the material, data_Three how many (0 from the inlay tab: one).
            OnAction(GemUpAction, (s, c, pt) =>
            {
                pt_action_tri_int_f025 ask = (pt_action_tri_int_f025)pt;
                gem_list gem = c.gems.Find(g => g.gem_id == (uint)ask.data_One);
                uint type = (uint)ask.data_Two;
                uint count = Math.Max((uint)ask.data_Three, 1);
                uint exp;
                if (gem == null || gem.gem_lev >= World.GemMaxLevel || !World.GemMaterialExp.TryGetValue(type, out exp))
                    return;
                List<item_des> used = c.items.FindAll(i => i.type == type);
                if (!TakeItems(c, type, count))
                {
                    s.Send(new pt_error_info_d001 { error = NotEnoughItems });
                    return;
                }
                gem.gem_exp += exp * count;
                while (gem.gem_lev < World.GemMaxLevel && gem.gem_exp >= World.GemNeedExp(gem.gem_lev))
                {
                    gem.gem_exp -= World.GemNeedExp(gem.gem_lev);
                    gem.gem_lev++;
                }
                s.Send(Changed(used.ToArray()));
                pt_return_gem_update_d103 update = new pt_return_gem_update_d103();
                update.gem_list.Add(gem);
                s.Send(update);
            });
            // data_One the exchange (the client's ItemExchange row), data_Two how many: its cost items for its items.
            OnAction(GemExchangeAction, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                World.GemExchange row;
                uint count = (uint)ask.data_Two;
                if (!World.GemExchanges.TryGetValue((uint)ask.data_One, out row) || count == 0 || Held(c, row.cost) < row.costCount * count)
                {
                    s.Send(new pt_error_info_d001 { error = NotEnoughItems });
                    return;
                }
                if (GiveItem(s, c, row.item, row.count * count))
                    TakeAndTell(s, c, row.cost, row.costCount * count);
            });
            // The properties of a piece worn rolled again, but those kept; kept until confirmed.
            OnMessage(0xD116, (s, c, pt) =>
            {
                pt_item_recoin_d116 ask = (pt_item_recoin_d116)pt;
                item_des item = c.Item((ulong)ask.item_id);
                if (item == null || item.pos < 10000)
                    return;
                List<uint> props = World.Props(item);
                int kept = props.Count(p => ask.item_prop_list.Contains(p));
                uint diamonds = World.RecastKeepDiamonds(kept);
                if (props.Count == 0 || c.money < diamonds)
                {
                    s.Send(new pt_error_info_d001 { error = props.Count == 0 ? CannotUse : NoDiamond });
                    return;
                }
                List<item_des> stones = c.items.FindAll(i => i.type == World.RecastStone);
                if (!TakeItems(c, World.RecastStone, World.RecastStones))
                {
                    s.Send(new pt_error_info_d001 { error = NotEnoughItems });
                    return;
                }
                c.money -= diamonds;
                c.recastItem = item.id;
                c.recastProps = props.Select(p => ask.item_prop_list.Contains(p) ? p : World.RecastProps[World.RecastRandom.Next(World.RecastProps.Length)]).ToList();
                s.Send(Changed(stones.ToArray()));
                s.Send(Resources(c, ActorBaseTag.Diamond));
                pt_item_recoin_return_d117 rolled = new pt_item_recoin_return_d117();
                rolled.item_prop_list.AddRange(c.recastProps);
                s.Send(rolled);
            });
            OnAction((int)PutAction.RECOIN_COMFIRM, (s, c, pt) =>
            {
                item_des item = c.Item(((pt_action_int_d003)pt).data);
                if (item == null || item.id != c.recastItem || c.recastProps == null)
                    return;
                uint[] props = new uint[4];
                c.recastProps.CopyTo(props);
                item.equ_one = props[0];
                item.equ_two = props[1];
                item.equ_three = props[2];
                item.equ_four = props[3];
                c.recastProps = null;
                s.Send(Changed(item));
            });
            // The forge's offers; a refresh (free ones first, then diamonds) moves them on; forging one (data: its
            // place, 1-3) makes the piece in the bag for its cost.
            OnAction((int)PutAction.REFRESH_EQUIP, (s, c, pt) => s.Send(Forge(c, 1, 0)));
            OnAction((int)PutAction.REFRESH_FORGING, (s, c, pt) =>
            {
                if (c.forgeFree > 0)
                    c.forgeFree--;
                else
                {
                    uint diamonds = World.ForgeRefreshDiamonds(c.forgeRefreshes);
                    if (c.money < diamonds)
                    {
                        s.Send(new pt_error_info_d001 { error = NoDiamond });
                        return;
                    }
                    c.money -= diamonds;
                    c.forgeRefreshes++;
                    s.Send(Resources(c, ActorBaseTag.Diamond));
                }
                c.forgeOffers = World.ForgeOffers(c.forgeRefreshes + World.ForgeFreeRefreshes - c.forgeFree);
                s.Send(Forge(c, 1, 0));
            });
            OnAction((int)PutAction.REFRESH_CONFIRM, (s, c, pt) =>
            {
                int offer = (int)((pt_action_int_d003)pt).data - 1;
                uint[] offers = c.forgeOffers ?? World.ForgeOffers(0);
                if (offer < 0 || offer >= offers.Length)
                    return;
                uint type = offers[offer];
                uint cost = World.ForgeCost(type) * World.ForgeCostType(offer);
                uint place = c.FreePlace();
                int error = place == 0 ? BagFull : World.ForgeCostType(offer) == 2 ? (c.money < cost ? NoDiamond : 0) : (c.meltValue < cost ? NotEnoughItems : 0);
                if (error != 0)
                {
                    s.Send(new pt_error_info_d001 { error = error });
                    return;
                }
                if (World.ForgeCostType(offer) == 2)
                {
                    c.money -= cost;
                    s.Send(Resources(c, ActorBaseTag.Diamond));
                }
                else
                {
                    c.meltValue -= cost;
                    s.Send(MeltValue(c));
                }
                item_des piece = new item_des { id = c.nextItemId++, type = type, num = 1, pos = place };
                c.items.Add(piece);
                s.Send(Changed(piece));
                s.Send(Forge(c, 2, piece.id));
            });
            // The next god equipment position opens (god_position: after the free ones, one at a time).
            OnAction(GodPositionAction, (s, c, pt) =>
            {
                if (c.godPositions < World.GodFreePositions)
                    c.godPositions = World.GodFreePositions;
                if (c.godPositions < World.GodPositionCount)
                    c.godPositions++;
                s.Send(GodInfo(c));
            });
            // data_One a god piece of the bag, data_Two an open position (20001 on): the piece goes there, one piece
            // of a part at a time; the piece there before takes its place in the bag.
            OnAction(GodAddAction, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                item_des item = c.Item(ask.data_One);
                uint pos = (uint)ask.data_Two;
                uint part;
                bool open = World.IsGodPosition(pos) && pos - World.GodFirstPosition < Math.Max(c.godPositions, World.GodFreePositions);
                if (!open || item == null || World.IsGodPosition(item.pos) || !World.GodParts.TryGetValue(item.type, out part)
                    || c.items.Exists(i => i.pos != pos && World.IsGodPosition(i.pos) && World.GodParts[i.type] == part))
                {
                    s.Send(new pt_error_info_d001 { error = CannotUse });
                    return;
                }
                item_des old = c.items.Find(i => i.pos == pos);
                if (old != null)
                    old.pos = item.pos;
                item.pos = pos;
                s.Send(Changed(item, old));
            });
            // data a god piece, id_list the pieces it takes in: as many of its kind at level 0 as its level asks.
            OnAction(GodUpAction, (s, c, pt) =>
            {
                pt_action_list_and_data_f026 ask = (pt_action_list_and_data_f026)pt;
                item_des main = c.Item((ulong)ask.data);
                List<item_des> used = ask.id_list.Select(i => c.Item(i.id)).Distinct().ToList();
                if (main == null || !World.GodParts.ContainsKey(main.type) || main.lev >= World.GodMaxLevel(main.type) || used.Count != World.GodUpPieces(main.lev)
                    || used.Exists(u => u == null || u == main || u.type != main.type || u.lev != 0 || World.IsGodPosition(u.pos)))
                {
                    s.Send(new pt_error_info_d001 { error = NotEnoughItems });
                    return;
                }
                foreach (item_des u in used)
                {
                    u.num = 0;
                    c.items.Remove(u);
                }
                main.lev++;
                used.Add(main);
                s.Send(Changed(used.ToArray()));
            });
            // data 1 one draw, 2 ten; id_list the suits kept (1-4): god pieces of those suits into the god bag.
            OnAction(GodDrawAction, (s, c, pt) =>
            {
                pt_action_list_and_data_f026 ask = (pt_action_list_and_data_f026)pt;
                List<uint> suits = ask.id_list.Select(i => i.id).Where(i => i >= 1 && i <= World.GodSuitCount).Distinct().ToList();
                List<uint> pool = World.GodSuits.Where(p => suits.Contains(p.Value)).Select(p => p.Key).ToList();
                if ((ask.data != 1 && ask.data != 2) || pool.Count == 0)
                {
                    s.Send(new pt_error_info_d001 { error = CannotUse });
                    return;
                }
                uint draws = ask.data == 1 ? 1u : 10u;
                uint tokens = draws + World.GodLeaveOutTokens(World.GodSuitCount - (uint)suits.Count) * (draws == 1 ? 1u : 9u);
                int k = suits.Count - 1;
                uint multi = World.GodDrawRandom.Next(10000) < World.GodDrawMultipleChance[k] ? World.GodDrawMultiple[k] : 1;
                List<uint> places = c.FreeGodPlaces();
                List<item_des> tokensHeld = c.items.FindAll(i => i.type == World.DivineToken);
                if (places.Count < draws * multi)
                {
                    s.Send(new pt_error_info_d001 { error = BagFull });
                    return;
                }
                if (!TakeItems(c, World.DivineToken, tokens))
                {
                    s.Send(new pt_error_info_d001 { error = NotEnoughItems });
                    return;
                }
                pt_god_costume_draw_f072 result = new pt_god_costume_draw_f072 { multi_num = multi };
                List<item_des> changed = new List<item_des>(tokensHeld);
                for (int i = 0; i < draws * multi; i++)
                {
                    item_des piece = new item_des { id = c.nextItemId++, type = pool[World.GodDrawRandom.Next(pool.Count)], num = 1, pos = places[i] };
                    c.items.Add(piece);
                    changed.Add(piece);
                    result.item_list.Add(new item_list { item_id = piece.type, item_num = 1 });
                }
                s.Send(Changed(changed.ToArray()));
                s.Send(result);
            });
            // The next stage, once all twelve positions hold pieces above the stage, for its divine tokens.
            OnAction(GodStageAction, (s, c, pt) =>
            {
                List<item_des> worn = c.items.FindAll(i => World.IsGodPosition(i.pos));
                List<item_des> tokens = c.items.FindAll(i => i.type == World.DivineToken);
                if (c.godStage >= World.GodStageTokens.Length || worn.Count < World.GodPositionCount || worn.Exists(i => i.lev <= c.godStage))
                {
                    s.Send(new pt_error_info_d001 { error = CannotUse });
                    return;
                }
                if (!TakeItems(c, World.DivineToken, World.GodStageTokens[c.godStage]))
                {
                    s.Send(new pt_error_info_d001 { error = NotEnoughItems });
                    return;
                }
                c.godStage++;
                s.Send(Changed(tokens.ToArray()));
                s.Send(GodInfo(c));
            });
            // An album entry is filled with a piece of the bag of its kind and level; a set is complete once all its
            // entries are.
            OnAction(GodAlbumAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                uint[] entry;
                item_des piece = null;
                if (World.GodAlbumEntries.TryGetValue(id, out entry) && !c.godAlbum.Contains(id))
                    piece = c.items.Find(i => i.type == entry[0] && i.lev == entry[1] && !World.IsGodPosition(i.pos));
                if (piece == null)
                {
                    s.Send(new pt_error_info_d001 { error = NotEnoughItems });
                    return;
                }
                piece.num = 0;
                c.items.Remove(piece);
                c.godAlbum.Add(id);
                foreach (KeyValuePair<uint, uint[]> set in World.GodAlbumSets)
                {
                    if (!c.godAlbumSets.Contains(set.Key) && set.Value.All(c.godAlbum.Contains))
                        c.godAlbumSets.Add(set.Key);
                }
                s.Send(Changed(piece));
                s.Send(GodAlbum(c));
            });
            // The items of the bag given back (the portraits' decompose), for experience.
            OnMessage(0xD104, (s, c, pt) =>
            {
                List<item_des> gone = new List<item_des>();
                uint exp = 0;
                foreach (recycle_list r in ((pt_req_item_recycle_d104)pt).recycle_list)
                {
                    item_des item = c.Item(r.item_id);
                    World.ItemKind kind;
                    if (item == null || item.pos >= 10000 || !World.ItemKinds.TryGetValue(item.type, out kind) || r.item_num == 0 || r.item_num > item.num)
                        continue;
                    item.num -= r.item_num;
                    if (item.num == 0)
                        c.items.Remove(item);
                    exp += World.RecycleExp(kind, r.item_num);
                    gone.Add(item);
                }
                if (gone.Count == 0)
                {
                    s.Send(new pt_error_info_d001 { error = CannotUse });
                    return;
                }
                c.exp += exp;
                s.Send(Changed(gone.ToArray()));
                pt_update_base_d01d update = new pt_update_base_d01d { uid = c.id };
                update.property_list.Add(new property { type = (uint)ActorBaseTag.Exp, data = c.exp });
                s.Send(update);
            });
            // Items bought at once for diamonds where a use lacks them (InventoryMng.C2S_AskQuickBuy), at their price.
            OnMessage(0xD15D, (s, c, pt) =>
            {
                pt_req_quick_buy_d15d ask = (pt_req_quick_buy_d15d)pt;
                uint price;
                if (ask.quick_buy_num == 0 || !World.QuickBuyPrices.TryGetValue(ask.quick_buy_item, out price))
                {
                    s.Send(new pt_error_info_d001 { error = CannotUse });
                    return;
                }
                if (c.money < price * ask.quick_buy_num)
                {
                    s.Send(new pt_error_info_d001 { error = NoDiamond });
                    return;
                }
                if (!GiveItem(s, c, ask.quick_buy_item, ask.quick_buy_num))
                    return;
                c.money -= price * ask.quick_buy_num;
                s.Send(Resources(c, ActorBaseTag.Diamond));
                s.Send(new pt_return_quick_buy_d160 { quick_buy_id = ask.quick_buy_id, quick_buy_item = ask.quick_buy_item, quick_buy_num = ask.quick_buy_num });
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
                s.Send(MeltValue(c));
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

        static pt_update_base_d01d MeltValue(World.Character c)
        {
            pt_update_base_d01d update = new pt_update_base_d01d { uid = c.id };
            update.property_list.Add(new property { type = (uint)ActorBaseTag.EquipMeltingValue, data = c.meltValue });
            return update;
        }

        /// <summary>The forge's offers with their costs, the refreshes (action 2: after forging the piece given).</summary>
        static pt_compose_info_d310 Forge(World.Character c, uint action, ulong forged)
        {
            uint[] offers = c.forgeOffers ?? World.ForgeOffers(0);
            pt_compose_info_d310 info = new pt_compose_info_d310
            {
                action = action,
                new_equip_id = (uint)forged,
                free_time = c.forgeFree,
                refresh_time = c.forgeFree < World.ForgeFreeRefreshes ? NextDay() : 0,
                refresh_num = c.forgeRefreshes,
                item1 = offers[0],
                item2 = offers[1],
                item3 = offers[2],
                item1_cost = World.ForgeCostType(0),
                item2_cost = World.ForgeCostType(1),
                item3_cost = World.ForgeCostType(2),
                item1_price = World.ForgeCost(offers[0]) * World.ForgeCostType(0),
                item2_price = World.ForgeCost(offers[1]) * World.ForgeCostType(1),
                item3_price = World.ForgeCost(offers[2]) * World.ForgeCostType(2),
            };
            return info;
        }

        /// <summary>The god equipment's positions opened and stage (also pushed on entering).</summary>
        static pt_god_costume_info_f070 GodInfo(World.Character c)
        {
            return new pt_god_costume_info_f070 { position_num = Math.Max(c.godPositions, World.GodFreePositions), stage_lev = c.godStage };
        }

        /// <summary>The god equipment album (also pushed on entering).</summary>
        static pt_god_costume_illustration_info_f071 GodAlbum(World.Character c)
        {
            pt_god_costume_illustration_info_f071 info = new pt_god_costume_illustration_info_f071();
            info.illustration_list.AddRange(c.godAlbum.Select(i => new id_list { id = i }));
            info.illustration_suit_list.AddRange(c.godAlbumSets.Select(i => new id_list { id = i }));
            return info;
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
