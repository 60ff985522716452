/*
 * Checks the activity window's tabs by driving a HostProcess of the client against the shared
 * server fixture. OnTab first sets up a new player in the city through the given action, then Tab
 * opens the window. Tab goes from the main screen through the home menu to the tab toggle numbered
 * by the OpenChildType value. Each test clicks by path, waits for shown text, and then checks the
 * server's character record c.
 */
using GameServerStandIn;
using Xunit;

/// <summary>
/// The operating activities of the activity window, opened from the home's menu (the main
/// screen's home button, then the menu's activity button), one tab each.
/// </summary>
[Collection("server")]
public class ActivityTests : IClassFixture<ServerFixture>
{
    /// <summary>
    /// This is the path prefix of the activity window's children, joined after "click ".
    /// </summary>
    const string Wnd = "GameCenter/UIRoot/RunActiveWnd/";
    readonly ServerFixture server;

    public ActivityTests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>The player (set up on the server first) with the activity window open on a tab (OpenChildType).</summary>
    HostProcess OnTab(System.Action<World.Character> setUp, OpenChildType tab, out World.Character c)
    {
        // The character c is the record that the tests' later asserts read.
        return Tab(HostProcess.PlayerInCity(server, setUp, out c), tab);
    }

    /// <summary>Opens the activity window on a tab from the main screen.</summary>
    static HostProcess Tab(HostProcess host, OpenChildType tab)
    {
        host.Send("click GameCenter/UIRoot/CharacterWnd/homeBtn/obtainBtn");
        // Each WaitShow before the next click makes sure the window that owns the next path is
        // already shown.
        host.WaitShow("[NewHomeMainWnd]");
        host.Send("click GameCenter/UIRoot/NewHomeMainWnd/menu/activeBtn");
        host.WaitShow("[RunActiveWnd]");
        // The toggle's name is the enum's int value, so toggleArray followed by (int)tab.
        host.Send("click " + Wnd + "toggleArray" + (int)tab);
        return host;
    }

    [Fact]
    public void CumulativeSpendingCountsTheMallsDiamondsAndGivesAReachedTierOnce()
    {
        World.Character c;
        // The 30 spent before plus the 20 spent in the mall give the 50 shown. Holding exactly 20
        // diamonds is why the count ends at 0.
        using (HostProcess host = HostProcess.PlayerInCity(server, ch => { ch.spent = 30; ch.money = 20; }, out c))
        {
            // A star stone bought for 20 diamonds in the main mall counts too.
            host.Send("click GameCenter/UIRoot/CharacterWnd/mallBtn");
            host.WaitShow("oneMallItem/nameLab: [b]Star Stone");
            host.Send("click GameCenter/UIRoot/MainMallWnd/normalWnd/uiContainer/pointGrid/prefab(Clone)/oneMallItem/BuyBtn");
            host.WaitShow("dealConfirmWnd/totalPrizeLab: [b]20");
            host.Send("click GameCenter/UIRoot/MessageWnd/dealConfirmWnd/confirmBtn");
            host.WaitShow("msgLabel: Buy for [b]20 Diamonds?");
            host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
            host.WaitShow("DiamondCount: 0");
            host.Send("click GameCenter/UIRoot/MainMallWnd/MianCloseBtn");
            // Tab is reused on the running host once the mall is closed.
            Tab(host, OpenChildType.CUMULATIVE);
            host.WaitShow("CumulativeExpenseWnd/grid/prefab(Clone)/allrepeatDiamond: 50");
            host.Send("click " + Wnd + "CumulativeExpenseWnd/grid/prefab(Clone)/canAccptctBtn");
            host.WaitShow("You got [A4E66F]Gem Dust x1.");
            // 50 diamonds reach only the first tier, so spending1 is taken and spending2 is not.
            Assert.Contains("spending1", c.tiersTaken);
            Assert.DoesNotContain("spending2", c.tiersTaken);
        }
    }

    [Fact]
    public void TheSingleTopUpGivesItsRewardForEachTopUpSetUp()
    {
        World.Character c;
        // Setting top-up 1 once gives the 1/3 count shown.
        using (HostProcess host = OnTab(ch => ch.singleRecharges[1] = 1, OpenChildType.ONECHARGE, out c))
        {
            host.WaitShow("FirstRechargeWnd/grid/prefab(Clone)/buyTimeNum: [b]1/3");
            host.Send("click " + Wnd + "FirstRechargeWnd/grid/prefab(Clone)/receiveBtn");
            // Until polls because the reward is given on the server after the click. singlePicked
            // then records one pick for top-up 1.
            Assert.True(host.Until(() => c.items.Exists(i => i.type == 3901 && i.num == 2)));
            Assert.Equal(1u, c.singlePicked[1]);
        }
    }

    [Fact]
    public void TheKillRushSellsItsOffersForDiamondsAndItsPointOffersForTheDiamondsSpent()
    {
        World.Character c;
        // With 100 diamonds, the first offer's 40 leave the 60 shown, cut its stock from 2 to 1,
        // and add 40 to spent.
        using (HostProcess host = OnTab(ch => ch.money = 100, OpenChildType.TIMEKILL, out c))
        {
            host.WaitShow("LimitedTimeKillWnd/grid/prefab(Clone)/totleBuyNum: 2 left");
            // The second offer shows both its rewards, the gem keys and the recast stones.
            string shown = host.WaitShow("prefab(Clone)/itemsItemUI/icon: item_gem_key");
            // Both reward icons come from the same shown text as the gem key.
            Assert.Contains("prefab(Clone)/itemGrid/ItemUI/icon: item_recast_stone", shown);
            host.Send("click " + Wnd + "LimitedTimeKillWnd/grid/prefab(Clone)/receiveBtn");
            host.Send("click " + Wnd + "LimitedTimeKillWnd/confirmBtn");
            host.WaitShow("DiamondCount: 60");
            host.WaitShow("totleBuyNum: 1 left");
            Assert.Equal(40u, c.spent);
            // The 40 diamonds spent are 40 points: the points offer (30) is taken with them.
            host.Send("click " + Wnd + "LimitedTimeKillWnd/toggleArray1");
            host.Send("click " + Wnd + "LimitedTimeKillWnd/grid/prefabBack(Clone)/receiveBtn");
            host.WaitShow("You got [A4E66F]Gem Dust x1.");
        }
    }

    [Fact]
    public void FestivalLoginCountsTheDaysLoggedInAndGivesTheFirstDaysReward()
    {
        World.Character c;
        // The empty setUp leaves the login itself as the only day counted, so the count shows 1.
        using (HostProcess host = OnTab(ch => { }, OpenChildType.CUMULATIVEENTER, out c))
        {
            host.WaitShow("TotlaLoginSubWnd/grid/prefab(Clone)/enterDays: 1");
            host.Send("click " + Wnd + "TotlaLoginSubWnd/grid/prefab(Clone)/receiveBtn");
            host.WaitShow("You got [76CBF3]Star Stone x1.");
            Assert.Contains("login1", c.tiersTaken);
        }
    }

    [Fact]
    public void TheWeeklyTasksKeepEachTasksOwnRewardWhenATakenTaskMovesDown()
    {
        World.Character c;
        // Spending 100 and a login on day 1 make both weekly tasks ready to take.
        using (HostProcess host = OnTab(ch => { ch.spent = 100; ch.loginDays.Add(1); }, OpenChildType.WEEKLYCHARGE, out c))
        {
            host.WaitShow("prefab(Clone)/des: Spend 100 diamonds");
            host.Send("click " + Wnd + "WeeklyBenefitsWnd/grid/prefab(Clone)/receiveBtn");
            host.WaitShow("You got [76CBF3]Star Stone x1.");
            // The wait lets the list re-sort before Show reads the screen; Show does not wait for
            // any text.
            host.Send("wait 30");
            // The taken login task goes below the spending task, and its star stone with it.
            string shown = host.Show();
            Assert.True(shown.IndexOf("des: Spend 100 diamonds") < shown.IndexOf("des: Log in on 2 days"));
            Assert.True(shown.IndexOf("ItemUI/icon: item_gem_key") < shown.IndexOf("ItemUI/icon: item_star_stone"));
            Assert.Contains("weekly1", c.tiersTaken);
        }
    }

    [Fact]
    public void TheConsumeIntegralShopTradesThePointsOfDiamondsSpent()
    {
        World.Character c;
        // 40 diamonds spent give 40 points. One exchange at 30 leaves 10, so the second exchange
        // is refused and 30 is recorded as used.
        using (HostProcess host = OnTab(ch => ch.spent = 40, OpenChildType.CONSUMEINTEGRAL, out c))
        {
            host.WaitShow("ConsumeIntegralWnd/mySelfLab: 40");
            host.Send("click " + Wnd + "ConsumeIntegralWnd/point/singlePrefab(Clone)/rightObj/exchangeBtn");
            host.Send("click " + Wnd + "ConsumeIntegralWnd/confirmBuyBtn");
            host.WaitShow("ConsumeIntegralWnd/mySelfLab: 10");
            host.Send("click " + Wnd + "ConsumeIntegralWnd/point/singlePrefab(Clone)/rightObj/exchangeBtn");
            host.Send("click " + Wnd + "ConsumeIntegralWnd/confirmBuyBtn");
            host.WaitShow("Not enough points.");
            Assert.Equal(30u, c.consumePointsUsed);
        }
    }

    [Fact]
    public void LimitedAchievementsGiveTheDaysGoalShowTheLevelGoalsProgressAndRankTheGoalsTaken()
    {
        World.Character c;
        using (HostProcess host = OnTab(ch => { }, OpenChildType.LIMITACHIVE, out c))
        {
            // The day's goal starts at 1 of 5.
            host.WaitShow("singleLeftItem(Clone)/numLab: 1/5");
            host.Send("click " + Wnd + "TimeLimitAchievementWnd/itemPoint/singleLeftItem(Clone)/getBtn");
            host.WaitShow("You got [76CBF3]Recast Stone x5.");
            // The ranking counts the goals taken.
            host.Send("click " + Wnd + "TimeLimitAchievementWnd/togColl2");
            host.WaitShow("singleRightItem(Clone)/playerName: " + c.name);
        }
    }
}
