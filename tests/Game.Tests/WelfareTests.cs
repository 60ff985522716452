/*
 * Opens the main screen's welfare, target, achievement and guide windows for a fresh player in the
 * city and checks shown text, bag counts and character fields. The progress strings show the color
 * tags: the count is ff0000 while below its goal and 00ff00 once it reaches it, as in 2/3 against
 * 3/3 or 10/15 against 10/10. Claims are checked through the character's fields, through Until
 * polling a condition, or by opening the bag and reading its count. InCity is for tests that only
 * check the client and do not need the character.
 */
using System;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// Welfare, targets, achievements and guides, opened from the main screen's buttons.
/// </summary>
[Collection("server")]
public class WelfareTests : IClassFixture<ServerFixture>
{
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    readonly ServerFixture server;

    public WelfareTests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>
    /// Same as PlayerInCity, but it drops the character handle.
    /// </summary>
    HostProcess InCity(Action<World.Character> setUp)
    {
        World.Character c;
        return HostProcess.PlayerInCity(server, setUp, out c);
    }

    [Fact]
    public void SevenDayTargetsShowTheGoalsProgressFromTheCharacterAndPayTheirRewards()
    {
        const string Goals = "GameCenter/UIRoot/TargetMainWnd/singleMainUi/";
        World.Character player;
        // Level 10 and an achievement already taken leave the arena goal, at 2 of 3, as the first
        // day's only open goal.
        using (HostProcess host = HostProcess.PlayerInCity(server, c => { c.level = 10; c.arenaWins = 2; c.achievesTaken.Add(201); }, out player))
        {
            host.Send("click " + Main + "sevenDayTargetBtn");
            host.WaitShow("targetItems0/targetDes: Reach level 5");
            // Two wins of three: the count is red, the target green.
            host.WaitShow("targetItems1/progress: [-][ff0000]2[-][-][00ff00]/3[-]");
            // The level goal, done, pays 50 gold; the second day's shows level 10 of 10, the third day's of 15.
            uint gold = player.gold;
            // The gold read just before the claim is the base for the expected +50.
            host.Send("click " + Goals + "targetItems0/getBtn");
            Assert.True(host.Until(() => player.gold == gold + 50));
            // The second day's tab: level 10 of its 10, so both are green.
            host.Send("click GameCenter/UIRoot/TargetMainWnd/togs1");
            host.WaitShow("targetItems0/progress: [-][00ff00]10[-][-][00ff00]/10[-]");
            host.Send("click GameCenter/UIRoot/TargetMainWnd/togs2");
            // After the first day's two rewards, the third day shows its one.
            string third = host.WaitShow("targetItems0/progress: [-][ff0000]10[-][-][00ff00]/15[-]");
            // The third day has a reward in slot 0 only.
            Assert.Contains(Goals + "rewards/0/icon: item_gem_dust", third);
            Assert.DoesNotContain(Goals + "rewards/1/", third);
            // A third arena win does the first day's three goals: its reward (two kinds of stones) goes to the bag.
            player.arenaWins = 3;
            // The window is closed and reopened so it reads arenaWins again, now 3 of 3.
            host.Send("click GameCenter/UIRoot/TargetMainWnd/closeBtn");
            host.Send("click " + Main + "sevenDayTargetBtn");
            host.WaitShow("targetItems1/progress: [-][00ff00]3[-][-][00ff00]/3[-]");
            // The day's own get button, not a goal's; its reward holds two kinds of items, so the
            // bag shows 2.
            host.Send("click " + Goals + "getBtn");
            host.Send("wait 30");
            host.Send("click " + Main + "bagBtn/obtainBtn");
            host.WaitShow("BackPackWnd/labBagCount: 2/40");
        }
    }

    [Fact]
    public void QuickFightsCostDiamondsByTheDaysCountAndPayTwoHoursOfOfflineIncome()
    {
        // 25 diamonds: the first quick fight costs 10, the second 20.
        using (HostProcess host = InCity(c => c.money = 25))
        {
            host.Send("click " + Main + "roleFunctionBottom/quickBattleButton");
            host.WaitShow("QuickFightWnd/goldCount: 3000");
            host.Send("click GameCenter/UIRoot/QuickFightWnd/quickFightBtn");
            // 25 - 10 leaves 15, and the fight pays the 3000 gold shown.
            Assert.Contains("GoldCount: 3000", host.WaitShow("DiamondCount: 15"));
            // The second costs 20: too dear now, and the window says so.
            host.Send("click " + Main + "roleFunctionBottom/quickBattleButton");
            // 20 is above the 15 left, so the cost is in red; two fights remain.
            Assert.Contains("remaindNum: 2", host.WaitShow("masonryNum: [FF0000FF]20"));
            host.Send("click GameCenter/UIRoot/QuickFightWnd/quickFightBtn");
            host.WaitShow("msgLabel: Not enough diamonds");
        }
    }

    [Fact]
    public void FunctionRewardsAndNoticesGiveTheirItemsOnceReachedAndShowTheNext()
    {
        // Two tasks done reaches the first reward's goal of 2.
        using (HostProcess host = InCity(c => { c.functionTasks[1] = 2; c.storyStep = 1; }))
        {
            host.Send("click " + Main + "functionTask1");
            host.WaitShow("NewFunctionTipWnd/task1/functionDes: Finish [-][00ff00]2[-][-][00ff00]/2[-] tasks");
            host.Send("click GameCenter/UIRoot/NewFunctionTipWnd/task1/getBtn");
            // After the claim the next goal, 4 tasks, starts from 0 in red.
            host.WaitShow("NewFunctionTipWnd/task1/functionDes: Finish [-][ff0000]0[-][-][00ff00]/4[-] tasks to unlock the arena");
            host.Send("click " + Main + "roleFunctionBottom/functionNotice");
            // The notice shows Heroes at this story step; after its claim it moves on to Guild.
            host.WaitShow("FunctionNoticeWnd/title: Heroes");
            host.Send("click GameCenter/UIRoot/FunctionNoticeWnd/getBtn");
            host.WaitShow("FunctionNoticeWnd/title: Guild");
            host.Send("click " + Main + "bagBtn/obtainBtn");
            // The reward and the notice's items together make two in the bag.
            host.WaitShow("BackPackWnd/labBagCount: 2/40");
        }
    }

    [Fact]
    public void TheCarnivalRanksCharactersByLevelAndBestHeroAndGivesTheLevelRewardOnce()
    {
        World world = server.Server.World;
        string top = "Top" + Guid.NewGuid().ToString("N").Substring(0, 8);
        // Level 99 puts this character above the player's 55, so the player ranks 2.
        World.Character first = world.Create(world.Login(top, "secret", 1), top, 3, 1);
        first.level = 99;
        // One active hero, so this character has a best hero for the heroes' ranking.
        first.entourages.Add(new entourage_list_new { etype = 101, is_active = 1, star = 4, lev = 1 });
        using (HostProcess host = InCity(c => c.level = 55))
        {
            host.Send("click " + Main + "openServiceBtn/obtainBtn");
            host.WaitShow("LevelRankSubWnd/prefab1/playerName: " + top);
            // Rows are numbered from prefab1: the top character is row 1, the player's level 55 is
            // row 2.
            Assert.Contains("LevelRankSubWnd/prefab2/dateLab: 55", host.WaitShow("LevelRankSubWnd/rankLab: 2"));
            // The level reward is claimed once, which puts one item in the bag.
            host.Send("click GameCenter/UIRoot/OpenServiceMainWnd/LevelRankSubWnd/prefab0/canObj");
            host.Send("wait 30");
            host.Send("click " + Main + "bagBtn/obtainBtn");
            host.WaitShow("BackPackWnd/labBagCount: 1/40");
            // The heroes' ranking: each character's best hero.
            host.Send("click " + Main + "openServiceBtn/obtainBtn");
            host.Send("click GameCenter/UIRoot/OpenServiceMainWnd/heroToggle");
            // Row 1 of the heroes' ranking shows the top character's active hero.
            host.WaitShow("HeroRankSubWnd/prefab1/heroName: Aldric");
        }
    }

    [Fact]
    public void AnAchievementReachedGivesItsRewardAndItsCategoryGoesOnToTheNext()
    {
        // Level 10 reaches the first two level achievements.
        using (HostProcess host = InCity(c => c.level = 10))
        {
            const string Row = "AchievementWnd/NewAchieveWnd/AchievePoint/SingleItemPrfab(Clone)/";
            // The seven-day targets' goal of taking an achievement goes to the achievements.
            host.Send("click " + Main + "sevenDayTargetBtn");
            host.WaitShow("targetItems2/targetDes: Take an achievement reward");
            // The goal's go button opens the achievements window on its category.
            host.Send("click GameCenter/UIRoot/TargetMainWnd/singleMainUi/targetItems2/goBtn");
            host.WaitShow(Row + "AchieveNameLab: [b]Reach level 5");
            // Claiming "Reach level 5" moves the category on to "Reach level 10", and the reward's
            // one item goes to the bag.
            host.Send("click GameCenter/UIRoot/" + Row + "FinishedBtn");
            host.WaitShow(Row + "AchieveNameLab: [b]Reach level 10");
            host.Send("click " + Main + "bagBtn/obtainBtn");
            host.WaitShow("BackPackWnd/labBagCount: 1/40");
        }
    }

    [Fact]
    public void TheWelfareWindowsCheckInOnceADayAndDrawTheOnlineRewardWhenItsTimeHasCome()
    {
        using (HostProcess host = InCity(c => { }))
        {
            const string Welfare = "GameCenter/UIRoot/RewardCollectionWnd/";
            host.Send("click " + Main + "activeBtn");
            // A new character starts at 0 days; one claim makes it 1.
            host.WaitShow("NewDaySignWnd/repeateCheckLabel: Signed in 0 days");
            host.Send("click " + Welfare + "NewDaySignWnd/getBtn");
            host.WaitShow("NewDaySignWnd/repeateCheckLabel: Signed in 1 days");
            // Once a day: a second claim (the next day's other item) changes nothing.
            host.Send("click " + Welfare + "NewDaySignWnd/getBtn");
            // The online reward's wheel: one draw now, the next after a wait (its button hidden).
            host.Send("click " + Main + "onlineRewardBtn/obtainBtn");
            // The wheel has eight draws: 0/8 before the first draw, 1/8 after it.
            host.WaitShow("NewOnlineRewardWnd/progressNum: 0/8");
            host.Send("click " + Welfare + "NewOnlineRewardWnd/raffleBtn");
            host.WaitShow("NewOnlineRewardWnd/progressNum: 1/8");
            host.Send("click " + Main + "bagBtn/obtainBtn");
            // Two items after one sign-in and one draw: the repeated sign-in click added none.
            host.WaitShow("BackPackWnd/labBagCount: 2/40");
        }
    }

    [Fact]
    public void AGiftCodeOfTheActivitiesWindowGivesItsItemsOnce()
    {
        using (HostProcess host = InCity(c => { }))
        {
            const string Code = "GameCenter/UIRoot/RunActiveWnd/SDKRwardWnd/";
            host.Send("click " + Main + "homeBtn/obtainBtn");
            host.WaitShow("[NewHomeMainWnd]");
            host.Send("click GameCenter/UIRoot/NewHomeMainWnd/menu/activeBtn");
            host.WaitShow("[RunActiveWnd]");
            host.Send("click GameCenter/UIRoot/RunActiveWnd/toggleArray0");
            // The pairs run in order: an invalid code, then "welcome" gives its items, then the
            // same code is refused as used.
            foreach (string[] tried in new[] { new[] { "nope", "That gift code is not valid." }, new[] { "welcome", "Gem Key x2" },
                new[] { "welcome", "You have used this gift code already." } })
            {
                // The text after the path is what is typed into the code field.
                host.Send("type " + Code + "CDKInput " + tried[0]);
                host.Send("click " + Code + "ExChangeBtn");
                host.WaitShow(tried[1]);
            }
        }
    }
}
