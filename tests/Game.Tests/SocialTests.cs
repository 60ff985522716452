/*
 * Drives the client through the ranking, friends, chat, mail and settings windows against the
 * shared server fixture. A second player comes from either Other, which creates a character
 * straight in the server's World with no client, or HostProcess.NewPlayerInCity, which starts a
 * full client in the game. Tests act through clicks and typed text, then check both the text the
 * client shows and the World's characters, polling with Until where a server reply has to land
 * first.
 */
using System;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// The ranking, friends, other players, chat, mail and settings, opened from the home's menu and the main
/// screen.
/// </summary>
[Collection("server")]
public class SocialTests : IClassFixture<ServerFixture>
{
    const string Home = "GameCenter/UIRoot/NewHomeMainWnd/";
    const string FirstRow = "GameCenter/UIRoot/RankingWnd/unionWnd/clanGrid/Single_union-AutoCraft(Clone)/";
    readonly ServerFixture server;

    public SocialTests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>Another player, in the world but not logged in, set up by the action given.</summary>
    World.Character Other(Action<World.Character> setUp)
    {
        // Ten hex digits of a new GUID give each call a fresh account, and so a fresh name, so
        // rows and name lookups match only this character.
        string account = "o" + Guid.NewGuid().ToString("N").Substring(0, 10);
        World world = server.Server.World;
        World.Character other = world.Create(world.Login(account, "secret", 1), "Other" + account, 6, 1);
        setUp(other);
        return other;
    }

    [Fact]
    public void TheRankingListsThePlayersAndARowOpensThePlayerLookedAt()
    {
        // It wears a sword, and its hero (with stars) is in its battle team; another hero it has got is not.
        World.Character other = Other(o =>
        {
            o.level = 50;
            o.items.Add(new item_des { id = 1, type = 3001, num = 1, pos = World.WornPos(1) });
            o.entourages.Add(new entourage_list_new { etype = 102, is_active = 1, star = 2, lev = 5 });
            o.heroTeam.Add(102);
            o.entourages.Add(new entourage_list_new { etype = 101, is_active = 1, star = 1, lev = 3 });
        });
        string name;
        using (HostProcess host = HostProcess.NewPlayerInCity(server, out name))
        {
            host.Send("click GameCenter/UIRoot/CharacterWnd/homeBtn/obtainBtn");
            host.Send("click " + Home + "rankBtn");
            // The wait expects this character in the ranking's first row, and the same snapshot
            // must also hold the viewer's own rank label.
            Assert.Contains("myRankNum: My rank:", host.WaitShow(FirstRow + "personName: [b]" + other.name));
            host.Send("click " + FirstRow + "rankingObj");
            // Opens the clicked player's details from the row's menu.
            host.Send("click GameCenter/UIRoot/CheckMenuWnd/checkData");
            host.WaitShow("OpcEquipWnd/nameLable: [b]" + other.name);
            host.Send("click GameCenter/UIRoot/CheckOPCMainWnd/toggles2");
            // Both heroes' fighting values, computed by World.HeroFighting from each entourage,
            // must be listed, including the hero that is not in the battle team.
            string heroes = host.WaitShow("OPCEntourageSub/grid/entourage(Clone)/gsLab: " + World.HeroFighting(other.entourages[0]));
            Assert.Contains("OPCEntourageSub/grid/entourage(Clone)/gsLab: " + World.HeroFighting(other.entourages[1]), heroes);
        }
    }

    /// <summary>A new account's character (set up by the action given), logged in, in the city.</summary>
    HostProcess InCity(Action<World.Character> setUp, out World.Character c)
    {
        return HostProcess.PlayerInCity(server, setUp, out c);
    }

    [Fact]
    public void AgreeingToAFriendsRequestMakesThemFriendsWhoGiveEachOtherCoins()
    {
        const string Friends = "GameCenter/UIRoot/NewFriendMainWnd/";
        World.Character other = Other(o => { });
        World.Character c;
        // The other asked to be friends and sent a friendship coin, to be taken once they are friends.
        using (HostProcess host = InCity(ch => { ch.friendApplies[other.id] = World.Now(); ch.friendCoins.Add(other.id); }, out c))
        {
            host.Send("click GameCenter/UIRoot/CharacterWnd/homeBtn/obtainBtn");
            host.Send("click " + Home + "menu/goFriendBtn");
            host.Send("click GameCenter/UIRoot/NewFriendMainWnd/requestfriendBtn");
            host.WaitShow("personname: " + other.name);
            // Agreeing to the request shown in the request list.
            host.Send("click GameCenter/UIRoot/NewFriendMainWnd/RequestFriendTips/grid/prefab(Clone)/agreeBtn");
            host.Send("click GameCenter/UIRoot/NewFriendMainWnd/toggles0");
            host.WaitShow("personname: [b]" + other.name);
            // Agreeing also adds this character to the other player's friend list on the server,
            // not only to this client's view.
            Assert.Contains(c.id, other.friends);
            // Made just now and never in the game: offline for an hour.
            host.WaitShow("unlineTime: 1 hours ago");
            host.Send("click " + Friends + "friendsSubWnd/grid/prefab(Clone)/sendCoinBtn");
            host.Send("click " + Friends + "friendsSubWnd/grid/prefab(Clone)/getCoinBtn");
            host.WaitShow(Friends + "friendCoin: 0");
            // The coin sent is recorded at the other player, which has no client, so Until polls
            // the server's state.
            Assert.True(host.Until(() => other.friendCoins.Contains(c.id)));
            // Adding by name someone already a friend is refused with a message instead of a new
            // request.
            host.Send("type " + Friends + "addInput " + other.name);
            host.Send("click " + Friends + "addBtn");
            host.WaitShow(other.name + " is already your friend.");
        }
    }

    [Fact]
    public void AChatMessageReachesTheOtherPlayersInTheGame()
    {
        string name, listener;
        // The listener's client starts first so it is already in the game when the message is
        // sent; the nested usings dispose both clients.
        using (HostProcess other = HostProcess.NewPlayerInCity(server, out listener))
        using (HostProcess host = HostProcess.NewPlayerInCity(server, out name))
        {
            host.Send("click GameCenter/UIRoot/CharacterWnd/chatMain/chatBtn");
            host.Send("type GameCenter/UIRoot/ChatWnd/chatInput/input hello world");
            host.Send("click GameCenter/UIRoot/ChatWnd/chatInput/sendBtn");
            host.WaitShow("chatContent: [ffffff]:hello world");
            other.Send("click GameCenter/UIRoot/CharacterWnd/chatMain/chatBtn");
            // The other client shows the sender's name once its own chat window is open.
            other.WaitShow("senderName: " + name);
        }
    }

    [Fact]
    public void AMailsAttachmentIsTakenIntoTheBagAndTheMailDeleted()
    {
        World.Character c;
        // The mail expires 86400 seconds, one day, after now, so it is still valid during the
        // test.
        using (HostProcess host = InCity(ch => ch.mails.Add(new mail_list { mail_id = 1, title = "Gift", content = "Two stones", end_time = World.Now() + 86400,
            items = { new item_list { item_id = 6100, item_num = 2 } } }), out c))
        {
            host.Send("click GameCenter/UIRoot/CharacterWnd/homeBtn/obtainBtn");
            host.Send("click " + Home + "menu/SystemSeting");
            host.WaitShow("[NewSettingWnd]");
            host.Send("click GameCenter/UIRoot/NewSettingWnd/ToggleCollection1");
            host.WaitShow("mailItem(Clone)/titleLable: Gift");
            host.Send("click GameCenter/UIRoot/NewSettingWnd/NewMailWnd/mailItemParent/mailItem(Clone)/toggle");
            host.WaitShow("contentLabel: Two stones");
            host.Send("click GameCenter/UIRoot/NewSettingWnd/NewMailWnd/OnegetAttachmentBtn");
            host.WaitShow("tipLabel: You got [FFFFFF]Hay x2");
            // Taking the attachment empties the mail's item list but leaves the mail itself until
            // it is deleted.
            Assert.Empty(c.mails[0].items);
            host.Send("click GameCenter/UIRoot/NewSettingWnd/NewMailWnd/deleteBtn");
            // Until polls the shown text until the deleted mail's row is gone.
            Assert.True(host.Until(() => !host.Show().Contains("titleLable: Gift")));
            Assert.DoesNotContain("contentLabel: Two stones", host.Show());
            Assert.Empty(c.mails);
        }
    }

    [Fact]
    public void TheSettingsGoBackToTheLoginOnceConfirmed()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => { }, out c))
        {
            host.Send("click GameCenter/UIRoot/CharacterWnd/homeBtn/obtainBtn");
            host.Send("click " + Home + "menu/SystemSeting");
            host.WaitShow("[NewSettingWnd]");
            host.Send("click GameCenter/UIRoot/NewSettingWnd/NewFunctionSettingWnd/whiteTog");
            // The toggle's change reaches the server as the first pick setting set to 1.
            Assert.True(host.Until(() => c.pickSetting[0] == 1));
            host.Send("click GameCenter/UIRoot/NewSettingWnd/NewFunctionSettingWnd/toSelectChar");
            host.WaitShow("msgLabel: Go back to choose a character?");
            host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
            // Confirming leaves the game, so the login window shows without the main screen.
            Assert.DoesNotContain("[CharacterWnd]", host.WaitShow("LoginWnd/serverFather"));
            host.Send("click " + HostProcess.LoginPath + "platformLoginBtn");
            // Logging in again reaches character selection with this character, and the earlier
            // confirmation message is gone.
            Assert.DoesNotContain("Go back to choose a character?", host.WaitShow("curPlayerName: " + c.name));
            Assert.DoesNotContain("sceneRefTable", host.Log);
        }
    }
}
