// Stand-in for the game server (see README): the answers of the heroes' jobs: the heroes (NewEntourageMng): each
// hero's details (pt_entourage_info_new_f036: its level, stars, strength, place in the battle team, skills, rune and
// bonds; its awakening apart, pt_new_entourage_info_f066) and all its properties, with the souls held; a hero called
// for its souls and given stars for them, souls given up for gold or bond points and runes for gold, a skill, a bond
// or a rune raised, the skills reset, the rune recast, a hero awakened, the battle team, the tonics that give it
// experience, a hero's growth passed on to another; the hero killer (HeroKillerMng): the stages killed in the round,
// the fight with the current stage's monster (decided at once: the character's level against the stage's), going on
// after it, and a new round for one of the day's times.
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>NewEntourageMng.C2S_Entourage(list) and C2S_CancelFightInfo: the battle team set, or emptied.</summary>
        const int HeroTeamAction = 1017;
        const int HeroTeamCancelAction = 1052;
        /// <summary>NewEntourageMng.C2S_AskEntourageInHeriteInfo: a hero's growth passed on to another.</summary>
        const int HeroInheritAction = 11046;
        /// <summary>NewEntourageMng.C2S_AskExchange: heroes' souls (their soul items) given up; type 1 for gold, 2 for bond points.</summary>
        const int HeroExchangeAction = 11029;
        const int HeroExchangeForGold = 1;
        const int HeroExchangeForBondPoints = 2;
        /// <summary>NewEntourageMng.C2S_FetterUp: a bond raised a level.</summary>
        const int HeroBondUpAction = 1219;
        /// <summary>NewEntourageMng.C2S_AskAttributeInfo: all of a hero's properties.</summary>
        const int HeroPropertiesAction = 11062;
        /// <summary>NewEntourageMng.C2S_AskEntourageAwaken: a hero awakened one star more.</summary>
        const int HeroAwakenAction = 11123;
        /// <summary>NewEntourageMng.C2S_SkillLevRest: a hero's skills back to level 1, type 1 or 2 (the dearer one).</summary>
        const int HeroSkillResetAction = 11060;
        /// <summary>NewEntourageMng.C2S_EntourageRuneUpLev and C2S_EntourageRuneUpOrder: a hero's rune raised a level or an order.</summary>
        const int RuneLevelAction = 11049;
        const int RuneOrderAction = 11050;
        /// <summary>NewEntourageMng.C2S_EntourageRuneRecast: a hero's rune back to level and order 0, type 0 or 1 (the dearer one).</summary>
        const int RuneRecastAction = 11051;
        /// <summary>NewEntourageMng.C2S_EntourageAddExp: a tonic (its item type) given to a hero.</summary>
        const int HeroAddExpAction = 1264;
        /// <summary>HeroKillerMng's requests.</summary>
        const int KillerListAction = 17020;
        const int KillerFightAction = 17021;
        const int KillerReloadAction = 17022;
        const int KillerContinueAction = 17023;
        /// <summary>Refusals (ErrorCodeConfig).</summary>
        const int NoKillerRounds = 1801;
        const int NoTonic = 1802;
        const int HeroAtMasterLevel = 1803;
        const int NoSouls = 1804;
        const int HeroLevelTooLow = 1805;
        const int NoBondPoints = 1806;
        const int BondTargetTooWeak = 1807;
        const int NoRuneMaterial = 1808;
        const int RuneAtMax = 1809;
        const int NoHeroSkillPoints = 1810;
        const int HeroSkillAtMax = 1811;
        const int AwakenAtMax = 1812;
        const int AwakenLevelTooLow = 1813;
        const int NoAwakenStones = 1814;

        partial void RegistHeroesJobs()
        {
            // The details of every hero, those not got too; the souls held come with them (they are resources of the
            // character).
            OnAction((int)NewEntourageActionType.ASKALLDETEILS, (s, c, pt) =>
            {
                s.Send(HeroResources(c));
                foreach (entourage_list_new hero in c.HeroRoster())
                {
                    s.Send(HeroInfo(c, hero));
                    uint awakened;
                    if (c.heroAwakening.TryGetValue(hero.etype, out awakened))
                        s.Send(new pt_new_entourage_info_f066 { etype = hero.etype, num1 = awakened });
                }
            });
            OnAction((int)NewEntourageActionType.ASKSINGLEENTOURAGE, (s, c, pt) =>
            {
                entourage_list_new hero = c.entourages.Find(e => e.etype == ((pt_action_int_d003)pt).data);
                if (hero != null)
                    s.Send(HeroInfo(c, hero));
            });
            // A hero is called for its souls; the client asks for its details next.
            OnAction((int)NewEntourageActionType.ASKACTIVE, (s, c, pt) =>
            {
                uint etype = (uint)((pt_action_int_d003)pt).data;
                World.HeroKind kind;
                entourage_list_new hero = c.entourages.Find(e => e.etype == etype);
                if (!World.HeroKinds.TryGetValue(etype, out kind) || hero != null && hero.is_active != 0)
                    return;
                uint souls;
                c.heroSouls.TryGetValue(kind.soul, out souls);
                if (souls < World.HeroActiveSouls)
                {
                    s.Send(new pt_error_info_d001 { error = NoSouls });
                    return;
                }
                c.heroSouls[kind.soul] = souls - World.HeroActiveSouls;
                if (hero == null)
                {
                    hero = new entourage_list_new { etype = etype };
                    c.entourages.Add(hero);
                }
                hero.is_active = 1;
                hero.lev = 1;
                hero.star = 1;
                s.Send(HeroResources(c));
            });
            // The heroes got, at most as many as a team holds; each hero whose place changed is told again. The arena's
            // defence team (SetArenaTeamWnd) is set the same way.
            byId[0xF014] = (s, p) => Answer(s, p, (s2, c, pt) =>
            {
                pt_action_list_f014 ask = (pt_action_list_f014)pt;
                if (ask.action != HeroTeamAction && ask.action != (int)cmd_def.C2S_Cmd_Arena_Ask_Guard_Set)
                    return;
                List<uint> team = new List<uint>();
                foreach (id_list id in ask.id_list)
                {
                    if (team.Count < World.HeroTeamMax && !team.Contains(id.id) && c.entourages.Exists(e => e.etype == id.id && e.is_active != 0))
                        team.Add(id.id);
                }
                if (ask.action != HeroTeamAction)
                {
                    c.arenaGuard.Clear();
                    c.arenaGuard.AddRange(team);
                    s2.Send(ArenaGuard(c));
                    return;
                }
                SetHeroTeam(s2, c, team);
            });
            OnAction(HeroTeamCancelAction, (s, c, pt) => SetHeroTeam(s, c, new List<uint>()));
            // Every soul held of the heroes named goes, for the gold or bond points its hero's quality sets; every rune of
            // the kinds named (EntourageRuneExchangeUi), for the gold its quality sets.
            byId[0xF026] = (s, p) => Answer(s, p, (s2, c, pt) =>
            {
                pt_action_list_and_data_f026 ask = (pt_action_list_and_data_f026)pt;
                Dictionary<uint, uint> rates = ask.data == HeroExchangeForGold ? World.SoulExchangeGold : ask.data == HeroExchangeForBondPoints ? World.SoulExchangeBondPoints : null;
                if (ask.action != HeroExchangeAction || rates == null)
                    return;
                uint got = 0;
                bool runes = false;
                foreach (id_list id in ask.id_list)
                {
                    uint souls, rate, quality;
                    foreach (World.HeroKind kind in World.HeroKinds.Values)
                    {
                        if (kind.soulItem != id.id || !c.heroSouls.TryGetValue(kind.soul, out souls) || !rates.TryGetValue(kind.quality, out rate))
                            continue;
                        got += souls * rate;
                        c.heroSouls[kind.soul] = 0;
                    }
                    uint held = 0;
                    foreach (item_des item in c.items.FindAll(i => i.type == id.id))
                        held += item.num;
                    if (rates == World.SoulExchangeGold && World.RuneItemQuality.TryGetValue(id.id, out quality) && held > 0 && TakeItems(c, id.id, held))
                    {
                        got += held * rates[quality];
                        runes = true;
                    }
                }
                if (got == 0)
                    return;
                if (runes)
                    SendBag(s2, c);
                if (rates == World.SoulExchangeGold)
                {
                    c.gold += got;
                    s2.Send(Resources(c, ActorBaseTag.Coin));
                }
                else
                    c.bondPoints += got;
                s2.Send(HeroResources(c));
                s2.Send(new pt_entourage_debt_exchange_succ_f030 { name = c.name, num = got });
            });
            // The giver's experience (80% of it for gold, all of it for diamonds) goes to the taker; the giver starts
            // again at level 1. Neither may be in the battle team.
            OnAction(HeroInheritAction, (s, c, pt) =>
            {
                pt_action_tri_int_f025 ask = (pt_action_tri_int_f025)pt;
                entourage_list_new giver = c.entourages.Find(e => e.etype == ask.data_One && e.is_active != 0);
                entourage_list_new taker = c.entourages.Find(e => e.etype == ask.data_Two && e.is_active != 0);
                if (giver == null || taker == null || giver == taker || c.heroTeam.Contains(giver.etype) || c.heroTeam.Contains(taker.etype))
                    return;
                bool all = ask.data_Three == (ulong)InheriteType.UNBIND;
                if (all ? c.money < World.InheritDiamonds : c.gold < World.InheritGold)
                {
                    s.Send(new pt_error_info_d001 { error = all ? NoDiamond : NoGold });
                    return;
                }
                if (all)
                    c.money -= World.InheritDiamonds;
                else
                    c.gold -= World.InheritGold;
                uint exp = World.HeroTotalExp(giver);
                giver.lev = 1;
                giver.exp = 0;
                World.AddHeroExp(c, taker, all ? exp : exp * 4 / 5);
                s.Send(Resources(c, ActorBaseTag.Coin, ActorBaseTag.Diamond));
                s.Send(HeroInfo(c, giver));
                s.Send(HeroInfo(c, taker));
            });
            // A star more for the souls its stars ask, at the hero level they ask.
            OnAction((int)NewEntourageActionType.ASKUPGRADE, (s, c, pt) =>
            {
                entourage_list_new hero = c.entourages.Find(e => e.etype == ((pt_action_int_d003)pt).data && e.is_active != 0);
                World.HeroKind kind;
                if (hero == null || !World.HeroKinds.TryGetValue(hero.etype, out kind) || hero.star >= World.HeroMaxStar)
                    return;
                uint souls;
                c.heroSouls.TryGetValue(kind.soul, out souls);
                if (hero.lev < World.StarUpLevel(hero.star))
                    s.Send(new pt_error_info_d001 { error = HeroLevelTooLow });
                else if (souls < World.StarUpSouls(hero.star))
                    s.Send(new pt_error_info_d001 { error = NoSouls });
                else
                {
                    c.heroSouls[kind.soul] = souls - World.StarUpSouls(hero.star);
                    hero.star++;
                    s.Send(HeroResources(c));
                    s.Send(HeroInfo(c, hero));
                }
            });
            // One tonic from the bag; a hero that has reached its master's level takes no more.
            OnAction(HeroAddExpAction, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                entourage_list_new hero = c.entourages.Find(e => e.etype == ask.data_Two && e.is_active != 0);
                uint exp;
                if (hero == null || !World.HeroTonics.TryGetValue((uint)ask.data_One, out exp))
                    return;
                item_des tonic = c.items.Find(i => i.type == ask.data_One && i.num > 0);
                if (tonic == null)
                    s.Send(new pt_error_info_d001 { error = NoTonic });
                else if (hero.lev >= c.level)
                    s.Send(new pt_error_info_d001 { error = HeroAtMasterLevel });
                else
                {
                    tonic.num--;
                    if (tonic.num == 0)
                        c.items.Remove(tonic);
                    World.AddHeroExp(c, hero, exp);
                    s.Send(Changed(tonic));
                }
                s.Send(HeroInfo(c, hero));
            });
            // An open bond below its last level, when the other hero has the level and stars it asks, for its bond points.
            OnAction(HeroBondUpAction, (s, c, pt) =>
            {
                uint id = (uint)((pt_action_int_d003)pt).data;
                uint level = c.BondLevel(id);
                World.Bond bond;
                if (level == 0 || !World.Bonds.TryGetValue(id, out bond) || level >= bond.MaxLevel)
                    return;
                entourage_list_new target = c.entourages.Find(e => e.etype == bond.target);
                if (target.lev < bond.targetLevel[level - 1] || target.star < bond.targetStar[level - 1])
                    s.Send(new pt_error_info_d001 { error = BondTargetTooWeak });
                else if (c.bondPoints < bond.points[level - 1])
                    s.Send(new pt_error_info_d001 { error = NoBondPoints });
                else
                {
                    c.bondPoints -= bond.points[level - 1];
                    c.bondLevels[id] = level + 1;
                    s.Send(HeroResources(c));
                    s.Send(HeroInfo(c, c.entourages.Find(e => e.etype == bond.hero)));
                }
            });
            // Its hit points, attack and defence with its awakening and what its rune adds to them, and the rune's others.
            OnAction(HeroPropertiesAction, (s, c, pt) =>
            {
                entourage_list_new hero = c.entourages.Find(e => e.etype == ((pt_action_int_d003)pt).data && e.is_active != 0);
                if (hero == null)
                    return;
                pt_entourage_property_f033 info = new pt_entourage_property_f033();
                info.property_list.AddRange(World.HeroAllProperties(c, hero));
                s.Send(info);
            });
            // One awakening star more for a hero of the highest quality at the most stars, at the level it asks, for its stones.
            OnAction(HeroAwakenAction, (s, c, pt) =>
            {
                entourage_list_new hero = c.entourages.Find(e => e.etype == ((pt_action_int_d003)pt).data && e.is_active != 0);
                World.HeroKind kind;
                if (hero == null || !World.HeroKinds.TryGetValue(hero.etype, out kind) || kind.quality < World.AwakenQuality || hero.star < World.HeroMaxStar)
                    return;
                uint awakened;
                c.heroAwakening.TryGetValue(hero.etype, out awakened);
                if (awakened >= World.AwakenMax)
                    s.Send(new pt_error_info_d001 { error = AwakenAtMax });
                else if (hero.lev < World.AwakenLevel(awakened))
                    s.Send(new pt_error_info_d001 { error = AwakenLevelTooLow });
                else if (!TakeItems(c, World.AwakenStone, awakened + 1))
                    s.Send(new pt_error_info_d001 { error = NoAwakenStones });
                else
                {
                    c.heroAwakening[hero.etype] = awakened + 1;
                    SendBag(s, c);
                    s.Send(HeroInfo(c, hero));
                    s.Send(new pt_new_entourage_info_f066 { etype = hero.etype, num1 = awakened + 1 });
                }
            });
            // data_One: the hero, data_Two: one of its skills; a level below the hero's and the skill's last, for its points.
            OnAction((int)NewEntourageActionType.ASKSKILLUP, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                entourage_list_new hero = c.entourages.Find(e => e.etype == ask.data_One && e.is_active != 0);
                uint[] skills;
                uint skill = (uint)ask.data_Two;
                if (hero == null || !World.HeroSkills.TryGetValue(hero.etype, out skills) || System.Array.IndexOf(skills, skill) < 0)
                    return;
                uint level = HeroSkillLevel(c, skill);
                if (level >= hero.lev || level >= World.HeroSkillMaxLevel)
                    s.Send(new pt_error_info_d001 { error = HeroSkillAtMax });
                else if (c.heroSkillPoints < World.HeroSkillCost(level))
                    s.Send(new pt_error_info_d001 { error = NoHeroSkillPoints });
                else
                {
                    c.heroSkillPoints -= World.HeroSkillCost(level);
                    c.heroSkillLevels[skill] = level + 1;
                    s.Send(HeroResources(c));
                    s.Send(HeroInfo(c, hero));
                }
            });
            OnAction(HeroSkillResetAction, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                entourage_list_new hero = c.entourages.Find(e => e.etype == ask.data_One && e.is_active != 0);
                uint[] skills;
                if (hero == null || ask.data_Two < 1 || ask.data_Two > 2 || !World.HeroSkills.TryGetValue(hero.etype, out skills))
                    return;
                uint spent = 0;
                foreach (uint skill in skills)
                {
                    for (uint level = 1; level < HeroSkillLevel(c, skill); level++)
                        spent += World.HeroSkillCost(level);
                }
                if (spent == 0)
                    return;
                uint price = World.SkillResetDiamonds[ask.data_Two - 1];
                if (c.money < price)
                {
                    s.Send(new pt_error_info_d001 { error = NoDiamond });
                    return;
                }
                c.money -= price;
                foreach (uint skill in skills)
                    c.heroSkillLevels.Remove(skill);
                c.heroSkillPoints += ask.data_Two == 2 ? spent : spent * 4 / 5;
                s.Send(Resources(c, ActorBaseTag.Diamond));
                s.Send(HeroResources(c));
                s.Send(HeroInfo(c, hero));
            });
            OnAction(RuneLevelAction, (s, c, pt) => RaiseRune(s, c, (uint)((pt_action_int_d003)pt).data, c.runeLevels, World.RuneMaxLevel, World.RuneDust));
            OnAction(RuneOrderAction, (s, c, pt) => RaiseRune(s, c, (uint)((pt_action_int_d003)pt).data, c.runeOrders, World.RuneMaxOrder, World.RuneTonic));
            OnAction(RuneRecastAction, (s, c, pt) =>
            {
                pt_action_two_int_d012 ask = (pt_action_two_int_d012)pt;
                entourage_list_new hero = c.entourages.Find(e => e.etype == ask.data_One && e.is_active != 0);
                if (hero == null || ask.data_Two > 1)
                    return;
                uint level, order;
                c.runeLevels.TryGetValue(hero.etype, out level);
                c.runeOrders.TryGetValue(hero.etype, out order);
                // Raising from n took n + 1: the dust and tonics taken are the sums up to the level and the order.
                uint dust = level * (level + 1) / 2, tonics = order * (order + 1) / 2;
                if (dust + tonics == 0)
                    return;
                uint price = World.RuneRecastDiamonds[ask.data_Two];
                if (c.money < price)
                {
                    s.Send(new pt_error_info_d001 { error = NoDiamond });
                    return;
                }
                if (ask.data_Two == 0)
                {
                    dust = dust * 4 / 5;
                    tonics = tonics * 4 / 5;
                }
                if (c.FreePlaces() < (dust > 0 ? 1 : 0) + (tonics > 0 ? 1 : 0))
                {
                    s.Send(new pt_error_info_d001 { error = BagFull });
                    return;
                }
                if (dust > 0)
                    GiveItem(s, c, World.RuneDust, dust);
                if (tonics > 0)
                    GiveItem(s, c, World.RuneTonic, tonics);
                c.money -= price;
                c.runeLevels.Remove(hero.etype);
                c.runeOrders.Remove(hero.etype);
                s.Send(Resources(c, ActorBaseTag.Diamond));
                s.Send(HeroInfo(c, hero));
            });
            OnAction(KillerListAction, (s, c, pt) => SendKiller(s, c));
            // Only the current stage is fought; a win kills it and drops its gold, a loss drops nothing.
            OnAction(KillerFightAction, (s, c, pt) =>
            {
                World.KillerStage stage = c.CurrentStage();
                if (stage == null || stage.id != ((pt_action_int_d003)pt).data)
                    return;
                pt_req_continue_hc_e118 result = new pt_req_continue_hc_e118();
                if (c.level >= stage.level)
                {
                    c.killedStages.Add(stage.id);
                    c.gold += stage.gold;
                    result.drops.Add(new drop_des { type = World.GoldItem, num = stage.gold, owner = c.id });
                    s.Send(Resources(c, ActorBaseTag.Coin));
                }
                s.Send(result);
            });
            OnAction(KillerContinueAction, (s, c, pt) => SendKiller(s, c));
            OnAction(KillerReloadAction, (s, c, pt) =>
            {
                copy_times times = c.KillerTimes();
                if (times.times == 0)
                    s.Send(new pt_error_info_d001 { error = NoKillerRounds });
                else
                {
                    times.times--;
                    c.killedStages.Clear();
                }
                SendKiller(s, c);
            });
        }

        /// <summary>
        /// A hero's details: not got (0), got (1) or in the battle team (2, EntourageEntourageFightType), its level,
        /// stars, strength, hit points, attack and defence, its skills, rune and open bonds (each by its id) with their
        /// levels.
        /// </summary>
        static pt_entourage_info_new_f036 HeroInfo(World.Character c, entourage_list_new hero)
        {
            pt_entourage_info_new_f036 info = new pt_entourage_info_new_f036();
            info.eType = hero.etype;
            info.lev = hero.lev;
            info.exp = hero.exp;
            info.eStar = hero.star;
            uint awakened;
            c.heroAwakening.TryGetValue(hero.etype, out awakened);
            info.fighting = World.HeroFighting(hero) + awakened * World.HeroStarFighting;
            info.fightType = hero.is_active == 0 ? 0u : c.heroTeam.Contains(hero.etype) ? 2u : 1u;
            info.is_alive = 1;
            info.property_list.AddRange(World.HeroAllProperties(c, hero));
            uint[] skills;
            if (hero.is_active != 0 && World.HeroSkills.TryGetValue(hero.etype, out skills))
            {
                foreach (uint skill in skills)
                    info.skill_list.Add(new skill_list { skillId = skill, skillLev = HeroSkillLevel(c, skill) });
            }
            // The client reads one rune entry a hero.
            info.rune_list.Add(World.Rune(c, hero));
            foreach (KeyValuePair<uint, World.Bond> bond in World.Bonds)
            {
                uint level = bond.Value.hero == hero.etype ? c.BondLevel(bond.Key) : 0;
                if (level != 0)
                    info.entourage_fetter_info.Add(new entourage_fetter_info { entourage_id = bond.Key, fetter_lev = level });
            }
            return info;
        }

        /// <summary>A got hero's skill's level (1 until raised).</summary>
        static uint HeroSkillLevel(World.Character c, uint skill)
        {
            uint level;
            return c.heroSkillLevels.TryGetValue(skill, out level) ? level : 1;
        }

        /// <summary>A got hero's rune level or order (by the table given) one up to its last, for its number plus one of the item given.</summary>
        static void RaiseRune(Session s, World.Character c, uint etype, Dictionary<uint, uint> raised, uint max, uint item)
        {
            entourage_list_new hero = c.entourages.Find(e => e.etype == etype && e.is_active != 0);
            if (hero == null)
                return;
            uint now;
            raised.TryGetValue(etype, out now);
            if (now >= max)
                s.Send(new pt_error_info_d001 { error = RuneAtMax });
            else if (!TakeItems(c, item, now + 1))
                s.Send(new pt_error_info_d001 { error = NoRuneMaterial });
            else
            {
                raised[etype] = now + 1;
                SendBag(s, c);
                s.Send(HeroInfo(c, hero));
            }
        }

        static void SetHeroTeam(Session s, World.Character c, List<uint> team)
        {
            List<uint> changed = new List<uint>(team.FindAll(e => !c.heroTeam.Contains(e)));
            changed.AddRange(c.heroTeam.FindAll(e => !team.Contains(e)));
            c.heroTeam.Clear();
            c.heroTeam.AddRange(team);
            foreach (entourage_list_new hero in c.entourages)
            {
                if (changed.Contains(hero.etype))
                    s.Send(HeroInfo(c, hero));
            }
            s.Send(new pt_entourage_succeed_new_f037 { success_action = 2 });
        }

        /// <summary>The heroes' souls, the bond points and the heroes' skill points held (resources of the character).</summary>
        static pt_update_base_d01d HeroResources(World.Character c)
        {
            pt_update_base_d01d update = new pt_update_base_d01d { uid = c.id };
            foreach (World.HeroKind kind in World.HeroKinds.Values)
            {
                uint souls;
                c.heroSouls.TryGetValue(kind.soul, out souls);
                update.property_list.Add(new property { type = kind.soul, data = souls });
            }
            update.property_list.Add(new property { type = (uint)ActorBaseTag.HeroFettersPoint, data = c.bondPoints });
            update.property_list.Add(new property { type = (uint)ActorBaseTag.HeroSkillPoint, data = c.heroSkillPoints });
            return update;
        }

        /// <summary>The dungeons' free times (the new rounds left), then the stages killed in the round.</summary>
        void SendKiller(Session s, World.Character c)
        {
            c.KillerTimes();
            pt_copy_times_d206 times = new pt_copy_times_d206();
            times.copys.AddRange(c.dungeonTimes);
            times.passed.AddRange(c.dungeonsPassed);
            s.Send(times);
            pt_join_hero_challenge_d416 killed = new pt_join_hero_challenge_d416();
            killed.hero_challenge_id_list.AddRange(c.killedStages);
            s.Send(killed);
        }
    }
}
