/*
 * Plays whole game runs through Gra and then checks the scene: each test boots on a fresh
 * preferences file, goes past New game and the spell pick, feeds wait, axis, touch, key and call
 * commands, and reads component fields, object names, positions and saved preferences. A wait of s
 * seconds is round(s × 60) frames, so wait 0.02 is one frame, wait 0.1 is six and wait 17 is 1020.
 * Gra.Start seeds Random with 1, and all tests share the engine's static object list, so they run
 * one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    [Fact]
    public void StageStartsHarderWithThreeTilesAndTheSpellPick()
    {
        // Preferences are written as key, tab, value lines; this run starts from Poziom 2 and
        // Opcje 104.
        Gra.Start("Poziom\t2\nOpcje\t104");
        Gra.Run("call Menu.NowaGra", "wait 0.1");
        Assert.Equal(3, Engine.objects.Count(g => g.name.StartsWith("Pole")));
        Assert.True(GameObject.Find("Canvas/NowyPoziom(Clone)"));
        // Time stands still while the spell pick is open.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(LightShadows.None, Gra.Find<Light>().shadows);
        Assert.Equal(3 * 1.3f, Gra.Find<Minion>().obrazenia, 4);
        // Two Akcja calls with the same index are needed: the first only marks the choice (see the
        // next test), and the second takes it and closes the pick.
        Gra.Run("call NowyPoziom.Akcja 0", "call NowyPoziom.Akcja 0", "wait 0.2");
        Assert.Equal("Stage: 03", Gra.Text("Canvas/Napis(Clone)").text);
    }

    [Fact]
    public void LearningASpellShowsItsIconAndResumes()
    {
        Gra.Start();
        // The first Akcja 2 raises icon 2 to full alpha and leaves the others at 0.4; nothing is
        // learned yet.
        Gra.Run("call Menu.NowaGra", "wait 0.1", "call NowyPoziom.Akcja 2");
        Assert.Equal(1, Gra.Find<NowyPoziom>().obraz[2].color.a);
        Assert.Equal(0.4f, Gra.Find<NowyPoziom>().obraz[0].color.a);
        // The second Akcja 2 confirms: the spell's HUD icon turns on, its flag is set, the pick is
        // destroyed and time runs again.
        Gra.Run("call NowyPoziom.Akcja 2", "wait 0.05");
        Assert.True(GameObject.Find("Canvas/Interfejs/Czary/Atomowka").GetComponent<Image>().enabled);
        Assert.True(Gra.Find<Gracz>().zaklecie[2]);
        Assert.Null(Gra.Find<NowyPoziom>());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MapScrollsAddsTilesAndRemovesWhatLeavesTheView()
    {
        // Seventeen seconds is 1020 frames; the ship is expected 1.5 above the camera, and a tile
        // at 34.7 shows the map is built ahead of the view.
        Gracz gracz = Gra.Game();
        Gra.Run("wait 17");
        Assert.Equal(10.2f, Camera.main.transform.position.y, 1);
        Assert.Equal(11.7f, gracz.transform.position.y, 1);
        Assert.Contains(Engine.objects, g => g.name.StartsWith("Pole") && Math.Abs(g.transform.position.y - 34.7f) < 0.01f);
        // After 23 more seconds no tile below y 5 is left, so tiles behind the view have been
        // removed.
        Gra.Run("wait 23");
        Assert.DoesNotContain(Engine.objects, g => g.name.StartsWith("Pole") && g.transform.position.y < 5);
    }

    [Fact]
    public void GroundGunsStandByTheMaskAndPlanesAndGunsShoot()
    {
        Gra.Game();
        HashSet<string> seen = new HashSet<string>();
        // Eighty half-second waits give 40 seconds of play; seen collects every name that existed
        // at any sample, since shots and planes come and go between samples.
        for (int i = 0; i < 80; i++)
        {
            Gra.Run("wait 0.5");
            seen.UnionWith(Engine.objects.Select(g => g.name));
        }
        Panel panel = Gra.Find<Panel>();
        float view = Camera.main.transform.position.y;
        int checkedGuns = 0;
        // Only guns above the camera's y are checked, the ones standing ahead.
        foreach (Minion gun in Engine.objects.Select(g => g.GetComponent<Minion>()).Where(m => m && m.transform.position.y > view))
        {
            bool boat = gun.name == "Lodz(Clone)";
            // The half size of the box is odleglosc[3] for a boat and odleglosc[2] for any other
            // gun, and the box is centred on the gun.
            Vector2 p = gun.transform.position, d = panel.odleglosc[boat ? 3 : 2];
            checkedGuns++;
            // Equal(boat, !overlap) means that a boat must find no mask collider in its box and a
            // land gun must find one.
            Assert.Equal(boat, !Physics2D.OverlapArea(p + d, p - d, panel.maska));
        }
        // Keeps the loop above from passing when no gun was checked.
        Assert.True(checkedGuns > 0);
        Assert.Contains("Samolot(Clone)", seen);
        Assert.Contains("Namierzanie(Clone)", seen);
        // At least one enemy bullet points straight down, with up.y near -1.
        Assert.Contains(Gra.Named("KulaWroga(Clone)"), g => g.transform.up.y < -0.99f);
    }

    [Fact]
    public void KeyboardAndTouchMoveTheShipInsideTheView()
    {
        Gracz gracz = Gra.Game();
        // One second at full right and full down: x stops at 2.5 and y stops one unit below the
        // camera's y.
        Gra.Run("axis Horizontal 1", "axis Vertical -1", "wait 1");
        Assert.Equal(2.5f, gracz.transform.position.x);
        Assert.Equal(Camera.main.transform.position.y - 1, gracz.transform.position.y, 3);
        // Reboots in device mode (editor false), which reads touch, with Opcje 009.
        gracz = Gra.Game("Opcje\t009", editor: false);
        // A touch with dx 2 is held for six frames, then a bare touch sets the touch count to 0 so
        // no further movement comes.
        Gra.Run("touch 2 0", "wait 0.1", "touch", "wait 0.1");
        // The expected 0.6 is written as 6 frames × dx 2 × 0.05.
        Assert.Equal(6 * 2 * 0.05f, gracz.transform.position.x, 3);
    }

    [Fact]
    public void BulletsKillAGunForExpWithLifestealAndRammingCosts50()
    {
        // Upgrades(7) sets only character 7 of the 28-character upgrade string.
        Gracz gracz = Gra.Game(Gra.Upgrades(7));
        Gra.Run("wait 1");
        // The target is a Dzialo more than a unit ahead of the ship, so the ship's shots reach it
        // once the ship is moved under it.
        Dane cel = Engine.objects.Select(g => g.GetComponent<Dane>()).First(d => d && d.name == "Dzialo(Clone)" && d.transform.position.y > gracz.transform.position.y + 1);
        Transform model = cel.transform.Find("Wiezyczka/Model");
        gracz.transform.position = new Vector3(cel.transform.position.x, gracz.transform.position.y, 0);
        // Hp is set to 500 so that heals have room to show.
        gracz.stan[0] = 500;
        bool healed = false;
        // One frame per pass, up to 300 passes, stopping once the target is destroyed and cel
        // tests false.
        for (int i = 0; i < 300 && cel; i++)
        {
            float before = gracz.stan[0];
            Gra.Run("wait 0.02");
            // healed is set once any frame's hp change leaves 0.6 after % 3.
            healed |= Math.Abs((gracz.stan[0] - before) % 3 - 0.6f) < 0.01f;
        }
        // The dead gun plays its death clip and its root loses its tag.
        Assert.Equal("Szkielet|death", model.GetComponent<Animation>().playing);
        Assert.Equal("Untagged", model.root.tag);
        Assert.Contains(Gra.Named("Exp(Clone)"), g => g.GetComponent<Text>().text == "+20EXP");
        Assert.True(healed);
        // Another Dane half a unit ahead; the ship is then put on it to ram it.
        Dane inny = Engine.objects.Select(g => g.GetComponent<Dane>()).First(d => d && d.transform.position.y > gracz.transform.position.y + 0.5f);
        float hp = gracz.stan[0];
        gracz.transform.position = inny.transform.position;
        Gra.Run("wait 0.02");
        // Ramming costs about 50 hp; the range leaves room for other hits in the same frame.
        Assert.InRange(hp - gracz.stan[0], 47, 53);
        Assert.Equal("Untagged", inny.tag);
        // Two bullets on a plane in one frame kill it once; one bullet on two planes hits one.
        Panel panel = Gra.Find<Panel>();
        Vector3 miejsce = gracz.transform.position + new Vector3(2, 4, 0);
        GameObject Nowy(GameObject prefab, Vector3 p) => (GameObject)GameObject.Instantiate(prefab, p, Quaternion.identity);
        // One plane alone, and two planes stacked at one spot two units higher.
        Dane samolot = Nowy(panel.wrogowie[4], miejsce).GetComponent<Dane>();
        Dane[] para = { Nowy(panel.wrogowie[4], miejsce + Vector3.up * 2).GetComponent<Dane>(), Nowy(panel.wrogowie[4], miejsce + Vector3.up * 2).GetComponent<Dane>() };
        // One frame lets the new planes start before they are hit.
        Gra.Run("wait 0.02");
        // Where the plane's EXP text is expected: one unit lower and two nearer on z.
        Vector3 napis = samolot.transform.position - new Vector3(0, 1, 2);
        float zdrowie = para[0].zdrowie + para[1].zdrowie;
        // Two bullets go on the lone plane, each carrying its full health, and one bullet of
        // damage 1 goes on the stacked pair.
        foreach (Dane trafiony in new[] { samolot, samolot, para[0] })
        {
            Ruch kula = Nowy(gracz.pocisk, trafiony.transform.position).GetComponent<Ruch>();
            kula.gracz = gracz;
            kula.obrazenia = trafiony == samolot ? samolot.zdrowie : 1;
        }
        Gra.Run("wait 0.02");
        // Only one EXP text appears at the plane's spot, so it died once although two killing
        // bullets struck it.
        Assert.Single(Gra.Named("Exp(Clone)"), g => Vector3.Distance(g.transform.position, napis) < 0.2f);
        // The pair together lost exactly 1, so the single bullet hit only one of them.
        Assert.Equal(zdrowie - 1, para[0].zdrowie + para[1].zdrowie);
    }

    [Fact]
    public void SpellsSpendManaCoolDownAndHaste()
    {
        // Upgrades 1 and 18 are set.
        Gracz gracz = Gra.Game(Gra.Upgrades(1, 18));
        // Three seconds in, spell 0 is cast; the asserts fix mana, damage, the cooldown text 8 and
        // a missile that has a target.
        Gra.Run("wait 3", "call Gracz.Czar 0");
        Assert.Equal(310, gracz.stan[1]);
        Assert.Equal(15, gracz.obrazenia);
        Assert.Equal("8", gracz.tekst[0].text);
        Assert.True(Gra.Find<Rakieta>().cel);
        // Spell 1 is followed by a shot turned to 340 degrees on z.
        Gra.Run("call Gracz.Czar 1", "wait 0.3");
        Assert.Contains(Gra.Named("Pocisk(Clone)"), g => Math.Abs(g.transform.eulerAngles.z - 340) < 0.1f);
        // The health of every Dane now, to compare after spell 2.
        Dane[] wrogowie = Engine.objects.Select(g => g.GetComponent<Dane>()).Where(d => d).ToArray();
        float[] zdrowie = wrogowie.Select(d => d.zdrowie).ToArray();
        float mana = gracz.stan[1];
        Gra.Run("call Gracz.Czar 2", "wait 2");
        Assert.True(GameObject.Find("Canvas/Interfejs/Maska").GetComponent<Image>().enabled);
        // Mana after spell 2 is the cost of 120 taken off and 2 × 2 gained over the two seconds
        // waited.
        Assert.Equal(mana - 120 + 2 * 2, gracz.stan[1]);
        // Each enemy from before is either destroyed or has lost at least 80.
        for (int i = 0; i < wrogowie.Length; i++)
            Assert.True(!wrogowie[i] || wrogowie[i].zdrowie <= zdrowie[i] - 80);
        // A missile on two planes bursts once.
        Vector3 miejsce = gracz.transform.position + new Vector3(2, 4, 0);
        // new Dane[2].Select only runs the spawn twice, putting both planes at the same point.
        Dane[] para = new Dane[2].Select(d => ((GameObject)GameObject.Instantiate(Gra.Find<Panel>().wrogowie[4], miejsce, Quaternion.identity)).GetComponent<Dane>()).ToArray();
        Gra.Run("wait 0.02");
        float[] przed = para.Select(d => d.zdrowie).ToArray();
        Rakieta rakieta = ((GameObject)GameObject.Instantiate(gracz.rakieta, para[0].transform.position, Quaternion.identity)).GetComponent<Rakieta>();
        rakieta.cel = para[0].transform;
        // Damage and explosion of 1 make each hit easy to count.
        rakieta.obrazenia = rakieta.eksplozja = 1;
        Gra.Run("wait 0.02");
        // Each plane lost exactly the 1 set above.
        Assert.Equal(przed.Select(z => z - 1), para.Select(d => d.zdrowie));
    }

    [Fact]
    public void HitsShowInBarsManaRegeneratesAndTheHudFades()
    {
        Gracz gracz = Gra.Game();
        Gra.Run("wait 15");
        // After 15 seconds the ship has taken hits; the text shows rounded hp over 1000, and the
        // bar is hp/1000 of 350 wide, so 800 hp gives 280.
        Assert.True(gracz.stan[0] < 1000);
        Assert.Equal(Mathf.Round(gracz.stan[0]) + "/1000", gracz.stanT[0].text);
        Assert.Equal(gracz.stan[0] / 1000 * 350, gracz.stanI[0].rectTransform.sizeDelta.x, 2);
        Gra.Run("call Gracz.Czar 0", "wait 1");
        Assert.Equal(162, gracz.stan[1]);
        // Half a second of moving down fades the hp text to alpha 0.4; 0.3 seconds of moving up
        // brings it back to 1.
        Gra.Run("axis Vertical -1", "wait 0.5");
        Assert.Equal(0.4f, Gra.Text("Canvas/Interfejs/Stan/HPTekst").color.a);
        Gra.Run("axis Vertical 1", "wait 0.3");
        Assert.Equal(1, Gra.Text("Canvas/Interfejs/Stan/HPTekst").color.a);
    }

    [Fact]
    public void ExpPastFourHundredALevelOpensTheSpellPickUpToLevelThree()
    {
        Gracz gracz = Gra.Game();
        Panel panel = Gra.Find<Panel>();
        // 400 points are not yet a level; one more makes level 2, with pd reading 1.
        panel.Punkty(400, gracz.transform);
        Assert.Null(Gra.Find<NowyPoziom>());
        panel.Punkty(1, gracz.transform);
        Assert.Equal(2, panel.poziom);
        Assert.Equal(1, panel.pd);
        // The level-up opens the pick, and spell 1 is learned with the two calls.
        Gra.Run("call NowyPoziom.Akcja 1", "call NowyPoziom.Akcja 1", "wait 0.1");
        // 1200 more points reach level 3 and a second pick.
        panel.Punkty(1200, gracz.transform);
        Assert.Equal(3, panel.poziom);
        Gra.Run("call NowyPoziom.Akcja 2", "call NowyPoziom.Akcja 2", "wait 0.2");
        Assert.True(gracz.zaklecie[1] && gracz.zaklecie[2]);
        Assert.NotEmpty(Gra.Named("Reklama(Clone)"));
        // 5000 more points leave the level at 3, and 2.5 seconds later no Reklama object is left.
        panel.Punkty(5000, gracz.transform);
        Assert.Equal(3, panel.poziom);
        Gra.Run("wait 2.5");
        Assert.Empty(Gra.Named("Reklama(Clone)"));
    }

    [Fact]
    public void BossesStopTheScrollFightAndTheBaronClearsTheStage()
    {
        Gracz gracz = Gra.Game();
        // Hp and max hp are set to a million so the ship lives through the whole stage.
        gracz.stan[0] = gracz.stan[2] = 1e6f;
        Panel panel = Gra.Find<Panel>();
        HashSet<string> seen = new HashSet<string>();
        int maxBombs = 0;
        // Up to 6000 samples of 0.15 s (900 seconds), ending as soon as a Game Over or Stage
        // Cleared text exists.
        for (int i = 0; i < 6000 && Gra.Ending() == null; i++)
        {
            Gra.Run("wait 0.15");
            // Any level-up pick is answered with spell 1 so that time does not stay stopped.
            if (Gra.Find<NowyPoziom>())
                Gra.Run("call NowyPoziom.Akcja 1", "call NowyPoziom.Akcja 1");
            // Bombs and bomb blasts alive at the same time, counted at each sample.
            maxBombs = Math.Max(maxBombs, Gra.Named("Bomba(Clone)").Length + Gra.Named("WybuchBomby(Clone)").Length);
            foreach (GameObject g in Engine.objects)
            {
                seen.Add(g.name);
                // Every Dane alive while the scroll speed is 0 is noted, so the bosses that stop
                // the scroll show up among them.
                if (g.GetComponent<Dane>() && panel.predkosc == 0)
                    seen.Add("stopped by " + g.name);
                // The boss bar's second child reads a/b and b is kept, so 500/500 gives bar 500.
                if (g.name == "PasekBoss(Clone)")
                    seen.Add("bar " + g.transform.GetChild(1).GetComponent<Text>().text.Split('/')[1]);
            }
        }
        Assert.Equal("Stage Cleared", Gra.Ending());
        // Clearing the stage from a fresh file saves Poziom 1.
        Assert.Equal("1", Gra.Pref("Poziom"));
        Assert.InRange(maxBombs, 1, 4);
        foreach (string fact in new[] { "stopped by Smok(Clone)", "stopped by Wieza(Clone)", "stopped by Baron(Clone)", "bar 500", "bar 625", "bar 600",
            "bar 750", "bar 1500", "OgienSmoka(Clone)", "Podmuch(Clone)", "KulaWiezy(Clone)", "Bomba(Clone)", "Znacznik(Clone)", "WybuchBomby(Clone)", "Macka(Clone)" })
            Assert.Contains(fact, seen);
    }

    [Fact]
    public void PauseStopsEverythingAndItsOptionsSave()
    {
        Gracz gracz = Gra.Game();
        // Escape and a few frames open the pause; the position taken then must not move over
        // another second.
        Gra.Run("wait 1", "key Escape", "wait 0.1");
        Vector3 p = gracz.transform.position;
        Gra.Run("wait 1");
        Assert.Equal(p, gracz.transform.position);
        Assert.False(GameObject.Find("Canvas/Interfejs"));
        // Opens the settings, toggles options 0 and 1 and steps the sensitivity; Host turns the
        // path into that object's component of Czulosc's parameter type.
        Gra.Run("call MenuPodreczne.Okno", "call MenuPodreczne.Opcje 0", "call MenuPodreczne.Opcje 1", "call MenuPodreczne.Czulosc Canvas/MenuPodreczne(Clone)/Ustawienia/Czulosc");
        Assert.Equal("OFF", Gra.Text("Canvas/MenuPodreczne(Clone)/Ustawienia/Cienie").text);
        Assert.Equal("OFF", Gra.Text("Canvas/MenuPodreczne(Clone)/Ustawienia/Muzyka").text);
        Assert.Equal("6", Gra.Text("Canvas/MenuPodreczne(Clone)/Ustawienia/Czulosc").text);
        // These three steps change the saved Opcje from 004 to 115.
        Assert.Equal("115", Gra.Pref("Opcje"));
        Assert.Equal(LightShadows.None, Gra.Find<Light>().shadows);
        Gra.Run("key Escape", "wait 0.05");
        Assert.True(GameObject.Find("Canvas/MenuPodreczne(Clone)/Pauza"));
        // Leaving the pause restores time; the music stays off because it was switched off above.
        Gra.Run("call MenuPodreczne.Wyjdz", "wait 0.05");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Camera.main.GetComponent<AudioSource>().isPlaying);
        // Level 0 from the pause returns to the menu scene.
        Gra.Run("key Escape", "wait 0.05", "call MenuPodreczne.Level 0", "wait 0.05");
        Assert.NotNull(Gra.Find<Menu>());
    }

    [Fact]
    public void GameOverAndStageClearedSaveProgressAndClickRestarts()
    {
        // Pd 100 is in the file before the run.
        Gracz gracz = Gra.Game("Pd\t100");
        Panel panel = Gra.Find<Panel>();
        panel.Punkty(30, gracz.transform);
        // Hp is forced to 1 before every 3-frame wait so any hit ends the run; at most 600 tries.
        for (int i = 0; i < 600 && Gra.Ending() == null; i++)
        {
            gracz.stan[0] = 1;
            Gra.Run("wait 0.05");
        }
        Assert.Equal("Game Over", Gra.Ending());
        Gra.Run("wait 1");
        // An explosion stands at the ship's last position.
        Assert.Contains(Gra.Named("Wybuch(Clone)"), g => Vector2.Distance(g.transform.position, gracz.transform.position) < 0.01f);
        int pd = panel.pd;
        // A click (down, three frames, up) after Game Over saves the run and starts a new one: the
        // saved Pd is 100 plus the run's pd.
        Gra.Run("down", "wait 0.05", "up");
        Assert.Equal((100 + pd).ToString(), Gra.Pref("Pd"));
        Assert.NotNull(Gra.Find<NowyPoziom>());
        Gra.Run("call NowyPoziom.Akcja 0", "call NowyPoziom.Akcja 0");
        // Koniec(true) ends the stage; 2.1 seconds later Stage Cleared is shown and Poziom 1 is
        // saved.
        Gra.Find<Panel>().Koniec(true);
        Gra.Run("wait 2.1");
        Assert.Equal("Stage Cleared", Gra.Ending());
        Assert.Equal("1", Gra.Pref("Poziom"));
    }
}
