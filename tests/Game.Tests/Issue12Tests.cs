using System;
using GameServerStandIn;
using Xunit;

/// <summary>
/// Issue 12: the shops, recharge and VIP windows, opened from the main screen's buttons. A recharge is never paid.
/// </summary>
[Collection("server")]
public class Issue12Tests : IClassFixture<ServerFixture>
{
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Mall = "GameCenter/UIRoot/MainMallWnd/normalWnd/uiContainer/pointGrid/prefab(Clone)/";
    readonly ServerFixture server;

    public Issue12Tests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>A new account's character (set up by the action given), logged in, in the city.</summary>
    HostProcess InCity(Action<World.Character> setUp, out World.Character c)
    {
        string account = "m" + Guid.NewGuid().ToString("N").Substring(0, 10);
        World world = server.Server.World;
        c = world.Create(world.Login(account, "secret", 1), "Shop" + account, 3, 1);
        setUp(c);
        HostProcess host = new HostProcess(server);
        host.LogIn(account);
        host.WaitShow("curPlayerName: Shop" + account);
        return host;
    }

    [Fact]
    public void TheMallSellsItsGoodsForDiamondsAndDiamondsBuyGold()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => ch.money = 100, out c))
        {
            host.Send("click " + Main + "mallBtn");
            host.WaitShow("twoMallItem/nameLab: [b]Gem Key");
            host.Send("click " + Mall + "oneMallItem/BuyBtn");
            host.WaitShow("dealConfirmWnd/totalPrizeLab: [b]20");
            host.Send("click " + Main + "pointGoldBtn");
            host.WaitShow("DiamondBuyGoldWnd/numLab: 0/5");
            host.Send("click GameCenter/UIRoot/DiamondBuyGoldWnd/BuyBtn");
            host.WaitShow("DiamondBuyGoldWnd/numLab: 1/5");
            Assert.Contains("GoldCount: 1000", host.WaitShow("DiamondCount: 90"));
        }
    }

    [Fact]
    public void ARechargeMakesAnOrderThatThePayStandInNeverPays()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => { }, out c))
        {
            host.Send("click " + Main + "rechargeBtn");
            host.WaitShow("rightSingleRecharge/rechargeName: 300 Diamonds");
            Assert.Contains("VipRechargeMainWnd/vipExpNum: 0/60", host.Show());
            host.Send("click GameCenter/UIRoot/VipRechargeMainWnd/RechargeWnd/grid/prefab(Clone)/leftSingleRecharge/rechargeBtn");
            string order = "[SDK] message 1: " + c.id + "-1";
            for (int i = 0; i < 30 && !host.Log.Contains(order); i++)
                host.Show();
            Assert.Contains(order, host.Log);
            Assert.Single(c.rechargeOrders);
            Assert.Contains("DiamondCount: 0", host.Show());
            host.Send("click " + Main + "vipButton");
            host.WaitShow("VipWnd/vipDes: No VIP privileges yet");
        }
    }

    [Fact]
    public void TheFirstTopUpShowsItsFirstTierAndItsTopUpIsNeverPaid()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => { }, out c))
        {
            host.Send("click " + Main + "homeBtn/obtainBtn");
            host.Send("click GameCenter/UIRoot/NewHomeMainWnd/menu/FirstRechargeBtn");
            host.WaitShow("ChargeFirstWnd/RightLab: Top up 30");
            host.Send("click GameCenter/UIRoot/ChargeFirstWnd/RightBtn");
            string order = "[SDK] message 1: " + c.id + "-1";
            for (int i = 0; i < 30 && !host.Log.Contains(order); i++)
                host.Show();
            Assert.Equal("2:" + c.id + "-1", Assert.Single(c.rechargeOrders));
            Assert.Contains("TitleLab: First top-up reward 1", host.Show());
        }
    }

    [Fact]
    public void TheMonthlyCardShowsItsRewardsAndStaysUnboughtWhenItsTopUpIsNotPaid()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => { }, out c))
        {
            host.Send("click " + Main + "homeBtn/obtainBtn");
            host.Send("click GameCenter/UIRoot/NewHomeMainWnd/menu/yueKa");
            host.WaitShow("YueKaWnd/ykNumLab: 300");
            host.Send("click GameCenter/UIRoot/YueKaWnd/yk_congzhiBtn");
            string order = "[SDK] message 1: " + c.id + "-1";
            for (int i = 0; i < 30 && !host.Log.Contains(order); i++)
                host.Show();
            Assert.Equal("12:" + c.id + "-1", Assert.Single(c.rechargeOrders));
            Assert.Contains("YueKaWnd/yk_xufeiRemainDayLabel: -1", host.Show());
        }
    }

    [Fact]
    public void TheGrowthFundIsBoughtWithDiamondsAndItsFirstRewardBecomesClaimable()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => ch.money = 150, out c))
        {
            host.Send("click " + Main + "homeBtn/obtainBtn");
            host.Send("click GameCenter/UIRoot/NewHomeMainWnd/menu/growthFundBtn");
            host.WaitShow("ChargeGrowWnd/costDes: Costs 100 diamonds");
            host.Send("click GameCenter/UIRoot/ChargeGrowWnd/buyBtn");
            host.WaitShow("DiamondCount: 50");
            Assert.True(c.growFundBought);
            host.Send("click GameCenter/UIRoot/ChargeGrowWnd/grid/prefab(Clone)/oneMallItem/receiveBtn");
            host.WaitShow("DiamondCount: 150");
        }
    }

    [Fact]
    public void TheRebateButtonShowsTheRebateToTakeAndTakingItCreditsTheDiamonds()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => { ch.rebateDiamond = 50; ch.rebateExp = 200; }, out c))
        {
            host.Send("click " + Main + "rechargeRebateBtn");
            host.WaitShow("RechargeRebateWnd/daimondLab: 50");
            host.Send("click GameCenter/UIRoot/RechargeRebateWnd/getRewardBtn");
            host.WaitShow("DiamondCount: 50");
            Assert.Equal(0u, c.rebateDiamond);
        }
    }
}
