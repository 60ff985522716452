// Stand-in for the game server (see README): the answers of the role panel's growth: skill levels and
// runes, the five elements, the legendary level and its peak points, talents and their wheel, cosmetics, portraits and titles.
// The requests for the lists on entering are answered in Handlers.Skills.cs; the rules are in World.Growth.cs.
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>SkillMng.C2S_SkillUp, and C2S_RoneAsk's unlock and use.</summary>
        const int SkillUpAction = 1012;
        const int RuneUnlockAction = 1013;
        const int RuneUseAction = 1014;
        /// <summary>ElementMng.C2S_AskElementActive / C2S_AskElementUpLv.</summary>
        const int ElementActiveAction = 16071;
        const int ElementUpAction = 16072;
        /// <summary>PeakLevelMng.C2S_AddPeakPoint.</summary>
        const int PeakAddAction = 16032;
        /// <summary>LegendaryLevelMng.C2S_AskLegendaryLevelInfo / C2S_AskExChangeExpData / C2S_AskUpPeakLv.</summary>
        const int LegendaryInfoAction = 16041;
        const int LegendaryExpAction = 16042;
        const int LegendaryUpAction = 16043;
        /// <summary>TalentMng.C2S_AskTalentUpSkill / C2S_AskTalentUpAwaken.</summary>
        const int TalentUpAction = 10091;
        const int TalentAwakenAction = 10092;
        /// <summary>TalentMng.C2S_AskTalentDraw: 1 one draw, 2 ten.</summary>
        const int TalentDrawAction = 10093;
        /// <summary>MainPlayerMng.C2S_AskChangeHeadIcon.</summary>
        const int HeadIconUseAction = 14001;
        /// <summary>HeadSysMng.NetActon.RequestHeadLvUp, RequestSuitActive and RequestSuitLevUp (a private enum of the
        /// client).</summary>
        const int HeadLevUpAction = 11113;
        const int HeadSuitActiveAction = 11115;
        const int HeadSuitUpAction = 11116;
        /// <summary>TitleMng.C2S_UseTitle.</summary>
        const int TitleUseAction = 8001;

        partial void RegistGrowthJobs()
        {
            // A skill of the character's profession goes up one level (from 0 it is learnt) when the character's
            // level and gold are enough; the reply is the skill as it is now, and the gold left.
            OnAction(SkillUpAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                World.SkillRule rule;
                if (!World.SkillRules.TryGetValue(id, out rule) || rule.prof != c.prof)
                    return;
                normal_skill_list skill = c.Skill(id);
                if (skill.skill_lev < rule.maxLev && c.level >= rule.unlockLev && c.level >= rule.learnLev && c.gold >= rule.cost)
                {
                    c.gold -= rule.cost;
                    skill.skill_lev++;
                    s.Send(Resources(c, ActorBaseTag.Coin));
                }
                SendSkill(s, skill);
            });
            // A rune of the skill is unlocked for its diamonds once the skill is at the rune's level.
            OnAction(RuneUnlockAction, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                uint id = (uint)ask.data_One, rune = (uint)ask.data_Two;
                World.SkillRule rule;
                uint price;
                if (!World.SkillRules.TryGetValue(id, out rule) || rule.prof != c.prof || !rule.runes.TryGetValue(rune, out price))
                    return;
                normal_skill_list skill = c.Skill(id);
                if (!World.Runes(skill).Contains(rune) && skill.skill_lev >= rule.runeSkillLev && c.money >= price)
                {
                    c.money -= price;
                    World.AddRune(skill, rune);
                    s.Send(Resources(c, ActorBaseTag.Diamond));
                }
                SendSkill(s, skill);
            });
            // The skill uses one of its unlocked runes.
            OnAction(RuneUseAction, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                uint id = (uint)ask.data_One, rune = (uint)ask.data_Two;
                if (!World.SkillRules.ContainsKey(id))
                    return;
                normal_skill_list skill = c.Skill(id);
                if (World.Runes(skill).Contains(rune))
                    skill.rune_use = rune;
                SendSkill(s, skill);
            });

            // The elements are activated in order (1 to 5) for an element stone; they go up a level only when all
            // five are active, for as many stones as the next level.
            OnAction(ElementActiveAction, (s, c, pt) =>
            {
                int i = (int)((pt_action_int_d003)pt).data - 1;
                if (i >= 0 && i < c.elements.Length && c.elements[i] == 0 && (i == 0 || c.elements[i - 1] > 0)
                    && TakeItems(c, World.ElementStone, 1))
                {
                    c.elements[i] = 1;
                    SendBag(s, c);
                }
                SendElements(s, c);
            });
            OnAction(ElementUpAction, (s, c, pt) =>
            {
                int i = (int)((pt_action_int_d003)pt).data - 1;
                if (i >= 0 && i < c.elements.Length && c.elements.All(e => e > 0) && c.elements[i] < World.ElementMaxLev
                    && TakeItems(c, World.ElementStone, c.elements[i] + 1))
                {
                    c.elements[i]++;
                    SendBag(s, c);
                }
                SendElements(s, c);
            });

            // A peak point (an item of the bag) goes to an attribute.
            OnAction(PeakAddAction, (s, c, pt) =>
            {
                uint attr = (uint)((pt_action_int_d003)pt).data;
                if (TakeItems(c, World.PeakPointItem, 1))
                {
                    uint had;
                    c.peakPoints.TryGetValue(attr, out had);
                    c.peakPoints[attr] = had + 1;
                    SendBag(s, c);
                }
                SendPeakPoints(s, c);
            });
            OnAction(LegendaryInfoAction, (s, c, pt) => SendPeakPoints(s, c));
            OnAction(LegendaryExpAction, (s, c, pt) => SendLegendaryExp(s, c));
            // The legendary level rises for its own row's experience once the character's level is enough.
            OnAction(LegendaryUpAction, (s, c, pt) =>
            {
                World.LegendaryRule rule;
                if (World.LegendaryRules.TryGetValue(c.legendaryLev, out rule) && c.level >= rule.needLev && c.legendaryExp >= rule.needExp)
                {
                    c.legendaryExp -= rule.needExp;
                    c.legendaryLev++;
                    pt_update_base_d01d update = new pt_update_base_d01d { uid = c.id };
                    update.property_list.Add(new property { type = (uint)ActorBaseTag.PeakLv, data = c.legendaryLev });
                    s.Send(update);
                }
                SendLegendaryExp(s, c);
            });

            // An unlocked talent goes up a level for its pact cards.
            OnAction(TalentUpAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                uint awakening;
                talent_skill_des talent = c.talentSkills.FirstOrDefault(t => t.id == id);
                uint lev = talent == null ? 0 : talent.lv;
                if (World.TalentAwakening.TryGetValue(id, out awakening) && c.talentAwaken >= awakening && lev < World.TalentMaxLev
                    && TakeItems(c, World.PactCard, lev + 1))
                {
                    if (talent == null)
                    {
                        talent = new talent_skill_des { id = (byte)id };
                        c.talentSkills.Add(talent);
                    }
                    talent.lv++;
                    SendBag(s, c);
                }
                SendTalents(s, c);
            });
            // The talents awaken a level for the level's talent shards, once the talents' total level is enough.
            OnAction(TalentAwakenAction, (s, c, pt) =>
            {
                uint total = (uint)c.talentSkills.Sum(t => (long)t.lv);
                if (c.talentAwaken < World.AwakenShards.Length && total >= World.AwakenTalentLev[c.talentAwaken]
                    && TakeItems(c, World.TalentShard, World.AwakenShards[c.talentAwaken]))
                {
                    c.talentAwaken++;
                    SendBag(s, c);
                }
                SendTalents(s, c);
            });

            // The talent wheel: one draw or ten for their diamonds; each draw gives the item of a row picked by the
            // rows' weights. The reply names the rows drawn and the items given.
            OnAction(TalentDrawAction, (s, c, pt) =>
            {
                uint type = (uint)((pt_action_int_d003)pt).data;
                if (type != 1 && type != 2)
                    return;
                uint price = type == 1 ? World.TalentDrawOnePrice : World.TalentDrawTenPrice;
                if (c.money < price)
                {
                    s.Send(new pt_error_info_d001 { error = NoDiamond });
                    return;
                }
                pt_talent_draw_e211 result = new pt_talent_draw_e211();
                Dictionary<uint, uint> won = new Dictionary<uint, uint>();
                for (int i = 0; i < (type == 1 ? 1 : 10); i++)
                {
                    World.TalentDrawRow row = World.DrawTalent();
                    uint had;
                    won.TryGetValue(row.reward, out had);
                    won[row.reward] = had + 1;
                    result.draw_id.Add(row.id);
                }
                if (!GiveItems(s, c, won.SelectMany(w => new[] { w.Key, w.Value }).ToArray()))
                    return;
                c.money -= price;
                s.Send(Resources(c, ActorBaseTag.Diamond));
                foreach (KeyValuePair<uint, uint> w in won)
                    result.items.Add(new item_list { item_id = w.Key, item_num = w.Value });
                s.Send(result);
            });

            // Cosmetics (state 0 not active, 1 owned, 2 worn): only an owned one is worn, in place of the one worn
            // before; taking off wears none.
            OnAction((int)FashionMng.FashionEventActionType.ASKWEAR, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                if (c.cosmetics.Any(k => k.type == id && k.state != 0))
                {
                    foreach (item_model_clothes k in c.cosmetics)
                    {
                        if (k.state != 0)
                            k.state = (uint)(k.type == id ? 2 : 1);
                    }
                }
                SendCosmetics(s, c);
            });
            OnAction((int)FashionMng.FashionEventActionType.ASKTAKEOFF, (s, c, pt) =>
            {
                foreach (item_model_clothes k in c.cosmetics)
                {
                    if (k.state == 2)
                        k.state = 1;
                }
                SendCosmetics(s, c);
            });
            // A costume not owned is activated for one of its item.
            OnAction((int)FashionMng.FashionEventActionType.ACTIVE, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                uint tag, held = 0;
                if (!World.CostumeItems.TryGetValue(id, out tag) || c.cosmetics.Any(k => k.type == id) || !c.costumeItems.TryGetValue(tag, out held) || held == 0)
                {
                    s.Send(new pt_error_info_d001 { error = NotEnoughItems });
                    return;
                }
                c.costumeItems[tag] = held - 1;
                c.cosmetics.Add(new item_model_clothes { type = id, state = 1, lev = 1 });
                SendCosmetics(s, c);
            });

            // An owned portrait is used; the reply is the portraits as MainPlayerMng.C2S_AskHeadIconInfo gets them.
            OnAction(HeadIconUseAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                if (c.headIcons.Contains(id))
                    c.headIcon = id;
                s.Send(HeadIcons(c));
            });
            // An owned portrait goes up a level for the level's portrait essences.
            OnAction(HeadLevUpAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                head_list head = c.heads.FirstOrDefault(h => h.id == id);
                uint lev = head == null ? 0 : head.lev;
                if (c.headIcons.Contains(id) && lev < World.HeadLevelEssences.Length
                    && TakeItems(c, World.PortraitEssence, World.HeadLevelEssences[lev]))
                {
                    if (head == null)
                    {
                        head = new head_list { id = id };
                        c.heads.Add(head);
                    }
                    head.lev++;
                    SendBag(s, c);
                }
                pt_head_lev_info_f060 info = new pt_head_lev_info_f060();
                info.head_list.AddRange(c.heads);
                s.Send(info);
            });
            // A portrait suit is activated once each of its portraits is owned, and rises a level while each of them
            // has the level the suit's level asks.
            OnAction(HeadSuitActiveAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                uint[] heads;
                if (World.SuitHeads.TryGetValue(id, out heads) && heads.All(h => c.headIcons.Contains(h)) && !c.headSuits.Any(k => k.id == id))
                    c.headSuits.Add(new head_list { id = id });
                SendHeadSuits(s, c);
            });
            OnAction(HeadSuitUpAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                head_list suit = c.headSuits.FirstOrDefault(k => k.id == id);
                if (suit != null && suit.lev < World.SuitHeadLevels.Length
                    && World.SuitHeads[id].All(h => (c.heads.FirstOrDefault(k => k.id == h) ?? new head_list()).lev >= World.SuitHeadLevels[suit.lev]))
                    suit.lev++;
                SendHeadSuits(s, c);
            });

            // Titles: only one the character has is used; 0 uses none.
            OnAction(TitleUseAction, (s, c, pt) =>
            {
                ushort id = (ushort)((pt_action_int_d003)pt).data;
                if (id == 0 || c.titles.Any(t => t.title == id))
                {
                    c.usedTitle = id;
                    s.Send(new pt_use_someone_title_e10c { title = id });
                }
            });
        }

        static void SendSkill(Session s, normal_skill_list skill)
        {
            pt_skill_list_d00a info = new pt_skill_list_d00a();
            info.skill_list.Add(skill);
            s.Send(info);
        }

        /// <summary>The bag as it is now (as PutAction.GETPACK answers), after items were taken.</summary>
        static void SendBag(Session s, World.Character c)
        {
            pt_item_info_d007 info = new pt_item_info_d007();
            info.bag_lev = c.bagLev;
            info.ex_bag_lev = c.exBagLev;
            info.god_bag_lev = c.godBagLev;
            info.item_list.AddRange(c.items);
            s.Send(info);
        }

        static void SendElements(Session s, World.Character c)
        {
            s.Send(new pt_ele_pearl_info_e212 { ele1 = c.elements[0], ele2 = c.elements[1], ele3 = c.elements[2], ele4 = c.elements[3], ele5 = c.elements[4] });
        }

        static void SendPeakPoints(Session s, World.Character c)
        {
            pt_legendary_level_info_f068 info = new pt_legendary_level_info_f068();
            foreach (KeyValuePair<uint, uint> point in c.peakPoints)
                info.list.Add(new legendary_level_info_list { type = point.Key, lev = point.Value });
            s.Send(info);
        }

        static void SendLegendaryExp(Session s, World.Character c)
        {
            s.Send(new pt_legendary_level_exp_info_f06a { exp = c.legendaryExp });
        }

        static void SendTalents(Session s, World.Character c)
        {
            pt_talent_info_e210 info = new pt_talent_info_e210();
            info.awaken = c.talentAwaken;
            info.skills.AddRange(c.talentSkills);
            s.Send(info);
        }

        /// <summary>The portrait suits active, with their levels.</summary>
        static void SendHeadSuits(Session s, World.Character c)
        {
            pt_head_suit_info_f061 info = new pt_head_suit_info_f061();
            info.suit_list.AddRange(c.headSuits);
            s.Send(info);
        }

        /// <summary>A title the character lacks is gained with its title experience; the title level rises by the
        /// experience each level needs (pt_usr_title_e10f tells it).</summary>
        static void GainTitle(Session s, World.Character c, ushort id)
        {
            if (c.titles.Any(t => t.title == id))
                return;
            c.titles.Add(new title_obj { title = id });
            s.Send(new pt_acquire_new_title_e10a { title = id });
            c.titleExp += World.TitleExps[id];
            while (c.titleLev <= World.TitleLevelExps.Length && c.titleExp >= World.TitleLevelExps[c.titleLev - 1])
            {
                c.titleExp -= World.TitleLevelExps[c.titleLev - 1];
                c.titleLev++;
            }
            s.Send(new pt_usr_title_e10f { uid = c.id, titlelev = c.titleLev, titleexp = c.titleExp });
        }

        /// <summary>The costume items held (resources the client counts by their tag), then the costumes.</summary>
        static void SendCosmetics(Session s, World.Character c)
        {
            pt_update_base_d01d items = new pt_update_base_d01d { uid = c.id };
            foreach (KeyValuePair<uint, uint> held in c.costumeItems)
                items.property_list.Add(new property { type = held.Key, data = held.Value });
            s.Send(items);
            pt_item_model_clothes_d146 info = new pt_item_model_clothes_d146();
            info.item_model_clothes.AddRange(c.cosmetics);
            s.Send(info);
        }
    }
}
