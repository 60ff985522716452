using System;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// Issue 9: the mount (MOUNT, opened from the home's mount button), pets, artifacts and the new-thing popup.
/// </summary>
[Collection("server")]
public class Issue9Tests : IClassFixture<ServerFixture>
{
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Mount = "GameCenter/UIRoot/MountWnd/";
    readonly ServerFixture server;

    public Issue9Tests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>A new account's character (set up by the action given), logged in, in the city.</summary>
    HostProcess InCity(Action<World.Character> setUp, out World.Character c)
    {
        string account = "m" + Guid.NewGuid().ToString("N").Substring(0, 10);
        World world = server.Server.World;
        c = world.Create(world.Login(account, "secret", 1), "Rider" + account, 3, 1);
        setUp(c);
        HostProcess host = new HostProcess(server);
        host.LogIn(account);
        host.WaitShow("curPlayerName: Rider" + account);
        return host;
    }

    static void Give(World.Character c, uint type, uint num)
    {
        c.items.Add(new item_des { id = c.nextItemId++, type = type, num = num, pos = c.FreePlace() });
    }

    [Fact]
    public void FeedingTheMountRaisesItsLevelUpToTheOwnersLevel()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => { ch.level = 3; Give(ch, World.MountFeedItem, 12); }, out c))
        {
            host.Send("click " + Main + "homeBtn/obtainBtn");
            host.WaitShow("[NewHomeMainWnd]");
            host.Send("click GameCenter/UIRoot/NewHomeMainWnd/mountButton");
            host.WaitShow("MountChangeWnd/nameLab: [b]Grey Pony");
            host.Send("click " + Mount + "toggles1");
            host.WaitShow("MountFeedWnd/expLab: [b]0/100");
            host.Send("click " + Mount + "MountFeedWnd/feedTenBtn");
            // 10 of the 12 eaten (40 each): level 3 (100 + 200 spent), 100 left; 2 left in the bag.
            string shown = host.WaitShow("MountFeedWnd/levelLab: [b]3");
            Assert.Contains("MountFeedWnd/expLab: [b]100/300", shown);
            Assert.Contains("MountFeedWnd/foodNum: [b][00FF5AFF]2[-]/1", shown);
        }
    }
}
