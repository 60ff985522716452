// Stand-in for the game server (see README): the pushes a player gets on entering, before the scene to load:
// the state of the timed events that the city's main screen reads as it opens (none runs unless the World
// holds one), the character's item buffs, and its god equipment (GodInstalledMng asks for none).
using st.net.NetBase;

namespace GameServerStandIn
{
    public partial class Handlers
    {
        partial void EnterPushes(Session s)
        {
            s.Send(new pt_gm_act_double_f112 { startTime = world.DoubleEvent.start, endTime = world.DoubleEvent.end, desc = world.DoubleEvent.desc });
            s.Send(new pt_gm_act_discount_f113 { startTime = world.DiscountEvent.start, endTime = world.DiscountEvent.end, desc = world.DiscountEvent.desc });
            s.Send(BuffState(s.player));
            s.Send(GodInfo(s.player));
            s.Send(Rebate(s.player));
            s.Send(new pt_req_mail_d20a { mails = s.player.mails });
        }
    }
}
