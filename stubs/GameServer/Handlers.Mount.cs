// Stand-in for the game server (see README): the mount (MountMng): riding, feeding, the gear's upgrades, the skins
// made from pieces and the skin worn; the pets (PetMng); mount skins and pets given by their items, shown in the
// new-thing popup; the artifacts (ArtifactMng): making one from its shards, wearing one, raising their level, the
// awakening, the quick fight bought. A change of the mount is sent as the values changed (pt_ret_ride_prop_e112), the
// gear as the whole mount (pt_ret_ride_info_e111), the skins as their list (pt_ret_skin_list_e113), the artifacts as
// their list (pt_shenqi_info_f118); a refusal sends the error (pt_error_info_d001) instead. The mount and the
// artifacts themselves, and the awakening's level, are told by Handlers.Skills.cs.
using System;
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>Refusals (ErrorCodeConfig).</summary>
        const int NoMount = 1901;
        const int MountAtOwnerLevel = 1902;
        const int NoMountFood = 1903;
        const int NoMountPieces = 1904;
        const int NoMountMaterial = 1905;
        const int NoSuchSkin = 1906;
        const int NoSuchArtifact = 1907;
        const int NoArtifactShards = 1908;
        const int ArtifactAtMax = 1909;
        const int ArtifactAtOwnerLevel = 1910;
        const int NoArtifactEssence = 1911;
        const int NoArtifactGold = 1912;
        const int NoAwakenCrystal = 1913;
        const int AwakenArtifactTooLow = 1914;
        const int SkinHad = 1915;
        const int PetHad = 1916;
        /// <summary>PetMng.C2S_AskPetInfo.</summary>
        const int PetInfoAction = 20005;

        partial void RegistMountJobs()
        {
            // Using a mount skin's or a pet's item gives it, and shows its item as gained (pt_item_model_d136, the
            // new-thing popup); the other items are used as Handlers.Bag.cs has it.
            Action<Session, Pt> useOther = byAction[(int)PutAction.USE_ITEM];
            OnAction((int)PutAction.USE_ITEM, (s, c, pt) =>
            {
                item_des item = c.Item(((pt_action_two_int_d012)pt).data_One);
                uint id;
                int error;
                if (item != null && World.MountSkinItems.TryGetValue(item.type, out id))
                    error = !c.HasMount() ? NoMount : c.mountSkins.Exists(k => k.type == id) ? SkinHad : 0;
                else if (item != null && World.PetItems.TryGetValue(item.type, out id))
                    error = c.pets.Contains(id) ? PetHad : 0;
                else
                {
                    useOther(s, pt);
                    return;
                }
                if (error != 0)
                {
                    s.Send(new pt_error_info_d001 { error = error });
                    return;
                }
                TakeAndTell(s, c, item.type, 1);
                if (World.MountSkinItems.ContainsKey(item.type))
                {
                    c.mountSkins.Add(new r_skin { type = id });
                    pt_ret_skin_list_e113 list = new pt_ret_skin_list_e113();
                    list.skins.AddRange(c.mountSkins);
                    s.Send(list);
                }
                else
                {
                    c.pets.Add(id);
                    if (c.petOut == 0)
                        c.petOut = c.petFollow = id;
                }
                s.Send(new pt_item_model_d136 { item_id = (int)item.type });
            });
            // The pet out and the one following (PetMng keeps them); pets do not grow here (level 1).
            OnAction(PetInfoAction, (s, c, pt) => s.Send(new pt_pet_d201 { pet_id = c.petOut, follow_pet_id = c.petFollow, lv = 1 }));
            // data 1 rides, 0 gets off; the mount's values say 0 for riding (MountPropChangeType.RIDINGSTATE).
            OnAction((int)MountAction.MOUNT_RIDE_STATE, (s, c, pt) => OnMount(s, c, () =>
            {
                c.riding = ((pt_action_int_d003)pt).data == 1;
                s.Send(MountChange(MountPropChangeType.RIDINGSTATE, c.riding ? 0u : 1u));
                s.Send(RideBroadcast(c));
                return 0;
            }));
            // data: how many feed items at most; each gives its experience, levels are gained up to the owner's level.
            OnAction((int)MountAction.FEEDMOUNT, (s, c, pt) => OnMount(s, c, () =>
            {
                if (c.mountLev >= Math.Min(c.level, World.MountMaxLevel))
                    return MountAtOwnerLevel;
                uint times = (uint)Math.Min(((pt_action_int_d003)pt).data, 999);
                uint held = Held(c, World.MountFeedItem);
                uint eaten = Math.Min(times, held);
                if (eaten == 0)
                    return NoMountFood;
                TakeAndTell(s, c, World.MountFeedItem, eaten);
                uint lev = c.mountLev;
                c.mountExp += eaten * World.MountFeedExp;
                while (c.mountExp >= World.MountLevelExp(c.mountLev) && c.mountLev < Math.Min(c.level, World.MountMaxLevel))
                {
                    c.mountExp -= World.MountLevelExp(c.mountLev);
                    c.mountLev++;
                }
                pt_ret_ride_prop_e112 change = new pt_ret_ride_prop_e112();
                if (c.mountLev != lev)
                    change.props.Add(new prop_entry { prop_name = (int)MountPropChangeType.ID, num = c.mountLev });
                change.props.Add(new prop_entry { prop_name = (int)MountPropChangeType.EXP, num = c.mountExp });
                s.Send(change);
                return 0;
            }));
            // data: the gear worn (monutequipment id) to upgrade to its next.
            OnAction((int)MountAction.UPEQ, (s, c, pt) => OnMount(s, c, () =>
            {
                uint gear = (uint)((pt_action_int_d003)pt).data;
                int place = Array.IndexOf(c.mountEquips, gear);
                World.MountGear row;
                if (place < 0 || !World.MountGears.TryGetValue(gear, out row) || row.next == 0)
                    return 0;
                if (!TakeAndTell(s, c, row.material, row.number))
                    return NoMountMaterial;
                c.mountEquips[place] = row.next;
                s.Send(MountInfo(c));
                return 0;
            }));
            // data: the skin to wear (0: the mount's own look); only a skin the character has.
            OnAction((int)MountAction.CHANGEMOUNT, (s, c, pt) => OnMount(s, c, () =>
            {
                uint skin = (uint)((pt_action_int_d003)pt).data;
                if (skin != 0 && !c.mountSkins.Exists(k => k.type == skin))
                    return NoSuchSkin;
                c.mountSkin = skin;
                s.Send(MountChange(MountPropChangeType.MOUNTCHANGE, skin));
                s.Send(RideBroadcast(c));
                return 0;
            }));
            // data: the skin to make from its pieces.
            OnAction((int)MountAction.MOUNT_ACTIVE, (s, c, pt) => OnMount(s, c, () =>
            {
                uint skin = (uint)((pt_action_int_d003)pt).data;
                World.MountSkin row;
                if (!World.MountSkins.TryGetValue(skin, out row) || c.mountSkins.Exists(k => k.type == skin))
                    return NoSuchSkin;
                if (c.MountPieces(row.piece) < row.pieces)
                    return NoMountPieces;
                c.mountPieces[row.piece] -= row.pieces;
                c.mountSkins.Add(new r_skin { type = skin });
                s.Send(MountPieces(c));
                pt_ret_skin_list_e113 list = new pt_ret_skin_list_e113();
                list.skins.AddRange(c.mountSkins);
                s.Send(list);
                return 0;
            }));

            // data: the artifact to make from its shards; it comes at the artifacts' level, its item shown as gained.
            OnAction((int)cmd_def.C2S_Cmd_Artifact_UnlockArtifactInfo, (s, c, pt) => OnArtifacts(s, c, () =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                World.ArtifactKind kind;
                if (!World.ArtifactKinds.TryGetValue(id, out kind))
                    return NoSuchArtifact;
                if (c.artifacts.Exists(a => a.propertyId == id))
                    return 0;
                if (!TakeAndTell(s, c, kind.shard, kind.shards))
                    return NoArtifactShards;
                c.artifacts.Add(new property_list { propertyId = id, propertyVal = c.ArtifactLevel });
                s.Send(new pt_item_model_d136 { item_id = (int)kind.item });
                return 0;
            }));
            // data: the artifact to wear; only one the character has.
            OnAction((int)cmd_def.C2S_Cmd_Artifact_ActiveArtifactInfo, (s, c, pt) => OnArtifacts(s, c, () =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                if (!c.artifacts.Exists(a => a.propertyId == id))
                    return NoSuchArtifact;
                c.artifactWorn = id;
                return 0;
            }));
            // The artifacts' quick fight (ArtifactMng asks on entering): bought (status 1) while its time runs.
            OnAction((int)cmd_def.C2S_Cmd_ArtifactCopy_Ask_Cur_Artifact_Fast, (s, c, pt) => s.Send(ArtifactFast(c)));
            // Buys the quick fight for diamonds, when none runs.
            OnAction((int)cmd_def.C2S_Cmd_ArtifactCopy_Ask_Buy_Artifact_Fast, (s, c, pt) =>
            {
                if (c.artifactFastEnd > World.Now())
                    return;
                if (c.money < World.ArtifactFastDiamonds)
                {
                    s.Send(new pt_error_info_d001 { error = NoDiamond });
                    return;
                }
                c.money -= World.ArtifactFastDiamonds;
                c.artifactFastEnd = World.Now() + World.ArtifactFastSeconds;
                c.artifactFastBuys++;
                s.Send(Resources(c, ActorBaseTag.Diamond));
                s.Send(ArtifactFast(c));
            });
            // Raises all the artifacts a level, for the essence and the gold of their level, below the owner's level.
            OnAction((int)cmd_def.C2S_Cmd_Artifact_UpArtifactInfo, (s, c, pt) => OnArtifacts(s, c, () =>
            {
                uint lev = c.ArtifactLevel;
                if (lev >= World.ArtifactMaxLevel)
                    return ArtifactAtMax;
                if (c.level <= lev)
                    return ArtifactAtOwnerLevel;
                if (c.gold < World.ArtifactGold(lev))
                    return NoArtifactGold;
                if (!TakeAndTell(s, c, World.ArtifactEssence, World.ArtifactEssences(lev)))
                    return NoArtifactEssence;
                c.gold -= World.ArtifactGold(lev);
                c.ArtifactLevel = lev + 1;
                s.Send(Resources(c, ActorBaseTag.Coin));
                return 0;
            }));
            // The awakening's next level, for its crystals, once the artifacts have the level it needs.
            OnAction((int)StNetCSType.C_BuyShenQiTrain, (s, c, pt) =>
            {
                int error = 0;
                c.OpenArtifacts();
                if (c.artifactTalentLev >= World.AwakenMaxLevel)
                    return;
                if (c.ArtifactLevel < World.AwakenArtifactLevel)
                    error = AwakenArtifactTooLow;
                else if (!TakeAndTell(s, c, World.AwakenCrystal, World.AwakenCrystals(c.artifactTalentLev)))
                    error = NoAwakenCrystal;
                if (error != 0)
                {
                    s.Send(new pt_error_info_d001 { error = error });
                    return;
                }
                c.artifactTalentLev++;
                s.Send(new pt_shenqi_awaken_f05e { lev = c.artifactTalentLev });
            });
        }

        static pt_artifact_fast_f016 ArtifactFast(World.Character c)
        {
            uint now = World.Now();
            return new pt_artifact_fast_f016
            {
                status = c.artifactFastEnd > now ? 1u : 0u,
                time = c.artifactFastEnd > now ? c.artifactFastEnd - now : 0,
                buy_times = c.artifactFastBuys,
            };
        }

        /// <summary>Runs an artifacts request (the answer: 0, or the refusal to send); the artifacts' list follows an answer.</summary>
        static void OnArtifacts(Session s, World.Character c, Func<int> request)
        {
            c.OpenArtifacts();
            int error = request();
            if (error != 0)
            {
                s.Send(new pt_error_info_d001 { error = error });
                return;
            }
            pt_shenqi_info_f118 info = new pt_shenqi_info_f118();
            info.load_id = c.artifactWorn;
            info.list.AddRange(c.artifacts);
            s.Send(info);
        }

        /// <summary>Runs a mount request (the answer: 0, or the refusal to send).</summary>
        static void OnMount(Session s, World.Character c, Func<int> request)
        {
            int error = c.HasMount() ? request() : NoMount;
            if (error != 0)
                s.Send(new pt_error_info_d001 { error = error });
        }

        /// <summary>The character has its mount once its level opens it; on being told of it, it is told its pieces too.</summary>
        static bool MountReady(Session s, World.Character c)
        {
            if (!c.HasMount())
                return false;
            s.Send(MountPieces(c));
            return true;
        }

        static pt_update_base_d01d MountPieces(World.Character c)
        {
            pt_update_base_d01d update = new pt_update_base_d01d { uid = c.id };
            foreach (World.MountSkin skin in World.MountSkins.Values)
                update.property_list.Add(new property { type = skin.piece, data = c.MountPieces(skin.piece) });
            return update;
        }

        static pt_ret_ride_prop_e112 MountChange(MountPropChangeType type, uint value)
        {
            pt_ret_ride_prop_e112 change = new pt_ret_ride_prop_e112();
            change.props.Add(new prop_entry { prop_name = (int)type, num = value });
            return change;
        }

        static pt_ret_ride_info_e111 MountInfo(World.Character c)
        {
            pt_ret_ride_info_e111 info = new pt_ret_ride_info_e111();
            info.ride_type = c.mountLev;
            info.ride_id = (uint)c.id;
            info.lev = (byte)c.mountLev;
            info.exp = c.mountExp;
            info.ride_state = (byte)(c.riding ? 1 : 0);
            info.currskin = c.mountSkin;
            info.eq1 = c.mountEquips[0];
            info.eq2 = c.mountEquips[1];
            info.eq3 = c.mountEquips[2];
            info.eq4 = c.mountEquips[3];
            info.eq5 = c.mountEquips[4];
            info.eq6 = c.mountEquips[5];
            info.skin.AddRange(c.mountSkins);
            return info;
        }

        static pt_broadcast_ride_info_e114 RideBroadcast(World.Character c)
        {
            return new pt_broadcast_ride_info_e114
            {
                uid = c.id,
                ride_state = c.riding ? 1u : 0u,
                ride_type = c.mountLev,
                currskin = c.mountSkin,
                eq1 = c.mountEquips[0],
                eq2 = c.mountEquips[1],
                eq3 = c.mountEquips[2],
                eq4 = c.mountEquips[3],
                eq5 = c.mountEquips[4],
                eq6 = c.mountEquips[5],
            };
        }

        static uint Held(World.Character c, uint type)
        {
            uint held = 0;
            foreach (item_des item in c.items)
            {
                if (item.type == type)
                    held += item.num;
            }
            return held;
        }

        /// <summary>Takes that many items of a type from the bag and tells the items changed; false when it holds fewer.</summary>
        static bool TakeAndTell(Session s, World.Character c, uint type, uint count)
        {
            List<item_des> touched = c.items.FindAll(i => i.type == type);
            if (!TakeItems(c, type, count))
                return false;
            s.Send(Changed(touched.ToArray()));
            return true;
        }
    }
}
