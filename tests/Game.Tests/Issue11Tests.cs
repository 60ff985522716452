using System;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// Issue 11: the guild (GuildMng), opened from the home's guild button: the list, founding a guild and its main
/// window (GUILDMAIN: the guild's info).
/// </summary>
[Collection("server")]
public class Issue11Tests : IClassFixture<ServerFixture>
{
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Home = "GameCenter/UIRoot/NewHomeMainWnd/";
    const string List = "GameCenter/UIRoot/GuildWnd/";
    const string Info = "GameCenter/UIRoot/GuildMainWnd/GuildBaseWnd/";
    readonly ServerFixture server;

    public Issue11Tests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>A new account's character (set up by the action given), logged in, with the guild window open.</summary>
    HostProcess AtGuild(Action<World.Character> setUp, out World.Character c)
    {
        string account = "g" + Guid.NewGuid().ToString("N").Substring(0, 10);
        World world = server.Server.World;
        c = world.Create(world.Login(account, "secret", 1), "Guild" + account, 3, 1);
        setUp(c);
        HostProcess host = new HostProcess(server);
        host.LogIn(account);
        host.WaitShow("curPlayerName: Guild" + account);
        host.Send("click " + Main + "homeBtn/obtainBtn");
        host.WaitShow("[NewHomeMainWnd]");
        host.Send("click " + Home + "guildBtn");
        return host;
    }

    [Fact]
    public void FoundingAGuildCostsDiamondsAndOpensItsInfo()
    {
        World.Character c;
        string name = "L" + Guid.NewGuid().ToString("N").Substring(0, 6);
        using (HostProcess host = AtGuild(ch => ch.money = 150, out c))
        {
            host.WaitShow("GuildWnd/cost: 100");
            host.Send("click " + List + "createGuildBtn");
            host.Send("type " + List + "createName " + name);
            host.Send("click " + List + "createBtn");
            host.WaitShow("guildName: [b]" + name);
            host.WaitShow("DiamondCount: 50");
        }
    }

    [Fact]
    public void TheChairmanTakesInAnApplicantAndTheMembersShowIt()
    {
        World.Character c;
        World world = server.Server.World;
        string applicant = "A" + Guid.NewGuid().ToString("N").Substring(0, 8);
        using (HostProcess host = AtGuild(ch =>
        {
            World.Character a = world.Create(world.Login(applicant, "secret", 1), applicant, 1, 1);
            world.FoundGuild(ch, "G" + applicant).applicants.Add(a.id);
        }, out c))
        {
            host.WaitShow("GuildBaseWnd/memberNum: 1/20");
            host.Send("click " + Info + "agreeAllBtn");
            host.WaitShow("GuildBaseWnd/memberNum: 2/20");
            host.WaitShow("memberName: [b]" + applicant);
            host.Send("click " + Info + "togcoll1");
            host.WaitShow("desLab: " + applicant + " joined the guild.");
        }
    }

    [Fact]
    public void TheFirstBlessingOfTheDayIsFreeAndTheNextTakesACandle()
    {
        World.Character c;
        World world = server.Server.World;
        using (HostProcess host = AtGuild(ch =>
        {
            world.FoundGuild(ch, "B" + Guid.NewGuid().ToString("N").Substring(0, 8));
            ch.items.Add(new item_des { id = 1, type = 6170, num = 1, pos = 1 });
        }, out c))
        {
            host.WaitShow("blessBtnLab: Bless (free)");
            host.Send("click " + Info + "blessBtn");
            host.WaitShow("expValLab: 50/1000");
            host.Send("click " + Info + "blessBtn");
            host.WaitShow("expValLab: 150/1000");
            Assert.DoesNotContain(c.items, i => i.type == 6170);
        }
    }
}
