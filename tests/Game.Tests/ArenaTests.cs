using System;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// The arena (ARENENEW, opened from the main screen's arena button), the arena hub (ARENE, opened from the
/// cross-server arena button on its cross-server tab; its old-arena tab) and the cross-server arena (that tab, and its
/// settlement window).
/// </summary>
[Collection("server")]
public class ArenaTests : IClassFixture<ServerFixture>
{
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Arena = "GameCenter/UIRoot/ArenaMainWnd/";
    const string Stride = "GameCenter/UIRoot/AllArenaWnd/StrideArenaSubWnd/page/";
    const string Old = "GameCenter/UIRoot/AllArenaWnd/ArenaSubWnd/";
    readonly ServerFixture server;

    public ArenaTests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>A new account's character (set up by the action given), logged in, in the city.</summary>
    HostProcess InCity(Action<World.Character> setUp, out World.Character c)
    {
        return HostProcess.PlayerInCity(server, setUp, out c);
    }

    World.Character NewCharacter(Action<World.Character> setUp)
    {
        string account = "a" + Guid.NewGuid().ToString("N").Substring(0, 10);
        World world = server.Server.World;
        World.Character c = world.Create(world.Login(account, "secret", 1), "Duel" + account, 3, 1);
        setUp(c);
        return c;
    }

    /// <summary>A rival at level 1, then a character at level 3 with a hero (in the arena's place just below it) in the city.</summary>
    HostProcess RivalAndChallenger(out World.Character rival, out int rivalRank, out World.Character c)
    {
        rival = NewCharacter(r => r.level = 1);
        rivalRank = server.Server.World.ArenaRank(rival.id);
        return InCity(ch => { ch.level = 3; ch.entourages.Add(new entourage_list_new { etype = 102, is_active = 1, star = 2, lev = 5 }); }, out c);
    }

    /// <summary>Challenges the rival shown in one of the three rivals' places (named places0 to places2).</summary>
    static void Challenge(HostProcess host, string places, World.Character rival)
    {
        string shown = host.WaitShow("nameLab: [b]" + rival.name);
        string slot = shown.Contains(places + "2/nameLab: [b]" + rival.name) ? "2" : shown.Contains(places + "1/nameLab: [b]" + rival.name) ? "1" : "0";
        host.Send("click " + places + slot + "/challengeBtn");
    }

    [Fact]
    public void BeatingTheRivalAboveTakesItsPlace()
    {
        World.Character rival, c;
        int rivalRank;
        using (HostProcess host = RivalAndChallenger(out rival, out rivalRank, out c))
        {
            host.Send("click " + Main + "areaBtn");
            host.WaitShow("arenaSelfItemUI/rankLab: [b]" + (rivalRank + 1));
            // The rival just above is the last of the three rivals shown, sorted by place.
            Challenge(host, Arena + "arenaPlayerItemUI", rival);
            // The result shows the rival by its profession's portrait.
            string shown = host.WaitShow("challedIcon: head_swordsman");
            Assert.Contains("challedName: [b]" + rival.name, shown);
            shown = host.WaitShow("arenaSelfItemUI/rankLab: [b]" + rivalRank);
            Assert.Contains("challengeTimesLab: [b]4", shown);
            host.Send("click " + Arena + "reportBtn");
            host.WaitShow("ReportWnd/rewardPoint/singlePrefab(Clone)/desLab: " + rival.name);
        }
    }

    [Fact]
    public void AChallengeIsBoughtAtTheCappedPriceShown()
    {
        World.Character rival = NewCharacter(r => r.level = 1);
        server.Server.World.ArenaRank(rival.id);
        World.Character c;
        // Five bought today: base 10 plus 5 times 10 is 60, capped at 50, the diamonds held.
        using (HostProcess host = InCity(ch => { ch.level = 3; ch.day = World.Now() / 86400; ch.arenaBuys = 5; ch.arenaChallenges = 10; ch.money = 50; }, out c))
        {
            host.Send("click " + Main + "areaBtn");
            host.WaitShow("challengeTimesLab: [b]0");
            Challenge(host, Arena + "arenaPlayerItemUI", rival);
            host.WaitShow("msgLabel: You have bought 5 challenges today. Buy one more for 50 diamonds?");
            host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
            host.WaitShow("challengeTimesLab: [b]1");
            Assert.Equal(6u, c.arenaBuys);
            Assert.Equal(0u, c.money);
        }
    }

    [Fact]
    public void TheHubsOldArenaTabSetsTheDefenceTeamAndChallengesTheRivalAbove()
    {
        World.Character rival, c;
        int rivalRank;
        using (HostProcess host = RivalAndChallenger(out rival, out rivalRank, out c))
        {
            host.Send("click " + Main + "strideArenaBtn");
            host.WaitShow(Stride + "changeNumLab: 5");
            host.Send("click GameCenter/UIRoot/AllArenaWnd/arenaTab/obtainBtn");
            host.WaitShow(Old + "rankLab: [b]" + (rivalRank + 1));
            // The defence team's picker lists the hero got (the heroes window never opened); the confirm sets the team.
            host.Send("click " + Old + "setTeamBtn");
            host.WaitShow(Old + "setTeamPanelObj/canFightPoint/singlePrefab(Clone)/nameLab: Brenna");
            host.Send("click " + Old + "setTeamPanelObj/canFightPoint/singlePrefab(Clone)");
            host.Send("click " + Old + "setTeamPanelObj/confirmFightBtn");
            Assert.True(host.Until(() => c.arenaGuard.Contains(102)));
            Challenge(host, Old + "items", rival);
            string shown = host.WaitShow(Old + "rankLab: [b]" + rivalRank);
            Assert.Contains(Old + "TimesLab: [b]4", shown);
            // The arena's ranking: the place taken.
            host.Send("click " + Old + "rankBtn");
            host.WaitShow("RankingWnd/myRankNum: My rank:" + rivalRank + "\n");
        }
    }

    [Fact]
    public void TheCooldownAfterAChallengeIsClearedForThirtyDiamondsBoundFirst()
    {
        World.Character rival = NewCharacter(r => r.level = 1);
        server.Server.World.ArenaRank(rival.id);
        World.Character c;
        using (HostProcess host = InCity(ch => { ch.level = 3; ch.bindDiamonds = 10; ch.money = 30; }, out c))
        {
            host.Send("click " + Main + "strideArenaBtn");
            host.WaitShow(Stride + "changeNumLab: 5");
            host.Send("click GameCenter/UIRoot/AllArenaWnd/arenaTab/obtainBtn");
            Challenge(host, Old + "items", rival);
            host.WaitShow(Old + "timerLab: 00:09:");
            host.Send("click " + Old + "timerLab/resetCdBtn");
            host.WaitShow("DiamondCount: 10\n");
            Assert.DoesNotContain(Old + "timerLab", host.WaitShow(Old + "TimesLab: [b]4"));
            Assert.Equal(0u, c.bindDiamonds);
            Assert.Equal(10u, c.money);
            Assert.Equal(0u, c.arenaCooldown);
        }
    }

    [Fact]
    public void TheArenaHubOpensOnTheCrossServerTab()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => { ch.day = World.Now() / 86400; ch.strideBuys = 1; }, out c))
        {
            host.Send("click " + Main + "strideArenaBtn");
            // Five a day and the one bought.
            host.WaitShow("AllArenaWnd/StrideArenaSubWnd/page/changeNumLab: 6");
        }
    }

    [Fact]
    public void AMatchAgainstARivalWaitingIsFoughtAndSettled()
    {
        World.Character rival = NewCharacter(r => { r.level = 1; r.strideMatchStart = World.Now(); });
        World.Character c;
        using (HostProcess host = InCity(ch => ch.level = 2, out c))
        {
            host.Send("click " + Main + "strideArenaBtn");
            host.WaitShow(Stride + "progressValLab: 0/100");
            host.Send("click " + Stride + "matchingBtn");
            // A win: 30 honour, of the 100 the next rank starts at.
            string shown = host.WaitShow("StrideArenaSettlementWnd/rankUp: [b]30");
            Assert.Contains("prograssValLab: 30/100", shown);
            Assert.Equal(0u, rival.strideMatchStart);
        }
    }
}
