/*
 * Tests single rules by calling game methods directly after Gra.Game: spell refusal and cooldown
 * reset, how hits meet immortality and the shield, stats from upgrades and profile level, boss
 * stops, tile generation, enemy deaths and the option toggles.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
    [Fact]
    public void CastIsRefusedWhenManaIsShortOrCoolingDownAndResetNeedsItsUpgrade()
    {
        Gracz gracz = Gra.Game();
        // With mana at 30, spell 0 is refused: mana is unchanged and no cooldown text is shown.
        gracz.stan[1] = 30;
        gracz.Czar(0);
        Assert.Equal(30, gracz.stan[1]);
        Assert.False(gracz.tekst[0].enabled);
        gracz.stan[1] = 200;
        gracz.Czar(0);
        // The second cast is refused by the cooldown, so mana drops from 200 only once, to 160.
        gracz.Czar(0);
        Assert.Equal(160, gracz.stan[1]);
        // Without upgrade 11, Reset leaves the cooldown running and its text on.
        gracz.Reset();
        Assert.True(gracz.tekst[0].enabled);
        gracz = Gra.Game(Gra.Upgrades(11));
        gracz.Czar(0);
        gracz.Reset();
        gracz.Czar(0);
        // With upgrade 11 the reset lets the second cast through; 120 means both casts took mana.
        Assert.Equal(120, gracz.stan[1]);
    }

    [Fact]
    public void HitsGoThroughImmortalityUnderATenthOfMaxHpThenTheShieldThenKill()
    {
        Gracz gracz = Gra.Game(Gra.Upgrades(15, 19));
        // A hit of 850 on 1000 leaves 150.
        gracz.Zaatakowano(850);
        Assert.Equal(150, gracz.stan[0]);
        // Neither the 60 nor the 500 that follows changes hp.
        gracz.Zaatakowano(60);
        gracz.Zaatakowano(500);
        Assert.Equal(150, gracz.stan[0]);
        Gra.Run("wait 5.1");
        float hp = gracz.stan[0];
        gracz.Czar(1);
        float mana = gracz.stan[1];
        // With spell 1 up, a hit is taken from mana, 100 less.
        gracz.Zaatakowano(100);
        Assert.Equal(mana - 100, gracz.stan[1]);
        // The second hit empties mana and the rest reaches hp: with 150 mana after the cast, the
        // first hit leaves 50, and the second takes those 50 and 50 of hp, which is hp − 200 +
        // 150.
        gracz.Zaatakowano(100);
        Assert.Equal(0, gracz.stan[1]);
        Assert.Equal(hp - 200 + mana, gracz.stan[0]);
        // A killing hit returns true and leaves hp at 0; the next frame shows Game Over.
        Assert.True(gracz.Zaatakowano(10000));
        Assert.Equal(0, gracz.stan[0]);
        Gra.Run("wait 0.02");
        Assert.Equal("Game Over", Gra.Ending());
    }

    [Fact]
    public void StartAppliesUpgradesAndDamageForProfileLevelsPastFourteen()
    {
        // Pd 51000 and six upgrades; the expected values are written as base and bonuses, such as
        // attack speed 0.3 × 0.85 and cooldown 8 × 0.6.
        Gracz gracz = Gra.Game("Pd\t51000\n" + Gra.Upgrades(0, 3, 8, 13, 20, 26));
        Assert.Equal(1100, gracz.stan[2]);
        Assert.Equal(500, gracz.stan[3]);
        Assert.Equal(10 + 10 + 2 * 2, gracz.obrazenia);
        Assert.Equal(0.3f * 0.85f, gracz.predkoscAtaku, 5);
        Assert.Equal(8 * 0.6f, gracz.czas[0], 5);
    }

    [Fact]
    public void BossesStopTheScrollOnlyAliveAndPointsRestartItOrClearTheStage()
    {
        Gracz gracz = Gra.Game();
        Panel panel = Gra.Find<Panel>();
        // 100 points at this point leave pd at 0.
        panel.Punkty(100, gracz.transform);
        Assert.Equal(0, panel.pd);
        // Smok(Clone) exists right after the Stop starts; killed at once, it leaves the scroll at
        // speed 0.01.
        panel.StartCoroutine(panel.Stop(2, 1, panel.wrogowie[8]));
        Gra.Named("Smok(Clone)")[0].GetComponent<Dane>().Smierc();
        Gra.Run("wait 0.05");
        Assert.Equal(0.01f, panel.predkosc);
        // With the boss alive, the scroll stops.
        panel.StartCoroutine(panel.Stop(1, 1, panel.wrogowie[8]));
        Gra.Run("wait 0.05");
        Assert.Equal(0, panel.predkosc);
        // 60 points restart the scroll, and pd then reads 120.
        panel.Punkty(60, gracz.transform);
        Assert.Equal(0.01f, panel.predkosc);
        Assert.Equal(120, panel.pd);
        // A Stop with wrogowie[9] and then 100 points: 2.1 seconds later the stage is cleared.
        panel.StartCoroutine(panel.Stop(1, 2, panel.wrogowie[9]));
        Gra.Run("wait 0.05");
        panel.Punkty(100, gracz.transform);
        Gra.Run("wait 2.1");
        Assert.Equal("Stage Cleared", Gra.Ending());
    }

    [Fact]
    public void NewTilesRunWaterAndBringTheBossesAtTheirTiles()
    {
        Gra.Game();
        Panel panel = Gra.Find<Panel>();
        // Twenty-one calls add to the three starting tiles, 24 in all.
        for (int i = 3; i < 24; i++)
            panel.NowePole();
        // The tile number is the name without Pole and (Clone): Pole14(Clone) is 13 long, and
        // Substring(4, 2) gives 14.
        int[] tiles = Engine.objects.Where(g => g.name.StartsWith("Pole")).OrderBy(g => g.transform.position.y)
            .Select(g => int.Parse(g.name.Substring(4, g.name.Length - 11))).ToArray();
        Assert.Equal(24, tiles.Length);
        Assert.Equal(14, tiles[23]);
        // Tiles under 5 form the water runs, and tiles 7 and 17 fall in them.
        Assert.True(tiles[7] < 5 && tiles[17] < 5);
        // Each water run is entered on tile 4 and left on tile 0.
        for (int i = 1; i < 23; i++)
        {
            if (tiles[i] < 5 && tiles[i - 1] >= 5)
                Assert.Equal(4, tiles[i]);
            if (tiles[i] < 5 && tiles[i + 1] >= 5)
                Assert.Equal(0, tiles[i]);
        }
        // Objects with Dane above y 30, in list order, as name, y and health.
        string[] bosses = Engine.objects.Where(g => g.GetComponent<Dane>() && g.transform.position.y > 30)
            .Select(g => g.name + " " + g.transform.position.y + " " + g.GetComponent<Dane>().zdrowie).ToArray();
        Assert.Equal(new[] { "Smok(Clone) 38 500", "Wieza(Clone) 88 600", "Smok(Clone) 138 625", "Wieza(Clone) 188 750", "Baron(Clone) 238 1500" }, bosses);
    }

    [Fact]
    public void EnemiesDieInAnExplosionOrByTheirDeathAnimationAndSinking()
    {
        Gra.Game();
        Panel panel = Gra.Find<Panel>();
        // A plane and a Smok are placed directly and given one frame to start.
        GameObject samolot = (GameObject)Object.Instantiate(panel.wrogowie[4], new Vector3(0, 8, 0), Quaternion.identity);
        GameObject smok = (GameObject)Object.Instantiate(panel.wrogowie[8], new Vector3(2, 8, 0), Quaternion.identity);
        Gra.Run("wait 0.02");
        Vector3 p = samolot.transform.position;
        samolot.GetComponent<Dane>().Smierc();
        smok.GetComponent<Dane>().Smierc();
        Gra.Run("wait 0.02");
        // The plane is destroyed with an explosion where it was; the Smok plays its death clip,
        // moves to layer 8 and loses its Smok script.
        Assert.False(samolot);
        Assert.Contains(Gra.Named("Wybuch(Clone)"), g => Vector3.Distance(g.transform.position, p) < 0.01f);
        Assert.Equal("Szkielet|death", smok.transform.Find("Model").GetComponent<Animation>().playing);
        Assert.Equal(8, smok.layer);
        Assert.Null(smok.GetComponent<Smok>());
        Gra.Run("wait 3");
        // Three seconds later it has sunk to z between 3.8 and 4.
        Assert.InRange(smok.transform.position.z, 3.8f, 4);
    }

    [Fact]
    public void OptionsToggleBackAndSensitivityWrapsToOne()
    {
        // Device mode with Opcje 119.
        Gra.Game("Opcje\t119", editor: false);
        Gra.Run("key Escape", "wait 0.05", "call MenuPodreczne.Okno", "call MenuPodreczne.Opcje 0",
            "call MenuPodreczne.Czulosc Canvas/MenuPodreczne(Clone)/Ustawienia/Czulosc");
        // Option 0 toggles back to ON and shadows turn Hard; one sensitivity step shows 1, Opcje
        // is saved as 010 and the touch sensitivity is 0.005.
        Assert.Equal("ON", Gra.Text("Canvas/MenuPodreczne(Clone)/Ustawienia/Cienie").text);
        Assert.Equal(LightShadows.Hard, Gra.Find<Light>().shadows);
        Assert.Equal("1", Gra.Text("Canvas/MenuPodreczne(Clone)/Ustawienia/Czulosc").text);
        Assert.Equal("010", Gra.Pref("Opcje"));
        Assert.Equal(0.005f, Gra.Find<SterowanieDotyk>().czulosc);
    }
}
