/*
 * Checks the menu scene through Gra: first-run defaults, level and bar from the saved Pd, the
 * upgrade window and its tree, dragging, hover colours, New game, and quitting through Host.Main.
 * Each test starts on its own preferences file and waits a few frames before it reads the menu's
 * windows.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static Menu Menu() => Gra.Find<Menu>();
    /// <summary>
    /// Node(i) is the i-th child of Drzewko in okno[1], the upgrade window.
    /// </summary>
    static Transform Node(int i) => Menu().okno[1].transform.Find("Drzewko").GetChild(i);

    [Fact]
    public void FirstRunSavesDefaultsShowsLevelAndOrbits()
    {
        Gra.Start();
        Gra.Run("wait 0.1");
        // With an empty file the menu writes Opcje 004 and 28 zero upgrade flags.
        Assert.Equal("004", Gra.Pref("Opcje"));
        Assert.Equal(new string('0', 28), Gra.Pref("Ulepszenia"));
        Assert.Equal("Lvl: 1", Menu().okno[1].transform.GetChild(0).GetChild(0).GetComponent<Text>().text);
        Assert.True(Node(1).gameObject.activeSelf);
        Assert.False(Node(2).gameObject.activeSelf);
        Assert.Equal("unused points: 1", Menu().opis.text);
        // Six frames in, the camera has moved off x 0.
        Assert.NotEqual(0, Camera.main.transform.position.x, 2);
    }

    /// <summary>
    /// The bar width is the fraction times 350: 2440 Pd gives level 2 and 440/2200 × 350 = 70; with
    /// upgrade 1 taken at level 2, one point is left unused.
    /// </summary>
    [Theory]
    [InlineData("Pd\t1999", 1, 1999 / 2000f, "unused points: 1")]
    [InlineData("Pd\t2440", 2, 440 / 2200f, "unused points: 2")]
    [InlineData("Pd\t2000\nUlepszenia\t0100000000000000000000000000", 2, 0, "unused points: 1")]
    public void LevelComesFromPdAndUnusedPointsCountOpenPairs(string saved, int level, float bar, string unused)
    {
        Gra.Start(saved);
        Gra.Run("wait 0.1");
        Transform stats = Menu().okno[1].transform.GetChild(0);
        Assert.Equal("Lvl: " + level, stats.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(bar * 350, stats.GetChild(3).GetComponent<Image>().rectTransform.sizeDelta.x, 2);
        Assert.Equal(unused, Menu().opis.text);
    }

    [Fact]
    public void UpgradeWindowOpensAndEscapeReturns()
    {
        Gra.Start();
        Gra.Run("wait 0.1", "call Menu.NoweOkno 1");
        Assert.True(Menu().okno[1].activeSelf);
        Assert.False(Menu().okno[0].activeSelf);
        // The description text is size 30 in the upgrade window and goes back to 50 after Escape.
        Assert.Equal(30, Menu().opis.fontSize);
        Gra.Run("key Escape", "wait 0.05");
        Assert.True(Menu().okno[0].activeSelf);
        Assert.Equal(50, Menu().opis.fontSize);
    }

    [Fact]
    public void TakingAnUpgradeDropsItsPairAndSaves()
    {
        Gra.Start();
        // Akcja 0 only shows node 0's text; Akcja 1 takes upgrade 1, which is saved as the second
        // character.
        Gra.Run("wait 0.1", "call Menu.NoweOkno 1", "call Menu.Akcja 0");
        Assert.Equal("Armour\n+100 HP", Menu().opis.text);
        Gra.Run("call Menu.Akcja 1");
        Assert.Equal("01" + new string('0', 26), Gra.Pref("Ulepszenia"));
        // Node 0, the other one of the pair, dims to 0.4.
        Assert.Equal(0.4f, Node(0).GetComponent<Image>().color.a);
        Assert.Equal(1, Node(1).GetComponent<Image>().color.a);
    }

    [Fact]
    public void DragScrollsTheTreeUntilTheBound()
    {
        Gra.Start("Pd\t15000");
        // With Pd 15000, dragging 100 up puts node 13 at local y -400 and shows it while node 0 is
        // hidden.
        Gra.Run("wait 0.1", "call Menu.NoweOkno 1", "mouse 0 0", "down", "wait 0.05", "mouse 0 100", "wait 0.02");
        Assert.Equal(-400, Node(13).localPosition.y);
        Assert.False(Node(0).GetComponent<Image>().enabled);
        Assert.True(Node(13).GetComponent<Image>().enabled);
        Gra.Run("mouse 0 200", "wait 0.02", "mouse 0 300", "wait 0.02");
        // Two more drags of 100 move it only to -200, the bound.
        Assert.Equal(-200, Node(13).localPosition.y);
        // Once the button is up, moving the mouse no longer scrolls.
        Gra.Run("up", "mouse 0 100", "wait 0.02");
        Assert.Equal(-200, Node(13).localPosition.y);
    }

    [Fact]
    public void HoverColoursTheTextAndWhitensThePreviousOne()
    {
        Gra.Start();
        Gra.Run("wait 0.1", "call Menu.Enter Canvas/Okno/NowaGra");
        // A bad path prints Host's no Text line and invokes nothing; the Enter on Wyjscie then
        // colours it and turns NowaGra back to white.
        Assert.Equal("no Text at Canvas/Nope" + Environment.NewLine, Gra.Run("call Menu.Enter Canvas/Nope", "call Menu.Enter Canvas/Okno/Wyjscie"));
        Assert.Equal(1, Gra.Text("Canvas/Okno/NowaGra").color.r);
        Assert.Equal(188 / 255f, Gra.Text("Canvas/Okno/Wyjscie").color.g);
    }

    [Fact]
    public void NewGameShowsLoadingThenLoadsTheGame()
    {
        Gra.Start();
        // The LOADING text is shown before the next frame; one frame later the game scene has
        // replaced the menu.
        Assert.Contains("\"LOADING...\"", Gra.Run("wait 0.1", "call Menu.NowaGra", "show"));
        Gra.Run("wait 0.02");
        Assert.Null(Gra.Find<Menu>());
        Assert.NotNull(Gra.Find<Panel>());
    }

    [Fact]
    public void QuitEndsTheProgramAndThePageOpens()
    {
        Gra.Start();
        // FaceBook prints the page to open instead of opening it.
        Assert.Equal("open URL https://social.example/game-studio-page\n", Gra.Run("call Menu.FaceBook"));
        // Wyjscie sets quit, so Host.Main stops before it reads show and prints nothing.
        Assert.Equal("", Main("call Menu.Wyjscie\nshow\n"));
        // The input ends mid-run: the scene ends and Panel.OnDestroy saves the run's EXP.
        string shown = Main("call Menu.NowaGra\nwait 0.1\ncall NowyPoziom.Akcja 0\ncall NowyPoziom.Akcja 0\ncall Dane.Smierc\nshow\n");
        // Each +N EXP in the show output is pulled out and added up, so +20EXP and +30EXP give 50.
        int earned = Regex.Matches(shown, @"\+(\d+)EXP").Sum(m => int.Parse(m.Groups[1].Value));
        Assert.Equal(earned.ToString(), Gra.Pref("Pd"));

        // Feeds the text to Host.Main as standard input and returns what it printed; Host.Main
        // boots again without the device argument while WHITERUN_PREFS still names this test's
        // file.
        static string Main(string input)
        {
            Console.SetIn(new StringReader(input));
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            Host.Main(new string[0]);
            Console.SetOut(console);
            return output.ToString();
        }
    }
}
