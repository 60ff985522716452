using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// Dungeons, battle results, bosses and maps, opened from the main screen's buttons.
/// </summary>
[Collection("server")]
public class DungeonTests : IClassFixture<ServerFixture>
{
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Adventure = "GameCenter/UIRoot/AdventureWnd/";
    const string Settlement = "GameCenter/UIRoot/DungeonSettlementWnd/";
    readonly ServerFixture server;

    public DungeonTests(ServerFixture server)
    {
        this.server = server;
    }

    [Fact]
    public void AVaultClearedGoesBackToTheCityAndMaySweptThen()
    {
        World.Character c;
        using (HostProcess host = HostProcess.PlayerInCity(server, ch => ch.level = 3, out c))
        {
            host.Send("click " + Main + "dungeonsBtn");
            host.WaitShow(Adventure + "restCopyTime: 3/3");
            host.Send("click " + Adventure + "goBtn");
            // Level 3 deals the boss's 2500 in one life: the win gives the vault's gold.
            host.WaitShow(Settlement + "coin: 500");
            host.Send("click " + Settlement + "qiutBtn");
            host.WaitShow("curChapetrName: 1");
            host.Send("click " + Main + "dungeonsBtn");
            host.WaitShow(Adventure + "mostDamage: Power:3000");
            host.Send("click " + Adventure + "swapBtn");
            host.WaitShow(Adventure + "restCopyTime: 1/3");
        }
    }

    [Fact]
    public void APlayerWhoDiesInTheVaultRevivesForGoldAndGivingUpShowsTheFailedResult()
    {
        World.Character c;
        using (HostProcess host = HostProcess.PlayerInCity(server, ch => ch.gold = 500, out c))
        {
            host.Send("click " + Main + "dungeonsBtn");
            host.WaitShow(Adventure + "restCopyTime: 3/3");
            host.Send("click " + Adventure + "goBtn");
            // Level 1 deals 1000 of the boss's 2500 a life: the player dies, with the revival's countdown.
            host.WaitShow("CountDownWnd/countdown: [b]1");
            host.WaitShow("TheResurrectionWnd/numCountLab: 2");
            host.Send("click GameCenter/UIRoot/TheResurrectionWnd/resurrectionBtn");
            host.WaitShow(Main + "GoldCount: 0");
            // Still too weak: dead again, with one revival (for 1000 gold) left.
            host.WaitShow("TheResurrectionWnd/numCountLab: 1");
            GiveUpAndGoBack(host, "damage: 2000", "qiutBtn");
        }
    }

    [Fact]
    public void TheChapterMapShowsTheStagesAndSweepsAPassedOneForAScroll()
    {
        World.Character c;
        using (HostProcess host = HostProcess.PlayerInCity(server, ch =>
        {
            ch.sceneLev = 9;
            ch.items.Add(new item_des { id = 1, type = World.SweepScroll, num = 2, pos = 1 });
        }, out c))
        {
            host.Send("click " + Main + "mapBtn/obtainBtn");
            host.WaitShow("mapItemsDic2/mapItemCollection6/itemName: Stage 1-8");
            // The player is at stage 9, past chapter 1: chapter 2 ends at stage 16.
            host.WaitShow("NewMapWnd/desLab: 8");
            host.Send("click GameCenter/UIRoot/NewMapWnd/mapItemsDic2/mapItemCollection0");
            host.WaitShow("SweepRewardObj/SweptVolumeLab: [00FF5AFF]2");
            host.Send("click GameCenter/UIRoot/NewMapWnd/SweepRewardObj/sweepBtn");
            host.WaitShow(Main + "GoldCount: 100");
            host.WaitShow("SweepRewardObj/SweptVolumeLab: [00FF5AFF]1");
        }
    }

    [Fact]
    public void ALimitedBossChallengeTakesOneOfTheDaysChallengesAndRanksItsDamage()
    {
        string name;
        using (HostProcess host = HostProcess.NewPlayerInCity(server, out name))
        {
            host.Send("click " + Main + "limitBossBtn");
            // It opens on the rewards' page.
            host.WaitShow("RankRewardSubWnd/rankPoint/singleRankItem(Clone)/rankLab: Rank 1");
            host.WaitShow("BossTimeLimitWnd/challengeNum: 3");
            host.Send("click GameCenter/UIRoot/BossTimeLimitWnd/goChallengeBtn");
            host.WaitShow("[TheResurrectionWnd]");
            // A first life deals 1000 of the boss's 100000.
            GiveUpAndGoBack(host, "restHpLab: [b]99%", "quitSettlementBtn");
            host.Send("click " + Main + "limitBossBtn");
            host.WaitShow("BossTimeLimitWnd/challengeNum: 2");
            // The damage dealt shows as the player's in the boss's ranking.
            host.WaitShow("BossTimeLimitWnd/mySelfHurt: 1000");
            host.Send("click GameCenter/UIRoot/BossTimeLimitWnd/toggleColl1");
            host.WaitShow("singleRankItem(Clone)/damageLab: 1000");
            // The tabs are one group: the rewards' tab, then the ranking's again.
            host.Send("click GameCenter/UIRoot/BossTimeLimitWnd/toggleColl0");
            host.WaitShow("RankRewardSubWnd/rankPoint/singleRankItem(Clone)/rankLab: Rank 1");
            host.Send("click GameCenter/UIRoot/BossTimeLimitWnd/toggleColl1");
            host.WaitShow("RankInfoSubWnd/rankPoint/singleRankItem(Clone)/damageLab: 1000");
            // Another player's damage ranked since: the ranking's tab shows the reply to its own request.
            World world = server.Server.World;
            World.Character rival = world.Create(world.Login("r" + name, "secret", 1), "Rival" + name, 3, 1);
            rival.DungeonTimes(World.Dungeons.Find(d => d.type == (uint)DungeonsType.LIMITBOSS).group).my_history_record = 2000;
            host.Send("click GameCenter/UIRoot/BossTimeLimitWnd/toggleColl0");
            host.Send("click GameCenter/UIRoot/BossTimeLimitWnd/toggleColl1");
            host.WaitShow("RankInfoSubWnd/rankPoint/singleRankItem(Clone)/personName: [b]Rival" + name);
        }
    }

    [Fact]
    public void TheWorldMapAndTheLinesMoveThePlayer()
    {
        World.Character c, other;
        using (HostProcess host = HostProcess.PlayerInCity(server, ch => { ch.gold = 500; ch.line = 2; }, out c))
        {
            host.Send("click " + Main + "worldMapBtn/obtainBtn");
            host.WaitShow("WorldMapWnd/mapSpots1/mapSpotName: Frost Town");
            host.Send("click GameCenter/UIRoot/LargeMapWnd/WorldMapWnd/mapSpots1/tagetBut");
            host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
            host.WaitShow(Main + "GoldCount: 400");
            host.WaitShow("curChapetrName: 9");
            const string Lines = "GameCenter/UIRoot/LargeMapWnd/ChangeLineWnd/";
            host.Send("click " + Main + "changeLineBtn/obtainBtn");
            host.WaitShow("[LargeMapWnd]");
            // Another player coming into the town changes the lines' counts: they are told to those there.
            using (HostProcess.PlayerInCity(server, ch => ch.scene = 2, out other))
                host.WaitShow(Lines + "grid/Single_channel(Clone)/peopleNum: [b]1");
            host.Send("click " + Lines + "grid/Single_channel(Clone)/lineObj");
            host.Send("click " + Lines + "sureBtn");
            for (int i = 0; i < 100 && c.line != 1; i++)
                System.Threading.Thread.Sleep(100);
        }
        Assert.Equal(2u, c.scene);
        Assert.Equal(1u, c.line);
    }

    [Fact]
    public void ANewPlayersSpecialOfferShowsOnTheMainScreenUntilItEnds()
    {
        string name;
        using (HostProcess host = HostProcess.NewPlayerInCity(server, out name))
            host.WaitShow("specialofferTimeCount: 00:5");
    }

    /// <summary>Gives up reviving: the dungeon's result is shown, and its button leads back to the city.</summary>
    static void GiveUpAndGoBack(HostProcess host, string result, string leaveButton)
    {
        host.Send("click GameCenter/UIRoot/TheResurrectionWnd/closeBtn");
        host.WaitShow(Settlement + result);
        host.Send("click " + Settlement + leaveButton);
        host.WaitShow("curChapetrName: 1");
    }
}
