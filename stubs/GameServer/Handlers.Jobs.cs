// Stand-in for the game server (see README): the answers to the requests the client sends on entering the game
// (MainPlayerMng.ApplySubData) and after, one file per area (Handlers.<Area>.cs), registered here.
// Not answered, the client going on without them: what needs an activity or bosses this stand-in does not run:
// investment (20009), world bosses (20019), snatch bosses (20018).
using System;
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        partial void RegistJobs()
        {
            RegistBag();
            RegistTasks();
            RegistSkills();
            RegistSocial();
            RegistArena();
            RegistShop();
            RegistDungeons();
        }

        /// <summary>Answers the action of a character in the game (ignored before it has entered).</summary>
        void OnAction(int action, Action<Session, World.Character, Pt> h)
        {
            byAction[action] = (s, pt) => Answer(s, pt, h);
        }

        /// <summary>Answers the message of a character in the game (ignored before it has entered).</summary>
        void OnMessage(uint id, Action<Session, World.Character, Pt> h)
        {
            byId[id] = (s, pt) => Answer(s, pt, h);
        }

        static void Answer(Session s, Pt pt, Action<Session, World.Character, Pt> h)
        {
            if (s.player == null)
                return;
            s.player.CheckDay();
            h(s, s.player, pt);
        }

        /// <summary>The next midnight (UTC), when the daily counts start again.</summary>
        static uint NextDay()
        {
            return (World.Now() / 86400 + 1) * 86400;
        }
    }
}
