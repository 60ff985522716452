/*
 * Drives a client host against the shared test server through the guild windows reached from the
 * home window. Tests set up the guild side directly on the server's World (founding, applying,
 * answering, asks, wages), either in a setup action or before the host logs in, then click through
 * the client and check both the screen text and the server's Character and Guild objects. Some
 * tests run two or three hosts at once to see other logged-in characters told of a change. Names
 * are made unique with parts of new Guids, so tests on the one shared server do not find each
 * other's guilds.
 */
using System;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// The guild (GuildMng), opened from the home's guild button: the list, asking to join and founding a guild
/// (GUILDCREATE), its main window (GUILDMAIN: the guild's info, members, applicants, a kick, records, blessings, leaving; the soul stone
/// donations tab, the functions tab (wages taken) and the wages window (wages paid), placed in its view).
/// </summary>
[Collection("server")]
public class GuildTests : IClassFixture<ServerFixture>
{
    /// <summary>
    /// Path prefixes in the client's UI tree, joined with a child's name to form a click target.
    /// </summary>
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Home = "GameCenter/UIRoot/NewHomeMainWnd/";
    const string List = "GameCenter/UIRoot/GuildWnd/";
    const string Info = "GameCenter/UIRoot/GuildMainWnd/GuildBaseWnd/";
    const string Giving = "GameCenter/UIRoot/GuildMainWnd/GuildGivingWnd/";
    /// <summary>
    /// Given once for the class by xUnit; all tests share the same World.
    /// </summary>
    readonly ServerFixture server;

    public GuildTests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>A new account's character (set up by the action given), logged in, with the guild window open.</summary>
    HostProcess AtGuild(Action<World.Character> setUp, out World.Character c)
    {
        HostProcess host = HostProcess.PlayerInCity(server, setUp, out c);
        host.Send("click " + Main + "homeBtn/obtainBtn");
        host.WaitShow("[NewHomeMainWnd]");
        host.Send("click " + Home + "guildBtn");
        // No wait after the guild button: the list or the guild's main window opens depending on
        // membership, so each test waits for its own label.
        return host;
    }

    /// <summary>Makes the character a member of a new guild that another character founded.</summary>
    World.Guild JoinNewGuild(World.Character ch)
    {
        World world = server.Server.World;
        // A random founder name keeps a new login and guild name for each call.
        string founder = "F" + Guid.NewGuid().ToString("N").Substring(0, 8);
        World.Guild g = world.FoundGuild(world.Create(world.Login(founder, "secret", 1), founder, 1, 1), "G" + founder);
        world.ApplyToGuild(g, ch);
        // Applying before answering yes is needed for the character to become a member.
        world.AnswerApplicants(g, ch.id, true);
        return g;
    }

    [Fact]
    public void FoundingAGuildCostsDiamondsAndOpensItsInfo()
    {
        World.Character c;
        string name = "L" + Guid.NewGuid().ToString("N").Substring(0, 6);
        // 150 diamonds against the cost of 100 shown leaves the 50 checked below.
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
    public void ATakenGuildNameIsRefusedAndThatGuildsRowAsksToJoinIt()
    {
        World.Character c;
        World world = server.Server.World;
        string name = "T" + Guid.NewGuid().ToString("N").Substring(0, 6);
        // The guild is founded on the server before the host logs in, so its name is already taken
        // when typed.
        World.Character founder = world.Create(world.Login(name, "secret", 1), "F" + name, 1, 1);
        World.Guild g = world.FoundGuild(founder, name);
        using (HostProcess host = AtGuild(ch => ch.money = 150, out c))
        {
            host.WaitShow("GuildWnd/cost: 100");
            host.Send("click " + List + "createGuildBtn");
            host.Send("type " + List + "createName " + name);
            host.Send("click " + List + "createBtn");
            // The refusal (pt_error_info_d001) has no handler in the client: nothing changes.
            host.Send("wait 60");
            string shown = host.Show();
            Assert.Contains("DiamondCount: 150", shown);
            Assert.DoesNotContain("[GuildMainWnd]", shown);
            Assert.Equal(0UL, c.guild);
            Assert.Equal(150u, c.money);
            // The search's row: the guild, its members and its chairman; its button asks to join, and the chairman's
            // yes makes the character a member.
            host.Send("type " + List + "searchGuild " + name);
            host.Send("click " + List + "searchBtn");
            string row = host.WaitShow("guildName: [b]" + name);
            // Only the founder is a member: 1 of 20.
            Assert.Contains("memberNum: 1/20", row);
            Assert.Contains("chairmanName: F" + name, row);
            host.Send("click " + List + "uiFather/singleGuildItem(Clone)/applyBtn");
            // Until polls the server's guild until the click's application arrives.
            Assert.True(host.Until(() => g.applicants.Contains(c.id)));
            world.AnswerApplicants(g, c.id, true);
            Assert.Equal(g.id, c.guild);
        }
    }

    [Fact]
    public void TheChairmanTakesInAnApplicantAndPutsItOut()
    {
        World.Character c, o, t;
        World world = server.Server.World;
        // The other two characters' ids are read inside the setup action, which runs after their
        // hosts have logged in above.
        string applicant = "A" + Guid.NewGuid().ToString("N").Substring(0, 8);
        // The other applicant is in the game: told that it joined, and that it was put out; a third one, in the game
        // too, sees it go from its list.
        using (HostProcess other = HostProcess.PlayerInCity(server, ch => { }, out o))
        using (HostProcess third = HostProcess.PlayerInCity(server, ch => { }, out t))
        using (HostProcess host = AtGuild(ch =>
        {
            World.Character a = world.Create(world.Login(applicant, "secret", 1), applicant, 1, 1);
            World.Guild g = world.FoundGuild(ch, "G" + applicant);
            g.applicants.Add(a.id);
            g.applicants.Add(o.id);
            g.applicants.Add(t.id);
        }, out c))
        {
            // Only the chairman before the applicants are accepted; accepting all three makes 4 of
            // 20.
            host.WaitShow("GuildBaseWnd/memberNum: 1/20");
            host.Send("click " + Info + "newMemberBtn");
            host.WaitShow("newMemberObj/newMemberUIFather/Single_applier(Clone)/nameLab: [b]" + applicant);
            host.Send("click " + Info + "newMemberObj/agreeAllBtn");
            host.WaitShow("GuildBaseWnd/memberNum: 4/20");
            // Off line since it was made: hours, not days.
            Assert.Contains("guildMemberItemsingle(Clone)/hoursObj/hoursLab: [b]1", host.WaitShow("memberName: [b]" + applicant));
            other.Send("click " + Main + "homeBtn/obtainBtn");
            other.WaitShow("[NewHomeMainWnd]");
            other.Send("click " + Home + "guildBtn");
            // The other applicant, now a member, sees the same count in its own guild window.
            other.WaitShow("GuildBaseWnd/memberNum: 4/20");
            third.Send("click " + Main + "homeBtn/obtainBtn");
            third.WaitShow("[NewHomeMainWnd]");
            third.Send("click " + Home + "guildBtn");
            third.WaitShow("memberName: [b]" + o.name);
            // On line, its row is second (the rows of one rank keep the order they joined in).
            host.Send("click " + Info + "uiFather/guildMemberItemsingle(Clone)#2/memberTog");
            host.Send("click GameCenter/UIRoot/CheckMenuWnd/kickGuild");
            host.WaitShow("msgLabel: Put " + o.name + " out of the guild?");
            host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
            // Putting one member out drops the count from 4 to 3.
            host.WaitShow("GuildBaseWnd/memberNum: 3/20");
            Assert.DoesNotContain("memberName: [b]" + o.name, host.Show());
            // The third member's window is told too: its new count shows without that row.
            Assert.DoesNotContain("memberName: [b]" + o.name, third.WaitShow("GuildBaseWnd/memberNum: 3/20"));
            // Up to 20 pauses of 30 for the put-out member's guild window to close.
            for (int i = 0; i < 20 && other.Show().Contains("[GuildMainWnd]"); i++)
                other.Send("wait 30");
            Assert.DoesNotContain("[GuildMainWnd]", other.Show());
            // The records tab lists the kick and, below it, the join.
            host.Send("click " + Info + "togcoll1");
            host.WaitShow("desLab: " + o.name + " was put out of the guild.");
            Assert.Contains("desLab: " + applicant + " joined the guild.", host.Show());
        }
    }

    [Fact]
    public void AMemberWhoLeavesIsOutOfTheGuildAndItsWindow()
    {
        World.Character c;
        using (HostProcess host = AtGuild(ch => JoinNewGuild(ch), out c))
        {
            // The founder and the character: 2 of 20.
            host.WaitShow("GuildBaseWnd/memberNum: 2/20");
            host.Send("click " + Info + "outGuildBtn");
            host.WaitShow("msgLabel: Leave the guild?");
            host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
            // Up to 20 pauses of 30 for the guild window to close after leaving.
            for (int i = 0; i < 20 && host.Show().Contains("[GuildMainWnd]"); i++)
                host.Send("wait 30");
            Assert.DoesNotContain("[GuildMainWnd]", host.Show());
            Assert.Equal(0UL, c.guild);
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
            // The one item the second blessing takes; the first of the day takes none.
            ch.items.Add(new item_des { id = 1, type = 6170, num = 1, pos = 1 });
        }, out c))
        {
            host.WaitShow("blessBtnLab: Bless (free)");
            host.Send("click " + Info + "blessBtn");
            // The first blessing gives 50 experience and the second 100, making 150 of 1000.
            host.WaitShow("expValLab: 50/1000");
            host.Send("click " + Info + "blessBtn");
            host.WaitShow("expValLab: 150/1000");
            Assert.DoesNotContain(c.items, i => i.type == 6170);
        }
    }

    [Fact]
    public void AMemberGivesOneOfItsSoulsToAnotherMembersAsk()
    {
        World.Character c;
        World world = server.Server.World;
        string asker = "S" + Guid.NewGuid().ToString("N").Substring(0, 8);
        World.Character m = null;
        using (HostProcess host = AtGuild(ch =>
        {
            World.Guild g = world.FoundGuild(ch, "D" + asker);
            m = world.Create(world.Login(asker, "secret", 1), asker, 1, 1);
            world.ApplyToGuild(g, m);
            world.AnswerApplicants(g, m.id, true);
            // The other member's ask is made on the server before login, so the giving tab lists
            // it.
            world.AskGuildStones(g, m, 8103);
            // The chairman holds 3 souls to give from.
            ch.heroSouls[9003] = 3;
        }, out c))
        {
            host.WaitShow("GuildBaseWnd/memberNum: 2/20");
            host.Send("click " + Info + "givingBtn/obtainBtn");
            host.WaitShow("NameLab: " + asker);
            string shown = host.Show();
            Assert.Contains("SliderLab: 0/4", shown);
            Assert.Contains("NumLab: 3", shown);
            host.Send("click " + Giving + "InfoGrid/SinglePrefab(Clone)/DonateBtn");
            // One gift raises the ask from 0 to 1 of 4 and leaves 2 of the chairman's 3 souls, the
            // other member receiving 1.
            Assert.Contains("NumLab: 2", host.WaitShow("SliderLab: 1/4"));
            Assert.Equal(2u, c.heroSouls[9003]);
            Assert.Equal(1u, m.heroSouls[9003]);
            // Its own ask: a soul of a group chosen, confirmed, and asked for.
            host.Send("click " + Giving + "RequestsNumBtn");
            host.WaitShow("Obj3/ItemUI/icon: item_soul_brenna");
            host.Send("click " + Giving + "OperationPanel/Obj3/ItemUI");
            host.Send("click " + Giving + "ConfirmBtn");
            // The confirm panel names the soul picked before asking.
            Assert.Contains("ConfirmPanel/ItemName: Brenna Soul", host.WaitShow("ConfirmPanel/DesLab: Ask the guild for Brenna Soul?"));
            host.Send("click " + Giving + "ConfirmPanel/OkBtn");
            host.WaitShow("NameLab: " + c.name);
            shown = host.Show();
            // The character's own ask takes its one request, leaving 0, and its pick row is gone.
            Assert.Contains("RequestsNumLab: 0", shown);
            Assert.DoesNotContain("Obj3/ItemUI", shown);
            // The server keeps the ask under the character's id.
            Assert.Contains(world.GuildStoneAsks(world.FindGuild(c.guild)), a => a.target_id == c.id && a.type == 8102);
        }
    }

    [Fact]
    public void TheChairmanPaysTheWagesOfTheDay()
    {
        World.Character c;
        World world = server.Server.World;
        using (HostProcess host = AtGuild(ch => { world.FoundGuild(ch, "W" + Guid.NewGuid().ToString("N").Substring(0, 8)); ch.money = 80; }, out c))
        {
            host.WaitShow("GuildBaseWnd/memberNum: 1/20");
            host.Send("click " + Info + "wagesBtn/obtainBtn");
            // 80 diamonds against the 50 shown leaves 30 after paying.
            host.WaitShow("GuildWagesWnd/donateVal: 50");
            host.Send("click GameCenter/UIRoot/GuildWagesWnd/canSendBtn");
            host.WaitShow("DiamondCount: 30");
            Assert.True(world.GuildWagesPaidToday(world.FindGuild(c.guild)));
        }
    }

    [Fact]
    public void AMemberTakesTheWagesTheChairmanPaidIntoTheBag()
    {
        World.Character c;
        // The wages are paid on the server in the setup action, so the functions tab offers them
        // at login.
        using (HostProcess host = AtGuild(ch => server.Server.World.PayGuildWages(JoinNewGuild(ch)), out c))
        {
            host.WaitShow("GuildBaseWnd/memberNum: 2/20");
            host.Send("click " + Info + "functionBtn/obtainBtn");
            host.WaitShow("GuildNewFunctionWnd/grid/prefab(Clone)/functionName: Wages");
            host.Send("click GameCenter/UIRoot/GuildMainWnd/GuildNewFunctionWnd/grid/prefab(Clone)/receiveBtn");
            host.Send("wait 30");
            host.Send("click " + Main + "bagBtn/obtainBtn");
            // The wages taken fill one of the bag's 40 slots.
            host.WaitShow("BackPackWnd/labBagCount: 1/40");
            Assert.True(World.TookGuildWagesToday(c));
        }
    }
}
