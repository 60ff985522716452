using System;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// Issue 14: welfare, targets, achievements and guides, opened from the main screen's buttons.
/// </summary>
[Collection("server")]
public class Issue14Tests : IClassFixture<ServerFixture>
{
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    readonly ServerFixture server;

    public Issue14Tests(ServerFixture server)
    {
        this.server = server;
    }

    [Fact]
    public void SevenDayTargetsShowTheFirstDaysGoalsWithTheServersProgress()
    {
        string account = "t" + Guid.NewGuid().ToString("N").Substring(0, 10);
        World world = server.Server.World;
        World.Character c = world.Create(world.Login(account, "secret", 1), "Aim" + account, 3, 1);
        c.sevenTargets.Add(new seven_day_target_info_list { target_id = 102, target_num = 2 });
        c.sevenRewards.Add(new seven_day_target_rewards_list { rewards_id = 1, rewards_num = 3 });
        using (HostProcess host = new HostProcess(server))
        {
            host.LogIn(account);
            host.WaitShow("curPlayerName: Aim" + account);
            host.Send("click " + Main + "sevenDayTargetBtn");
            host.WaitShow("targetItems0/targetDes: Reach level 5");
            host.WaitShow("targetItems1/progress: [-][ff0000]2[-][-][00ff00]/3[-]");
            // The first day's reward (two kinds of stones), taken once its three goals are done, goes to the bag.
            host.Send("click GameCenter/UIRoot/TargetMainWnd/singleMainUi/getBtn");
            host.Send("wait 30");
            host.Send("click " + Main + "bagBtn/obtainBtn");
            host.WaitShow("BackPackWnd/labBagCount: 2/40");
        }
    }
}
