using System;
using System.Diagnostics;
using GameServerStandIn;
using st.net.NetBase;
using Xunit;

/// <summary>
/// The heroes (ENTOURAGE_MAIN) and the hero killer (HEROKILLER), each opened from its button of the main
/// screen.
/// </summary>
[Collection("server")]
public class HeroTests : IClassFixture<ServerFixture>
{
    const string Main = "GameCenter/UIRoot/CharacterWnd/";
    const string Killer = "GameCenter/UIRoot/HeroKillerWnd/";
    const string Brief = "GameCenter/UIRoot/NewEntourageMainWnd/NewEntourageBriefWnd/";
    const string Pick = Brief + "selectHeroPane/";
    const string Hero = "GameCenter/UIRoot/NewEntourageMainWnd/entourageSubWnd/heroPoint/Single_headShot(Clone)/";
    readonly ServerFixture server;

    public HeroTests(ServerFixture server)
    {
        this.server = server;
    }

    /// <summary>A new account's character (set up by the action given), logged in, in the city.</summary>
    HostProcess InCity(Action<World.Character> setUp)
    {
        World.Character c;
        return HostProcess.PlayerInCity(server, setUp, out c);
    }

    /// <summary>Runs frames until the hero killer's result popup has gone on to the next stage.</summary>
    static void GoneOn(HostProcess host)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (host.Show().Contains("[HeorKillerContinueUI]") && watch.Elapsed.TotalSeconds < 30)
            host.Send("wait 30");
        Assert.DoesNotContain("[HeorKillerContinueUI]", host.Show());
    }

    [Fact]
    public void AHeroIsCalledForItsSoulsAndATonicGivesItExperienceUntilNoneIsLeftAndItJoinsTheBattleTeam()
    {
        World.Character player;
        using (HostProcess host = HostProcess.PlayerInCity(server, c =>
        {
            c.level = 10;
            c.entourages.Add(new entourage_list_new { etype = 102, is_active = 1, star = 2, lev = 5 });
            c.heroSouls[9001] = 12;
            c.items.Add(new item_des { id = 1, type = 5015, num = 2, pos = 1 });
        }, out player))
        {
            host.Send("click " + Main + "heroBtn/obtainBtn");
            // All three heroes: Aldric, who has souls enough to be called, first; Brenna got; Corwin not got.
            string shown = host.WaitShow(Brief + "nameLab: [b]Aldric");
            Assert.Contains("nameLable: [cf70e0]Brenna", shown);
            Assert.Contains("stoneNumLab: [b]0/10", shown);
            // Once Brenna's details have come (her level), the soul counters are only those of the heroes not got.
            shown = host.WaitShow("levelLable: 5");
            Assert.Equal(2, shown.Split("stoneNumLab: ").Length - 1);
            host.Send("click " + Hero + "canGetObj");
            host.WaitShow(Brief + "fightLab: [b]1200");
            host.Send("click " + Brief + "addExpBtn");
            host.WaitShow(Brief + "sliderNum: [b]100/200");
            host.Send("click " + Brief + "addExpBtn");
            shown = host.WaitShow(Brief + "levelLab: [b]2");
            Assert.Contains(Brief + "propValueLab0: [b]1320", shown);
            host.Send("click " + Brief + "addExpBtn");
            host.Send("wait 30");
            host.Show();
            Assert.Contains("message: Not enough Small Hero Tonic.", host.Log);
            // The picker lists the heroes got, the higher level first; the card tapped goes to the team's first place,
            // and the confirm sends the team and closes the picker, which shows the team when opened again.
            host.Send("click " + Brief + "fightBtn");
            host.WaitShow(Pick + "canFightPoint/singlePrefab(Clone)/nameLab: Aldric");
            host.Send("click " + Pick + "canFightPoint/singlePrefab(Clone)");
            host.WaitShow(Pick + "heroBtnColl0/curMulHeroItem/nameLab: Brenna");
            host.Send("click " + Pick + "confirmFightBtn");
            Assert.True(host.Until(() => player.heroTeam.Count == 1 && player.heroTeam[0] == 102));
            host.Send("wait 10");
            Assert.DoesNotContain(Pick, host.Show());
            host.Send("click " + Brief + "fightBtn");
            host.WaitShow(Pick + "heroBtnColl0/curMulHeroItem/nameLab: Brenna");
        }
    }

    [Fact]
    public void TheHeroKillerBeatsTheCurrentStageAtItsLevelAndGoesOnToTheNext()
    {
        using (HostProcess host = InCity(c => { c.level = 3; c.killedStages.Add(1); }))
        {
            host.Send("click " + Main + "heroKillerBtn/obtainBtn");
            host.WaitShow("killCount: 1/3");
            // A new round (one of the day's two) brings the stage killed back.
            host.Send("click " + Killer + "reloadBtn");
            Assert.Contains(Killer + "process: 1", host.WaitShow("killCount: 0/3"));
            host.Send("click " + Killer + "monster1");
            host.Send("click " + Killer + "accessUI/gotoBtn");
            host.WaitShow("HeorKillerContinueUI/label: Monster slain!");
            // The popup goes on by itself after its countdown, back to the main screen; the next stage is the troll,
            // beaten at level 3.
            GoneOn(host);
            host.Send("click " + Main + "heroKillerBtn/obtainBtn");
            host.WaitShow("killCount: 1/3");
            host.Send("click " + Killer + "monster2");
            host.Send("click " + Killer + "accessUI/gotoBtn");
            host.WaitShow("HeorKillerContinueUI/label: Monster slain!");
            GoneOn(host);
            host.Send("click " + Main + "heroKillerBtn/obtainBtn");
            host.WaitShow("killCount: 2/3");
            host.Send("click " + Killer + "monster3");
            host.Send("click " + Killer + "accessUI/gotoBtn");
            host.WaitShow("HeorKillerContinueUI/label: The monster was too strong.");
        }
    }
}
