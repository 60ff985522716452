// Stand-in for the game server (see README): the pushes a player gets on entering, before the scene to load:
// the state of the timed events that the city's main screen reads as it opens (none runs unless the World
// holds one), the character's item buffs, its god equipment and its album (GodInstalledMng asks for none), the
// collection exchange's tasks (StoryRewardMng asks for none), the maze's activity, open today (the main screen's
// maze button reads its time; nothing asks for it), and the cards held (their daily rewards come as mails).
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        partial void EnterPushes(Session s)
        {
            // The server's clock first: the replies to the requests the managers send as they are made (the special
            // offer's end) are read against it.
            s.Send(new pt_system_time_d236 { time = (int)World.Now() });
            s.Send(new pt_system_time_zone_f067 { time_zone = world.timeZone });
            s.Send(DoubleRecharge());
            s.Send(SystemDiscount());
            s.Send(BuffState(s.player));
            s.Send(GodInfo(s.player));
            s.Send(GodAlbum(s.player));
            s.Send(Rebate(s.player));
            s.Send(ContinuousTopUp(s.player));
            s.Send(Emblems(s.player));
            s.Send(Collection(s.player));
            uint today = World.Now() / 86400 * 86400;
            s.Send(new pt_all_system_activity_f021 { list = { new system_activity_info { id = World.MazeActivity, state = 1, start_time = today, end_time = today + 86400 } } });
            // A day on which the character entered (the festival login and the weekly tasks count them).
            s.player.loginDays.Add(World.Now() / 86400);
            Cards(s, s.player);
            s.Send(new pt_req_mail_d20a { mails = s.player.mails });
        }
    }
}
