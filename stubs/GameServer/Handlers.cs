// Stand-in for the game server (see README): the answers to the client's requests, each computed from what was
// sent and from the server's state (World). Requests are found by message id, and the generic action messages
// (pt_action_*) by their action number.
using System;
using System.Collections.Generic;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        /// <summary>The action of the client's ping (LoginMng.PingAction), answered with the server's time.</summary>
        const int PingAction = 42;
        /// <summary>The refusal of a login with another password than the account's (ErrorCodeConfig).</summary>
        const int WrongPassword = 1101;

        readonly World world;
        readonly Dictionary<uint, Action<Session, Pt>> byId = new Dictionary<uint, Action<Session, Pt>>();
        readonly Dictionary<int, Action<Session, Pt>> byAction = new Dictionary<int, Action<Session, Pt>>();

        public Handlers(World world)
        {
            this.world = world;
            byId[0xA10F] = Login;
            byId[0xA002] = CreateCharacter;
            byId[0xA003] = AskNet;
            byId[0xA10E] = (s, pt) => { };
            byId[0xB001] = Enter;
            byId[0xB003] = (s, pt) => { };
            // The settings' loot filter, kept.
            OnMessage(0xC102, (s, c, pt) =>
            {
                pt_req_setting_pick_item_c102 set = (pt_req_setting_pick_item_c102)pt;
                c.pickSetting = new[] { set.setting_white, set.setting_green, set.setting_blue };
            });
            byAction[PingAction] = (s, pt) => s.Send(new pt_system_time_d236 { time = (int)World.Now() });
            RegistJobs();
            RegistHomeJobs(); RegistGrowthJobs(); RegistBagJobs(); RegistHeroesJobs(); RegistMountJobs(); RegistArenaJobs(); RegistGuildJobs();
            RegistShopJobs(); RegistActivitiesJobs(); RegistTreasuryJobs(); RegistWelfareJobs(); RegistTasksJobs(); RegistDungeonsJobs(); RegistSocialJobs();
        }

        // The answers of the jobs' requests, one area each (Handlers.<Area>.cs).
        partial void RegistHomeJobs();
        partial void RegistGrowthJobs();
        partial void RegistBagJobs();
        partial void RegistHeroesJobs();
        partial void RegistMountJobs();
        partial void RegistArenaJobs();
        partial void RegistGuildJobs();
        partial void RegistShopJobs();
        partial void RegistActivitiesJobs();
        partial void RegistTreasuryJobs();
        partial void RegistWelfareJobs();
        partial void RegistTasksJobs();
        partial void RegistDungeonsJobs();
        partial void RegistSocialJobs();

        /// <summary>Registers the handlers of the jobs' requests (the other parts of this class).</summary>
        partial void RegistJobs();

        /// <summary>What the server pushes between the player's data and the scene to load.</summary>
        partial void EnterPushes(Session s);

        public void Handle(Session s, Pt pt)
        {
            Action<Session, Pt> h;
            int action;
            if (Action(pt, out action))
            {
                if (byAction.TryGetValue(action, out h) || byId.TryGetValue(pt.Id, out h))
                    h(s, pt);
                else
                    Console.WriteLine("server: no answer for action " + action + " (" + pt.GetType().Name + ")");
                return;
            }
            if (byId.TryGetValue(pt.Id, out h))
                h(s, pt);
            else
                Console.WriteLine("server: no answer for " + pt.GetType().Name);
        }

        static bool Action(Pt pt, out int action)
        {
            action = 0;
            if (pt is pt_action_d002) action = ((pt_action_d002)pt).action;
            else if (pt is pt_action_int_d003) action = ((pt_action_int_d003)pt).action;
            else if (pt is pt_action_two_int_d012) action = (int)((pt_action_two_int_d012)pt).action;
            else if (pt is pt_action_tri_int_f025) action = (int)((pt_action_tri_int_f025)pt).action;
            else if (pt is pt_action_string_d004) action = (int)((pt_action_string_d004)pt).action;
            else if (pt is pt_action_list_and_data_f026) action = ((pt_action_list_and_data_f026)pt).action;
            else return false;
            return true;
        }

        void Login(Session s, Pt p)
        {
            pt_sdk_login_a10f pt = (pt_sdk_login_a10f)p;
            int server;
            int.TryParse(pt.line, out server);
            World.Account a = world.Login(pt.acc, pt.pwd, server);
            if (a == null)
            {
                Console.WriteLine("server: wrong password for " + pt.acc);
                s.Send(new pt_error_info_d001 { error = WrongPassword });
                return;
            }
            s.account = a;
            s.Send(new pt_login_auth_succ_a110 { jsondata = "{\"acc\":\"" + a.name.Replace("\"", "") + "\"}" });
            SendCharacterList(s);
        }

        void SendCharacterList(Session s)
        {
            pt_create_usr_list_a107 list = new pt_create_usr_list_a107();
            foreach (World.Character c in s.account.characters)
            {
                create_usr_info info = new create_usr_info();
                info.id = c.id;
                info.name = c.name;
                info.level = c.level;
                info.prof = c.prof;
                info.camp = c.camp;
                info.create_time = c.createTime;
                info.last_login_time = c.lastLoginTime;
                list.usr_list.Add(info);
            }
            s.Send(list);
        }

        void CreateCharacter(Session s, Pt p)
        {
            pt_req_create_usr_a002 pt = (pt_req_create_usr_a002)p;
            if (s.account == null)
                return;
            World.Character c = world.Create(s.account, pt.name, pt.prof, pt.camp);
            s.Send(new pt_create_usr_a106 { uid = c != null ? c.id : 0 });
        }

        /// <summary>The character's place in the queue while players are ahead of it, then its game server (this one)
        /// and a key to enter it.</summary>
        void AskNet(Session s, Pt p)
        {
            pt_req_net_a003 pt = (pt_req_net_a003)p;
            World.Character c = world.Find(pt.uid);
            if (s.account == null || c == null || c.account != s.account.name)
                return;
            if (c.queue > 0)
            {
                s.Send(new pt_queue_info_a104 { cur_num = c.queue-- });
                return;
            }
            s.Send(new pt_net_info_a105 { ip = "127.0.0.1", port = (uint)s.Port, uid = c.id, key = world.IssueKey(c.id) });
        }

        void Enter(Session s, Pt p)
        {
            pt_usr_enter_b001 pt = (pt_usr_enter_b001)p;
            if (!world.UseKey(pt.uid, pt.key))
            {
                s.Close();
                return;
            }
            World.Character c = world.Find(pt.uid);
            s.player = c;
            c.lastLoginTime = World.Now();
            s.Send(UserInfo(c));
            EnterPushes(s);
            s.Send(new pt_req_load_scene_b104 { scene = c.scene });
        }

        pt_usr_info_b102 UserInfo(World.Character c)
        {
            World.Guild guild = world.FindGuild(c.guild);
            pt_usr_info_b102 info = new pt_usr_info_b102();
            info.id = c.id;
            info.name = c.name;
            info.level = c.level;
            info.exp = c.exp;
            info.gold = c.gold;
            info.money = c.money;
            info.binding_coin = c.bindDiamonds;
            info.prof = c.prof;
            info.camp = c.camp;
            info.create_time = c.createTime;
            info.guild_name = guild != null ? guild.name : string.Empty;
            info.paragon_level = c.legendaryLev;
            info.scene_lev = c.sceneLev;
            info.vip_lev = c.vipLev;
            // VIP experience is the money recharged.
            info.vip_exp = c.rechargeMoney;
            // The other currencies and points the character holds, as (type, amount).
            info.resource_list.Add(new resource_list { type = (uint)ActorBaseTag.HomeMatriel, num = c.homeMaterial });
            info.resource_list.Add(new resource_list { type = (uint)ActorBaseTag.EquipMeltingValue, num = c.meltValue });
            info.resource_list.Add(new resource_list { type = (uint)ActorBaseTag.GoblinStore, num = c.goblinCoins });
            info.resource_list.Add(new resource_list { type = (uint)ActorBaseTag.HeroFettersPoint, num = c.bondPoints });
            info.resource_list.Add(new resource_list { type = (uint)ActorBaseTag.HeroSkillPoint, num = c.heroSkillPoints });
            info.resource_list.Add(new resource_list { type = (uint)ActorBaseTag.Emblem, num = c.emblem });
            return info;
        }
    }
}
