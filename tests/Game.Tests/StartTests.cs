/*
 * Drives a client host process through the start, from login to the city, against the shared
 * server fixture, and checks the text the client shows. Tests act through "type" and "click"
 * commands naming UI paths, then block on WaitShow until the expected text appears; the text it
 * returns is asserted on. Accounts get a GUID suffix so that each run makes fresh ones in the
 * shared world. One test seeds its character in the world before the host starts and changes it
 * while the client runs, so what the client shows follows the world's state at each login.
 */
using System;
using GameServerStandIn;
using Xunit;

/// <summary>
/// The program starts, shows the login window with the server list and the notice, logs in, creates or
/// chooses a character, waits in the queue and enters the city with the player's info.
/// </summary>
[Collection("server")]
public class StartTests : IClassFixture<ServerFixture>
{
    /// <summary>
    /// Prefix for the character window's controls; the queue subwindow's cancel button is reached
    /// through it too.
    /// </summary>
    const string Create = HostProcess.CreatePath;
    readonly ServerFixture server;

    public StartTests(ServerFixture server)
    {
        this.server = server;
    }

    [Fact]
    public void ANewAccountCreatesACharacterAndEntersTheCity()
    {
        // The "N" format gives 32 hex digits with no dashes; eight of them make an
        // eleven-character account such as "new" plus eight digits.
        string account = "new" + Guid.NewGuid().ToString("N").Substring(0, 8);
        using (HostProcess host = new HostProcess(server))
        {
            host.LogIn(account);
            // An account with no character opens the creation window first.
            host.WaitShow("[CreateCharWnd]");

            // Nothing follows the path's trailing space, so the name typed is empty; the server
            // answers with a tip and the creation window stays open.
            host.Send("type " + Create + "newNameField ");
            host.Send("click " + Create + "enterBtn");
            string shown = host.WaitShow("tipLabel");
            Assert.Contains("[CreateCharWnd]", shown);

            host.Send("type " + Create + "newNameField Hero" + account);
            host.Send("click " + Create + "enterBtn");
            host.WaitShow("curPlayerName: Hero" + account);
        }
        // Logging in again on the world itself reads the account back; exactly one character
        // proves the empty name created none.
        World.Account a = server.Server.World.Login(account, "secret", 1);
        Assert.Single(a.characters);
    }

    [Fact]
    public void AnAccountWithACharacterEntersTheCityWithIt()
    {
        string account = "old" + Guid.NewGuid().ToString("N").Substring(0, 8);
        World world = server.Server.World;
        World.Character c = world.Create(world.Login(account, "secret", 1), "Old" + account, 3, 2);
        // These fields are set on the world's character before the host starts; the queue is
        // changed again later while the client runs.
        c.queue = 10;
        c.vipLev = 3;
        c.homeMaterial = 40;
        using (HostProcess host = new HostProcess(server))
        {
            host.WaitShow("LoginWnd/serverFather");
            host.Send("type " + HostProcess.LoginPath + "passNameTextField " + account);
            host.Send("type " + HostProcess.LoginPath + "passWordTextField wrong");
            host.Send("click " + HostProcess.LoginPath + "platformLoginBtn");
            // A wrong password first: the tip appears and the login window stays usable for the
            // real login.
            host.WaitShow("tipLabel: Wrong password for this account.");
            host.LogIn(account);
            host.WaitShow("queueSubWnd/queuePos: 10");
            host.Send("click " + Create + "queueSubWnd/cancelQueue");
            // Lowered between the cancel and the second login, so the new queue position is 1 and
            // entry follows.
            c.queue = 1;
            host.LogIn(account);
            host.WaitShow("queueSubWnd/queuePos: 1");
            string shown = host.WaitShow("curPlayerName: Old" + account);
            Assert.DoesNotContain("[CreateCharWnd]", shown);
            Assert.Contains("curVipLevel: 3", shown);
            // The home view reads the homeMaterial of 40 set above as wood.
            host.Send("click GameCenter/UIRoot/CharacterWnd/homeBtn/obtainBtn");
            host.WaitShow("woodLab: 40");
        }
    }

    [Fact]
    public void TheLoginWindowShowsTheUserCentresNotice()
    {
        // Set on the shared world before the host starts, so the login window shows it.
        server.Server.World.Notice = "Servers restart at noon";
        using (HostProcess host = new HostProcess(server))
            host.WaitShow("Servers restart at noon");
    }
}
