using System;
using System.Diagnostics;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// Issue 8: the heroes (ENTOURAGE_MAIN) and the hero killer (HEROKILLER), each opened from its button of the main
/// screen.
/// </summary>
[Collection("server")]
public class Issue8Tests : IClassFixture<ServerFixture>
{
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Killer = "GameCenter/UIRoot/HeroKillerWnd/";
    readonly ServerFixture server;

    public Issue8Tests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>A new account's character (set up by the action given), logged in, in the city.</summary>
    HostProcess InCity(Action<World.Character> setUp)
    {
        string account = "k" + Guid.NewGuid().ToString("N").Substring(0, 10);
        World world = server.Server.World;
        World.Character c = world.Create(world.Login(account, "secret", 1), "Hunt" + account, 3, 1);
        setUp(c);
        HostProcess host = new HostProcess(server);
        host.LogIn(account);
        host.WaitShow("curPlayerName: Hunt" + account);
        return host;
    }

    /// <summary>Runs frames until the hero killer's result popup has gone on to the next stage.</summary>
    static void GoneOn(HostProcess host)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (host.Show().Contains("[HeorKillerContinueUI]") && watch.Elapsed.TotalSeconds < 30)
            host.Send("wait 30");
        Assert.DoesNotContain("[HeorKillerContinueUI]", host.Show());
    }

    [Fact]
    public void TheHeroKillerBeatsTheCurrentStageAtItsLevelAndGoesOnToTheNext()
    {
        using (HostProcess host = InCity(c => c.level = 3))
        {
            host.Send("click " + Main + "heroKillerBtn/obtainBtn");
            host.WaitShow("killCount: 0/3");
            host.Send("click " + Killer + "monster1");
            host.Send("click " + Killer + "accessUI/gotoBtn");
            host.WaitShow("HeorKillerContinueUI/label: Monster slain!");
            // The popup goes on by itself after its countdown, back to the main screen; the next stage is the troll,
            // beaten at level 3.
            GoneOn(host);
            host.Send("click " + Main + "heroKillerBtn/obtainBtn");
            host.WaitShow("killCount: 1/3");
            host.Send("click " + Killer + "monster2");
            host.Send("click " + Killer + "accessUI/gotoBtn");
            host.WaitShow("HeorKillerContinueUI/label: Monster slain!");
            GoneOn(host);
            host.Send("click " + Main + "heroKillerBtn/obtainBtn");
            host.WaitShow("killCount: 2/3");
            host.Send("click " + Killer + "monster3");
            host.Send("click " + Killer + "accessUI/gotoBtn");
            host.WaitShow("HeorKillerContinueUI/label: The monster was too strong.");
        }
    }
}
