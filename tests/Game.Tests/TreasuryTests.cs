using System;
using System.Linq;
using GameServerStandIn;
using Xunit;

/// <summary>
/// The weekly activities, the goblin treasury, the random chests and the hero card draw,
/// opened from the home's menu (the main screen's home button) and the main screen's lucky draw button.
/// </summary>
[Collection("server")]
public class TreasuryTests : IClassFixture<ServerFixture>
{
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Menu = "GameCenter/UIRoot/NewHomeMainWnd/menu/";
    readonly ServerFixture server;

    public TreasuryTests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>A new player (set up by the action given) in the city with the home's menu open.</summary>
    HostProcess AtHome(Action<World.Character> setUp, out World.Character c)
    {
        HostProcess host = HostProcess.PlayerInCity(server, setUp, out c);
        host.Send("click " + Main + "homeBtn/obtainBtn");
        host.WaitShow("[NewHomeMainWnd]");
        return host;
    }

    [Fact]
    public void TheMysteryPackageSellsItsGiftsForDiamonds()
    {
        World.Character c;
        using (HostProcess host = AtHome(ch => { }, out c))
        {
            host.Send("click " + Menu + "weekActiveBtn");
            host.WaitShow("mysteryPackageUI(Clone)/packName: Gem Pack");
            const string Buy = "click GameCenter/UIRoot/WeekActivitiesWnd/MysteryPackageWnd/point/mysteryPackageUI(Clone)/buyBtn";
            host.Send(Buy);
            Assert.True(host.Until(() => host.Log.Contains("Not enough diamonds")));
            c.money = 100;
            host.Send(Buy);
            host.WaitShow("DiamondCount: 70");
            Assert.Contains(1u, c.mysteryBought);
            // The third tab (a tab clicked turns the one on off).
            const string Tab = "click GameCenter/UIRoot/WeekActivitiesWnd/activeTogPoint/singlePrefab(Clone)";
            host.Send(Tab + "#3");
            host.WaitShow("PrerogativeDiamondSubWnd/point/singlePrefab(Clone)/titleName: Tonic Package");
            host.Send("click GameCenter/UIRoot/WeekActivitiesWnd/PrerogativeDiamondSubWnd/point/singlePrefab(Clone)/buyBtn");
            host.WaitShow("DiamondCount: 30");
            host.Send("click GameCenter/UIRoot/WeekActivitiesWnd/PrerogativeDiamondSubWnd/point/singlePrefab(Clone)/getBtn");
            Assert.True(host.Until(() => c.items.Exists(x => x.type == 5016 && x.num == 6)));
            // The slyder adventures: a turn for 50 diamonds gives 5 points and the cell it stops on.
            host.Send(Tab + "#5");
            host.WaitShow("SlyderAdventuresSubWnd/midIntegralLab: +5 points");
            c.money = 50;
            host.Send("click GameCenter/UIRoot/WeekActivitiesWnd/SlyderAdventuresSubWnd/midBtn");
            host.WaitShow("SlyderAdventuresSubWnd/curGradeLab: 5");
            Assert.Single(c.slyderDrawn);
        }
    }

    [Fact]
    public void AGoblinDrawCostsDiamondsAndEntersTheRanking()
    {
        World.Character c;
        using (HostProcess host = AtHome(ch => { }, out c))
        {
            host.Send("click " + Menu + "goblinTreasury");
            host.WaitShow("GoblinTreasuryWnd/onceLuckyCostLab: [b]50");
            c.money = 120;
            c.goblinCoins = 10;
            host.Send("click GameCenter/UIRoot/GoblinTreasuryWnd/onceBtn");
            string shown = host.WaitShow("GoblinTreasuryWnd/acitveLuckyNumLab: 1");
            Assert.Contains("DiamondCount: 70", shown);
            Assert.Contains("playerName: " + c.name, shown);
            host.WaitShow("singleDrawprefab(Clone): " + c.name + " drew ");
            // The draw's 10 goblin coins and the 10 held buy the store's first offer (20 coins).
            host.Send("click GameCenter/UIRoot/GoblinTreasuryWnd/toggleCollection0");
            const string Store = "GameCenter/UIRoot/GoblinTreasuryWnd/GoblinStoreSubWnd/";
            host.WaitShow("GoblinStoreSubWnd/curMoneyNum: 20");
            // The buy panel opens with the goods chosen only.
            host.Send("click " + Store + "GoblinStoreSelcetPanel/confirmBtn");
            Assert.True(host.Until(() => host.Log.Contains("click: nothing to click at " + Store + "GoblinStoreSelcetPanel/confirmBtn")));
            host.Send("click " + Store + "shopPoint/singleShopPrefab(Clone)/oneMallItem/buyBtn");
            host.Send("click " + Store + "GoblinStoreSelcetPanel/confirmBtn");
            host.WaitShow("GoblinStoreSubWnd/curMoneyNum: 0");
        }
    }

    [Fact]
    public void TheGoldChestCostsGoldTheLuckyCircleDiamondsAndTheWheelsWinWaitsInItsLuckyBag()
    {
        World.Character c;
        using (HostProcess host = HostProcess.PlayerInCity(server, ch => { ch.gold = 150; ch.money = 60; }, out c))
        {
            host.Send("click " + Main + "luckBtn/obtainBtn");
            host.WaitShow("[RandomChestMainWnd]");
            host.Send("click GameCenter/UIRoot/RandomChestMainWnd/GoldToggle");
            host.WaitShow("GoldBoxSubWnd/requestOneCoin: 100");
            host.Send("click GameCenter/UIRoot/GoldBoxSubWnd/requestOneBtn");
            host.WaitShow("GoldCount: 50");
            Assert.Equal(2, c.items.Count);
            // The lucky circle: a turn for 50 diamonds gives bound diamonds; one turn fewer is left.
            host.Send("click GameCenter/UIRoot/RandomChestMainWnd/luckyCircleToggle");
            host.WaitShow("LuckyCircleSubWnd/activitytimes: 6");
            host.Send("click GameCenter/UIRoot/LuckyCircleSubWnd/getCard");
            host.WaitShow("LuckyCircleSubWnd/activitytimes: 5");
            Assert.Equal(10u, c.money);
            Assert.InRange(c.bindDiamonds, World.TowerLow, World.TowerHigh);
            // They come out as a card, face down until clicked (the cards come 2 s after the popup opens).
            host.Send("wait 90");
            host.Send("click GameCenter/UIRoot/PopoutGifts/giftItem(Clone)");
            host.WaitShow("giftItem(Clone)/front/item/countLabel: " + c.bindDiamonds);
            host.Send("click GameCenter/UIRoot/PopoutGifts/closeBtn");
            host.Send("click GameCenter/UIRoot/RandomChestMainWnd/playCircleToggle");
            Assert.DoesNotContain("[PopoutGifts]", host.WaitShow("PlayCircleSubWnd/jackPot: " + server.Server.World.WheelPool));
            // A turn of the wheel for 50 diamonds: what it wins waits in the lucky bag until all is taken.
            const string Wheel = "click GameCenter/UIRoot/PlayCircleSubWnd/";
            c.money = 60;
            host.Send(Wheel + "oneCostDiamondBtn");
            host.WaitShow("PlayCircleSubWnd/container/grid/0/icon: ");
            // The wheel turns, and what it stops on comes out of its cell.
            host.WaitShow("showItem(Clone)/icon: item_");
            host.Send(Wheel + "oneCostDiamondBtn");
            host.WaitShow("Not enough diamonds.");
            uint won = c.wheelBag.Keys.Single();
            host.Send(Wheel + "luckBagBtn");
            host.Send(Wheel + "luckBag/getAllBtn");
            Assert.True(host.Until(() => c.wheelBag.Count == 0));
            // A costume item is held as its resource, not in the bag.
            Assert.True(won == World.DiamondItem ? c.money > 10
                : World.CostumeItemResources.ContainsKey(won) ? c.costumeItems[World.CostumeItemResources[won]] == 1 : c.items.Last().type == won);
        }
    }

    [Fact]
    public void TheFirstHeroCardDrawIsFreeAndShowsItsCards()
    {
        World.Character c;
        using (HostProcess host = AtHome(ch => ch.money = 140, out c))
        {
            host.Send("click " + Menu + "altarBtn");
            host.WaitShow("heroCardObj/tenCostPrice: 140");
            host.Send("click GameCenter/UIRoot/RandBoxSubWnd/heroCardObj/getBtn");
            string shown = host.WaitShow("heroCardObj/effectUi/oneRewardItem1/item/icon: item_hero_exp2");
            Assert.Contains("heroCardObj/uitimer: 23:59", shown);
            // The first ten draws are at half price (140 diamonds), the next at full price.
            host.Send("click GameCenter/UIRoot/RandBoxSubWnd/heroCardObj/getTenBtn");
            host.WaitShow("heroCardObj/tenCostPrice: 280");
            Assert.Equal(0u, c.money);
            // The heroes' souls drawn are held as their resources, the rest in the bag.
            Assert.Equal(13, c.items.Count + c.heroSouls.Values.Sum(n => (int)n));
            // Eleven cards: five in the first row, six in the second.
            shown = host.WaitShow("effectUi/father2/TenRewardItemSingle(Clone)/item/icon: item_");
            Assert.Equal(11, shown.Split("TenRewardItemSingle(Clone)/item/icon: item_").Length - 1);
        }
    }
}
