/*
 * Drives a client host against the one shared test server through the role panel and the portrait
 * window. Each test changes the server's character in a setup action, logs it in, opens a window
 * by clicking, then clicks tabs and buttons while waiting for labels in the shown screen. Results
 * are checked on the screen text and, where a test keeps the character from its setup action, on
 * that server object as well. The two helpers fix the order: the player is in the city before the
 * window's button is clicked, and the window's marker shows before any tab is clicked.
 */
using System;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// The role panel (CHARACTER, opened from the main screen's rebirth task) and its tabs:
/// skills, elements, the legendary level, talents, costumes; the portrait and title window (PLAYERHEADICON, opened
/// from the main screen's portrait).
/// </summary>
[Collection("server")]
public class GrowthTests : IClassFixture<ServerFixture>
{
    /// <summary>
    /// Path prefixes in the client's UI tree; the trailing slash lets a child's name be appended to
    /// form a click target.
    /// </summary>
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Role = "GameCenter/UIRoot/RoleWnd/";
    /// <summary>
    /// Given once for the class by xUnit, so every test here works on the same running server.
    /// </summary>
    readonly ServerFixture server;

    public GrowthTests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>A swordsman of a new account (set up by the action given), logged in, with the role panel open.</summary>
    HostProcess SwordsmanWithRolePanel(Action<World.Character> setUp)
    {
        World.Character c;
        // The setup action changes the server's character, and the tests read those values back
        // from the panel, so they are in place by the time the panel opens.
        HostProcess host = HostProcess.PlayerInCity(server, setUp, out c);
        host.Send("click " + Main + "functionTask2");
        // Waiting for the window's marker keeps a following tab click from finding nothing to
        // click.
        host.WaitShow("[RoleWnd]");
        // The caller owns the host and disposes it with using.
        return host;
    }

    [Fact]
    public void TheRolePanelOpensFromTheRebirthTaskOfTheServersRebirth()
    {
        // One rebirth on the server shows in the task's title as "Rebirth 1".
        using (HostProcess host = SwordsmanWithRolePanel(c => c.relifeTimes = 1))
            Assert.Contains("functionTask2/title: Rebirth 1", host.Show());
    }

    [Fact]
    public void ASkillIsLearntForGoldAndNotWithoutIt()
    {
        using (HostProcess host = SwordsmanWithRolePanel(c => c.gold = 150))
        {
            host.Send("click " + Role + "arrayToggle1");
            // With 150 gold and a cost of 100 shown, one level can be bought: 150 - 100 leaves the
            // 50 checked below.
            host.WaitShow("LvUpCoin: 100");
            host.Send("click " + Role + "SkillSubWnd/UpdateSkill");
            host.WaitShow("levelLabel: Lv.1");
            host.WaitShow("GoldCount: 50");
            host.Send("click " + Role + "SkillSubWnd/UpdateSkill");
            // With 50 gold left against a cost of 100 nothing new appears to wait for, so a fixed
            // pause comes before reading the screen.
            host.Send("wait 30");
            Assert.DoesNotContain("levelLabel: Lv.2", host.Show());
        }
    }

    [Fact]
    public void TheElementsAreActivatedInOrderForAnElementStone()
    {
        const string Element = Role + "ElementSubWnd/";
        // One element stone only, so a single activation can succeed.
        using (HostProcess host = SwordsmanWithRolePanel(c => c.items.Add(new item_des { id = 1, type = World.ElementStone, num = 1, pos = 1 })))
        {
            host.Send("click " + Role + "arrayToggle7");
            host.WaitShow("togIconColl0: element_1");
            host.Send("click " + Element + "togColl1");
            host.WaitShow("ElementSubWnd/nameLab: Water");
            // Water, the second element, is tried first: its level stays 0 and the stone is kept
            // for Fire.
            host.Send("click " + Element + "activeBtn");
            host.Send("wait 30");
            Assert.Contains("ElementSubWnd/lvLab: 0", host.Show());
            host.Send("click " + Element + "togColl0");
            host.WaitShow("ElementSubWnd/nameLab: Fire");
            host.Send("click " + Element + "activeBtn");
            host.WaitShow("ElementSubWnd/lvLab: 1");
        }
    }

    [Fact]
    public void TheLegendaryLevelRisesWithTheLegendaryExperienceTheRankShows()
    {
        // The character is kept from the setup action so its experience on the server can be
        // checked after the clicks.
        World.Character player = null;
        using (HostProcess host = SwordsmanWithRolePanel(c => { c.legendaryExp = 150; player = c; }))
        {
            host.Send("click " + Role + "arrayToggle8");
            host.WaitShow("legendaryLvIcon: legend_0");
            host.Send("click " + Role + "LegendarySubWnd/upLegendaryLvBtn");
            host.WaitShow("legendaryLvIcon: legend_1");
            // Rank 1 shows its own needs, level 1 and 100 experience, which the server takes.
            host.WaitShow("needItems1/needNumLab: 0.1k");
            host.Send("click " + Role + "LegendarySubWnd/upLegendaryLvBtn");
            host.WaitShow("legendaryLvIcon: legend_2");
            // 150 experience, the first rise taking none and the second the 100 of rank 1, leaves
            // 50.
            Assert.Equal(50u, player.legendaryExp);
            // The 50 left buys no further rank, so after a pause the icon stays at legend_2.
            host.Send("click " + Role + "LegendarySubWnd/upLegendaryLvBtn");
            host.Send("wait 30");
            Assert.DoesNotContain("legendaryLvIcon: legend_3", host.Show());
        }
    }

    [Fact]
    public void TheLegendaryPointsPanelShowsTheServersPointsOnceItIsOpen()
    {
        using (HostProcess host = SwordsmanWithRolePanel(c =>
        {
            // The points button is used at legendary level 1 here, and the points set beforehand
            // are what the panel must show.
            c.legendaryLev = 1;
            c.peakPoints[2] = 3;
        }))
        {
            host.Send("click " + Role + "arrayToggle8");
            host.WaitShow("legendaryLvIcon: legend_1");
            host.Send("click " + Role + "LegendarySubWnd/legendaryPointBtn");
            // The text returned by the wait is the same snapshot, so the level is checked on the
            // row whose name showed.
            string shown = host.WaitShow("singlePrefab(Clone)/nameLab: Armour");
            Assert.Contains("singlePrefab(Clone)/levLab: 3", shown);
        }
    }

    [Fact]
    public void TheTalentsAwakenForShardsRiseForPactCardsAndAreDrawnForDiamonds()
    {
        const string Talent = Role + "TalentSubWnd/";
        using (HostProcess host = SwordsmanWithRolePanel(c =>
        {
            c.items.Add(new item_des { id = 2, type = World.TalentShard, num = 2, pos = 1 });
            c.items.Add(new item_des { id = 3, type = World.PactCard, num = 1, pos = 2 });
            // Diamonds set to exactly the ten-draw price, so after that draw none are left for the
            // single one.
            c.money = World.TalentDrawTenPrice;
        }))
        {
            host.Send("click " + Role + "arrayToggle6");
            host.WaitShow("TalentSubWnd/talentLv: 0");
            host.Send("click " + Talent + "talentBtn");
            // Two shards held against one needed; after awakening, 1 is held and the next stage
            // needs 2, and the colour tag changes with it.
            host.WaitShow("upStageCostNumLab: [00FF5AFF]2/1");
            host.Send("click " + Talent + "talentUpLvPanel/upStageBtn");
            host.WaitShow("TalentSubWnd/talentLv: 1");
            host.WaitShow("upStageCostNumLab: [FF0000FF]1/2");
            // The first layer is open at the character's first dungeon.
            host.Send("click " + Talent + "point/SinglePrefab(Clone)/point/singlePrefab(Clone)/tog");
            // One pact card against one needed; after the rise none is held and the next level
            // needs 2.
            host.WaitShow("talentAttrPanel/costNumLab: [00FF5AFF]1/1");
            host.Send("click " + Talent + "talentAttrPanel/upLvBtn");
            host.WaitShow("talentAttrPanel/skillLvLab: 1");
            host.WaitShow("talentAttrPanel/costNumLab: [FF0000FF]0/2");
            host.Send("click " + Talent + "talentActiveBtn");
            host.Send("click " + Talent + "talentLuckyLotteryPanel/getTenBtn");
            // The ten-draw's gifts window shows before the diamond count is read.
            host.WaitShow("[PopoutGifts]");
            host.WaitShow("DiamondCount: 0");
            host.Send("click " + Talent + "talentLuckyLotteryPanel/getOneBtn");
            // A draw without diamonds is refused with a tip on the screen, not a window.
            host.WaitShow("tipLabel: Not enough diamonds.");
        }
    }

    [Fact]
    public void AnOwnedCostumeIsWornAndThenOffersNoChangeAndAnotherIsActivatedForItsItemFromAMail()
    {
        const string Item = Role + "FashionWnd/parent/Single_Fation(Clone)/";
        const string Mail = "click GameCenter/UIRoot/NewSettingWnd/";
        World.Character player = null;
        using (HostProcess host = SwordsmanWithRolePanel(c =>
        {
            // An owned costume (state 1) that the first click on its row's button puts on.
            c.cosmetics.Add(new item_model_clothes { type = 101, state = 1, lev = 1 });
            // The mail ends one day (86400 seconds) after the server's present time, so it is
            // still open during the test.
            c.mails.Add(new mail_list { mail_id = 1, title = "Gift", end_time = World.Now() + 86400, items = { new item_list { item_id = 5952, item_num = 1 } } });
            player = c;
        }))
        {
            host.Send("click " + Role + "arrayToggle3");
            host.WaitShow("fashionName: [b]Crimson Plate");
            host.Send("click " + Item + "changeBtn");
            host.Send("wait 30");
            host.Show();
            host.Send("click " + Item + "changeBtn");
            host.Show();
            // A click whose target is not on screen is written to the host's log rather than
            // failing, so the worn costume's missing change button is checked there.
            Assert.Contains("click: nothing to click at " + Item + "changeBtn", host.Log);
            // The mail's Frost Mail item is held as the resource its row names, which activating the costume takes.
            host.Send("click " + Main + "homeBtn/obtainBtn");
            host.Send("click GameCenter/UIRoot/NewHomeMainWnd/menu/SystemSeting");
            host.WaitShow("[NewSettingWnd]");
            host.Send(Mail + "ToggleCollection1");
            host.WaitShow("mailItem(Clone)/titleLable: Gift");
            host.Send(Mail + "NewMailWnd/mailItemParent/mailItem(Clone)/toggle");
            host.Send(Mail + "NewMailWnd/OnegetAttachmentBtn");
            // Until polls the server's object; the attachment is taken once the mail holds no
            // items.
            Assert.True(host.Until(() => player.mails[0].items.Count == 0));
            host.Send("click " + Main + "functionTask2");
            host.Send("click " + Role + "arrayToggle3");
            // "#2" picks the second row of the same name: the costume not yet owned.
            host.Send("click " + Role + "FashionWnd/parent/Single_Fation(Clone)#2/activeBtn");
            Assert.True(host.Until(() => player.cosmetics.Exists(k => k.type == 102)));
            // Activating takes the mail's item from the bag, leaving it empty.
            Assert.Empty(player.items);
        }
    }

    /// <summary>A swordsman of a new account (set up by the action given), logged in, with the portrait window open.</summary>
    HostProcess SwordsmanWithPortraits(Action<World.Character> setUp)
    {
        // Same pattern as the role panel's helper, with the portrait as the button and the title
        // window as the marker.
        World.Character c;
        HostProcess host = HostProcess.PlayerInCity(server, setUp, out c);
        host.Send("click " + Main + "CurPlayerIcon");
        host.WaitShow("[HeadTitleWnd]");
        return host;
    }

    [Fact]
    public void OwnedPortraitsRiseALevelForTheirEssencesAndTheirSuitIsActivatedAndRaisedToItsLast()
    {
        const string Use = "GameCenter/UIRoot/HeadTitleWnd/PlayerHeadIconUseWnd/";
        World.Character player = null;
        // A new character: the default portrait is its own; the warrior's comes from its item, used in the bag.
        using (HostProcess host = HostProcess.PlayerInCity(server, c =>
        {
            c.items.Add(new item_des { id = 3, type = World.PortraitEssence, num = 3, pos = 1 });
            c.items.Add(new item_des { id = 4, type = 3931, num = 1, pos = 2 });
        }, out player))
        {
            // The bag must be used before the portrait window opens, so this test logs in through
            // PlayerInCity rather than the portrait helper.
            host.Send("click " + Main + "bagBtn/obtainBtn");
            host.Send("click GameCenter/UIRoot/BagWnd/BackPackWnd/itemUIContainer/grid/1");
            host.Send("click GameCenter/UIRoot/SynthesisTooltip/useBtn");
            // The warrior's portrait counts as owned once the server's list holds it.
            Assert.True(host.Until(() => player.headIcons.Contains(1)));
            host.Send("click " + Main + "CurPlayerIcon");
            host.Send("click " + Use + "itemFatherGrid/singlePlayerHeadIconItem(Clone)");
            // Three essences against one needed: after the rise 2 are held and the next level
            // needs 2.
            host.WaitShow("LevUpObj/CostLabel: 3/1");
            host.Send("click " + Use + "LevUpObj/levUpBt");
            host.WaitShow("LevUpObj/CostLabel: 2/2");
            host.Send("click " + Use + "itemFatherGrid/singlePlayerHeadIconItem(Clone)#2");
            // The second portrait shows 2 held against 1 needed; its rise leaves 1 against 2.
            host.WaitShow("LevUpObj/CostLabel: 2/1");
            host.Send("click " + Use + "LevUpObj/levUpBt");
            host.WaitShow("LevUpObj/CostLabel: 1/2");
            // The suit of the two portraits: activated, then raised to its last level.
            host.Send("click " + Use + "SuitBtn");
            host.Send("click " + Use + "SuitObj/ActiveBtn");
            // Activating the suit adds one suit record on the server.
            Assert.True(host.Until(() => player.headSuits.Count == 1));
            host.Send("wait 30");
            host.Send("click " + Use + "SuitObj/LvUpBtn");
            host.WaitShow("SuitObj/lvLabel: 1");
            host.Send("click " + Use + "SuitObj/LvUpBtn");
            host.WaitShow("SuitObj/lvLabel: 2");
            // Two raises leave the suit's server record at level 2.
            Assert.Equal(2u, player.headSuits[0].lev);
        }
    }

    [Fact]
    public void AnotherOwnedPortraitIsUsedOnTheMainScreen()
    {
        const string Use = "GameCenter/UIRoot/HeadTitleWnd/PlayerHeadIconUseWnd/";
        using (HostProcess host = SwordsmanWithPortraits(c =>
        {
            c.headIcons.Add(1);
            // The warrior's portrait is owned and in use, so the main screen shows it first.
            c.headIcon = 1;
        }))
        {
            host.WaitShow("CurPlayerIcon: head_warrior");
            host.Send("click " + Use + "itemFatherGrid/singlePlayerHeadIconItem(Clone)/useBtn");
            host.WaitShow("CurPlayerIcon: head_default");
            // Opened again, the page's own subscriptions stand once.
            host.Send("click GameCenter/UIRoot/HeadTitleWnd/closeBtn");
            host.Send("click " + Main + "CurPlayerIcon");
            // Using the portrait again after the window was closed and reopened must work and log
            // no null reference.
            host.Send("click " + Use + "itemFatherGrid/singlePlayerHeadIconItem(Clone)/useBtn");
            host.WaitShow("CurPlayerIcon: head_warrior");
            Assert.DoesNotContain("NullReferenceException", host.Log);
        }
    }

    [Fact]
    public void TheTitlesTabShowsAnOwnedTitleFirstWithItsTimeLeft()
    {
        World.Character player = null;
        using (HostProcess host = SwordsmanWithPortraits(c =>
        {
            // A title owned with three days (3 * 86400 seconds) left, shown as "3 days".
            c.titles.Add(new title_obj { title = 2, lasttime = 3 * 86400 });
            player = c;
        }))
        {
            host.Send("click GameCenter/UIRoot/HeadTitleWnd/toggles1");
            string shown = host.WaitShow("TitleWnd/titleLab: Slayer");
            Assert.Contains("TitleWnd/titleTime: 3 days", shown);
            host.Send("click GameCenter/UIRoot/HeadTitleWnd/TitleWnd/useTitle");
            host.Send("wait 30");
            host.Show();
        }
        // Checked after the host is disposed: the title in use stays on the server's character.
        Assert.Equal(2, player.usedTitle);
    }
}
