using System;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// Issue 7: the bag (BACKPACK, opened from the main screen's bag button) and the equipment (MAINPLAYER_EQUIPMENT,
/// from its equipment button): using items, wearing and strengthening equipment.
/// </summary>
[Collection("server")]
public class Issue7Tests : IClassFixture<ServerFixture>
{
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Bag = "GameCenter/UIRoot/BagWnd/BackPackWnd/";
    const string Equip = "GameCenter/UIRoot/EquiepStrengWnd/";
    readonly ServerFixture server;

    public Issue7Tests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>A new account's character holding these items (type, number), logged in, in the city.</summary>
    HostProcess InCity(out World.Character c, params uint[] items)
    {
        string account = "b" + Guid.NewGuid().ToString("N").Substring(0, 10);
        World world = server.Server.World;
        c = world.Create(world.Login(account, "secret", 1), "Bag" + account, 3, 1);
        for (int i = 0; i < items.Length; i += 2)
            c.items.Add(new item_des { id = (ulong)(i / 2 + 1), type = items[i], num = items[i + 1], pos = (uint)(i / 2 + 1) });
        HostProcess host = new HostProcess(server);
        host.LogIn(account);
        host.WaitShow("curPlayerName: Bag" + account);
        return host;
    }

    [Fact]
    public void ThePotionsOfTheBagAreUsedAllAtOnce()
    {
        World.Character c;
        using (HostProcess host = InCity(out c, 3001, 1, 7000, 5))
        {
            host.Send("click " + Main + "bagBtn/obtainBtn");
            host.WaitShow("BackPackWnd/labBagCount: 2/40");
            host.Send("click " + Bag + "itemUIContainer/grid/1");
            host.WaitShow("SynthesisTooltip/curSelecetNumLab: [b]5");
            host.Send("click GameCenter/UIRoot/SynthesisTooltip/useBtn");
            host.WaitShow("BackPackWnd/labBagCount: 1/40");
            Assert.Contains(c.buffs, b => b.id == 7000 && b.end_time >= World.Now() + 5 * 1800 - 60);
        }
    }

    [Fact]
    public void TheBetterSwordIsWornAndStrengthenedOnceForStonesAndGold()
    {
        World.Character c;
        using (HostProcess host = InCity(out c, 3001, 1, 3002, 1, 5960, 3))
        {
            c.gold = 150;
            host.Send("click " + Main + "equipBtn/obtainBtn");
            host.WaitShow("[EquiepStrengWnd]");
            host.Send("click " + Equip + "EquiepSubWnd/OnKeyReplace");
            host.WaitShow("equipItems0/icon: item_sword_2");
            host.Send("click " + Equip + "equipItems0");
            host.Send("click GameCenter/UIRoot/EquipmentDetailsWnd/btnStrength");
            host.WaitShow("EquipmentStrengthWnd/labConsumeCoin: 150");
            host.Send("click GameCenter/UIRoot/EquipmentStrengthWnd/btnStrength");
            host.WaitShow("EquipmentStrengthWnd/labCurUpgradeLv: 1");
            Assert.Equal(0u, c.gold);
            // The next level costs 300 gold: refused.
            host.Send("click GameCenter/UIRoot/EquipmentStrengthWnd/btnStrength");
            host.Send("wait 30");
            Assert.Contains("EquipmentStrengthWnd/consumeItemNum: 2/2", host.Show());
            Assert.Equal(1u, c.Item(2).lev);
        }
    }
}
