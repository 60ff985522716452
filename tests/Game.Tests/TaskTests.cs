/*
 * Puts a fresh player in the city through HostProcess.PlayerInCity, whose setup action edits the
 * World.Character before entry. Each test then clicks main-screen buttons and waits for shown
 * text, while the character returned through out lets assertions read the server side afterwards
 * (task state, money, inspire level). The escort test shifts the shared world's timeZone and
 * restores it in a finally block, so the other tests in the collection see it at 0 again.
 */
using System;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// Tasks and escorts: limited-time tasks, the escort, sailing, the maze's inspiring, opened from the main screen.
/// </summary>
[Collection("server")]
public class TaskTests : IClassFixture<ServerFixture>
{
    /// <summary>
    /// Path prefix of the main screen's buttons.
    /// </summary>
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Sailing = "GameCenter/UIRoot/WaterTravelWnd/";
    readonly ServerFixture server;

    public TaskTests(ServerFixture server)
    {
        this.server = server;
    }

    [Fact]
    public void ALimitedTaskWithBothGoalsDonePopsUpAndItsRewardsGoToTheBag()
    {
        World.Character c;
        // Both counters are set past the task's goals, so the entry shows 2 of 2 goals done.
        using (HostProcess host = HostProcess.PlayerInCity(server, ch => { World.GiveLimitTask(ch, 1); ch.limitTask1 = 10; ch.limitTask2 = 3; }, out c))
        {
            host.WaitShow("limitTaskEnter/prograssLab: [b]2/2");
            host.WaitShow("LimitTaskWnd/desLab2: Clear dungeons 3/3");
            host.Send("click GameCenter/UIRoot/LimitTaskWnd/getBtn");
            host.Send("wait 30");
            host.Send("click " + Main + "bagBtn/obtainBtn");
            host.WaitShow("BackPackWnd/labBagCount: 2/40");
            // After the claim the two reward items are in the bag and the task slot is cleared to
            // 0.
            Assert.Equal(0u, c.limitTask);
        }
    }

    [Fact]
    public void TheEscortShowsTheRunsLeftTodayAndItsCartsRewards()
    {
        World.Character c;
        // One run already made today, so the panel shows 3 - 1 = 2 of 3.
        using (HostProcess host = HostProcess.PlayerInCity(server, ch => { World.DartRunsToday(ch); ch.dartRuns = 1; }, out c))
        {
            host.Send("click " + Main + "dartBtn/obtainBtn");
            host.WaitShow("protectPanel/times: [b]2/3");
            // Cart 1 is the gold cart with its 3000 deposit; cart 0's second line reads 2.
            string shown = host.WaitShow("dartReardboxUI1/nameLabel: Gold Cart");
            Assert.Contains("dartReardboxUI1/firDes0: 3000", shown);
            Assert.Contains("dartReardboxUI0/secDes1: 2", shown);
        }
    }

    [Fact]
    public void TakingTheChosenCartPaysItsDepositAndLeavesNoCartToTakeUntilItIsDone()
    {
        const string Dart = "GameCenter/UIRoot/DartWnd/protectPanel/";
        World world = server.Server.World;
        // The server's local time is noon: the escort runs.
        world.timeZone = 12 * 3600 - (int)(World.Now() % 86400);
        // The world is shared, so the offset is reset to 0 even when an assertion fails.
        try
        {
            World.Character c;
            // 2000 diamonds is enough for cart 0's deposit but not for the gold cart's 3000.
            using (HostProcess host = HostProcess.PlayerInCity(server, ch => ch.money = 2000, out c))
            {
                host.Send("click " + Main + "dartBtn/obtainBtn");
                host.WaitShow("protectPanel/times: [b]3/3");
                // The gold cart's 3000 diamonds are more than the player holds: the client says so and asks nothing.
                host.Send("click " + Dart + "dartReardboxUI1/toogle");
                host.Send("click " + Dart + "getDart");
                host.Send("click " + Dart + "dartReardboxUI0/toogle");
                host.Send("click " + Dart + "getDart");
                // 2000 - 1000 left: cart 0's deposit was paid.
                host.WaitShow("DiamondCount: 1000");
                // The refusal for the gold cart was logged even though the panel asked nothing.
                Assert.Contains("message: Not enough for the escort's deposit.", host.Log);
                host.Send("click " + Main + "dartBtn/obtainBtn");
                // Reopened, the panel shows one run fewer.
                host.WaitShow("protectPanel/times: [b]2/3");
                host.Send("click " + Dart + "getDart");
                host.Show();
                // With a cart out, the take button is gone; the escort's task is on the character.
                Assert.Contains("click: nothing to click at " + Dart + "getDart", host.Log);
                Assert.Equal(9001u, c.tasks[0].task_id);
            }
        }
        finally
        {
            world.timeZone = 0;
        }
    }

    [Fact]
    public void SailingShowsTheGuildsRankAndTheShipsOfOtherGuildsToRob()
    {
        World world = server.Server.World;
        string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        World.Character rival = world.Create(world.Login("r" + tag, "secret", 1), "Rival" + tag, 1, 1);
        world.FoundGuild(rival, "Rivals" + tag);
        // The rivals' arrived ship gives them more points than the player's guild gets: the player's guild is second.
        world.SetSail(rival, 1, 9, 1);
        // A second rival ship whose time is an hour after now.
        world.SetSail(rival, 1, 4, World.Now() + 3600);
        World.Character c;
        // The player's guild and its one ship are made inside the setup, before the player enters
        // the city.
        using (HostProcess host = HostProcess.PlayerInCity(server, ch => { world.FoundGuild(ch, "Mine" + tag); world.SetSail(ch, 1, 3, 1); }, out c))
        {
            host.Send("click " + Main + "sailingBtn");
            host.WaitShow("WaterTravelWnd/myRank: 2");
            // The second tab lists other guilds' ships: three robs left and the rival's.
            host.Send("click " + Sailing + "toggles1");
            host.WaitShow("restRobTimes: 3");
            host.WaitShow("nameLabel: Rival" + tag);
            host.WaitShow("guildNameLabel: Rivals" + tag);
        }
    }

    [Fact]
    public void TheMazeButtonOpensTheInspiringWhichRaisesTheLevelForDiamondsWhileTheyLast()
    {
        const string Inspiring = "GameCenter/UIRoot/MazeGameWnd/MazeInspiringDetailsSubWnd/";
        World.Character c;
        // 250 diamonds covers the level-0 cost of 100 but not the next cost of 200.
        using (HostProcess host = HostProcess.PlayerInCity(server, ch => { ch.money = 250; ch.mazeRecords.Add(new maze_record { name = "Raider" }); }, out c))
        {
            host.Send("click " + Main + "mazeGameBtn");
            // At level 0 the cost is 100 and the next level adds 10%.
            string shown = host.WaitShow(Inspiring + "costLab: 100");
            Assert.Contains(Inspiring + "nextDesLab: +10%", shown);
            Assert.Contains("MazeDefensiveRecordsSubWnd/defensiveRecordsPoint/singlePrefab(Clone)/nameLab: Raider", shown);
            host.Send("click " + Inspiring + "inspiringBtn");
            // After one inspiring the level is 1 and the next cost 200; 250 - 100 leaves 150.
            Assert.Contains(Inspiring + "inspiringLevLab: 1", host.WaitShow(Inspiring + "costLab: 200"));
            Assert.Equal(150u, c.money);
            // Level 1 costs 200, more than the 150 left: the server refuses and the level stays.
            host.Send("click " + Inspiring + "inspiringBtn");
            host.WaitShow("tipLabel: Not enough diamonds.");
            Assert.Contains("message: Not enough diamonds.", host.Log);
            Assert.Equal(1u, c.mazeInspire);
        }
    }
}
