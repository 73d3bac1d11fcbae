// The two scenes, built in code with what the scripts look up (shared/SCENES.md): scene 0 the menu, scene 1 the game.
// Art and sound are blank placeholders; the ad (Panel.reklama) is a blank object.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both methods are scene builders that Host hands to Engine.Boot, so their index in that call is
/// the scene number that LoadLevel uses. Every object is made through Nowy, which sets the parent
/// and the local position. Layers, tags and component fields are set right after AddComponent and
/// before Engine's next frame, so each script's Start already sees them filled. The helpers below
/// Baron put their templates under the static prefaby, so they may run only inside ScenaGry, after
/// prefaby has been set.
/// </summary>
public static class Sceny
{
    // Layers: land where ground enemies stand, water, live enemies, the ship's bullets.
    const int Lad = 11, Woda = 4, Wrogowie = 9, Kule = 10;

    // The ship: health, mana, damage, seconds between shots, speed; spells 0 missiles, 1 shotgun, 2 nuke.
    const float ZdrowieGracza = 1000, ManaGracza = 200, ObrazeniaGracza = 10, PredkoscAtaku = 0.3f, PredkoscStatku = 0.1f;
    /// <summary>
    /// Both arrays are indexed by spell, so index 2 (the nuke) holds 30 and 120. They are static
    /// and their elements can be changed, which is why ScenaGry hands Gracz clones: a rebuild after
    /// a restart then starts again from these values.
    /// </summary>
    static readonly float[] CzasCzaru = { 8, 12, 30 }, KosztCzaru = { 40, 60, 120 };

    // Distances a frame: the ship's bullets and missiles, enemy bullets and homing shots, planes.
    const float PredkoscKuli = 0.25f, PredkoscRakiety = 0.15f, PredkoscWrogiejKuli = 0.1f, PredkoscNamierzania = 0.05f, PredkoscSamolotu = 0.02f;

    // Enemies: points, health, damage. Plain enemies stay under 50 points, mini-bosses 50..79, the Baron 100.
    const int PunktyDziala = 20, PunktyLodzi = 25, PunktySamolotu = 10, PunktySmoka = 60, PunktyWiezy = 70, PunktyBarona = 100;
    /// <summary>
    /// Wrog passes each Zdrowie and Punkty value on to Dane. For example, the boat gets 25 points
    /// and 40 health, and the Baron gets 100 and 1500.
    /// </summary>
    const float ZdrowieDziala = 30, ZdrowieLodzi = 40, ZdrowieSamolotu = 10, ZdrowieSmoka = 500, ZdrowieWiezy = 600, ZdrowieBarona = 1500;
    /// <summary>
    /// Dzialo gives ZasiegDziala and ObrazeniaDziala to both the turret and the boat, so changing
    /// them changes both enemies.
    /// </summary>
    const float ZasiegDziala = 6, ObrazeniaDziala = 3, ObrazeniaSamolotu = 10, ObrazeniaSmoka = 6, ObrazeniaWiezy = 10, ObrazeniaBarona = 15;

    // What Gracz.Start does with each upgrade ('.' is a new line).
    static readonly string[] Opisy =
    {
        "Armour.+100 HP", "Mana pool.+150 mana", "Sharp rounds.+10 damage", "Quick trigger.Fire interval x0.85",
        "Big warhead.Missile blast +0.4", "Long barrel.Shotgun lasts +1 s", "Repair.HP regen +2 a second", "Leech.Lifesteal +6%",
        "Heavy rounds.+10 damage", "Focus.Mana regen +3 a second", "Meltdown.Nuke +10% of enemy HP", "Trophy.Mini-boss kill resets cooldowns",
        "Fast trigger.Fire interval x0.85", "Deep pool.+150 mana", "Plating.+100 HP", "Shield.A cast shields you 3 s (mana takes hits)",
        "Salvo.+1 missile", "Wide spread.+1 shotgun bullet a side", "Haste.A cast gives +50% damage 4 s", "Last stand.Under 10% HP: immortal 5 s",
        "Reload.Missile cooldown x0.6", "Flow.Mana regen +3 a second", "Nanites.HP regen +2 a second", "Vampire.Lifesteal +6%",
        "Hull.+100 HP", "Hair trigger.Fire interval x0.85", "Reservoir.+150 mana", "Overcharge.+10 damage",
    };

    /// <summary>
    /// Root of the game scene's templates. It is null until the first ScenaGry and is replaced on
    /// each build. Each template parented to it is taken out of the live scene by Engine.Prefab at
    /// the end of ScenaGry.
    /// </summary>
    static Transform prefaby;

    /// <summary>
    /// Builds the menu scene: a camera, and a canvas holding the button window, the upgrade window
    /// and one shared description text, all wired into a Menu script added to the canvas.
    /// </summary>
    public static void ScenaMenu()
    {
        Nowy("Main Camera", null, 0, 1, -10, typeof(Camera)).tag = "MainCamera";
        Transform canvas = Nowy("Canvas", null, 0, 0, 0, typeof(RectTransform)).transform;
        GameObject glowne = Nowy("Okno", canvas, 0, 0, 0, typeof(RectTransform));
        // Each pair is an object name followed by the text it shows. The loop reads i and i + 1,
        // so the array length must stay even.
        string[] przyciski = { "NowaGra", "New game", "Ulepszenia", "Upgrades", "Wyjscie", "Quit", "FaceBook", "Studio page" };
        // i steps by 2, so y = 200 - i * 75 gives 200, 50, -100 and -250 for the four buttons, 150
        // apart.
        for (int i = 0; i < przyciski.Length; i += 2)
            Napis(przyciski[i], glowne.transform, 0, 200 - i * 75, przyciski[i + 1]);
        GameObject ulepszenia = Nowy("OknoUlepszen", canvas, 0, 0, 0, typeof(RectTransform));
        Transform statystyki = Nowy("Statystyki", ulepszenia.transform, 0, 700, 0, typeof(RectTransform)).transform;
        Napis("Poziom", statystyki, -200, 0, "");
        Napis("Exp", statystyki, 150, 40, "EXP");
        Obraz("Tlo", statystyki, 150, 0, 350, 20);
        // Pasek has the same place and size as Tlo and is made after it, so it is the later child
        // of Statystyki.
        Obraz("Pasek", statystyki, 150, 0, 350, 20);
        Transform drzewko = Nowy("Drzewko", ulepszenia.transform, 0, 0, 0, typeof(RectTransform)).transform;
        // One node is made per Opisy entry, in two columns: even i at x -150 and odd i at 150. Row
        // i / 2 uses integer division, so nodes 0 and 1 sit at y 300 and node 27 sits at 300 - 150
        // * 13 = -1650.
        for (int i = 0; i < Opisy.Length; i++)
            Obraz("Wezel" + i, drzewko, i % 2 == 0 ? -150 : 150, 300 - 150 * (i / 2), 120, 120);
        // It is deactivated only after its whole subtree is built. Until something activates it,
        // none of that subtree is active in the hierarchy, so Engine skips its behaviours and
        // Host's show prints none of it.
        ulepszenia.SetActive(false);
        Menu menu = canvas.gameObject.AddComponent<Menu>();
        // Index 0 is the active button window and index 1 is the inactive upgrade window.
        menu.okno = new[] { glowne, ulepszenia };
        menu.opis = Napis("Opis", canvas, 0, -600, "");
        menu.opis.fontSize = 50;
        // The Opisy array itself is assigned, not a copy, so Menu and this class share one array.
        menu.tekst = Opisy;
    }

    /// <summary>
    /// Builds the game scene: a camera that carries Panel, a light, the HUD canvas, and the
    /// player's ship with Gracz. All the templates Panel, Gracz and the enemies spawn from hang
    /// under Prefaby, which is removed from the live scene at the end.
    /// </summary>
    public static void ScenaGry()
    {
        // A new root for each build; it has no parent.
        prefaby = new GameObject("Prefaby").transform;
        // The camera has a Rigidbody2D and an 8 x 28 box, so it takes part in Engine's trigger
        // pairs like any other collider.
        GameObject kamera = Nowy("Main Camera", null, 0, 0, -10, typeof(Camera), typeof(Rigidbody2D), typeof(AudioSource));
        kamera.tag = "MainCamera";
        Kolizja(kamera, 8, 28);
        // Child of the camera at local z 10, which is the camera's offset of -10 undone.
        Nowy("CanvasSwiat", kamera.transform, 0, 0, 10);
        Nowy("Directional Light", null, 0, 10, -10, typeof(Light));

        Transform canvas = Nowy("Canvas", null, 0, 0, 0, typeof(RectTransform)).transform;
        Transform interfejs = Nowy("Interfejs", canvas, 0, 0, 0, typeof(RectTransform)).transform;
        // A full 1080 x 1920 screen image that starts disabled.
        Obraz("Maska", interfejs, 0, 0, 1080, 1920).enabled = false;
        Transform czary = Nowy("Czary", interfejs, 0, -750, 0, typeof(RectTransform)).transform;
        Transform stan = Obraz("Stan", interfejs, 0, -900, 1080, 120).transform;

        // The ship starts at y 1.5. Its tag is the target name given to the enemy bullet template
        // at 260.
        GameObject statek = Nowy("Player", null, 0, 1.5f, 0, typeof(Rigidbody2D), typeof(AudioSource));
        statek.tag = "Player";
        Kolizja(statek, 0.6f, 0.6f);
        Nowy("Rakiety", statek.transform, 0, 0, 0, typeof(AudioSource));
        Nowy("Atom", statek.transform, 0, 0, 0, typeof(AudioSource));
        Nowy("MiejsceStrzalu", statek.transform, 0, 0.4f, 0);
        Gracz gracz = statek.AddComponent<Gracz>();
        // Only the keyboard control gets a speed here; the touch control keeps its own field
        // values.
        statek.AddComponent<SterowanieKlawiatura>().speed = PredkoscStatku;
        statek.AddComponent<SterowanieDotyk>();
        // Health and mana come first, followed by two zeros.
        gracz.stan = new[] { ZdrowieGracza, ManaGracza, 0, 0 };
        gracz.czas = (float[])CzasCzaru.Clone();
        gracz.koszt = (float[])KosztCzaru.Clone();
        gracz.obrazenia = ObrazeniaGracza;
        gracz.predkoscAtaku = PredkoscAtaku;
        // The ship's bullet moves at 0.25 a frame toward objects tagged Wrog. Its layer 10 is the
        // one AI4's mask (1 << 10 = 1024) is given at 272.
        gracz.pocisk = Kula("Pocisk", PredkoscKuli, "Wrog");
        gracz.pocisk.layer = Kule;
        gracz.rakieta = Nowy("Rakieta", prefaby, 0, 0, 0);
        Kolizja(gracz.rakieta, 0.3f, 0.5f);
        Rakieta rakieta = gracz.rakieta.AddComponent<Rakieta>();
        rakieta.speed = PredkoscRakiety;
        // 1 << 9 = 512 selects the layer Wrog puts every enemy on.
        rakieta.maska = 1 << Wrogowie;
        // The same three names are reused for the level-up choice images at 287.
        string[] czar = { "Rakiety", "Shotgun", "Atomowka" };
        gracz.zaklecia = new Image[3];
        gracz.tekst = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            // x = 300 * i - 300 puts the three spell icons at -300, 0 and 300 in the Czary row.
            gracz.zaklecia[i] = Obraz(czar[i], czary, 300 * i - 300, 0, 150, 150);
            gracz.zaklecia[i].enabled = false;
            // Each icon gets a child text named Czas. Icon and text both start disabled.
            gracz.tekst[i] = Napis("Czas", gracz.zaklecia[i].transform, 0, 0, "");
            gracz.tekst[i].enabled = false;
        }
        // Index 0 is health and index 1 is mana. The 350 x 40 bars are made before their 360 x 50
        // frames, at the same spots.
        gracz.stanI = new[] { Obraz("HP", stan, -180, 0, 350, 40), Obraz("Mana", stan, 180, 0, 350, 40) };
        Obraz("RamkaHP", stan, -180, 0, 360, 50);
        Obraz("RamkaMana", stan, 180, 0, 360, 50);
        gracz.stanT = new[] { Napis("HPTekst", stan, -180, 0, ""), Napis("ManaTekst", stan, 180, 0, "") };

        // A child of the camera, so it keeps its place on screen, just above the bottom. Its 6 x 1
        // box overlaps what passes there, and its cel is the Stan bar.
        GameObject ukrywanie = Nowy("Ukrywanie", kamera.transform, 0, -0.7f, 10);
        Kolizja(ukrywanie, 6, 1);
        ukrywanie.AddComponent<Ukrywanie>().cel = stan;

        Panel panel = kamera.AddComponent<Panel>();
        panel.dzwiek = new AudioClip();
        // There are 15 tile templates, each with an 8 x 10 box at z 4. Indices 0 to 4 go on layer
        // 4 (water) and 5 to 14 on layer 11 (land).
        panel.pola = new GameObject[15];
        for (int i = 0; i < panel.pola.Length; i++)
        {
            panel.pola[i] = Nowy("Pole" + i, prefaby, 0, 0, 4);
            panel.pola[i].layer = i < 5 ? Woda : Lad;
            Kolizja(panel.pola[i], 8, 10);
        }
        GameObject namierzanie = Nowy("Namierzanie", prefaby, 0, 0, 0);
        Kolizja(namierzanie, 0.3f, 0.3f);
        namierzanie.AddComponent<Namierzanie>().predkosc = PredkoscNamierzania;
        GameObject kulaWroga = Kula("KulaWroga", PredkoscWrogiejKuli, "Player");
        GameObject dzialo = Dzialo("Dzialo", namierzanie, false);
        // The 11 templates sit at fixed indices: 0 to 2 are one shared turret object, 3 is the
        // boat, 4 to 7 are four separate planes, 8 is the dragon, 9 the tower and 10 the Baron.
        // The lines below address the planes by index 4 to 7, so reordering this array breaks that
        // wiring.
        panel.wrogowie = new[]
        {
            dzialo, dzialo, dzialo, Dzialo("Lodz", kulaWroga, true),
            Samolot(kulaWroga), Samolot(kulaWroga), Samolot(kulaWroga), Samolot(kulaWroga), Smok(), Wieza(), Baron(kulaWroga),
        };
        // AI1, AI2 and AI4 get a negative speed and AI3 a positive one, each with a magnitude of
        // 0.02.
        panel.wrogowie[4].AddComponent<AI1>().speed = -PredkoscSamolotu;
        panel.wrogowie[5].AddComponent<AI2>().speed = -PredkoscSamolotu;
        panel.wrogowie[6].AddComponent<AI3>().speed = PredkoscSamolotu;
        AI4 unik = panel.wrogowie[7].AddComponent<AI4>();
        unik.speed = -PredkoscSamolotu;
        // 1 << 10 = 1024, the layer of the ship's bullets.
        unik.maska = 1 << Kule;
        panel.odleglosc = new[] { new Vector2(0.6f, 1), new Vector2(0.6f, 1), new Vector2(0.8f, 1.2f), new Vector2(0.8f, 1.5f) };
        // 1 << 11 = 2048, the land layer of tiles 5 to 14.
        panel.maska = 1 << Lad;
        panel.wybuch = new[] { new Sprite(), new Sprite(), new Sprite() };
        panel.obrazek = Nowy("Wybuch", prefaby, 0, 0, 0, typeof(SpriteRenderer));
        panel.tekst = Napis("Exp", prefaby, 0, 0, "").gameObject;
        panel.napis = Napis("Napis", prefaby, 0, 0, "").gameObject;
        // The size is set on the template's Text, which Napis returns and which is reached here
        // through the object.
        panel.napis.GetComponent<Text>().fontSize = 80;
        panel.pasekBoss = Nowy("PasekBoss", prefaby, 0, 0, 0, typeof(RectTransform));
        // The bar is 500 x 30, with a health text at the same spot.
        Obraz("Pasek", panel.pasekBoss.transform, 0, 0, 500, 30);
        Napis("Zdrowie", panel.pasekBoss.transform, 0, 0, "");
        panel.nowyPoziom = Nowy("NowyPoziom", prefaby, 0, 0, 0, typeof(RectTransform));
        NowyPoziom wybor = panel.nowyPoziom.AddComponent<NowyPoziom>();
        wybor.obraz = new Image[3];
        for (int i = 0; i < 3; i++)
            (wybor.obraz[i] = Obraz(czar[i], panel.nowyPoziom.transform, 300 * i - 300, 0, 200, 200)).enabled = false;
        panel.menuPodreczne = MenuPodreczne();
        // The ad is a blank object carrying only an Autodestrukcja.
        panel.reklama = Nowy("Reklama", prefaby, 0, 0, 0, typeof(Autodestrukcja));
        // This must stay the last step: it removes Prefaby and every descendant it has at this
        // moment from Engine.objects. A template parented under Prefaby after this call would stay
        // live, being updated and collided.
        Engine.Prefab(prefaby.gameObject);
    }

    /// <summary>
    /// Builds the pause menu template: a Pauza panel of four buttons and a Ustawienia panel that
    /// starts hidden.
    /// </summary>
    static GameObject MenuPodreczne()
    {
        GameObject menu = Nowy("MenuPodreczne", prefaby, 0, 0, 0, typeof(RectTransform), typeof(MenuPodreczne));
        Transform pauza = Nowy("Pauza", menu.transform, 0, 0, 0, typeof(RectTransform)).transform;
        Transform opcje = Nowy("Ustawienia", menu.transform, 0, 0, 0, typeof(RectTransform)).transform;
        // These are name and text pairs as in the main menu, so the four buttons land at y 200,
        // 50, -100 and -250.
        string[] napisy = { "Wznow", "Resume", "Opcje", "Options", "Menu", "Menu", "Restart", "Restart" };
        for (int i = 0; i < napisy.Length; i += 2)
            Napis(napisy[i], pauza, 0, 200 - i * 75, napisy[i + 1]);
        // Six name and text pairs; the three controls have empty text.
        napisy = new[] { "Cienie", "", "Muzyka", "", "CienieNapis", "Shadows", "MuzykaNapis", "Music", "CzuloscNapis", "Sensitivity", "Czulosc", "" };
        // Row numbers for the six entries, so that y = 200 - 150 * row gives 200, 50 or -100.
        int[] rzad = { 0, 1, 0, 1, 2, 2 };
        for (int i = 0; i < rzad.Length; i++)
            Napis(napisy[2 * i], opcje, i < 2 || i == 5 ? 200 : -200, 200 - 150 * rzad[i], napisy[2 * i + 1]);
        // Hidden after its children are built, so only Pauza is active when the template is
        // copied.
        opcje.gameObject.SetActive(false);
        return menu;
    }

    /// <summary>
    /// Common enemy template: tag Wrog, layer 9, a box of the given size, and a Dane holding its
    /// points, health and explosion flag.
    /// </summary>
    static GameObject Wrog(string nazwa, float z, float szerokosc, float wysokosc, int punkty, float zdrowie, bool eksplozja)
    {
        GameObject wrog = Nowy(nazwa, prefaby, 0, 0, z);
        wrog.tag = "Wrog";
        wrog.layer = Wrogowie;
        Kolizja(wrog, szerokosc, wysokosc);
        Dane dane = wrog.AddComponent<Dane>();
        dane.punkty = punkty;
        dane.zdrowie = zdrowie;
        dane.eksplozja = eksplozja;
        return wrog;
    }

    // A ground gun: a turret (Model with Animation, muzzle under it) firing homing shots, or a boat firing straight.
    static GameObject Dzialo(string nazwa, GameObject pocisk, bool lodz)
    {
        // The lodz flag picks everything: the boat gets a 0.8 x 1.2 box, 25 points, 40 health and
        // eksplozja true. The turret gets 0.8 x 0.8, 20, 30 and false. Both sit at z 3.
        GameObject wrog = Wrog(nazwa, 3, 0.8f, lodz ? 1.2f : 0.8f, lodz ? PunktyLodzi : PunktyDziala, lodz ? ZdrowieLodzi : ZdrowieDziala, lodz);
        Transform lufa = wrog.transform;
        if (!lodz)
        {
            // The turret's muzzle hangs under Wiezyczka, then Model (with the attack and death
            // clips). lufa is moved down to Model, so the Lufa made below lands there. For the
            // boat, Lufa sits directly under the enemy root.
            GameObject model = Nowy("Model", Nowy("Wiezyczka", lufa, 0, 0, 0).transform, 0, 0, 0, typeof(Animation));
            Klipy(model, "Szkielet|attack", "Szkielet|death");
            lufa = model.transform;
        }
        Nowy("Lufa", lufa, 0, 0.5f, 0);
        Minion minion = wrog.AddComponent<Minion>();
        minion.pocisk = pocisk;
        minion.obrazenia = ObrazeniaDziala;
        minion.zasieg = ZasiegDziala;
        // Both the turret and the boat get -90.
        minion.roznica = -90;
        return wrog;
    }

    static GameObject Samolot(GameObject pocisk)
    {
        // A 0.6 x 0.6 plane worth 10 points with 10 health and eksplozja true. It has a
        // Rigidbody2D, a muzzle at local y -0.5 and a 1.5 attack interval.
        GameObject wrog = Wrog("Samolot", 0, 0.6f, 0.6f, PunktySamolotu, ZdrowieSamolotu, true);
        wrog.AddComponent<Rigidbody2D>();
        Nowy("Lufa", wrog.transform, 0, -0.5f, 0);
        Samolot samolot = wrog.AddComponent<Samolot>();
        samolot.pocisk = pocisk;
        samolot.obrazenia = ObrazeniaSamolotu;
        samolot.predkoscAtaku = 1.5f;
        return wrog;
    }

    static GameObject Smok()
    {
        GameObject wrog = Wrog("Smok", 0, 2, 2, PunktySmoka, ZdrowieSmoka, false);
        // Mouth and breath points sit at local y -1.2 and -3 below the dragon's centre.
        Nowy("Paszcza", wrog.transform, 0, -1.2f, 0);
        Nowy("Oddech", wrog.transform, 0, -3, 0);
        Klipy(Nowy("Model", wrog.transform, 0, 0, 0, typeof(Animation)), "Szkielet|fly", "Szkielet|death");
        Smok smok = wrog.AddComponent<Smok>();
        smok.obrazenia = ObrazeniaSmoka;
        smok.pocisk = Ogien("OgienSmoka", false);
        // The blast template carries ObrazeniaGraczCzas and three boxes added directly, not
        // through Kolizja, all disabled. For i = 1, 2, 3 their sizes are 1 x 2, 1.5 x 4 and 2 x 6.
        smok.podmuch = Nowy("Podmuch", prefaby, 0, 0, 0, typeof(ObrazeniaGraczCzas));
        for (int i = 1; i <= 3; i++)
        {
            Collider2D kolizja = smok.podmuch.AddComponent<Collider2D>();
            kolizja.size = new Vector2(0.5f + 0.5f * i, 2 * i);
            kolizja.enabled = false;
        }
        return wrog;
    }

    static GameObject Wieza()
    {
        // The tower sits at z 3 like the ground guns, with a 1.5 x 2 box and eksplozja true. Its
        // fireball is made through Ogien with niezniszczalne false.
        GameObject wrog = Wrog("Wieza", 3, 1.5f, 2, PunktyWiezy, ZdrowieWiezy, true);
        Nowy("Lufa", wrog.transform, 0, -1.2f, 0);
        Wieza wieza = wrog.AddComponent<Wieza>();
        wieza.obrazenia = ObrazeniaWiezy;
        wieza.pocisk = Ogien("KulaWiezy", false);
        return wrog;
    }

    static GameObject Baron(GameObject kula)
    {
        GameObject wrog = Wrog("Baron", 0, 3, 2, PunktyBarona, ZdrowieBarona, false);
        // The Model sits under an extra Mod object and gets three clips: autoattack, spell1 and
        // death.
        Klipy(Nowy("Model", Nowy("Mod", wrog.transform, 0, 0, 0).transform, 0, 0, 0, typeof(Animation)), "Szkielet|autoattack", "Szkielet|spell1", "Szkielet|death");
        Baron baron = wrog.AddComponent<Baron>();
        baron.obrazenia = ObrazeniaBarona;
        // Slots 0 to 2 are muzzles at local x -1, 0 and 1, y -1, turned to z 160, 180 and 200
        // degrees. Slot 3 is the Bomby point at (0, -1).
        baron.miejsce = new Transform[4];
        for (int i = 0; i < 3; i++)
        {
            baron.miejsce[i] = Nowy("Lufa" + i, wrog.transform, i - 1, -1, 0).transform;
            baron.miejsce[i].localRotation = Quaternion.Euler(0, 0, 160 + 20 * i);
        }
        baron.miejsce[3] = Nowy("Bomby", wrog.transform, 0, -1, 0).transform;
        GameObject bomba = Nowy("Bomba", prefaby, 0, 0, 0);
        Nowy("Pocisk", bomba.transform, 0, 0, 0);
        // The bomb template has a child Pocisk and a BaronBomba linked to a Znacznik marker. Its
        // explosion is the only Ogien made with niezniszczalne true, widened to 1.5 x 1.5.
        BaronBomba wybuch = bomba.AddComponent<BaronBomba>();
        wybuch.nakladka = Nowy("Znacznik", prefaby, 0, 0, 0);
        wybuch.wybuch = Ogien("WybuchBomby", true);
        wybuch.wybuch.GetComponent<Collider2D>().size = new Vector2(1.5f, 1.5f);
        // Indices 0 and 1 are both the same KulaWroga template that the boat and the planes use,
        // and index 2 is the bomb.
        baron.pocisk = new[] { kula, kula, bomba };
        baron.macka = Ogien("Macka", false);
        // Ogien adds exactly one Collider2D, so GetComponent finds that box and resizes it from
        // 0.5 x 0.5.
        baron.macka.GetComponent<Collider2D>().size = new Vector2(0.6f, 1.5f);
        return wrog;
    }

    /// <summary>
    /// A bullet template with a 0.2 x 0.3 box and a Ruch holding its speed a frame and the tag it
    /// is aimed at.
    /// </summary>
    static GameObject Kula(string nazwa, float predkosc, string wrog)
    {
        GameObject kula = Nowy(nazwa, prefaby, 0, 0, 0);
        Kolizja(kula, 0.2f, 0.3f);
        Ruch ruch = kula.AddComponent<Ruch>();
        ruch.predkosc = predkosc;
        ruch.wrog = wrog;
        return kula;
    }

    /// <summary>
    /// A damage area with a 0.5 x 0.5 box that callers may resize. niezniszczalne is passed
    /// straight to ObrazeniaGracz.
    /// </summary>
    static GameObject Ogien(string nazwa, bool niezniszczalne)
    {
        GameObject ogien = Nowy(nazwa, prefaby, 0, 0, 0);
        Kolizja(ogien, 0.5f, 0.5f);
        ogien.AddComponent<ObrazeniaGracz>().niezniszczalne = niezniszczalne;
        return ogien;
    }

    /// <summary>
    /// Builds the object with the given component types, parents it (null leaves it at the root),
    /// and then sets its position relative to that parent.
    /// </summary>
    static GameObject Nowy(string nazwa, Transform rodzic, float x, float y, float z, params Type[] typy)
    {
        GameObject obiekt = new GameObject(nazwa, typy);
        obiekt.transform.SetParent(rodzic);
        obiekt.transform.localPosition = new Vector3(x, y, z);
        return obiekt;
    }

    /// <summary>
    /// Adds one box collider of the given width and height. Calling it twice on one object adds a
    /// second box.
    /// </summary>
    static void Kolizja(GameObject obiekt, float szerokosc, float wysokosc) => obiekt.AddComponent<Collider2D>().size = new Vector2(szerokosc, wysokosc);

    /// <summary>
    /// The model must already carry an Animation; every caller makes it with typeof(Animation).
    /// Each named clip gets a state of length 2.
    /// </summary>
    static void Klipy(GameObject model, params string[] nazwy)
    {
        foreach (string nazwa in nazwy)
            model.GetComponent<Animation>().clips[nazwa] = new AnimationState { length = 2 };
    }

    /// <summary>
    /// A RectTransform with a Text at z 0, holding the given string.
    /// </summary>
    static Text Napis(string nazwa, Transform rodzic, float x, float y, string tekst)
    {
        Text napis = Nowy(nazwa, rodzic, x, y, 0, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        napis.text = tekst;
        return napis;
    }

    /// <summary>
    /// A RectTransform with an Image at z 0. sizeDelta carries the width and height.
    /// </summary>
    static Image Obraz(string nazwa, Transform rodzic, float x, float y, float szerokosc, float wysokosc)
    {
        Image obraz = Nowy(nazwa, rodzic, x, y, 0, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
        obraz.rectTransform.sizeDelta = new Vector2(szerokosc, wysokosc);
        return obraz;
    }
}
