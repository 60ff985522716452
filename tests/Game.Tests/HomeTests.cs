/*
 * Drives the game's host process through its text commands, against the shared server fixture, to
 * check the main screen's buff timer and the home's buildings. Each test makes a new character on
 * the server with a set-up action, logs in through HostProcess.PlayerInCity, then clicks UI paths
 * and waits for text in the `show` output. AtBuilding adds opening the home and one building's
 * window. Assertions read both the screen text and the character object handed back by the set-up,
 * which the server changes as the clicks are answered. The "server" collection makes xUnit run
 * these tests one after another with the other tests in that collection, never in parallel with
 * them.
 */
using System;
using System.Diagnostics;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// The main screen (its item buff) and the home (HOME, opened from the main screen's home button) with its
/// buildings: the council hall, the farm and the gold mine, the war college.
/// </summary>
[Collection("server")]
public class HomeTests : IClassFixture<ServerFixture>
{
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Home = "GameCenter/UIRoot/NewHomeMainWnd/";
    readonly ServerFixture server;

    public HomeTests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>A new account's character (set up by the action given), logged in, in the city.</summary>
    HostProcess InCity(Action<World.Character> setUp, out World.Character c)
    {
        return HostProcess.PlayerInCity(server, setUp, out c);
    }

    /// <summary>The same, with the home open and one of its buildings' windows (0 hall, 1 mine, 2 farm, 3 college).</summary>
    HostProcess AtBuilding(int building, Action<World.Character> setUp, out World.Character c)
    {
        HostProcess host = InCity(setUp, out c);
        host.Send("click " + Main + "homeBtn/obtainBtn");
        // The council hall's title shows only once the home window is up, so the building button
        // clicked next is there to be clicked.
        host.WaitShow("homeBtnCollection0/titleName: Council Hall Lv.1");
        // The index is joined to the path as text: for example, 2 gives
        // homeBtnCollection2/bulidBtn, the farm's button.
        host.Send("click " + Home + "homeBtnCollection" + building + "/bulidBtn");
        return host;
    }

    [Fact]
    public void TheMainScreenShowsTheItemBuffUntilTheServerSaysItHasEnded()
    {
        World.Character c;
        // The buff's end_time is set a short way past the server's clock, so it runs out while the
        // test is polling.
        using (HostProcess host = InCity(ch => ch.buffs.Add(new buff_list { id = 7000, end_time = World.Now() + 10 }), out c))
        {
            host.WaitShow("buffSinglePrefab/multipleLab: [b]+50%");
            Stopwatch watch = Stopwatch.StartNew();
            // This polls with "wait 30" until the countdown label is gone or 40 seconds pass. The
            // assert after the loop turns a timeout into a failure.
            while (host.Show().Contains("buffSinglePrefab/timeCount") && watch.Elapsed.TotalSeconds < 40)
                host.Send("wait 30");
            Assert.DoesNotContain("buffSinglePrefab/timeCount", host.Show());
        }
    }

    [Fact]
    public void TheHomeShowsTheServersBuildingsAndAFriendsHome()
    {
        World world = server.Server.World;
        // The Guid slices make the friend's account and name unique, so repeated tests on the one
        // shared server never clash.
        World.Character friend = world.Create(world.Login("f" + Guid.NewGuid().ToString("N").Substring(0, 10), "secret", 1), "Friend" + Guid.NewGuid().ToString("N").Substring(0, 8), 6, 1);
        friend.Building(HomeBulidType.FARM).level = 3;
        friend.Building(HomeBulidType.QUARTS).stored = 100;
        World.Character c;
        using (HostProcess host = InCity(ch => { ch.Building(HomeBulidType.FARM).level = 2; ch.friends.Add(friend.id); }, out c))
        {
            host.Send("click " + Main + "homeBtn/obtainBtn");
            string shown = host.WaitShow("homeBtnCollection2/titleName: Farm Lv.2");
            // The farm set to level 2 shows an empty store, 0 of 400.
            Assert.Contains("homeBtnCollection2/numCountLab: 0/400", shown);
            Assert.Contains("homeBtnCollection3/titleName: War College Lv.1", shown);

            // The friend appears in the home's list because the set-up put friend.id in this
            // character's friends.
            host.WaitShow("playerNameLab: " + friend.name);
            host.Send("click " + Home + "menu/friendHomePoint/singlePrefab(Clone)/goHomeBtn");
            shown = host.WaitShow("homeBtnCollection2/titleName: Farm Lv.3");
            Assert.Contains("menu/ownName: " + friend.name, shown);
            // The friend's gold mine, and back to the friend's home.
            host.Send("click " + Home + "homeBtnCollection1/bulidBtn");
            // The 100 stored on the friend's QUARTS building is what the gold mine window shows.
            host.WaitShow("GoldMineFieldDetailedInfoSubWnd/wareHouseCountLab: 100");
            host.Send("click GameCenter/UIRoot/GoldMineFieldWnd/closeBtn");
            // Closing the mine window goes back to the friend's home, not the player's own, as the
            // owner name shows.
            Assert.Contains("menu/ownName: " + friend.name, host.WaitShow("homeBtnCollection2/titleName: Farm Lv.3"));
        }
    }

    [Fact]
    public void TheCouncilHallIsUpgradedForGoldThenFinishedForADiamondAndHoldsAMeeting()
    {
        World world = server.Server.World;
        World.Character friend = world.Create(world.Login("f" + Guid.NewGuid().ToString("N").Substring(0, 10), "secret", 1), "Guest" + Guid.NewGuid().ToString("N").Substring(0, 8), 9, 1);
        World.Character c;
        const string Wnd = "GameCenter/UIRoot/RulingHallWnd/";
        // The gold and the one diamond (money) are each used up by the upgrade and its fast
        // finish, which the asserts of 0 below check.
        using (HostProcess host = AtBuilding(0, ch => { ch.gold = 400; ch.money = 1; ch.friends.Add(friend.id); }, out c))
        {
            host.WaitShow("RulingHallMeetingSubWnd/meetDesLab: Up to 3 friends may attend");
            host.Send("click " + Wnd + "toggles1");
            host.Send("click " + Wnd + "RulingHallUpLevSubWnd/upLevBtn");
            // WaitShow matches a substring, so any timer reading that begins 00:00:5 passes.
            host.WaitShow("RulingHallUpLevSubWnd/timer: 00:00:5");
            host.Send("click " + Wnd + "RulingHallUpLevSubWnd/fastFinishBtn2");
            host.WaitShow("RulingHallUpLevSubWnd/bulidLevLab: Lv.2");
            // The gold and money are read from the server's character object right after the level
            // shows, not from the screen.
            Assert.Equal(0u, c.gold);
            Assert.Equal(0u, c.money);

            host.Send("click " + Wnd + "toggles0");
            host.Send("click " + Wnd + "RulingHallMeetingSubWnd/canStartMeet");
            host.WaitShow("RulingHallMeetingSubWnd/timer: 00:00:5");
            host.Send("click " + Wnd + "RulingHallMeetingSubWnd/invitationAttendBtn");
            // After the invitation, the meeting shows one attendee, and the friend's name appears
            // in the window.
            string shown = host.WaitShow("RulingHallMeetingSubWnd/peopleNum: 1");
            Assert.Contains(": " + friend.name, shown);
        }
    }

    [Fact]
    public void TheFarmsGrainIsGrownQuicklyForDiamondsAndTakenAndSoIsTheMinesOre()
    {
        World.Character c;
        const string Detail = "GameCenter/UIRoot/FarmWnd/FarmDetailedInfoSubWnd/";
        // The 10 diamonds pay for the farm's quick finish, and 100 ore is put in the mine for the
        // second half of the test.
        using (HostProcess host = AtBuilding(2, ch => { ch.money = 10; ch.Building(HomeBulidType.QUARTS).stored = 100; }, out c))
        {
            host.WaitShow("FarmDetailedInfoSubWnd/wareHouseCountLab: 0");
            host.Send("click " + Detail + "quickFinishedBtn");
            // The quick finish fills the farm's store with 50, and the money assert below shows it
            // cost all 10 diamonds.
            host.WaitShow("FarmDetailedInfoSubWnd/wareHouseCountLab: 50");
            host.Send("click " + Detail + "getRewardBtn");
            string shown = host.WaitShow("FarmDetailedInfoSubWnd/wareHouseCountLab: 0");
            // Taking the 50 empties the store and moves the grain into homeMaterial, shown as
            // woodLab.
            Assert.Contains("FarmWnd/woodLab: 50", shown);
            Assert.Equal(50u, c.homeMaterial);
            Assert.Equal(0u, c.money);

            host.Send("click GameCenter/UIRoot/FarmWnd/closeBtn");
            // Waiting for the home window again makes sure the mine's button is on screen before
            // it is clicked.
            host.WaitShow("[NewHomeMainWnd]");
            host.Send("click " + Home + "homeBtnCollection1/bulidBtn");
            host.WaitShow("GoldMineFieldDetailedInfoSubWnd/wareHouseCountLab: 100");
            host.Send("click GameCenter/UIRoot/GoldMineFieldWnd/GoldMineFieldDetailedInfoSubWnd/getRewardBtn");
            host.WaitShow("GoldMineFieldDetailedInfoSubWnd/wareHouseCountLab: 0");
            // Taking the mine's 100 ore turns it into gold on the character.
            Assert.Equal(100u, c.gold);
        }
    }

    [Fact]
    public void AWarCollegeStudyIsRaisedForGoldAndNotWithoutIt()
    {
        World.Character c;
        const string Row = "GameCenter/UIRoot/WarCollegeWnd/WarCollegeStudySubWnd/warStudyPoint/singlePrefab(Clone)/";
        // The 100 gold pays for one study step only. The first click raises Attack by 50, and the
        // second finds no gold left.
        using (HostProcess host = AtBuilding(3, ch => ch.gold = 100, out c))
        {
            host.WaitShow("attrNameLab: [b]Attack");
            host.Send("click " + Row + "studyBtn");
            host.WaitShow("attrValue: [b]50  +  [8EEF4AFF]50");
            host.Send("click " + Row + "studyBtn");
            // The wait gives the server time to answer before the negative assert, so the check is
            // not made too early.
            host.Send("wait 30");
            Assert.DoesNotContain("attrValue: [b]100", host.Show());
            Assert.Equal(0u, c.gold);
        }
    }
}
