using System;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// The mount (MOUNT, opened from the home's mount button), the artifacts (the role panel's artifact tab), and
/// the new-thing popup (NEWTHINGSGET, opened by using a mount skin's or a pet's item from the bag; closing it opens the
/// mount window, or asks for the pets: no pet window exists).
/// </summary>
[Collection("server")]
public class MountTests : IClassFixture<ServerFixture>
{
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Mount = "GameCenter/UIRoot/MountWnd/";
    const string Art = "GameCenter/UIRoot/RoleWnd/NewArtifactWnd/";
    const string Bag = "GameCenter/UIRoot/BagWnd/BackPackWnd/";
    const string Popup = "GameCenter/UIRoot/GetThingsPreview/";
    readonly ServerFixture server;

    public MountTests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>A new account's character (set up by the action given), logged in, in the city.</summary>
    HostProcess InCity(Action<World.Character> setUp, out World.Character c)
    {
        return HostProcess.PlayerInCity(server, setUp, out c);
    }

    static void Give(World.Character c, uint type, uint num)
    {
        c.items.Add(new item_des { id = c.nextItemId++, type = type, num = num, pos = c.FreePlace() });
    }

    [Fact]
    public void FeedingTheMountRaisesItsLevelUpToTheOwnersLevel()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => { ch.level = 3; Give(ch, World.MountFeedItem, 12); ch.mountSkins.Add(new r_skin { type = 1 }); ch.mountSkin = 1; }, out c))
        {
            host.Send("click " + Main + "homeBtn/obtainBtn");
            host.WaitShow("[NewHomeMainWnd]");
            host.Send("click GameCenter/UIRoot/NewHomeMainWnd/mountButton");
            host.WaitShow("MountChangeWnd/nameLab: [b]Storm Steed");
            host.Send("click " + Mount + "toggles1");
            host.WaitShow("MountFeedWnd/expLab: [b]0/100");
            host.Send("click " + Mount + "MountFeedWnd/feedTenBtn");
            // 10 of the 12 eaten (40 each): level 3 (100 + 200 spent), 100 left; 2 left in the bag.
            string shown = host.WaitShow("MountFeedWnd/levelLab: [b]3");
            Assert.Contains("MountFeedWnd/expLab: [b]100/300", shown);
            Assert.Contains("MountFeedWnd/foodNum: [b][00FF5AFF]2[-]/1", shown);
            // The skin worn is taken off: the mount's own look, shown when the tab opens again.
            host.Send("click " + Mount + "MountFeedWnd/cancelBtn");
            host.Send("wait 30");
            host.Send("click " + Mount + "toggles0");
            host.Send("click " + Mount + "toggles1");
            host.WaitShow("MountFeedWnd/nameLab: [b]Grey Pony");
            Assert.Equal(0u, c.mountSkin);
        }
    }

    [Fact]
    public void TheMountsGearIsRaisedForLeatherAndTheTabShowsTheGearRaised()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => { ch.level = 3; Give(ch, 6120, 3); }, out c))
        {
            host.Send("click " + Main + "homeBtn/obtainBtn");
            host.WaitShow("[NewHomeMainWnd]");
            host.Send("click GameCenter/UIRoot/NewHomeMainWnd/mountButton");
            host.WaitShow("[MountWnd]");
            // The tab's first open clicks the first slot (its tooltip); the slot is chosen when the tab opens again.
            host.Send("click " + Mount + "toggles2");
            host.Send("click " + Mount + "toggles0");
            host.Send("click " + Mount + "toggles2");
            host.WaitShow("MountEqWnd/materialLab: [b]Saddle Leather[13ef13]3[-][13ef13]/2");
            host.Send("click " + Mount + "MountEqWnd/upGradeBtn");
            string shown = host.WaitShow("MountEqWnd/eqNameLab: [b]Fine Saddle");
            Assert.Contains("MountEqWnd/materialLab: [b]Saddle Leather[ef3313]1[-][13ef13]/4", shown);
            Assert.Equal(201u, c.mountEquips[0]);
            // One leather is short of the next: told here, not asked of the server.
            host.Send("click " + Mount + "MountEqWnd/upGradeBtn");
            host.WaitShow("Not enough materials.");
        }
    }

    [Fact]
    public void TheArtifactsAreRaisedALevelForEssenceAndGold()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => { ch.level = 3; ch.gold = 250; Give(ch, World.ArtifactEssence, 3); }, out c))
        {
            host.Send("click " + Main + "functionTask2");
            host.WaitShow("[RoleWnd]");
            host.Send("click GameCenter/UIRoot/RoleWnd/arrayToggle4");
            host.WaitShow("NewArtifactWnd/nameLab: Thunder HammerLv:1");
            host.Send("click " + Art + "upLevBtn");
            string shown = host.WaitShow("NewArtifactWnd/nameLab: Thunder HammerLv:2");
            Assert.Contains("GoldCount: 150", shown);
            Assert.Contains("NewArtifactWnd/upLevConsumeNum: [FF0000FF]4", shown);
            // Below the highest level (5) the full-level mark is hidden.
            host.Send("click " + Art + "fullLev");
            host.Show();
            Assert.Contains("click: nothing to click at " + Art + "fullLev", host.Log);
        }
    }

    /// <summary>Uses the item at a place of the bag (0-based), as the bag's tooltip does.</summary>
    static void UseFromBag(HostProcess host, int place)
    {
        host.Send("click " + Main + "bagBtn/obtainBtn");
        host.WaitShow("[BagWnd]");
        host.Send("click " + Bag + "itemUIContainer/grid/" + place);
        host.WaitShow("[SynthesisTooltip]");
        host.Send("click GameCenter/UIRoot/SynthesisTooltip/useBtn");
    }

    [Fact]
    public void AMountSkinsItemShowsTheSkinAndClosingItOpensTheMountWithTheSkinHad()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => Give(ch, 6111, 1), out c))
        {
            UseFromBag(host, 0);
            string shown = host.WaitShow("GetThingsPreview/nameLab: [b]Storm Steed");
            Assert.Contains("GetThingsPreview/typeLab: [b]Mount", shown);
            host.Send("wait 120");
            host.Send("click " + Popup + "closeBtn");
            shown = host.WaitShow("[MountWnd]");
            Assert.Contains("nameLab: [b][76CBF3]Storm Steed", shown);
            Assert.DoesNotContain("notGetObj: 0/10", shown);
        }
    }

    [Fact]
    public void APetsItemShowsThePetGainedAndClosingItAsksForThePets()
    {
        World.Character c;
        using (HostProcess host = InCity(ch => Give(ch, 6150, 1), out c))
        {
            UseFromBag(host, 0);
            string shown = host.WaitShow("GetThingsPreview/nameLab: [b]Ember Fox");
            Assert.Contains("GetThingsPreview/typeLab: [b]Pet", shown);
            Assert.Equal(1u, c.petOut);
            // Closing it asks for the pets (PetMng.C2S_AskPetInfo); no pet window opens.
            host.Send("wait 120");
            host.Send("click " + Popup + "closeBtn");
            host.Send("wait 30");
            Assert.DoesNotContain("[GetThingsPreview]", host.Show());
        }
    }
}
