// Stand-in for the game server (see README): the answers of the heroes' jobs: the heroes (NewEntourageMng): each
// hero's details (pt_entourage_info_new_f036: its level, stars, strength and place in the battle team) with the souls
// held, a hero called for its souls and given stars for them, the battle team, the tonics that give it experience,
// a hero's growth passed on to another; the hero killer (HeroKillerMng): the stages killed in the round, the fight
// with the current stage's monster (decided at once: the character's level against the stage's), going on after it,
// and a new round for one of the day's times.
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

        partial void Regist8()
        {
            // The details of every hero, those not got too; the souls held come with them (they are resources of the
            // character).
            OnAction((int)NewEntourageActionType.ASKALLDETEILS, (s, c, pt) =>
            {
                s.Send(Souls(c));
                foreach (entourage_list_new hero in c.HeroRoster())
                    s.Send(HeroInfo(c, hero));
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
                s.Send(Souls(c));
            });
            // The heroes got, at most as many as a team holds; each hero whose place changed is told again.
            byId[0xF014] = (s, p) => Answer(s, p, (s2, c, pt) =>
            {
                pt_action_list_f014 ask = (pt_action_list_f014)pt;
                if (ask.action != HeroTeamAction)
                    return;
                List<uint> team = new List<uint>();
                foreach (id_list id in ask.id_list)
                {
                    if (team.Count < World.HeroTeamMax && !team.Contains(id.id) && c.entourages.Exists(e => e.etype == id.id && e.is_active != 0))
                        team.Add(id.id);
                }
                SetHeroTeam(s2, c, team);
            });
            OnAction(HeroTeamCancelAction, (s, c, pt) => SetHeroTeam(s, c, new List<uint>()));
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
                    s.Send(Souls(c));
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
        /// stars, strength, hit points, attack and defence.
        /// </summary>
        static pt_entourage_info_new_f036 HeroInfo(World.Character c, entourage_list_new hero)
        {
            pt_entourage_info_new_f036 info = new pt_entourage_info_new_f036();
            info.eType = hero.etype;
            info.lev = hero.lev;
            info.exp = hero.exp;
            info.eStar = hero.star;
            info.fighting = World.HeroFighting(hero);
            info.fightType = hero.is_active == 0 ? 0u : c.heroTeam.Contains(hero.etype) ? 2u : 1u;
            info.is_alive = 1;
            info.property_list.AddRange(World.HeroProperties(hero));
            // The client reads one rune entry a hero; no rune is set in this stand-in.
            info.rune_list.Add(new entourage_rune_list());
            return info;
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

        /// <summary>The heroes' souls held (resources of the character).</summary>
        static pt_update_base_d01d Souls(World.Character c)
        {
            pt_update_base_d01d update = new pt_update_base_d01d { uid = c.id };
            foreach (World.HeroKind kind in World.HeroKinds.Values)
            {
                uint souls;
                c.heroSouls.TryGetValue(kind.soul, out souls);
                update.property_list.Add(new property { type = kind.soul, data = souls });
            }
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
