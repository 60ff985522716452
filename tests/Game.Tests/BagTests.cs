/*
 * Drives the game client's bag and equipment windows through a HostProcess, against the server
 * shared by the "server" collection. Each test builds a new character with InCity, holding a flat
 * list of item types and counts. It clicks window paths by name and waits for text to be shown. It
 * then checks the server's World.Character fields: items, gold, money, stars, gems and props. The
 * path constants below are prefixes that are joined to child names after "click ".
 */
using System;
using System.Linq;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// The bag (BACKPACK, opened from the main screen's bag button) and the equipment (MAINPLAYER_EQUIPMENT,
/// from its equipment button): using items, wearing and strengthening equipment, putting on god equipment
/// (GODINSTALLED, from the equipment's god equipment button).
/// </summary>
[Collection("server")]
public class BagTests : IClassFixture<ServerFixture>
{
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Bag = "GameCenter/UIRoot/BagWnd/BackPackWnd/";
    const string Equip = "GameCenter/UIRoot/EquiepStrengWnd/";
    readonly ServerFixture server;

    public BagTests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>A new account's character holding these items (type, number), set up further by the action given, logged
    /// in, in the city.</summary>
    HostProcess InCity(Action<World.Character> setUp, out World.Character c, params uint[] items)
    {
        // The params list is read in (type, number) pairs, and each pair becomes a bag item whose
        // id and pos are both i/2+1. For example, 3001, 1, 3002, 1 gives item id 1 in pos 1 and
        // item id 2 in pos 2. The caller's setUp runs after the items are added, so it can change
        // them by index, as items[0].pos or items[1].star. An odd-length list reaches items[i + 1]
        // past the end and throws.
        return HostProcess.PlayerInCity(server, ch =>
        {
            for (int i = 0; i < items.Length; i += 2)
                ch.items.Add(new item_des { id = (ulong)(i / 2 + 1), type = items[i], num = items[i + 1], pos = (uint)(i / 2 + 1) });
            setUp(ch);
        }, out c);
    }

    [Fact]
    public void EveryItemOfTheBagShowsItsTooltipAndThePotionsAreUsedAllAtOnce()
    {
        World.Character c;
        string[] others = { "Star Stone", "Gem Dust", "Recast Stone", "Portrait Essence", "Summon Scroll", "Artifact Essence" };
        // Nine pairs make nine stacks, so the bag shows 9/40. Grid slots follow that order from 0:
        // slot 1 is the stack of five 7000s, slots 2 to 7 are the six names in others, and slot 8
        // is 8101.
        using (HostProcess host = InCity(ch => { }, out c, 3001, 1, 7000, 5, 3901, 1, 3911, 1, 7, 1, 5961, 1, 5971, 1, 6165, 1, 8101, 3))
        {
            host.Send("click " + Main + "bagBtn/obtainBtn");
            host.WaitShow("BackPackWnd/labBagCount: 9/40");
            // The first name sits at grid slot 2, hence i + 2.
            for (int i = 0; i < others.Length; i++)
            {
                host.Send("click " + Bag + "itemUIContainer/grid/" + (i + 2));
                host.WaitShow("SynthesisTooltip/godInstalledNameLab: " + others[i]);
            }
            host.Send("click " + Bag + "itemUIContainer/grid/8");
            host.WaitShow("SynthesisTooltip/godInstalledSlotLab: Hero soul");
            host.Send("click " + Bag + "itemUIContainer/grid/1");
            // The whole stack of five is selected, so using it empties a slot and the bag drops
            // from 9 to 8.
            host.WaitShow("SynthesisTooltip/curSelecetNumLab: [b]5");
            host.Send("click GameCenter/UIRoot/SynthesisTooltip/useBtn");
            host.WaitShow("BackPackWnd/labBagCount: 8/40");
            // Five uses at 1800 seconds each give an end at least now + 9000. The 60 seconds of
            // slack cover the time between the use and this check.
            Assert.Contains(c.buffs, b => b.id == 7000 && b.end_time >= World.Now() + 5 * 1800 - 60);
        }
    }

    [Fact]
    public void TheBetterSwordIsWornAndStrengthenedOnceForStonesAndGold()
    {
        World.Character c;
        // items[1] is the second pair, the 3002 sword with id 2, which is given one star. The 150
        // gold is exactly the first level's cost, so gold ends at 0.
        using (HostProcess host = InCity(ch => { ch.gold = 150; ch.items[1].star = 1; }, out c, 3001, 1, 3002, 1, 5960, 3))
        {
            host.Send("click " + Main + "equipBtn/obtainBtn");
            host.WaitShow("[EquiepStrengWnd]");
            // The one-key replace wears the better of the two swords; the wait on item_sword_2
            // confirms which one was chosen.
            host.Send("click " + Equip + "EquiepSubWnd/OnKeyReplace");
            host.WaitShow("equipItems0/icon: item_sword_2");
            host.Send("click " + Equip + "equipItems0");
            host.Send("click GameCenter/UIRoot/EquipmentDetailsWnd/btnStrength");
            host.WaitShow("EquipmentStrengthWnd/labConsumeCoin: 150");
            // 160 Max HP, a tenth more for the star, 10 more a level.
            Assert.Contains("EquipmentStrengthWnd/labNextAttr: Max HP : +186", host.WaitShow("EquipmentStrengthWnd/labCurAttr: Max HP : +176"));
            host.Send("click GameCenter/UIRoot/EquipmentStrengthWnd/btnStrength");
            host.WaitShow("EquipmentStrengthWnd/labCurUpgradeLv: 1");
            host.WaitShow("EquipmentStrengthWnd/labCurAttr: Max HP : +186");
            Assert.Equal(0u, c.gold);
            // The next level costs 300 gold: refused.
            host.Send("click GameCenter/UIRoot/EquipmentStrengthWnd/btnStrength");
            host.Send("wait 30");
            Assert.Contains("EquipmentStrengthWnd/consumeItemNum: 2/2", host.Show());
            // Item(2) looks the sword up by id 2, the 3002 set up with the star.
            Assert.Equal(1u, c.Item(2).lev);
        }
    }
    [Fact]
    public void TheSwordsOfTheBagAreMeltedIntoMeltingValue()
    {
        World.Character c;
        // Two swords and one 7000 go in. After melting, only the 7000 should be left, which
        // Assert.Single checks.
        using (HostProcess host = InCity(ch => { }, out c, 3001, 1, 3002, 1, 7000, 1))
        {
            host.Send("click " + Main + "bagBtn/obtainBtn");
            host.WaitShow("BackPackWnd/labBagCount: 3/40");
            host.Send("click GameCenter/UIRoot/BagWnd/toggles1");
            host.WaitShow("EquipMeltingWnd/items/grid/1/icon: item_sword_2");
            host.Send("click GameCenter/UIRoot/BagWnd/EquipMeltingWnd/btnMelting");
            // Neither is worse than nothing worn: melted anyway.
            host.WaitShow("msgLabel: Some of these pieces are better than what you wear");
            // Even answering the prompt with noBtn ends with the swords melted for a value of 30.
            host.Send("click GameCenter/UIRoot/MessageWnd/noBtn");
            host.WaitShow("EquipMeltingWnd/labMeltingValue: 30");
            Assert.Equal(30u, c.meltValue);
            Assert.Single(c.items);
        }
    }

    [Fact]
    public void AStarIsAddedToTheSwordWornForStarStonesAndGoldAndTheStoneLackingIsBoughtInTheQuickBuyStore()
    {
        World.Character c;
        const string Star = Equip + "StarUp/";
        // items[0] is the 3002 sword, put on the worn position of slot 1. The 20 diamonds buy
        // exactly one missing star stone.
        using (HostProcess host = InCity(ch => { ch.gold = 1000; ch.money = 20; ch.items[0].pos = World.WornPos(1); }, out c, 3002, 1, 3901, 2))
        {
            host.Send("click " + Main + "equipBtn/obtainBtn");
            host.WaitShow("equipItems0/icon: item_sword_2");
            host.Send("click " + Equip + "toggles2");
            // The label reads held/needed: two stones held and one needed. After the first star it
            // turns red at 1/2, after the purchase it reads 2/2, and after the second star it
            // reads 0/3.
            host.WaitShow("StarUp/EquipmentStarNum: [00FF5AFF]2/1");
            host.Send("click " + Star + "StarUpBut");
            host.WaitShow("StarUp/EquipmentStarNum: [FF0000FF]1[-]/2");
            Assert.Contains("propPrefab(Clone)/curLabel: 176", host.Show());
            // A stone short: the quick-buy store's offer opens instead.
            host.Send("click " + Star + "StarUpBut");
            host.WaitShow("dealConfirmWnd/totalPrizeLab: [b]20");
            host.Send("click GameCenter/UIRoot/MessageWnd/dealConfirmWnd/confirmBtn");
            host.WaitShow("msgLabel: Buy for [b]20 Diamonds?");
            host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
            host.WaitShow("StarUp/EquipmentStarNum: [00FF5AFF]2/2");
            host.Send("click " + Star + "StarUpBut");
            host.WaitShow("StarUp/EquipmentStarNum: [FF0000FF]0[-]/3");
            Assert.Equal(2u, c.items[0].star);
            // Two stars take gold from 1000 to 400, so they cost 600 together. The single stone
            // bought uses up all 20 diamonds.
            Assert.Equal(400u, c.gold);
            Assert.Equal(0u, c.money);
        }
    }
    [Fact]
    public void TheFirstGemOfTheSwordIsRaisedWithGemDustAndOpensTheSecondSocketForAKeyBoughtAndDustIsExchangedForAShard()
    {
        World.Character c;
        const string Inlay = Equip + "Inlay/";
        // The worn sword carries two gems, 101 at level 1 and 103 at level 4. The five 3911s are
        // the gem dust that the raise and the exchange spend.
        using (HostProcess host = InCity(ch =>
        {
            ch.items[0].pos = World.WornPos(1);
            ch.gems.Add(new gem_list { gem_id = 101, gem_lev = 1 });
            ch.gems.Add(new gem_list { gem_id = 103, gem_lev = 4 });
            ch.money = 30;
        }, out c, 3002, 1, 3911, 5))
        {
            host.Send("click " + Main + "equipBtn/obtainBtn");
            host.WaitShow("equipItems0/icon: item_sword_2");
            host.Send("click " + Equip + "toggles3");
            Assert.Contains("Inlay/daimondLevLab: 5/6", host.WaitShow("Inlay/gemName: Ruby Lv.1"));
            // The no-equipment placeholder stays hidden while the sword is selected.
            host.Send("click " + Inlay + "noItem");
            host.Show();
            Assert.Contains("click: nothing to click at " + Inlay + "noItem", host.Log);
            host.Send("click " + Inlay + "GemUpBut");
            host.WaitShow("Inlay/gemName: Ruby Lv.2");
            // Past the last extra-attribute tier the label reads against that tier.
            host.WaitShow("Inlay/daimondLevLab: 6/6");
            // One dust is spent on the raise, going from 5 to 4. The exchange below then takes 3
            // more, leaving 1.
            Assert.Equal(4u, c.items.Find(i => i.type == 3911).num);
            // No gem key: the quick-buy store's offer opens instead, and the key bought opens the socket.
            host.Send("click " + Inlay + "gem2");
            host.WaitShow("msgLabel: Open this socket for 1 gem keys?");
            host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
            // The 30 diamonds set up are exactly the key's price.
            host.WaitShow("dealConfirmWnd/totalPrizeLab: [b]30");
            host.Send("click GameCenter/UIRoot/MessageWnd/dealConfirmWnd/confirmBtn");
            host.WaitShow("msgLabel: Buy for [b]30 Diamonds?");
            host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
            // Until polls for the bought 3902, because the purchase lands on the server after the
            // click. Opening the socket before then would bring the buy prompt back.
            Assert.True(host.Until(() => c.items.Exists(i => i.type == 3902)));
            host.Send("click " + Inlay + "gem2");
            host.WaitShow("msgLabel: Open this socket for 1 gem keys?");
            host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
            host.WaitShow("Inlay/gem2/gemName: Garnet");
            // Opening the socket uses up the key just bought.
            Assert.DoesNotContain(c.items, i => i.type == 3902);
            // The gem exchange: a gem shard for three gem dust.
            host.Send("click " + Inlay + "gemExChangeBtn");
            host.WaitShow("oneMallItem(Clone)/nameLab: Gem Shard");
            host.Send("click " + Inlay + "GemExChangePanel/point/singlepoint(Clone)/point/oneMallItem(Clone)/BuyBtn");
            host.WaitShow("confirmPanel/totalPrizeLab: [b]3");
            host.Send("click " + Inlay + "GemExChangePanel/confirmPanel/confirmBtn");
            // The shard is given before the dust is taken: both are waited for.
            Assert.True(host.Until(() => c.items.Exists(i => i.type == 3912) && c.items.Find(i => i.type == 3911).num == 1));
        }
    }
    [Fact]
    public void ASwordIsForgedForDiamondsAndTheForgeIsRefreshedFree()
    {
        World.Character c;
        const string Forge = "GameCenter/UIRoot/BagWnd/EquipTrainWnd/";
        // 50 diamonds cover trainingItems2's price of 40 and leave 10. The click on trainingItems0
        // fails because a new character has no melting value, so only one item comes into the bag.
        using (HostProcess host = InCity(ch => ch.money = 50, out c))
        {
            host.Send("click " + Main + "bagBtn/obtainBtn");
            host.WaitShow("BackPackWnd/labBagCount: 0/40");
            host.Send("click GameCenter/UIRoot/BagWnd/toggles2");
            host.WaitShow("trainingItems2/itemTrainingValue: 40");
            // The first offers cost melting value, which a new character has none of.
            host.Send("click " + Forge + "trainingItems0/btnTrainingEquip");
            host.Send("click " + Forge + "trainingItems2/btnTrainingEquip");
            host.WaitShow("EquipTrainWnd/changeItem/icon: item_sword_1");
            Assert.Single(c.items);
            Assert.Equal(10u, c.money);
            // An offer beats what is worn (nothing): the refresh is asked first.
            host.Send("click " + Forge + "btnRefresh");
            host.WaitShow("msgLabel: A better piece is on offer. Refresh anyway?");
            host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
            // A free refresh is used, going from 3/3 to 2/3.
            host.WaitShow("EquipTrainWnd/curRestFreeTime: 2/3");
            Assert.Contains("trainingItems0/itemName: [76CBF3]Steel Sword", host.Show());
        }
    }
    [Fact]
    public void ThePropertiesOfTheSwordWornAreRecastForARecastStoneAndKeptOnceConfirmed()
    {
        World.Character c;
        const string Recast = Equip + "Recast/";
        // The worn 3002 gets props through equ_one and equ_two. The 7 added is the single recast
        // stone that the cost label shows as 1/1.
        using (HostProcess host = InCity(ch =>
        {
            ch.items[0].pos = World.WornPos(1);
            ch.items[0].equ_one = 1;
            ch.items[0].equ_two = 2;
        }, out c, 3002, 1, 7, 1))
        {
            host.Send("click " + Main + "equipBtn/obtainBtn");
            host.WaitShow("equipItems0/icon: item_sword_2");
            host.Send("click " + Equip + "toggles1");
            host.WaitShow("Recast/recastCost: [00FF00]1[-]/1");
            host.Send("click " + Recast + "recastBut");
            host.WaitShow("Recast/fightAfter:");
            Assert.DoesNotContain(c.items, i => i.type == 7);
            // The list the recast rolled is captured before okBut. After confirming, the worn
            // sword's props must equal it.
            System.Collections.Generic.List<uint> rolled = c.recastProps;
            host.Send("click " + Recast + "okBut");
            host.Send("wait 30");
            host.Show();
            Assert.Equal(rolled, World.Props(c.items[0]));
        }
    }

    [Fact]
    public void TheRecastStoneLackingIsBoughtForDiamondsAndTheRecastGoesOn()
    {
        World.Character c;
        using (HostProcess host = InCity(ch =>
        {
            // There is no recast stone, only 5 diamonds. The recast still goes ahead, buying the
            // stone and taking money to 0.
            ch.money = 5;
            ch.items[0].pos = World.WornPos(1);
            ch.items[0].equ_one = 1;
        }, out c, 3002, 1))
        {
            host.Send("click " + Main + "equipBtn/obtainBtn");
            host.WaitShow("equipItems0/icon: item_sword_2");
            host.Send("click " + Equip + "toggles1");
            host.WaitShow("Recast/recastCost: [FF0000]0[-]/1");
            host.Send("click " + Equip + "Recast/recastBut");
            host.WaitShow("Recast/fightAfter:");
            host.WaitShow("DiamondCount: 0");
            Assert.DoesNotContain(c.items, i => i.type == World.RecastStone);
            Assert.NotNull(c.recastProps);
        }
    }

    [Fact]
    public void AGodPieceIsPutOnAndRaisedForAnotherOfItsKindAndOneMoreIsDrawnForAToken()
    {
        World.Character c;
        const string God = "GameCenter/UIRoot/GodInstalledWnd/";
        const string Up = God + "GodStrengThenSubWnd/";
        // Items get ids 1 to 4: 3801, 3802, 3801 and the token. The loop gives the first three god
        // positions 30001 to 30003, and the token stays in the bag at pos 4.
        using (HostProcess host = InCity(ch =>
        {
            for (int i = 0; i < 3; i++)
                ch.items[i].pos = 30001 + (uint)i;
        }, out c, 3801, 1, 3802, 1, 3801, 1, World.DivineToken, 1))
        {
            host.Send("click " + Main + "equipBtn/obtainBtn");
            host.WaitShow("[EquiepStrengWnd]");
            host.Send("click " + Equip + "EquiepSubWnd/godInstalledBtn");
            host.Send("click " + God + "GodInstalledSubWnd/togColl0/emptyObj");
            host.WaitShow("singlePrefab(Clone)/nameDesLab: Celestial Helm+0");
            host.Send("click " + God + "GodInstalledSubWnd/replacePanel/equipPoint/singlePrefab(Clone)/replaceBtn");
            host.WaitShow("togColl0/dressEquipName: Celestial Gloves");
            host.WaitShow("curEquipSuitNumLab: 1/2");
            // The strengthen tab: the piece worn, raised for the other gloves.
            host.Send("click " + God + "togColl1");
            host.Send("click " + Up + "selectBtn");
            host.Send("click " + Up + "selectMainPanel/point/ItemUI");
            host.Send("click " + Up + "selectMainPanel/confirmBtn");
            host.WaitShow("singlePrefab(Clone)/costNum: 0/1");
            // The material's picker lists only pieces of the kind asked for, on its bag tab too.
            host.Send("click " + Up + "needItemPoint/singlePrefab(Clone)/selectBtn");
            host.WaitShow("selectMainCostPanel/point/ItemUI/nameLabel: [C776F3]Celestial Gloves");
            host.Send("click " + Up + "selectMainCostPanel/togCollBag");
            host.Send("wait 5");
            Assert.DoesNotContain("selectMainCostPanel/point/ItemUI/nameLabel: [C776F3]Celestial Helm", host.Show());
            host.Send("click " + Up + "addBtn");
            host.WaitShow("singlePrefab(Clone)/costNum: 1/1");
            host.Send("click " + Up + "strengThenBtn");
            host.WaitShow("strengThenEffectPanel/curGodEquipLvLab: 1");
            // Item(1) is the id-1 piece, raised once for the other piece of its kind.
            Assert.Equal(1u, c.Item(1).lev);
            // The draw tab: all four suits kept, one piece for one token.
            host.Send("click " + God + "togColl2");
            host.WaitShow("GodExtractSubWnd/oneCostNumlab: 1/1");
            host.Send("click " + God + "GodExtractSubWnd/oneBtn");
            host.WaitShow("[PopoutGifts]");
            host.WaitShow("GodExtractSubWnd/oneCostNumlab: 1/0");
            // Three god pieces are counted: those left after the raise used its material, plus the
            // one drawn for the single token.
            Assert.Equal(3, c.items.Count(i => World.GodParts.ContainsKey(i.type)));
        }
    }

    [Fact]
    public void AGodDrawWithOnlyTheSecondSuitKeptGivesItsPiecesForThreeTokensMore()
    {
        World.Character c;
        const string Draw = "GameCenter/UIRoot/GodInstalledWnd/GodExtractSubWnd/";
        // Four tokens are exactly the cost of one draw with one suit kept: the base of 1 plus the
        // 3 extra shown.
        using (HostProcess host = InCity(ch => { }, out c, World.DivineToken, 4))
        {
            host.Send("click " + Main + "equipBtn/obtainBtn");
            host.WaitShow("[EquiepStrengWnd]");
            host.Send("click " + Equip + "EquiepSubWnd/godInstalledBtn");
            host.WaitShow("[GodInstalledWnd]");
            host.Send("click GameCenter/UIRoot/GodInstalledWnd/togColl2");
            host.WaitShow(Draw + "oneCostNumlab: 1/4");
            // Clicking toggles 0, 2 and 3 leaves toggle 1 alone, so only the second suit is kept,
            // at 50%.
            host.Send("click " + Draw + "selectTog0");
            host.Send("click " + Draw + "selectTog2");
            host.Send("click " + Draw + "selectTog3");
            string shown = host.WaitShow(Draw + "probabilityNumLab: 50%");
            Assert.Contains(Draw + "oneCostTwoNumlab: 3", shown);
            host.Send("click " + Draw + "oneBtn");
            host.Send("click GameCenter/UIRoot/MessageWnd/yesBtn");
            host.WaitShow(Draw + "oneCostNumlab: 1/0");
            Assert.NotEmpty(c.items.FindAll(i => World.GodParts.ContainsKey(i.type)));
            // Every god piece drawn must belong to suit 2 according to World.GodSuits.
            Assert.All(c.items.FindAll(i => World.GodParts.ContainsKey(i.type)), i => Assert.Equal(2u, World.GodSuits[i.type]));
        }
    }
}
