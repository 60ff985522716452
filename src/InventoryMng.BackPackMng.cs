/*
 * Keeps the client's view of the player's items in step with the server. The S2C handlers rebuild
 * or patch backPackDictionary, equipDictionary and godEquipDictionary from item packets, then fire
 * the Action hooks that panels listen on and refresh the red points. The C2S methods fill action
 * packets and pass them to NetMsgMng.SendMsg. Postion decides where an item lives: below 10000 is
 * the ordinary bag, 10000–10011 is worn equipment, 20001–20012 is worn god equipment and
 * 30001–40000 is the god-equipment bag. The query helpers scan backPackDictionary by those ranges,
 * by EID or by slot. A change packet only patches the maps, so its gained-item tips depend on a
 * full snapshot having been applied first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;
using System.Linq;

public partial class InventoryMng
{
    /// <summary>
    /// Applies a full pack snapshot. It copies the three bag levels, clears all three dictionaries
    /// and refills them from item_list, then fires OnBackpackUpdate, fires OnEquipmentUpdate when
    /// _flag was raised, and recomputes the role red points. A packet of another type leaves the
    /// maps untouched, but the update hooks and the red-point refresh still run.
    /// </summary>
    protected void S2C_OnGotBackPackData(Pt _info)
    {
        pt_item_info_d007 info = _info as pt_item_info_d007;
        bool _flag = false; //是否需要更新Equiment界面

        if (info != null)
        {
            // These levels feed BagSumNum and GodInstalledTotalBagNum, so capacity changes as soon
            // as the snapshot is applied.
            baglv = (int) info.bag_lev;
            extrabaglv = (int) info.ex_bag_lev;
            godbaglv = (int) info.god_bag_lev;

            int tCount = info.item_list.Count;
            if (tCount >= 0)
            {
                // Clearing first makes the packet the whole truth: an item missing from item_list
                // disappears from every map, and worn slots are rebuilt only from the positions it
                // reports.
                backPackDictionary.Clear();
                equipDictionary.Clear();
                godEquipDictionary.Clear();

                for (int i = 0; i < tCount; i++)
                {
                    EquipmentInfo tInfo = new EquipmentInfo(info.item_list[i], false);

                    // Items reporting Postion 0 stay out of the bag map. If one InstanceID appears
                    // twice in the same packet, the first entry is kept.
                    if (!backPackDictionary.ContainsKey(tInfo.InstanceID) && tInfo.Postion != 0)
                    {
                        backPackDictionary[tInfo.InstanceID] = tInfo;
                    }

                    // Worn items are keyed by their Slot, so a later item naming the same slot
                    // replaces an earlier one. Example: an item at Postion 10003 is stored as
                    // equipDictionary[tInfo.Slot].
                    if (tInfo.Postion >= 10000 && tInfo.Postion <= 10011)
                    {
                        equipDictionary[tInfo.Slot] = tInfo;
                    }
                    else if (equipDictionary.ContainsKey(tInfo.Slot) && equipDictionary[tInfo.Slot].InstanceID == tInfo.InstanceID && tInfo.Postion <= 10000)
                    {
                        // Reached when the item at this slot has this InstanceID but now reports a
                        // position at or below 10000. It was taken off, so its slot is freed and
                        // OnEquipUpdate fires. Right after the Clear, this can only match an item
                        // seen earlier in the same packet.
                        equipDictionary.Remove(tInfo.Slot);

                        if (OnEquipUpdate != null)
                            OnEquipUpdate();
                    }

                    // God equipment uses 20001 to 20012. 20000 itself falls outside the range, and
                    // 20012 is inside it.
                    if (tInfo.Postion > 20000 && tInfo.Postion <= 20012)
                    {
                        // Drops any slot entry already holding the same Postion, so one god
                        // position never shows under two slots. The break ends the foreach right
                        // after the Remove, before the changed key collection is enumerated again.
                        foreach (EquipSlot slot in godEquipDictionary.Keys)
                        {
                            if (godEquipDictionary[slot].Postion == tInfo.Postion)
                            {
                                godEquipDictionary[slot] = null;
                                godEquipDictionary.Remove(slot);
                                break;
                            }
                        }
                        // The item is stored under its own Slot and overwrites whatever held that
                        // slot.
                        godEquipDictionary[tInfo.Slot] = tInfo;
                    }
                    else if (godEquipDictionary.ContainsKey(tInfo.Slot) && godEquipDictionary[tInfo.Slot].InstanceID == tInfo.InstanceID && tInfo.Postion <= 10000)
                    {
                        // A god item now reporting a bag position frees the slot it held, and the
                        // equipment hook fires just as it does for ordinary worn gear.
                        godEquipDictionary.Remove(tInfo.Slot);

                        if (OnEquipUpdate != null)
                            OnEquipUpdate();
                    }

                    // Each item with EID 7000 is passed on to OnDoubleExpAddItem, but only when a
                    // listener is set.
                    if (tInfo.EID == 7000 && OnDoubleExpAddItem != null)
                    {
                        OnDoubleExpAddItem(tInfo);
                    }

                    // Raises _flag for the equipment panel. Weapon and armor always count. A
                    // PLAYERICON item counts only when InventoryUtility.CheckClass accepts it for
                    // the main player's Prof and the player does not already own the head given by
                    // its ActionArg.
                    if (tInfo.Family == EquipmentFamily.ARMOR || tInfo.Family == EquipmentFamily.WEAPON ||
                        (tInfo.Family == EquipmentFamily.PLAYERICON && InventoryUtility.CheckClass(tInfo, GameCenter.mainPlayerMng.MainPlayerInfo.Prof) && !GameCenter.mainPlayerMng.IsOwnThisHead(tInfo.ActionArg)))
                    {
                        _flag = true;
                    }
                }
            }
        }

        // Fires even when the cast failed or the list was empty, so listeners must cope with
        // unchanged data.
        if (OnBackpackUpdate != null)
            OnBackpackUpdate();

        // The equipment panel refreshes only when a weapon, armor or usable new head icon was in
        // the snapshot.
        if (_flag && OnEquipmentUpdate != null)
            OnEquipmentUpdate();
        // UpdateRoleRedPoint runs last so it sees the rebuilt worn and bag maps.
        UpdateRoleRedPoint();
    }

    /// <summary>
    /// Applies a change packet. Each listed item is merged into the existing maps instead of
    /// rebuilding them, so items not in the packet keep their entries. After the loop it fires
    /// OnBackpackUpdate, OnEquipmentUpdate when flagged, OnBetterEquip, and the role red-point
    /// refresh.
    /// </summary>
    protected void S2C_OnGotChangePackData(Pt _info)
    {
        pt_item_chg_d008 info = _info as pt_item_chg_d008;
        bool _flag = false; //是否需要更新Equiment界面

        if (info != null)
        {
            int tCount = info.item_list.Count;
            if (tCount >= 0)
            {
                for (int i = 0; i < tCount; i++)
                {
                    EquipmentInfo tInfo = new EquipmentInfo(info.item_list[i], false);
                    // Must run before the bag entry is overwritten below. AddGotEquipTip compares
                    // against the stored stack count, and afterwards old and new counts would be
                    // equal, so no tip would show.
                    AddGotEquipTip(tInfo);
                    // An item whose OldSort is 207 also queues client message 458.
                    if (tInfo.OldSort == 207)
                    {
                        GameCenter.messageMng.AddClientMsg(458);
                    }
                    // Writing by InstanceID replaces the stored copy, so later reads see the new
                    // stack count and Postion.
                    if (tInfo.Postion != 0)
                    {
                        backPackDictionary[tInfo.InstanceID] = tInfo;
                    }

                    // A stack count of zero means the item is gone. This removal runs after the
                    // write above, so a zero-count item never stays in the bag map, even with a
                    // non-zero Postion.
                    if (tInfo.StackCurCount == 0)
                    {
                        backPackDictionary.Remove(tInfo.InstanceID);
                    }

                    // Same worn-slot rule as the full snapshot: positions 10000–10011 claim
                    // equipDictionary[Slot], replacing any earlier occupant.
                    if (tInfo.Postion >= 10000 && tInfo.Postion <= 10011)
                    {
                        equipDictionary[tInfo.Slot] = tInfo;
                    }
                    else if (equipDictionary.ContainsKey(tInfo.Slot) && equipDictionary[tInfo.Slot].InstanceID == tInfo.InstanceID && tInfo.Postion <= 10000)
                    {
                        // The item left its worn slot for a bag position, so the slot is emptied
                        // and OnEquipUpdate fires.
                        equipDictionary.Remove(tInfo.Slot);
                        if (OnEquipUpdate != null)
                            OnEquipUpdate();
                    }

                    // Same god-slot move as the full snapshot: the old holder of this Postion is
                    // removed, then the item takes its own Slot.
                    if (tInfo.Postion > 20000 && tInfo.Postion <= 20012)
                    {
                        foreach (EquipSlot slot in godEquipDictionary.Keys)
                        {
                            if (godEquipDictionary[slot].Postion == tInfo.Postion)
                            {
                                godEquipDictionary[slot] = null;
                                godEquipDictionary.Remove(slot);
                                break;
                            }
                        }
                        godEquipDictionary[tInfo.Slot] = tInfo;
                    }
                    else if (godEquipDictionary.ContainsKey(tInfo.Slot) && godEquipDictionary[tInfo.Slot].InstanceID == tInfo.InstanceID && tInfo.Postion <= 10000)
                    {
                        // The god item moved back to the bag, so its god slot is freed.
                        godEquipDictionary.Remove(tInfo.Slot);

                        if (OnEquipUpdate != null)
                            OnEquipUpdate();
                    }
                    else if (OnBackpackAddItem != null)
                    {
                        // Reached only when the item is neither in the god range nor leaving a god
                        // slot. It therefore also fires for worn-equipment moves and for
                        // zero-count removals, with the new EquipmentInfo.
                        OnBackpackAddItem(tInfo);
                    }

                    // Items with EID 7000 are passed on to OnDoubleExpAddItem, as in the full
                    // snapshot.
                    if (tInfo.EID == 7000 && OnDoubleExpAddItem != null)
                    {
                        OnDoubleExpAddItem(tInfo);
                    }

                    // Same _flag rule as the full snapshot: weapon, armor, or a class-usable head
                    // icon the player does not yet own.
                    if (tInfo.Family == EquipmentFamily.ARMOR || tInfo.Family == EquipmentFamily.WEAPON ||
                        (tInfo.Family == EquipmentFamily.PLAYERICON && InventoryUtility.CheckClass(tInfo, GameCenter.mainPlayerMng.MainPlayerInfo.Prof) && !GameCenter.mainPlayerMng.IsOwnThisHead(tInfo.ActionArg)))
                    {
                        _flag = true;
                    }
                }
            }
        }

        if (OnBackpackUpdate != null)
            OnBackpackUpdate();

        if (_flag && OnEquipmentUpdate != null)
            OnEquipmentUpdate();

        // OnBetterEquip fires after every change packet, whatever it held, so listeners recheck
        // equipment on each delta.
        if (OnBetterEquip != null)
        {
            OnBetterEquip();
        }
        UpdateRoleRedPoint();
    }

    /// <summary>
    /// Handles an expansion result by updating only the three bag levels. BagSumNum and
    /// GodInstalledTotalBagNum derive capacity from these, so the OnBackpackUpdate call lets panels
    /// redraw the new size. No item data is read.
    /// </summary>
    protected void S2C_OnGotExpandBagDate(Pt _info)
    {
        Debug.LogWarning("S2C_OnGotExpandBagDate");
        pt_backpack_upgrade_d140 info = _info as pt_backpack_upgrade_d140;
        if (info != null)
        {
            baglv = info.backpack_lev;
            extrabaglv = info.ex_backpack_lev;
            godbaglv = info.god_bag_lev;
        }

        if (OnBackpackUpdate != null)
            OnBackpackUpdate();
    }

    #region 返回装备数据
    /// <summary>
    /// Fires OnMeltEquipSuccessEvent on a successful cast. The packet carries nothing this method
    /// reads, and the melted items are dropped from the bag by the item change packets.
    /// </summary>
    protected void S2C_OnMeltEquipSuccess(Pt _info)
    {
        pt_melting_suc_d30f info = _info as pt_melting_suc_d30f;
        if (info != null)
        {
            if (OnMeltEquipSuccessEvent != null)
            {
                OnMeltEquipSuccessEvent();
            }
        }
    }

    /// <summary>
    /// Receives the item_id of each pt_item_model_d136 packet handled by S2C_GetUsingItem.
    /// </summary>
    public Action<int> OnGetItemWithModelEvent = null;

    public Action OnMeltEquipSuccessEvent = null;

    /// <summary>
    /// The argument is true when the forging packet's action field equals 2.
    /// </summary>
    public Action<bool> OnTrainingEquipUpdateEvent = null;

    /// <summary>
    /// Rebuilds the forging preview from one packet: three preview entries, their trained
    /// properties, costs and prices, and the refresh and free-use counters. It then refreshes the
    /// Forging red point.
    /// </summary>
    protected void S2C_OnTrainingEquipData(Pt _info)
    {
        pt_compose_info_d310 event_data = _info as pt_compose_info_d310;

        if (event_data != null)
        {
            // The old previews are discarded; curTrainingEquipList only ever holds the latest
            // packet's three entries.
            curTrainingEquipList.Clear();

            curTrainingEquipList.Add(new EquipmentInfo((int)event_data.item1, EquipmentBelongTo.PREVIEW, 0));
            curTrainingEquipList.Add(new EquipmentInfo((int)event_data.item2, EquipmentBelongTo.PREVIEW, 0));
            curTrainingEquipList.Add(new EquipmentInfo((int)event_data.item3, EquipmentBelongTo.PREVIEW, 0));

            // Three entries were just added, so each guard holds, and entry 0, 1 and 2 get item1,
            // item2 and item3's property, cost and price in that order.
            if (curTrainingEquipList.Count > 0)
                curTrainingEquipList[0].RefreshTrainProperty(event_data.item1_property, event_data.item1_cost, event_data.item1_price);

            if (curTrainingEquipList.Count > 1)
                curTrainingEquipList[1].RefreshTrainProperty(event_data.item2_property, event_data.item2_cost, event_data.item2_price);

            if (curTrainingEquipList.Count > 2)
                curTrainingEquipList[2].RefreshTrainProperty(event_data.item3_property, event_data.item3_cost, event_data.item3_price);

            // These counters stay in the fields until the next packet or UnRegist, which resets
            // them to 0.
            refreshTrainingEquipTimes = (int)event_data.refresh_num;
            restRefreshFreeTime = (int)event_data.refresh_time;
            restFreeTimes = (int)event_data.free_time;
            if (OnTrainingEquipUpdateEvent != null)
            {
                // new_equip_id is looked up as an InstanceID in the bag. curTrainInfo changes only
                // when a listener is set and the id is found; otherwise it keeps its previous
                // value.
                if (backPackDictionary.ContainsKey((int)event_data.new_equip_id))
                {
                    curTrainInfo = backPackDictionary[(int)event_data.new_equip_id];
                }
                OnTrainingEquipUpdateEvent(event_data.action == 2);
            }
            // Runs for every valid packet, whether or not a listener exists.
            RefreshTrainRedPoint();
        }
    }
    /// <summary>
    /// Shows the Forging red point while restFreeTimes is above zero and removes it at zero or
    /// below.
    /// </summary>
    protected void RefreshTrainRedPoint()
    {
        if (restFreeTimes > 0)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Forging);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Forging);
        }
    }

    /// <summary>
    /// Replaces boxGotItems with preview items built from each item_id, item_num and item_lev. The
    /// stage reward plays only when gifttype is not None and the current stage is a PlayGameStage.
    /// gifttype is then reset to None, so a later box packet shows nothing unless something sets
    /// gifttype again, as S2C_GetSynthesisItem does.
    /// </summary>
    protected void S2C_OnGotBoxItem(Pt _info)
    {
        pt_open_box_get_item_d108 item = _info as pt_open_box_get_item_d108;
        boxGotItems.Clear();
        foreach (item_list tempinfo in item.item_list)
        {
            EquipmentInfo tmpinfo = new EquipmentInfo((int)tempinfo.item_id, (int)tempinfo.item_num, EquipmentBelongTo.PREVIEW, (int)tempinfo.item_lev);
            boxGotItems.Add(tmpinfo);
        }
        if (gifttype != GiftType.None)
        {
            PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
            if (stage != null) stage.RandomBoxReward(boxGotItems);
        }

        gifttype = GiftType.None;
    }

    /// <summary>
    /// Replaces recastList with the returned property values, each cast from uint to int, then
    /// notifies GetRecast listeners.
    /// </summary>
    protected void S2C_OnGotRecast(Pt _info)
    {
        pt_item_recoin_return_d117 item = _info as pt_item_recoin_return_d117;
        recastList.Clear();

        foreach (uint temp in item.item_prop_list)
        {
            recastList.Add((int)temp);
        }

        if (GetRecast != null)
        {
            GetRecast();
        }
    }

    /// <summary>
    /// Builds detail copies, passing true to the EquipmentInfo constructor where the pack handlers
    /// pass false. Each copy is handed to OnUpdateDetailItem one at a time; nothing is stored in
    /// the maps.
    /// </summary>
    protected void S2C_OnGotEquipDetail(Pt _info)
    {
        Debug.Log("获得最新的热感消息");
        pt_item_info_return_d129 item = _info as pt_item_info_return_d129;

        if (item != null)
        {
            for (int i = 0; i < item.item_list.Count; i++)
            {
                EquipmentInfo tInfo = new EquipmentInfo(item.item_list[i], true);

                if (OnUpdateDetailItem != null)
                    OnUpdateDetailItem(tInfo);
            }
        }
    }

    /// <summary>
    /// Shows the new-item window for any item whose family is not ARTIFACT, then passes item_id to
    /// OnGetItemWithModelEvent for every family.
    /// </summary>
    protected void S2C_GetUsingItem(Pt _pt)
    {
        pt_item_model_d136 info = _pt as pt_item_model_d136;

        if (info != null)
        {
            EquipmentInfo eInfo = new EquipmentInfo(info.item_id, EquipmentBelongTo.PREVIEW, 0);
            if (eInfo != null && eInfo.Family != EquipmentFamily.ARTIFACT)
            {
                // When the random chest UI is the one open, RANDCHEST is passed as the second
                // SwitchToUI argument; otherwise NONE is passed.
                if (GameCenter.uIMng.CurOpenType == GUIType.RANDCHEST)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.NEWTHINGSGET, GUIType.RANDCHEST);
                }
                else
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.NEWTHINGSGET, GUIType.NONE);
                }
            }

            if (OnGetItemWithModelEvent != null)
            {
                OnGetItemWithModelEvent(info.item_id);
            }
        }
    }

    /// <summary>
    /// For each success, success_data is read as an item id, and that item's SynthesisItemID gives
    /// the produced item. Only products of Quality 4 or more are shown.
    /// </summary>
    protected void S2C_GetSynthesisItem(Pt _pt)
    {
        pt_ptc_item_compound_succeed_d143 info = _pt as pt_ptc_item_compound_succeed_d143;

        if (info != null)
        {
            boxGotItems.Clear();
            for (int i = 0; i < info.get_success_list.Count; i++)
            {
                EquipmentInfo item = new EquipmentInfo((int)info.get_success_list[i].success_data, EquipmentBelongTo.PREVIEW, 0);
                EquipmentInfo eInfo = new EquipmentInfo(item.SynthesisItemID, EquipmentBelongTo.PREVIEW, 0);
                // Example: three successes producing qualities 3, 4 and 5 leave two entries.
                // gifttype is then set to EffctCommon and the stage plays them. If none reaches 4,
                // boxGotItems stays empty and only OnSynthesisSuccess fires.
                if (eInfo.Quality >= 4)
                {
                    boxGotItems.Add(eInfo);
                }
            }

            if (boxGotItems.Count > 0)
            {
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;

                PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
                if (stage != null)
                {
                    stage.RandomBoxReward(boxGotItems);
                }
            }

            if (OnSynthesisSuccess != null)
                OnSynthesisSuccess();
        }
    }

    /// <summary>
    /// Overwrites the used count for each group id in the packet. Groups the packet leaves out keep
    /// their old counts; Init clears the whole map.
    /// </summary>
    protected void S2C_GetItemUseTimes(Pt _pt)
    {
        pt_use_item_groupId_d154 info = _pt as pt_use_item_groupId_d154;

        if (info != null)
        {
            for (int i = 0; i < info.use_item_groupId.Count; i++)
            {
                itemGroupUseTimes[(int)info.use_item_groupId[i].group_id] = (int)info.use_item_groupId[i].group_id_time;
            }
        }
    }
    #endregion
    #region 发送请求装备数据


    /// <summary>
    /// pt_action_d002 carries only an action code. Full pack snapshots are applied by
    /// S2C_OnGotBackPackData.
    /// </summary>
    public void C2S_AskForBackPackData()
    {
        pt_action_d002 req = new pt_action_d002();
        req.action = (ushort)PutAction.GETPACK;

        NetMsgMng.SendMsg(req);
    }

    /// <summary>
    /// The request takes the caller's list as its ids. GetEquipListForMelt returns such a list of
    /// bag InstanceIDs through its out parameter.
    /// </summary>
    public void C2S_ReqMeltEquip(List<uint> _meltList)
    {
        pt_req_melting_d30e req = new pt_req_melting_d30e();
        req.ids = _meltList;
        NetMsgMng.SendMsg(req);
    }

    /// <summary>
    /// Forging preview data is applied by S2C_OnTrainingEquipData, which also stores the free
    /// refresh counters.
    /// </summary>
    public void C2S_ReqTrainingEquipList()
    {
        pt_action_d002 req = new pt_action_d002();
        req.action = (ushort)PutAction.REFRESH_EQUIP;
        NetMsgMng.SendMsg(req);
    }
    public void C2S_RefreshTrainingEquipList()
    {
        pt_action_d002 req = new pt_action_d002();
        req.action = (ushort)PutAction.REFRESH_FORGING;
        NetMsgMng.SendMsg(req);
    }

    /// <summary>
    /// _equipId is sent in data, widened to ulong, to confirm the chosen forging result.
    /// </summary>
    public void C2S_ReqTrainingEquip(int _equipId)
    {
        pt_action_int_d003 req = new pt_action_int_d003();
        req.action = (ushort)PutAction.REFRESH_CONFIRM;
        req.data = (ulong)_equipId;
        NetMsgMng.SendMsg(req);
    }
    #endregion

    /// <summary>
    /// Sends a HANDLE action with no payload. The rearranged items come back through the pack
    /// handlers.
    /// </summary>
    public void C2S_ArrangeBag()
    {
        pt_action_d002 req = new pt_action_d002();
        req.action = (ushort)PutAction.HANDLE;
        NetMsgMng.SendMsg(req);
    }

    /// <summary>
    /// New bag levels are applied by S2C_OnGotExpandBagDate.
    /// </summary>
    public void C2S_ExpandBag()
    {
        pt_action_d002 req = new pt_action_d002();
        req.action = (ushort)PutAction.EXPAND;
        NetMsgMng.SendMsg(req);
    }

    /// <summary>
    /// The god bag uses its own EXPAND_GOD action; its level lands in godbaglv.
    /// </summary>
    public void C2S_ExpandGodBag()
    {
        pt_action_d002 req = new pt_action_d002();
        req.action = (ushort)PutAction.EXPAND_GOD;
        NetMsgMng.SendMsg(req);
    }

    /// <summary>
    /// Asks the player to confirm a bag expansion priced from two config values. On confirm it
    /// checks diamonds plus bound diamonds: if enough, it sends the same EXPAND action as
    /// C2S_ExpandBag; otherwise it offers the recharge page. A missing config row logs an error and
    /// leaves that term at 0.
    /// </summary>
    public void C2S_ExpandBagForRandomChest()
    {
        float single = 0;
        float basic = 0;

        ParaConfigRef configRef1 = ConfigMng.Instance.GetParaRef(14);

        if (configRef1 != null)
        {
            single = configRef1.val;
        }
        else
        {
            Debug.LogError("常量表中找不到id为：" + 14 + " 的配置。");
        }

        ParaConfigRef configRef2 = ConfigMng.Instance.GetParaRef(13);

        if (configRef2 != null)
        {
            basic = configRef2.val;
        }
        else
        {
            Debug.LogError("常量表中找不到id为：" + 13 + " 的配置。");
        }

        // cost = (Baglv + ExtraBaglv) * para 14 + para 13, truncated to ulong. Example: levels 2
        // and 1 with para 14 = 10 and para 13 = 20 give 3 * 10 + 20 = 50.
        ulong cost = (ulong)((Baglv + ExtraBaglv) * single + basic);

        // Both balances are read now and captured by the lambda, so the check uses the values from
        // when the dialog opened, not from when the player confirms.
        ulong diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
        ulong bandDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
        // Message 336 shows the cost and the cells gained (AddBagNum). The second callback does
        // nothing.
        GameCenter.messageMng.AddClientMsg(336, new string[] { cost.ToString(), AddBagNum.ToString() }, (obj) =>
        {
            if (diamond + bandDiamond < cost)
            {
                GameCenter.messageMng.AddClientMsg(137, (objc) =>
                {
                    // BACKPACK is recorded through InventoryUtility.SetNextWndType before
                    // switching to the recharge page.
                    InventoryUtility.SetNextWndType(GUIType.BACKPACK, SubGUIType.NONE);
                    GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
                }, (objd) =>
                {
                });
            }
            else
            {
                var msg = new pt_action_d002() { action = (ushort)PutAction.EXPAND };
                NetMsgMng.SendMsg(msg);
            }
        }, (obj) =>
        {
            return;
        });
    }

    /// <summary>
    /// Sells the whole stack, because data_Two is the item's current StackCurCount. Selling a
    /// weapon or armor first clears the selection through the CurSelectEquip setter, which fires
    /// OnSelectEquip with null.
    /// </summary>
    public void C2S_SellItem(EquipmentInfo _info)
    {
        if (_info.Family == EquipmentFamily.ARMOR || _info.Family == EquipmentFamily.WEAPON)
            GameCenter.inventoryMng.CurSelectEquip = null;

        var msg = new pt_action_two_int_d012()
        {
            action = (ushort)PutAction.SELL,
            data_One = (ulong)_info.InstanceID,
            data_Two = (ulong)_info.StackCurCount
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Uses _num items. When the player's level is below UseReqLevel, it shows message 621 with the
    /// required level and sends nothing.
    /// </summary>
    public void C2S_UseItems(EquipmentInfo _info, int _num)
    {
        int mylevel = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
        if (mylevel < _info.UseReqLevel)
        {
            GameCenter.messageMng.AddClientMsg(621, new string[] { _info.UseReqLevel.ToString() });
            return;
        }

        var msg = new pt_action_two_int_d012()
        {
            action = (ushort)PutAction.USE_ITEM,
            data_One = (ulong)_info.InstanceID,
            data_Two = (ulong)_num
        };
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Same level gate as C2S_UseItems, but the count sent is fixed at 1.
    /// </summary>
    public void C2S_UseItem(EquipmentInfo _info)
    {
        int mylevel = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
        if (mylevel < _info.UseReqLevel)
        {
            GameCenter.messageMng.AddClientMsg(621, new string[] { _info.UseReqLevel.ToString() });
            return;
        }

        var msg = new pt_action_two_int_d012()
        {
            action = (ushort)PutAction.USE_ITEM,
            data_One = (ulong)_info.InstanceID,
            data_Two = 1,
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Sends _id with REQ_BOSS_CONTINUE in a single-value packet.
    /// </summary>
    public void C2S_CallBoss(int _id)
    {
        var msg = new pt_action_int_d003()
        {
            action = (ushort)PutAction.REQ_BOSS_CONTINUE,
            data = (ulong)_id
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Returns true for any item with EID 1831, whether or not cards were used; false means the
    /// item is not that card. Cards needed = (Baglv * para 14 + para 13) cast to int, then divided
    /// by 10. Example: Baglv 3, para 14 = 10 and para 13 = 20 give 50 / 10 = 5 cards. ExtraBaglv is
    /// not part of this formula.
    /// </summary>
    public bool UseBagCardAddBag(EquipmentInfo _info)
    {
        bool ret = false;
        if (_info.EID == 1831)
        {
            ret = true;
            // GetNumberByType adds up every stack of EID 1831 in backPackDictionary, at any
            // position.
            int haveCardNum = GetNumberByType(1831);

            int need = (int)(Baglv * ConfigMng.Instance.GetParaRef(14).val + ConfigMng.Instance.GetParaRef(13).val) / 10;

            if (haveCardNum >= need)
            {
                // Uses a card held in the bag, so the request carries a real InstanceID.
                C2S_UseItems(GetEquipmentInfoByEid(1831), need);
            }
            else
            {
                // With too few cards, message 12 shows the item name and nothing is sent.
                GameCenter.messageMng.AddClientMsg(12, new string[] { _info.ItemName });
            }
        }
        return ret;
    }

    /// <summary>
    /// Equips by InstanceID. The worn maps change only when the resulting change packet arrives.
    /// </summary>
    public void C2S_ReplaceItem(EquipmentInfo _info)
    {
        var msg = new pt_action_int_d003()
        {
            action = (ushort)PutAction.EQUIP,
            data = (ulong)_info.InstanceID
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Clears the backing field directly, so OnSelectEquip does not fire.
    /// </summary>
    public void C2S_TakeOff(int _id)
    {
        curSelectEquip = null;

        var msg = new pt_action_int_d003()
        {
            action = (ushort)PutAction.UNEQUIP,
            data = (ulong)_id
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <param name="_isCostDiamond">1是钻石强化，其他是金币强化</param>
    public void C2S_Streng(int _id, int _isCostDiamond)
    {
        // _id goes in data_One and the cost mode in data_Two, unchanged; the meaning of each mode
        // value is in the method's own doc comment.
        var msg = new pt_action_two_int_d012()
        {
            action = (ushort)PutAction.STRENGTH,
            data_One = (ulong)_id,
            data_Two = (ulong)_isCostDiamond
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Same packet layout as C2S_Streng, using the BREAK action.
    /// </summary>
    public void C2S_Break(int _id, int _isCostDiamond)
    {
        var msg = new pt_action_two_int_d012()
        {
            action = (ushort)PutAction.BREAK,
            data_One = (ulong)_id,
            data_Two = (ulong)_isCostDiamond
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Strengthens one item, sending _id as the only data.
    /// </summary>
    public void C2S_OnceStreng(int _id)
    {
        var msg = new pt_action_int_d003()
        {
            action = (ushort)PutAction.ONCE_STRENGTH,
            data = (ulong)_id
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 一键强化
    /// </summary>
    /// <param name="_iscostDiamond">是否用钻石强化，1是，其他否</param>
    public void C2S_OnceKeyStreng(int _iscostDiamond)
    {
        // No item id is sent; the single value is the cost mode.
        var msg = new pt_action_int_d003()
        {
            action = (ushort)PutAction.ONE_KEY_STRENGTH,
            data = (ulong)_iscostDiamond
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Sends _id with STAR_UP; the star total comes back through S2C_GetEquipmentStar.
    /// </summary>
    public void C2S_UpStar(int _id)
    {
        var msg = new pt_action_int_d003()
        {
            action = (ushort)PutAction.STAR_UP,
            data = (ulong)_id,
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Sends every entry of recycleDictionary as InstanceID plus full stack count. An empty
    /// dictionary still sends a request with an empty list. The selection field is cleared
    /// directly, and recycleDictionary is not emptied here.
    /// </summary>
    public void C2S_Recycle()
    {
        curSelectEquip = null;

        pt_req_item_recycle_d104 infos = new pt_req_item_recycle_d104();
        infos.recycle_list = new System.Collections.Generic.List<recycle_list>();
        foreach (EquipmentInfo tInfo in recycleDictionary.Values)
        {
            recycle_list tpt = new recycle_list();
            tpt.item_id = (uint)tInfo.InstanceID;
            tpt.item_num = (uint)tInfo.StackCurCount;
            infos.recycle_list.Add(tpt);
        }

        NetMsgMng.SendMsg(infos);
    }

    /// <summary>
    /// Recast results are applied by S2C_OnGotRecast into recastList.
    /// </summary>
    public void C2S_AskRecast(int _id, List<uint> _list)
    {
        pt_item_recoin_d116 msg = new pt_item_recoin_d116()
        {
            item_id = _id,
            item_prop_list = _list,
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Sends _id with RECOIN_COMFIRM, after a recast result has come back.
    /// </summary>
    public void C2S_SureRecast(int _id)
    {
        pt_action_int_d003 req = new pt_action_int_d003();
        req.action = (ushort)PutAction.RECOIN_COMFIRM;
        req.data = (ulong)_id;

        NetMsgMng.SendMsg(req);
    }

    /// <summary>
    /// Detail replies are passed through S2C_OnGotEquipDetail to OnUpdateDetailItem.
    /// </summary>
    public void C2S_AskDetail(int _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003()
        {
            action = (ushort)PutAction.ASK_PROP_CHANGE,
            data = (ulong)_id
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Results are handled by S2C_GetSynthesisItem, which shows products of quality 4 and above.
    /// </summary>
    public void C2S_DoSynthesis(int _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003()
        {
            action = (ushort)PutAction.ASK_COMPOUND,
            data = (ulong)_id
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Same as C2S_DoSynthesis, but with the ASK_FAST_COMPOUND action.
    /// </summary>
    public void C2S_DoSynthesisOnce(int _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003()
        {
            action = (ushort)PutAction.ASK_FAST_COMPOUND,
            data = (ulong)_id
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Per-group use counts are applied by S2C_GetItemUseTimes and read by SurplusUseTime.
    /// </summary>
    public void C2S_AskItemGroupUse()
    {
        pt_action_d002 msg = new pt_action_d002()
        {
            action = (ushort)PutAction.ASK_GROUP_USE_TIMES,
        };

        NetMsgMng.SendMsg(msg);
    }

    #region 功能实现
    /// <summary>
    /// True only when the InstanceID is in the bag map and the stored copy, not the passed one,
    /// sits below 10000. Worn items, god items and unknown items give false.
    /// </summary>
    public bool IsEquipInBag(EquipmentInfo info)
    {
        if (backPackDictionary.ContainsKey(info.InstanceID))
        {
            if (backPackDictionary[info.InstanceID].Postion < 10000)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获得自己所有装备中最好的那一个
    /// </summary>
    public EquipmentInfo GetGreatestEquip()
    {
        // Picks the worn item with the highest BaseGS. On ties, the first one met in dictionary
        // order is kept. Returns null when nothing is worn.
        EquipmentInfo _info = null;
        foreach (KeyValuePair<EquipSlot, EquipmentInfo> kv in equipDictionary)
        {
            if (_info == null)
            {
                _info = kv.Value;
            }
            else if (_info.BaseGS < kv.Value.BaseGS)
            {
                _info = kv.Value;
            }
        }
        return _info;
    }

    /// <summary>
    /// An item restricted to another profession is never better, and any allowed item is better
    /// when its slot is empty. Otherwise it is better only when its EquipSlotGs beats the item worn
    /// in the same slot and, if it has a NeedProf, that NeedProf matches the worn item's. Example:
    /// candidate 500 against worn 450 gives true; 450 against 450 gives false.
    /// </summary>
    public bool IsThisEquipBetterThanUse(EquipmentInfo _info)
    {
        if (_info.NeedProf != 0 && _info.NeedProf != GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
            return false;

        if (!equipDictionary.ContainsKey(_info.Slot))
            return true;

        // Entries are stored under their own Slot, so at most one entry can pass the Slot test.
        foreach (KeyValuePair<EquipSlot, EquipmentInfo> kv in equipDictionary)
        {
            if (_info.EquipSlotGs > kv.Value.EquipSlotGs &&
                (_info.NeedProf == 0 || _info.NeedProf == kv.Value.NeedProf) &&
                _info.Slot == kv.Value.Slot)
            {
                return true;
            }
        }
        return false;
    }
    #endregion
    #region 常量表
    /// <summary>
    /// Reads para 2 and falls back to 60 cells when that row is missing.
    /// </summary>
    public int InitBagNum
    {
        get
        {
            ParaConfigRef temp = ConfigMng.Instance.GetParaRef(2);
            if (temp != null)
            {
                return (int)temp.val;
            }
            return 60;
        }
    }

    /// <summary>
    /// Cells added per bag level, from para 3.
    /// </summary>
    public int AddBagNum
    {
        get { return (int)ConfigMng.Instance.GetParaRef(3).val; }
    }

    /// <summary>
    /// Reads para 1244 and falls back to 60 when that row is missing.
    /// </summary>
    public int InitGodInstalledBagNum
    {
        get { ParaConfigRef temp = ConfigMng.Instance.GetParaRef(1244); 
            if(temp != null)
            {
                return (int)temp.val;
            }
            return 60;
        }
    }

    public int AddGodInstalledBagNum
    {
        get { return (int)ConfigMng.Instance.GetParaRef(1246).val; }
    }

    /// <summary>
    /// Example: 60 initial cells, GodBaglv 2 and 5 per level give 60 + 2 * 5 = 70.
    /// </summary>
    public int GodInstalledTotalBagNum
    {
        get { return InitGodInstalledBagNum + GodBaglv * AddGodInstalledBagNum; }
    }

    #endregion

    /// <summary>
    /// Remaining uses are the group's limitTimes minus the recorded count, clamped to the range 0
    /// to curMax. A group missing from itemGroupUseTimes returns the full limit. Example: limit 5
    /// with 7 recorded gives -2, which clamps to 0.
    /// </summary>
    public int SurplusUseTime(int group)
    {
        int VIPFix = 0;

        int curMax = ConfigMng.Instance.GetUseLimitRef(group).limitTimes + VIPFix;

        int num = 0;
        if (itemGroupUseTimes.ContainsKey(group))
        {
            num = curMax - itemGroupUseTimes[group];
        }
        else
        {
            num = curMax;
        }
        return Mathf.Clamp(num, 0, curMax);
    }

    /// <summary>
    /// Returns the first bag entry with this EID in dictionary order, at any position, or null when
    /// none matches.
    /// </summary>
    public EquipmentInfo GetEquipmentInfoByEid(int _eid)
    {
        foreach (KeyValuePair<int, EquipmentInfo> kv in backPackDictionary)
        {
            if (kv.Value.EID == _eid)
            {
                return kv.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Adds up StackCurCount over every entry with this EID, worn and god positions included.
    /// Example: stacks of 3 and 4 give 7.
    /// </summary>
    public int GetNumberByType(int _type)
    {
        int num = 0;
        foreach (KeyValuePair<int, EquipmentInfo> kv in backPackDictionary)
        {
            if (kv.Value.EID == _type)
            {
                num += kv.Value.StackCurCount;
            }
        }
        return num;
    }

    /// <summary>
    /// Collects bag equipment below 10000, adding each item and its key in step so both lists stay
    /// aligned. The count check runs after each add, so a _showCount of 0 or less still returns one
    /// item when any exists.
    /// </summary>
    public List<EquipmentInfo> GetEquipListForMelt(int _showCount, out List<uint> _idList)
    {
        List<EquipmentInfo> curEquipList = new List<EquipmentInfo>();
        List<uint> tIDList = new List<uint>();

        foreach (KeyValuePair<int, EquipmentInfo> kvp in backPackDictionary)
        {
            if (kvp.Value.Postion < 10000)
            {
                if (kvp.Value.IsEquip)
                {
                    curEquipList.Add(kvp.Value);
                    tIDList.Add((uint)kvp.Key);

                    if (curEquipList.Count >= _showCount)
                        break;
                }
            }
        }

        _idList = tIDList;

        return curEquipList;
    }

    /// <summary>
    /// Keeps an item when it is god equipment below 10000, or when its Postion is in 30001–40000
    /// whatever its kind. The list therefore covers god equipment in the ordinary bag plus
    /// everything in the god bag range.
    /// </summary>
    public List<EquipmentInfo> GetGodEquipList()
    {
        List<EquipmentInfo> curGodEquipList = new List<EquipmentInfo>();

        foreach (KeyValuePair<int, EquipmentInfo> kvp in backPackDictionary)
        {
            if ((kvp.Value.Postion >= 10000 || !kvp.Value.IsGodEquip) &&
                (kvp.Value.Postion <= 30000 || kvp.Value.Postion > 40000))
                continue;

            curGodEquipList.Add(kvp.Value);
        }

        return curGodEquipList;
    }

    /// <summary>
    /// True when any item from GetGodEquipList has this slot.
    /// </summary>
    public bool GetGodEquipType(EquipSlot _slot)
    {
        bool _has = false;
        List<EquipmentInfo> curGodEquipList = new List<EquipmentInfo>(GetGodEquipList());
        for (int i = 0; i < curGodEquipList.Count; i++)
        {
            if (_slot == curGodEquipList[i].Slot)
            {
                _has = true;
                break;
            }
        }
        return _has;
    }

    /// <summary>
    /// 获取可以穿戴的该类型装备列表;
    /// </summary>
    public List<EquipmentInfo> GetEquipListBySlot(EquipSlot _slot)
    {
        // Bag items below 10000 in this slot that pass the class check, sorted by EquipSlotGs from
        // high to low through CompareEquipByGs.
        List<EquipmentInfo> curEquipList = new List<EquipmentInfo>();

        foreach (KeyValuePair<int, EquipmentInfo> kvp in backPackDictionary)
        {
            if (kvp.Value.Postion < 10000)
            {
                if (kvp.Value.Slot == _slot)
                {
                    if (InventoryUtility.CheckClass(kvp.Value, GameCenter.mainPlayerMng.MainPlayerInfo.Prof))
                    {
                        curEquipList.Add(kvp.Value);
                    }
                }
            }
        }

        curEquipList.Sort(CompareEquipByGs);

        return curEquipList;
    }

    /// <summary>
    /// 获究人物头像列表;
    /// </summary>
    public List<EquipmentInfo> GetHeadIconItemList()
    {
        // Bag head icons below 10000 that pass the class check, in dictionary order.
        List<EquipmentInfo> list = new List<EquipmentInfo>();

        foreach (KeyValuePair<int, EquipmentInfo> kvp in backPackDictionary)
        {
            if (kvp.Value.Postion < 10000)
            {
                if (kvp.Value.Family == EquipmentFamily.PLAYERICON)
                {
                    if (InventoryUtility.CheckClass(kvp.Value, GameCenter.mainPlayerMng.MainPlayerInfo.Prof))
                    {
                        list.Add(kvp.Value);
                    }
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Gives descending order: higher EquipSlotGs returns -1 and sorts first. List.Sort is not
    /// stable, so items with equal scores may come out in any order.
    /// </summary>
    public int CompareEquipByGs(EquipmentInfo equip1, EquipmentInfo equip2)
    {
        if (equip1.EquipSlotGs > equip2.EquipSlotGs)
        {
            return -1;
        }
        else if (equip1.EquipSlotGs < equip2.EquipSlotGs)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Among bag items in _eq's slot, keeps those with _eq's EID that also beat the worn item, and
    /// returns the highest scoring one. Returns null when none qualifies.
    /// </summary>
    public EquipmentInfo IsThisTypeEqBetter(EquipmentInfo _eq)
    {
        List<EquipmentInfo> tList = new List<EquipmentInfo>();

        var lists = GameCenter.inventoryMng.GetEquipListBySlot(_eq.Slot);

        for (int i = 0, iMax = lists.Count; i < iMax; i++)
        {
            if (lists[i].EID == _eq.EID && GameCenter.inventoryMng.IsThisEquipBetterThanUse(lists[i]))
            {
                tList.Add(lists[i]);
            }
        }
        tList.Sort(GameCenter.inventoryMng.CompareEquipByGs);

        if (tList.Count > 0)
        {
            return tList[0];
        }
        return null;
    }

    /// <summary>
    /// Any Postion at or above 10000 counts, so a worn, god-worn or god-bag item with the matching
    /// Slot can be returned. The first match in dictionary order wins.
    /// </summary>
    public EquipmentInfo GetEquipBySlot(EquipSlot _slot)
    {
        foreach (KeyValuePair<int, EquipmentInfo> kvp in backPackDictionary)
        {
            if (kvp.Value.Postion >= 10000 && kvp.Value.Slot == _slot)
            {
                return kvp.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches on family alone, so items at every position are included.
    /// </summary>
    public List<EquipmentInfo> GetEquipByFamily(EquipmentFamily _family)
    {
        List<EquipmentInfo> _list = new List<EquipmentInfo>();

        foreach (KeyValuePair<int, EquipmentInfo> kvp in backPackDictionary)
        {
            if (_family == kvp.Value.Family)
            {
                _list.Add(kvp.Value);
            }
        }

        return _list;
    }
    //该物品个数，装备是指自己数量
    public ulong GetNumberByID(int ID)
    {
        // ID 0 or an ID with no equipment config gives 0. Items tied to a server resource
        // (non-zero serverResId) read that resource from the main player; all others add up stack
        // counts through GetNumberByType.
        if (ID == 0)
        {
            return 0;
        }

        ulong num = 0;

        EquipmentRef eqm = ConfigMng.Instance.GetEquipmentRef(ID);

        if (eqm == null)
        {
            return 0;
        }

        if (eqm.serverResId != 0)
        {
            num = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)eqm.serverResId);
        }
        else
        {
            num = (ulong)GetNumberByType(ID);
        }

        return num;
    }

    /// <summary>
    /// Counts worn items whose EID appears in suitList. Only equipDictionary is read, and a
    /// repeated EID in suitList does not count twice.
    /// </summary>
    public int SuitNumb(List<int> suitList)
    {
        int num = 0;
        foreach (EquipmentInfo _info in equipDictionary.Values)
        {
            if (suitList.Contains(_info.EID))
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Queues a gain tip showing the amount gained: the whole stack for an unseen InstanceID, the
    /// difference for a stack that grew, and nothing when it shrank or stayed equal. Example:
    /// stored 3 and new 5 give a tip of 2. The count is held as text in the array, then parsed back
    /// with int.Parse for the preview item sent with message 67.
    /// </summary>
    private void AddGotEquipTip(EquipmentInfo info)
    {
        string[] tempStringArray = new string[2];
        tempStringArray[0] = string.Empty;
        tempStringArray[1] = string.Empty;

        if (!backPackDictionary.ContainsKey(info.InstanceID))
        {
            tempStringArray[0] = info.ItemStrColor + info.ItemName;
            tempStringArray[1] = info.StackCurCount.ToString();
        }
        else
        {
            if (backPackDictionary[info.InstanceID].StackCurCount < info.StackCurCount)
            {
                tempStringArray[0] = info.ItemStrColor + info.ItemName;
                tempStringArray[1] = (info.StackCurCount - backPackDictionary[info.InstanceID].StackCurCount).ToString();
            }
        }

        if (tempStringArray[0] != string.Empty)
        {
            EquipmentInfo infoTemp = new EquipmentInfo(info.EID, int.Parse(tempStringArray[1]), EquipmentBelongTo.PREVIEW);
            GameCenter.messageMng.AddClientMsg(infoTemp, 67);
        }
    }
    /// <summary>
    /// True when the item worn in _info's slot has the same InstanceID, meaning _info itself is the
    /// one worn there.
    /// </summary>
    public bool DifferentEquip(EquipmentInfo _info)
    {
        if (equipDictionary.ContainsKey(_info.Slot))
        {
            if (equipDictionary[_info.Slot].InstanceID == _info.InstanceID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Entries with a non-zero ServerResID are skipped because they are counted as resources, not
    /// bag cells. Every other entry takes one cell whatever its stack. Example: BagSumNum 60,
    /// BagItemNum 57 and 4 counted entries give 61 &gt; 60, so message 502 shows and false is
    /// returned; exactly full counts as enough.
    /// </summary>
    public bool JugeBagIsEnough(List<EquipmentInfo> _itemList)
    {
        int tempItemCount = 0;
        for (int i = 0; i < _itemList.Count; i++)
        {
            if (_itemList[i].ServerResID != 0)
            {
                continue;
            }
            tempItemCount++;
        }

        int itemCount = BagItemNum;
        int bagCount = BagSumNum;

        bool _flag = itemCount + tempItemCount <= bagCount;
        if (!_flag)
        {
            GameCenter.messageMng.AddClientMsg(502);
        }

        return _flag;
    }

    /// <summary>
    /// Same cell check as JugeBagIsEnough, applied to the dictionary's values.
    /// </summary>
    public bool JugeBagIsEnoughAlongDic(Dictionary<int, EquipmentInfo> _dic)
    {
        int tempItemCount = 0;
        foreach (var item in _dic.Values)
        {
            if (item.ServerResID != 0)
            {
                continue;
            }
            tempItemCount++;
        }

        int itemCount = BagItemNum;
        int bagCount = BagSumNum;

        bool _flag = itemCount + tempItemCount <= bagCount;
        if (!_flag)
        {
            GameCenter.messageMng.AddClientMsg(502);
        }

        return _flag;
    }

    #region RedPoint
    /// <summary>
    /// Sets three red points from the worn and bag maps. Role: a worn item can be changed,
    /// strengthened, starred up or have its inlay updated, or a slot is empty while a wearable bag
    /// item fits it. OneKeyChangeEquip: an empty slot with a candidate, or a worn item with
    /// IsCanChange. OneKeyStrenth: a worn item that meets the strengthen conditions and is not in
    /// break.
    /// </summary>
    public void UpdateRoleRedPoint()
    {
        bool isChangeRedPoint = false;    //角色红点
        bool isNewForgingRedPoint = false;    //可替换装备红点
        bool isOneKeyStrengRedPoint = false;//一键强化红点

        foreach (KeyValuePair<EquipSlot, EquipmentInfo> _info in EquipDictionary)
        {
            if (!_info.Value.IsCanChange && !_info.Value.IsSatisfyStreng && !_info.Value.IsSatisfyStarUp && !_info.Value.IsInlayCanUpdate)
            {
                continue;
            }

            isChangeRedPoint = true;
            break;
        }

        // Casts 1 through 10 to EquipSlot and stops at the first empty slot that has a candidate
        // in the bag; such a slot sets both the Role and OneKeyChangeEquip flags.
        for (int i = 1; i < 11; i++)
        {
            EquipSlot _eSlot = (EquipSlot)i;//装备界面
            if (!EquipDictionary.ContainsKey(_eSlot))
            {
                if (GetEquipListBySlot(_eSlot).Count == 0)
                {
                    continue;
                }
                else
                {
                    isNewForgingRedPoint = true;
                    isChangeRedPoint = true;
                    break;
                }
            }
        }

        // Delete runs in both branches, so afterwards each red point reflects only the current
        // flag.
        if (isChangeRedPoint)
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Role);
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Role);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Role);
        }


        // Casts 0 through 9 to EquipSlot; a worn item with IsCanChange sets the OneKeyChangeEquip
        // flag.
        for (int i = 0; i < 10; i++)
        {
            EquipSlot _eSlot = (EquipSlot)i;//装备界面

            if (!EquipDictionary.ContainsKey(_eSlot))
                continue;

            if (EquipDictionary[_eSlot].IsCanChange)
            {
                isNewForgingRedPoint = true;
                break;
            }
        }

        // Casts 1 through 10 (i + 1); an item that meets IsSatisfyStreng while not in break sets
        // the one-key strengthen flag.
        for (int i = 0; i < 10; i++)
        {
            EquipSlot _eSlot = (EquipSlot)(i + 1);//装备界面

            if (!EquipDictionary.ContainsKey(_eSlot))
                continue;

            if (EquipDictionary[_eSlot].IsSatisfyStreng && !EquipDictionary[_eSlot].IsInBreak)
            {
                isOneKeyStrengRedPoint = true;
                break;
            }
        }

        if (isOneKeyStrengRedPoint)
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.OneKeyStrenth);
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.OneKeyStrenth);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.OneKeyStrenth);
        }

        if (isNewForgingRedPoint)
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.OneKeyChangeEquip);
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.OneKeyChangeEquip);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.OneKeyChangeEquip);
        }

    }

    /// <summary>
    /// Called through MainPlayerInfo.OnBaseUpdate, hooked in Init. A coin change re-runs
    /// CheckRedPoint and a level change runs LvOpenTreasure; other tags do nothing.
    /// </summary>
    private void ActorBaseChange(ActorBaseTag _tag, int _value, bool _bool)
    {
        switch (_tag)
        {
            case ActorBaseTag.Coin:
                //强化红点;
                CheckRedPoint();
                break;
            case ActorBaseTag.Level:
                LvOpenTreasure();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Passes at most one item per call to OnLvUseTreasure: the first bag entry with OldSort 203
    /// whose UseReqLevel is at or below the player's current level.
    /// </summary>
    private void LvOpenTreasure()
    {
        foreach (EquipmentInfo kv in backPackDictionary.Values)
        {
            if (kv.OldSort == 203 && kv.UseReqLevel <= GameCenter.curMainPlayer.actorInfo.Level)
            {
                if (OnLvUseTreasure != null)
                    OnLvUseTreasure(kv);
                break;
            }
        }
    }

    /// <summary>
    /// Uses the same search as LvOpenTreasure. Returns true only when a listener exists and has
    /// received the item, so with no listener it returns false even when such a box is present.
    /// </summary>
    public bool JugeIsHaveRewardBox()
    {
        foreach (EquipmentInfo kv in backPackDictionary.Values)
        {
            if (kv.OldSort == 203 && kv.UseReqLevel <= GameCenter.curMainPlayer.actorInfo.Level)
            {
                if (OnBackpackHaveRewardBox != null)
                {
                    OnBackpackHaveRewardBox(kv);
                    return true;
                }
                break;
            }
        }

        return false;
    }

    /// <summary>
    /// Starts from _info and scans every bag entry in the same slot that passes the class check,
    /// keeping the one with the highest BaseGS. Returns _info when nothing beats it.
    /// </summary>
    public EquipmentInfo IsBetterInCurEquip(EquipmentInfo _info)
    {
        EquipmentInfo temp = _info;
        foreach (EquipmentInfo kv in backPackDictionary.Values)
        {
            if (_info.Slot == kv.Slot && InventoryUtility.CheckClass(kv, GameCenter.mainPlayerMng.MainPlayerInfo.Prof))
            {
                if (temp == null)
                {
                    temp = kv;
                }
                else if (temp.BaseGS < kv.BaseGS)
                {
                    temp = kv;
                }
            }
        }

        return temp;
    }
    /// <summary>
    /// 检测主页面装备红点
    /// </summary>
    public bool IsHaveBeterEquipInBag()
    {
        // Checks class-usable weapons and armor at any position. An empty slot ends the scan with
        // that item. A worn score equal to the item's own score is skipped, which covers the worn
        // item itself. Otherwise the best item by BaseGS for that slot, starting from the worn
        // one, ends the scan when its EquipSlotGs beats the item being checked. The item found
        // goes to OnBackpackHaveBetterEquipment.
        bool isHaveBetter = false;
        EquipmentInfo temInfo = null;
        foreach (EquipmentInfo kv in backPackDictionary.Values)
        {
            if (kv.Family == EquipmentFamily.ARMOR || kv.Family == EquipmentFamily.WEAPON)
            {
                if (InventoryUtility.CheckClass(kv, GameCenter.mainPlayerMng.MainPlayerInfo.Prof))
                {
                    if (equipDictionary.ContainsKey(kv.Slot))
                    {
                        if (equipDictionary[kv.Slot].EquipSlotGs == kv.EquipSlotGs)
                        {
                            continue;
                        }

                        temInfo = IsBetterInCurEquip(equipDictionary[kv.Slot]);
                        if (temInfo.EquipSlotGs > kv.EquipSlotGs)
                        {
                            isHaveBetter = true;
                            if (OnBackpackHaveBetterEquipment != null)
                                OnBackpackHaveBetterEquipment(temInfo);
                            break;
                        }
                        else
                        {
                            isHaveBetter = false;
                        }
                    }
                    else
                    {
                        isHaveBetter = true;
                        if (OnBackpackHaveBetterEquipment != null)
                            OnBackpackHaveBetterEquipment(kv);
                        break;
                    }
                }
            }
        }


        return isHaveBetter;
    }
    #endregion

    public bool QuickBuyreminder
    {
        get
        {
            return quickBuyreminder;
        }

        set
        {
            quickBuyreminder = value;
        }
    }

    public void SetIsNeedTipWhenQuickBuy(bool _flag)
    {
        isNeedTipWhenQuickBuy = _flag;
    }
    /// <summary>
    /// Ignores the packet content and only notifies QuickBuySuccesEvent.
    /// </summary>
    protected void S2C_QuickBuySucces(Pt _pt)
    {
        if (QuickBuySuccesEvent != null)
        {
            QuickBuySuccesEvent();
        }
    }

    /// <summary>
    /// Prices the whole list, but the request carries only the first entry's EID and StackCurCount.
    /// An empty list sends nothing.
    /// </summary>
    public void C2S_AskQuickBuy(List<EquipmentInfo> _infoList)
    {
        //目前购买商品的功能是一次只能购买一个商品

        if (_infoList.Count <= 0)
        {
            return;
        }

        ulong diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;

        ulong bandDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;

        ulong cost = 0;

        // Cost is QuickBuy times StackCurCount, added up over every entry in the list. Example: 20
        // * 3 + 10 * 1 = 70.
        for (int i = 0; i < _infoList.Count; i++)
        {
            cost += (ulong)_infoList[i].QuickBuy * (ulong)_infoList[i].StackCurCount;
        }

        if (cost > diamond + bandDiamond)
        {
            // Message 137's confirm callback opens the recharge page.
            GameCenter.messageMng.AddClientMsg(137, (obj) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
            }, (obj) =>
            {
                return;
            });
        }

        pt_req_quick_buy_d15d tmpMsg = new pt_req_quick_buy_d15d();

        tmpMsg.quick_buy_id = 0;    // 不知道有什么用
        tmpMsg.quick_buy_item = (uint)_infoList[0].EID;    //装备的ID
        tmpMsg.quick_buy_num = (uint)_infoList[0].StackCurCount;    //道具的数量

        NetMsgMng.SendMsg(tmpMsg);
    }

    #region 金币快捷购买

    public int Times
    {
        get
        {
            return times;
        }
        set
        {
            times = value;
        }
    }

    /// <summary>
    /// Reads the config row numbered times + 1. Example: with times 0 it reads row 1, and after two
    /// purchases it reads row 3.
    /// </summary>
    public BuyGoldRef CurBuyGoldRef
    {
        get
        {
            int iTimes = times;
            return ConfigMng.Instance.GetBuyGoldRef(iTimes + 1);
        }
    }

    public void C2S_DiamondBuyGold()
    {
        pt_action_d002 req = new pt_action_d002();
        req.action = (ushort)PutAction.BUY_COIN;

        NetMsgMng.SendMsg(req);

    }

    public void C2S_DiamondBuyGoldCount()
    {
        // Sends ASK_COIN_INFO with data 0. The reply is handled by S2C_DiamondBuyGoldSuccess,
        // which also sets times.
        pt_action_int_d003 req = new pt_action_int_d003();
        req.action = (ushort)PutAction.ASK_COIN_INFO;
        req.data = 0;
        NetMsgMng.SendMsg(req);
    }

    /// <summary>
    /// Stores the packet as exchangeinfo for GoldRedPoint, copies buy_coin_time into Times, updates
    /// the Gold red point, then notifies listeners.
    /// </summary>
    protected void S2C_DiamondBuyGoldSuccess(Pt _pt)
    {
        pt_buy_coin_d163 info = _pt as pt_buy_coin_d163;
        exchangeinfo = info;
        Times = (int)info.buy_coin_time;
        GoldRedPoint();
        if (DiamondBuyGoldSuccessEvent != null)
        {
            DiamondBuyGoldSuccessEvent();
        }
    }
    #endregion

    #region  star

    public int Star
    {
        get
        {
            return star;
        }

        // OnStarUpdate fires only when the value actually changes; setting the same star count
        // again is silent.
        protected set
        {
            if (star != value)
            {
                star = value;
                if (OnStarUpdate != null)
                {
                    OnStarUpdate();
                }
            }
        }
    }

    /// <summary>
    /// Sent once from Init; the answer lands in S2C_GetEquipmentStar.
    /// </summary>
    protected void C2S_EquipmentStar()
    {
        pt_action_d002 req = new pt_action_d002();
        req.action = (ushort)PutAction.ASK_ALL_STAR_INFO;

        NetMsgMng.SendMsg(req);
    }

    protected void S2C_GetEquipmentStar(Pt _pt)
    {
        pt_all_star_d164 info = _pt as pt_all_star_d164;

        // Goes through the Star setter, so listeners hear about real changes only.
        Star = (int)info.star_num;
    }
    #endregion

    #region church
    public int CityExpOpenLevel
    {
        get
        {
            // Reads para 867 and falls back to level 55 when that row is missing.
            int levelNum = 55;
            ParaConfigRef parRef = ConfigMng.Instance.GetParaRef(867);
            if (parRef != null)
            {
                levelNum = (int)parRef.val;
            }
            return levelNum;
        }
    }
    //主城挂机系统开放权
    public bool CityExpIsOpen
    {
        get
        {
            // Open once the main player's level reaches CityExpOpenLevel, inclusive.
            int myLevel = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
            return myLevel >= CityExpOpenLevel;
        }
    }
    //当前1次可用次数
    public int CurUseMaxCount
    {
        get
        {
            int tCurUseMaxCount = 5;
            // Returns the remaining uses of item group 6 from SurplusUseTime.
            tCurUseMaxCount = SurplusUseTime(6);
            return tCurUseMaxCount;
        }
    }
    //主城挂机道具集合
    public List<EquipmentInfo> CityExpInfoList()
    {
        // Returns bag entries with EID 70007, 70008 or 70009 at any position, in dictionary order.
        List<EquipmentInfo> tInfoList = new List<EquipmentInfo>();

        foreach (KeyValuePair<int, EquipmentInfo> item in backPackDictionary)
        {
            if (item.Value.EID == 70007 || item.Value.EID == 70008 || item.Value.EID == 70009)
            {
                tInfoList.Add(item.Value);
            }
        }
        return tInfoList;
    }

    public bool IsCityExp
    {
        get
        {
            return isCityExp;
        }
    }

    public void SetIsCityExp(bool _isCityExp)
    {
        // Fires the start or end event on every call, even when the state does not change.
        isCityExp = _isCityExp;
        if (isCityExp)
        {
            if (StartCityExpEvent != null)
            {
                StartCityExpEvent();
            }
        }
        else
        {
            if (EndCityExpEvent != null)
            {
                EndCityExpEvent();
            }
        }
    }

    public void C2S_AskStartCityExp(int _itemID)
    {
        pt_action_int_d003 tmpMsg = new pt_action_int_d003();
        tmpMsg.action = (ushort)PutAction.REQ_CHURCH_EXP;
        tmpMsg.data = (ulong)_itemID;
        NetMsgMng.SendMsg(tmpMsg);
        // Marks the local state as started right after sending, without waiting for a reply, by
        // calling S2C_StartCityExp directly.
        S2C_StartCityExp();
    }

    public void C2S_StopCityExp()
    {
        // Only sends the stop request; isCityExp keeps its value until SetIsCityExp(false) is
        // called.
        Utils.DebugLog("通知服务端中断主城挂机的操作");
        pt_action_d002 tmpMsg = new pt_action_d002();
        tmpMsg.action = (ushort)PutAction.CAN_CHURCH_EXP;
        NetMsgMng.SendMsg(tmpMsg);
    }

    protected void S2C_StartCityExp()
    {
        SetIsCityExp(true);
    }
    #endregion   
    #region PowerPot

    public void C2S_OpenPowerPot(int _id)
    {
        // Sends _id with STRENGTH_UNLOCK; the updated pot list comes back through
        // S2C_GetPowerPotList.
        pt_action_int_d003 msg = new pt_action_int_d003()
        {
            action = (ushort)PutAction.STRENGTH_UNLOCK,
            data = (ulong)_id,
        };

        NetMsgMng.SendMsg(msg);
    }

    public void C2S_UpPowerPotLevel(int _id)
    {
        // Sends _id with STRENGTH_LEVELUP; the result arrives through the same pot list handler.
        pt_action_int_d003 msg = new pt_action_int_d003()
        {
            action = (ushort)PutAction.STRENGTH_LEVELUP,
            data = (ulong)_id,
        };

        NetMsgMng.SendMsg(msg);
    }

    public void C2S_AskPowerPotServerData()
    {
        // Sent once from Init and handled by S2C_GetPowerPotList.
        pt_action_d002 msg = new pt_action_d002()
        {
            action = (ushort)PutAction.ASK_STRENGTH_INFO,
        };

        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Passes the pot list to CurPowerPotInfo, which InitCurPowerPotInfo creates at the end of
    /// Init, then fires both the open and level-up events for every packet. When the info object or
    /// the cast is missing, an error is logged and nothing else happens.
    /// </summary>
    protected void S2C_GetPowerPotList(Pt _pt)
    {
        pt_strength_oven_info_d186 info = _pt as pt_strength_oven_info_d186;
        if (info != null)
        {
            if (CurPowerPotInfo != null)
            {
                CurPowerPotInfo.GetPowerPotListSerData(info);
                if (OpenPowerPotEvent != null)
                {
                    OpenPowerPotEvent();
                };
                if (UpPowerPotLevelEvent != null)
                {
                    UpPowerPotLevelEvent();
                };
            }
            else
            {
                Debug.LogError("CurPowerPotInfo == null");
            }
        }
        else
        {
            Debug.LogError("pt_strength_oven_info_d186拆箱失败");
        }
    }

    #endregion
    #region RedPoint
    public void GoldRedPoint()
    {
        // Needs exchange data with free_times above zero and a DungeonID of at least 15; otherwise
        // the Gold red point is removed.
        if (exchangeinfo != null && exchangeinfo.free_times > 0 && GameCenter.mainPlayerMng.MainPlayerInfo.DungeonID >= 15)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Gold);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Gold);
        }
    }

    /// <summary>
    /// Hooked to OnBackpackUpdate in Init, so every bag refresh re-runs CheckRedPoint.
    /// </summary>
    private void ItemNumbChange()
    {
        CheckRedPoint();
    }
    public void CheckRedPoint()
    {
        // Clears the Strenge, StarUp and Inlay red points, then adds each one back when any worn
        // item other than the wing qualifies. The HaveRedPoint test stops a second add within the
        // same pass.
        List<EquipmentInfo> tempList = new List<EquipmentInfo>();
        foreach (EquipmentInfo info in equipDictionary.Values)
        {
            tempList.Add(info);
        }
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Strenge);
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.StarUp);
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Inlay);

        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].IsSatisfyStreng && tempList[i].Slot != EquipSlot.wing && !GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Strenge))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Strenge);
            }
            if (tempList[i].IsSatisfyStarUp && tempList[i].Slot != EquipSlot.wing && !GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StarUp))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.StarUp);
            }
            if (tempList[i].IsInlayCanUpdate && tempList[i].Slot != EquipSlot.wing && !GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Inlay))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Inlay);
            }
        }
    }
    #endregion
    #region 送礼相关
    public void SetFirstLoginJugeGiftCanUse(bool _flag)
    {
        // LvOpenTreasure runs before the flag is stored, so any treasure listener sees the old
        // value.
        LvOpenTreasure();
        firstLoginJugeGiftCanUse = _flag;
    }
    #endregion
    public bool IsArm(EquipSlot _slot, int _instanceID)
    {
        bool iw = false;
        // EquipSlot.None gives false; any other slot is true when a worn item occupies it.
        if (_slot == EquipSlot.None)
        {
            iw = false;
        }
        else
        {
            iw = equipDictionary.ContainsKey(_slot);
        }
        return iw;
    }
    #region 神器
    public bool IsInBag(int _instanceID)
    {
        bool iw = false;
        // Any position counts, including worn, god-worn and god-bag items.
        iw = BackPackDictionary.ContainsKey(_instanceID);
        return iw;
    }
    #endregion
}
