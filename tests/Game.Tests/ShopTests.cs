/*
 * Drives the game client through its mall, store, recharge, VIP and gift windows against the
 * shared server fixture, by sending "click", "type" and "wait" commands and waiting for text to
 * show. Each test builds a fresh character through InCity with only the fields it needs, then
 * asserts both on the labels shown and on that character's server-side fields. BuyFirstGoods and
 * WaitBagCount share the purchase and bag-count steps of several tests. Tests in the "server"
 * collection are not run in parallel by xUnit, so they share one server in turn.
 */
using System;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// The shops, recharge and VIP windows, opened from the main screen's buttons. A recharge is never paid.
/// </summary>
[Collection("server")]
public class ShopTests : IClassFixture<ServerFixture>
{
    /// <summary>
    /// Root of the main screen's buttons; test paths are appended to it.
    /// </summary>
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    /// <summary>
    /// Path of the first row built from the mall grid's prefab, to which a cell name is appended.
    /// </summary>
    const string Mall = "GameCenter/UIRoot/MainMallWnd/normalWnd/uiContainer/pointGrid/prefab(Clone)/";
    readonly ServerFixture server;

    public ShopTests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>A new account's character (set up by the action given), logged in, in the city.</summary>
    HostProcess InCity(Action<World.Character> setUp, out World.Character c)
    {
        // The character is handed out so a test can check the server's state after acting in the
        // UI; the caller disposes the returned client.
        return HostProcess.PlayerInCity(server, setUp, out c);
    }

    /// <summary>Buys the first goods of a store window: its price and currency as its confirmation shows them.</summary>
    static void BuyFirstGoods(HostProcess host, string store, string price)
    {
        // For price "5 Hunt Tokens", Split(' ')[0] gives "5", which the total label shows alone,
        // while the confirmation message must show the whole "5 Hunt Tokens". Each click waits for
        // the window it needs before going on.
        string wnd = "GameCenter/UIRoot/" + store + "/";
        host.Send("click " + wnd + "uiFather/Single_bill(c)(Clone)/BuyBtn");
        host.WaitShow(store + "/totalPrizeLab: [b]" + price.Split(' ')[0]);
        host.Send("click " + wnd + "confirmBtn");
        host.WaitShow("msgLabel: Buy for [b]" + price + "?");
        host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
    }

    /// <summary>Opens the bag once a reply has come and waits for its count of stacks.</summary>
    static void WaitBagCount(HostProcess host, int stacks)
    {
        // The wait lets the server's reply arrive before the bag is opened; the label then reads
        // the stack count over 40, e.g. "2/40".
        host.Send("wait 30");
        host.Send("click " + Main + "bagBtn/obtainBtn");
        host.WaitShow("BackPackWnd/labBagCount: " + stacks + "/40");
    }

    [Fact]
    public void TheMallSellsItsGoodsForDiamondsAndDiamondsBuyGold()
    {
        World.Character c;
        // Diamonds traced: 130, minus 50 for the hero tonic gives 80, minus 30 for the armour
        // gives 50, minus 10 for the gold buy gives 40.
        using (HostProcess host = InCity(ch => ch.money = 130, out c))
        {
            host.Send("click " + Main + "mallBtn");
            host.WaitShow("twoMallItem/nameLab: [b]Gem Key");
            // The hero store's toggle shows its own goods, and a buy is of the goods shown.
            host.Send("click GameCenter/UIRoot/MainMallWnd/toggles0");
            // The snapshot taken after the toggle must no longer hold the previous list's Gem Key
            // row.
            Assert.DoesNotContain("Gem Key", host.WaitShow("oneMallItem/nameLab: [b]Hero Tonic"));
            host.Send("click " + Mall + "oneMallItem/BuyBtn");
            host.WaitShow("dealConfirmWnd/totalPrizeLab: [b]50");
            host.Send("click GameCenter/UIRoot/MessageWnd/dealConfirmWnd/confirmBtn");
            host.WaitShow("msgLabel: Buy for [b]50 Diamonds?");
            host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
            host.WaitShow("DiamondCount: 80");
            // The tonic's item type reaches the server-side items list.
            Assert.Contains(c.items, i => i.type == 5016);
            // The facade store's toggle lists its own goods and sells them.
            host.Send("click GameCenter/UIRoot/MainMallWnd/toggles1");
            Assert.Contains("twoMallItem/nameLab: [b]Storm Steed", host.WaitShow("oneMallItem/nameLab: [b]Crimson Plate"));
            host.Send("click " + Mall + "oneMallItem/BuyBtn");
            host.Send("click GameCenter/UIRoot/MessageWnd/dealConfirmWnd/confirmBtn");
            host.WaitShow("msgLabel: Buy for [b]30 Diamonds?");
            host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
            host.WaitShow("DiamondCount: 50");
            // The bought costume is counted in costumeItems under its id, not checked in the bag.
            Assert.Equal(1u, c.costumeItems[71001]);
            host.Send("click GameCenter/UIRoot/MainMallWnd/toggles2");
            host.WaitShow("twoMallItem/nameLab: [b]Gem Key");
            host.Send("click " + Main + "pointGoldBtn");
            // The label counts today's gold buys out of the allowed 5, so one buy moves it from
            // 0/5 to 1/5.
            host.WaitShow("DiamondBuyGoldWnd/numLab: 0/5");
            host.Send("click GameCenter/UIRoot/DiamondBuyGoldWnd/BuyBtn");
            host.WaitShow("DiamondBuyGoldWnd/numLab: 1/5");
            Assert.Contains("GoldCount: 1000", host.WaitShow("DiamondCount: 40"));
        }
    }

    [Fact]
    public void ARechargeMakesAnOrderThatThePayStandInNeverPaysAndVipOneTakesItsRewards()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => ch.vipLev = 1, out c))
        {
            host.Send("click " + Main + "rechargeBtn");
            host.WaitShow("rightSingleRecharge/rechargeName: 300 Diamonds");
            Assert.Contains("VipRechargeMainWnd/vipExpNum: Max", host.Show());
            host.Send("click GameCenter/UIRoot/VipRechargeMainWnd/RechargeWnd/grid/prefab(Clone)/leftSingleRecharge/rechargeBtn");
            // Until polls the log; the SDK line carries an order id made of the character id and a
            // counter.
            Assert.True(host.Until(() => host.Log.Contains("[SDK] message 1: " + c.id + "-1")));
            Assert.Single(c.rechargeOrders);
            // Exactly one order is recorded, and the diamonds stay at 0 because the order is never
            // paid.
            Assert.Contains("DiamondCount: 0", host.Show());
            // The VIP page opens on VIP 1's reward (VIP 0 has none); it and the day's reward go to the bag.
            host.Send("click " + Main + "vipButton");
            Assert.Contains("VipWnd/rewards0/icon: item_gem_key", host.WaitShow("VipWnd/vipDes: Buys gold 10 times a day"));
            host.Send("click GameCenter/UIRoot/VipRechargeMainWnd/VipWnd/receiveBtn");
            host.Send("click GameCenter/UIRoot/VipRechargeMainWnd/VipWnd/getDalilyReward");
            // Two stacks: one from VIP 1's reward and one from the daily reward, matching
            // vipRewardsTaken and vipDailyTaken below.
            WaitBagCount(host, 2);
            Assert.Equal(new uint[] { 1 }, c.vipRewardsTaken);
            Assert.True(c.vipDailyTaken);
        }
    }

    [Fact]
    public void TheFirstTopUpGivesTheTierReachedThenShowsTheNextWhoseTopUpIsNeverPaid()
    {
        World.Character c;
        // One top-up reaches only tier 1, so after claiming it the window moves on to tier 2 and
        // firstChargeDrawn becomes 1.
        using (HostProcess host = InCity(ch => ch.rechargeTimes = 1, out c))
        {
            host.Send("click " + Main + "homeBtn/obtainBtn");
            host.Send("click GameCenter/UIRoot/NewHomeMainWnd/menu/FirstRechargeBtn");
            host.WaitShow("ChargeFirstWnd/TitleLab: First top-up reward 1");
            host.Send("click GameCenter/UIRoot/ChargeFirstWnd/ReceiveBtn");
            host.WaitShow("ChargeFirstWnd/TitleLab: First top-up reward 2");
            Assert.Equal(1u, c.firstChargeDrawn);
            Assert.Contains(c.items, i => i.type == 3901 && i.num == 5);
            // Buying tier 2 only creates an order; rechargeTimes stays 1 and the title stays on
            // tier 2, as it is never paid.
            host.Send("click GameCenter/UIRoot/ChargeFirstWnd/RightBtn");
            Assert.True(host.Until(() => host.Log.Contains("[SDK] message 1: " + c.id + "-1")));
            Assert.Equal("2:" + c.id + "-1", Assert.Single(c.rechargeOrders));
            Assert.Contains("TitleLab: First top-up reward 2", host.Show());
            Assert.Equal(1u, c.rechargeTimes);
            // Top-ups that reach the other tiers (set here: none is paid): they are taken one after another, then the
            // window and its button go.
            c.rechargeTimes = 5;
            host.Send("click GameCenter/UIRoot/ChargeFirstWnd/ColseObj");
            host.Send("click " + Main + "homeBtn/obtainBtn");
            host.Send("click GameCenter/UIRoot/NewHomeMainWnd/menu/FirstRechargeBtn");
            for (uint tier = 2; tier <= 4; tier++)
            {
                host.WaitShow("TitleLab: First top-up reward " + tier);
                host.Send("click GameCenter/UIRoot/ChargeFirstWnd/ReceiveBtn");
                // Until runs inside the same loop pass, so the lambda sees the current tier; each
                // claim must be counted before the next is clicked.
                Assert.True(host.Until(() => c.firstChargeDrawn == tier));
            }
            host.Send("click " + Main + "homeBtn/obtainBtn");
            // After the last tier the window is no longer open when the home menu shows.
            Assert.DoesNotContain("[ChargeFirstWnd]", host.WaitShow("[NewHomeMainWnd]"));
            host.Send("wait 30");
            host.Send("click GameCenter/UIRoot/NewHomeMainWnd/menu/FirstRechargeBtn");
            // The first top-up button has gone, so the client logs that nothing could be clicked
            // there.
            Assert.True(host.Until(() => host.Log.Contains("click: nothing to click at GameCenter/UIRoot/NewHomeMainWnd/menu/FirstRechargeBtn")));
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
            Assert.True(host.Until(() => host.Log.Contains("[SDK] message 1: " + c.id + "-1")));
            Assert.Equal("12:" + c.id + "-1", Assert.Single(c.rechargeOrders));
            // With the card's top-up unpaid, the remaining days label shows -1.
            Assert.Contains("YueKaWnd/yk_xufeiRemainDayLabel: -1", host.Show());
        }
    }

    [Fact]
    public void TheGrowthFundIsBoughtWithDiamondsAndItsFirstRewardBecomesClaimable()
    {
        World.Character c;
        // 150 diamonds minus the fund's 100 gives the 50 awaited; claiming the first reward brings
        // the count back to 150, so that reward is worth 100.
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
            // Taking the rebate clears the stored amount on the server.
            Assert.Equal(0u, c.rebateDiamond);
        }
    }

    [Fact]
    public void TheContinuousTopUpShowsItsRewardsAndGivesTheOneReached()
    {
        World.Character c;
        // Two days in a row reaches the two-day reward but not the three-day one, so only the
        // first row's button gives anything.
        using (HostProcess host = InCity(ch => ch.rechargeDaysInRow = 2, out c))
        {
            host.Send("click " + Main + "homeBtn/obtainBtn");
            host.Send("click GameCenter/UIRoot/NewHomeMainWnd/menu/continuousBtn");
            host.WaitShow("ContinuousTopUpWnd/dayLab: 2");
            Assert.Contains("leftPart/titleLab: Top up any amount today", host.Show());
            // The two days' reward (two star stones) is reached and goes to the bag; the three days' one is not.
            host.Send("click GameCenter/UIRoot/ContinuousTopUpWnd/point/singlePrefab(Clone)/getBtn");
            WaitBagCount(host, 1);
            // The fetched list holds the single reward id taken.
            Assert.Equal(new uint[] { 11 }, c.continuousFetched);
        }
    }

    [Fact]
    public void TheHeroKillersDungeonStoreSellsItsGoodsForHuntTokens()
    {
        World.Character c;
        // The tokens are placed straight into bag place 1 with item id 1 instead of going through
        // Give.
        using (HostProcess host = InCity(ch => ch.items.Add(new item_des { id = 1, type = World.HuntToken, num = 7, pos = 1 }), out c))
        {
            host.Send("click " + Main + "heroKillerBtn/obtainBtn");
            host.WaitShow("HeroKillerWnd/killCount");
            host.Send("click GameCenter/UIRoot/HeroKillerWnd/shopBtn/obtainBtn");
            host.WaitShow("DungeonMallWnd/moneyNum: 7");
            BuyFirstGoods(host, "DungeonMallWnd", "5 Hunt Tokens");
            WaitBagCount(host, 2);
            // 7 tokens minus the price of 5 leaves a stack of 2, and the bought goods make the
            // second stack.
            Assert.Contains(c.items, i => i.type == World.HuntToken && i.num == 2);
        }
    }

    [Fact]
    public void TheJackpotStoreOfTheLuckyDrawSellsItsGoodsForEmblems()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => ch.emblem = 30, out c))
        {
            host.Send("click " + Main + "luckBtn/obtainBtn");
            // Gives the draw window time to open before its store toggle is clicked.
            host.Send("wait 20");
            host.Send("click GameCenter/UIRoot/RandomChestMainWnd/tinyStoreToggle");
            host.WaitShow("JacketPotMallWnd/jackpotLabel: [b]30");
            BuyFirstGoods(host, "JacketPotMallWnd", "10 Emblems");
            // 30 emblems minus the 10 paid.
            host.WaitShow("JacketPotMallWnd/jackpotLabel: [b]20");
            Assert.Contains(c.items, i => i.type == 3911);
        }
    }

    [Fact]
    public void TheGiftsShowTodaysTopUpAndTheSpendingGiftReachedIsTakenIntoTheBag()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => { ch.spent = 150; ch.rechargedToday = 60; }, out c))
        {
            // The window keeps the gifts' info it finds when it is made: the info asked on entering comes first.
            host.Send("wait 30");
            host.Send("click " + Main + "chargeGiftBtn/obtainBtn");
            host.Send("wait 20");
            // Today's top-up (set up: none is paid here) opens and closes with the first button.
            host.Send("click GameCenter/UIRoot/ChargeGiftWnd/buttons0");
            host.WaitShow("ChargeGiftWnd/dayCharge: 60/diam");
            host.Send("click GameCenter/UIRoot/ChargeGiftWnd/buttons0");
            host.Send("click GameCenter/UIRoot/ChargeGiftWnd/buttons3");
            host.WaitShow("ChargeGiftWnd/repearSpend: 150/diam");
            Assert.Contains("repearSpendPrefab(Clone)/diamondNum: [b]Spend 500 diamonds", host.Show());
            host.Send("click GameCenter/UIRoot/ChargeGiftWnd/repearSpendGrid/repearSpendPrefab(Clone)/receiveBtn");
            WaitBagCount(host, 1);
            // The spending gift adds one stack of three 3911 items to the bag.
            Assert.Contains(c.items, i => i.type == 3911 && i.num == 3);
        }
    }
}
