/*
 * Runs one stage of a vertically scrolling level: it builds the map from field prefabs, spawns
 * enemy waves and bosses ahead of the panel's position, tracks points and level-ups, and drives
 * pause overlays and the end screen. Start builds three fields and then launches three
 * long-running coroutines. Mapa adds a field every 1008 unpaused frames; NowePole schedules bosses
 * through Stop. Rozgrywka and Samoloty spawn enemies while the panel climbs. The static flag
 * blokada and the stop/predkosc pair are shared state: NowyObiekt and Wyjdz set and clear the
 * pause, Stop halts scrolling when a boss survives, and Punkty releases it or ends the stage
 * through Koniec.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Panel : MonoBehaviour
{
    public AudioClip dzwiek;
    public GameObject[] pola;
    public GameObject[] wrogowie;
    /// <summary>
    /// Per-enemy-id pair used by Rozgrywka: x and y are the half-sizes of the spawn box, and 1/y
    /// sets how many spawns a wave tries.
    /// </summary>
    public Vector2[] odleglosc;
    public LayerMask maska;
    public Sprite[] wybuch;
    public GameObject obrazek;
    public GameObject tekst;
    public GameObject pasekBoss;
    public GameObject nowyPoziom;
    public GameObject menuPodreczne;
    public GameObject napis;
    public GameObject reklama;
    [HideInInspector]
    public int pd;
    [HideInInspector]
    public int poziom;
    [HideInInspector]
    public int stage;
    [HideInInspector]
    public bool reklam;
    [NonSerialized]
    public static float mnoznik;
    [NonSerialized]
    public static bool blokada;
    [HideInInspector]
    public Transform canvas;
    private Transform canvasSwiat;
    /// <summary>
    /// Number of fields created so far; inside NowePole it is also the index of the field being
    /// placed, since it is incremented last.
    /// </summary>
    private int ilosc;
    private uint suma;
    /// <summary>
    /// Boss hold state: 0 means no boss is holding the map. Stop sets it to the boss's wartosc (1
    /// or 2), and Punkty resets it to 0.
    /// </summary>
    private uint stop;
    /// <summary>
    /// Countdown of the current water run, where -1 means no run. NowePole picks a water piece
    /// while it is positive and pola[0] when it is 0.
    /// </summary>
    private int woda;
    private int wodaLiczba;
    [NonSerialized]
    public static float limit;
    [HideInInspector]
    public float predkosc;

    public Panel()
    {
        // Starts with no water run, so the first NowePole call can only start one through its
        // random roll.
        this.woda = -1;
    }

    public IEnumerator Start()
    {
        Camera.main.aspect = 0.5625f;
        limit = 2.5f;
        this.predkosc = 0.01f;
        blokada = false;
        this.stage = PlayerPrefs.GetInt("Poziom");
        // Stage is zero-based, so a stored "Poziom" of 0 shows as "Stage: 01" below.
        mnoznik = 1 + this.stage * 0.15f;
        this.canvasSwiat = base.transform.Find("CanvasSwiat");
        this.canvas = GameObject.Find("Canvas").transform;
        // Three fields are placed up front, so ilosc is 3 when Mapa starts counting.
        for(int i = 0; i < 3; i++)
        {
            this.NowePole();
        }
        this.StartCoroutine(this.Rozgrywka());
        this.StartCoroutine(this.Samoloty());
        this.StartCoroutine(this.Mapa());
        if(PlayerPrefs.GetString("Opcje").Substring(0, 1) == "1")
        {
            GameObject.Find("Directional Light").GetComponent<Light>().shadows = LightShadows.None;
        }
        this.poziom = 1;
        // Opens the level overlay through NowyObiekt, which sets timeScale to 0. The scaled
        // WaitForSeconds below therefore finishes only after Wyjdz sets it back to 1.
        this.NowyObiekt(this.nowyPoziom);
        yield return new WaitForSeconds(0.05f);
        GameObject obiekt = (GameObject)UnityEngine.Object.Instantiate(this.napis, this.canvas.position, Quaternion.identity);
        obiekt.transform.SetParent(this.canvas);
        obiekt.transform.localScale = Vector3.one;
        Text obraz = (Text)obiekt.GetComponent(typeof(Text));
        string tekst;
        // Zero-pads to two digits: stage 3 gives "04", while stage 11 gives "12".
        if(this.stage + 1 < 10)
        {
            tekst = "0" + (this.stage + 1);
        }

        else
        {
            tekst = string.Empty + (this.stage + 1);
        }

        obraz.text = "Stage: " + tekst;
        yield return new WaitForSeconds(1);
        float q = 1;
        // Fades alpha by 0.01 per frame, which takes about 100 frames before the label is
        // destroyed.
        while(q > 0)
        {
            Color tmp = obraz.color;
            tmp.a = q;
            obraz.color = tmp;
            yield return new WaitForEndOfFrame();
            q -= 0.01f;
        }

        UnityEngine.Object.Destroy(obiekt);
    }

    public void Update()
    {
        if(!blokada)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                this.NowyObiekt(this.menuPodreczne);
            }
        }
    }

    public IEnumerator Mapa()
    {
        // Keeps adding fields until 24 exist. Each field comes after 1008 frames that were neither
        // paused nor stopped, because such frames are undone by i--.
        while(this.ilosc < 24)
        {
            int i = 0;
            while(i < 1008)
            {
                yield return new WaitForEndOfFrame();
                if(Panel.blokada || this.predkosc == 0)
                {
                    i--;
                }

                i++;
            }

            this.NowePole();
        }
    }

    public IEnumerator Stop(int i, int wartosc, GameObject obiekt)
    {
        // Adds the extra height and delay used only for the last boss, at field 23.
        int plus = default(int);
        if(this.ilosc == 23)
        {
            i += 1000;
            plus = 10;
        }

        // Places the boss copy at the height of the field being built: at ilosc 14 it goes to y =
        // -2 + 140 = 138.
        obiekt = (GameObject)UnityEngine.Object.Instantiate(obiekt, new Vector3(0, -2 + this.ilosc * 10 + plus, obiekt.transform.position.z), Quaternion.identity);
        if(this.ilosc > 12 && this.ilosc < 21)
        {
            // Fields 13 to 20 send Wartosc 1.25 to the boss.
            obiekt.SendMessage("Wartosc", 1.25f);
        }

        this.StartCoroutine(this.PasekBoss((Dane)obiekt.GetComponent(typeof(Dane))));
        if(this.ilosc > 5)
        {
            // Shortens the wait for later fields: at ilosc 14 it is 1000 - 14 * 9 = 874 unpaused
            // frames.
            i -= this.ilosc * 9;
        }

        while(i > 0)
        {
            yield return new WaitForEndOfFrame();
            if(Panel.blokada)
            {
                i++;
            }

            i--;
        }

        // If the boss has not been destroyed in time, scrolling halts. predkosc 0 also freezes
        // Mapa's counter, and stop steers Samoloty until Punkty clears it.
        if(obiekt && obiekt.GetComponent(typeof(Dane)))
        {
            this.stop = (uint)wartosc;
            this.predkosc = 0;
        }
    }

    public IEnumerator PasekBoss(Dane dane)
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        // Waits two frames first, then records the rounded health as the maximum before any later
        // change.
        float maxHP = Mathf.Round(dane.zdrowie);
        int i;
        // A Baron boss keeps its bar hidden for 1648 unpaused frames and other bosses for 748.
        if(dane.GetComponent(typeof(Baron)))
        {
            i = 1648;
        }

        else
        {
            i = 748;
        }

        while(i > 0)
        {
            yield return new WaitForEndOfFrame();
            if(Panel.blokada)
            {
                i++;
            }

            i--;
        }

        // If the boss is gone before its bar appears, no bar is made.
        if(!dane)
        {
            yield break;
        }

        // Refills health to the recorded maximum right before the bar shows.
        dane.zdrowie = maxHP;
        Transform obiekt = ((GameObject)UnityEngine.Object.Instantiate(this.pasekBoss, new Vector3(0, -2 + this.ilosc * 10, 0), Quaternion.identity)).transform;
        obiekt.SetParent(this.canvas.Find("Interfejs"));
        obiekt.localScale = Vector3.one;
        obiekt.localPosition = new Vector2(0, 615);
        RectTransform obrazek = ((Image)obiekt.GetChild(0).GetComponent(typeof(Image))).rectTransform;
        Text tekst = (Text)obiekt.GetChild(1).GetComponent(typeof(Text));
        while(dane)
        {
            // The width is the health fraction of 500. Shifting x by -(500 - width) / 2 keeps the
            // left edge fixed: 50 of 200 health gives width 125 at x = -187.5.
            float szerokosc = dane.zdrowie / maxHP * 500;
            Vector2 tmp = obrazek.sizeDelta;
            tmp.x = szerokosc;
            obrazek.sizeDelta = tmp;
            Vector3 tmp2 = obrazek.localPosition;
            tmp2.x = -(500 - szerokosc) / 2;
            obrazek.localPosition = tmp2;
            tekst.text = Mathf.Round(dane.zdrowie) + "/" + maxHP;
            yield return new WaitForEndOfFrame();
        }

        UnityEngine.Object.Destroy(obiekt.gameObject);
    }

    public bool NowePole()
    {
        int a;
        a = default(int);
        int b = this.woda;
        // Fields 4 and 14 start a boss with hold value 1, 9 and 19 one with hold value 2, and 23
        // the final boss with hold value 2.
        if(this.ilosc == 4 || this.ilosc == 14)
        {
            this.StartCoroutine(this.Stop(1000, 1, this.wrogowie[8]));
        }

        else if(this.ilosc == 9 || this.ilosc == 19)
        {
            this.StartCoroutine(this.Stop(1000, 2, this.wrogowie[9]));
        }

        else if(this.ilosc == 23)
        {
            this.StartCoroutine(this.Stop(1000, 2, this.wrogowie[10]));
        }

        // Fields 7 and 17 always set a water run. Range(2, 4) returns 2 or 3, and the loop accepts
        // only an even value, so woda becomes 2.
        if(this.ilosc == 7 || this.ilosc == 17)
        {
            if(this.woda > 0)
            {
                while(true)
                {
                    this.woda = UnityEngine.Random.Range(2, 4);
                    if((this.woda + 1) % 2 != 0)
                    {
                        break;
                    }
                }
            }

            else
            {
                while(true)
                {
                    this.woda = UnityEngine.Random.Range(2, 4);
                    if((this.woda + 1) % 2 != 0)
                    {
                        break;
                    }
                }
            }
        }

        else if(this.ilosc <= 0 || (this.ilosc >= 5 && this.ilosc <= 10 || this.ilosc >= 15 && this.ilosc <= 20))
        {
            if(this.woda < 0 && !(UnityEngine.Random.value <= 0.7f))
            {
                while(true)
                {
                    this.woda = UnityEngine.Random.Range(2, 4);
                    if((this.woda + 1) % 2 != 0)
                    {
                        break;
                    }
                }

                this.wodaLiczba = 0;
            }
        }

        // Alternates wodaLiczba on each call while a run is active, so water pieces alternate
        // between the two middle choices below.
        if(this.woda > 0)
        {
            if(this.wodaLiczba == 0)
            {
                this.wodaLiczba = 1;
            }

            else
            {
                this.wodaLiczba = 0;
            }
        }

        // Traces a run started at ilosc 7 with wodaLiczba 0. Field 7 gets pola[4] because woda was
        // -1 before this call. Field 8 gets pola[1] or pola[2], field 9 gets pola[0], and random
        // land pieces 5–13 follow. The last field always uses pola[14].
        if(this.ilosc == 23)
        {
            a = 14;
        }

        else if(b == -1 && this.woda > 0)
        {
            a = 4;
        }

        else if(this.woda > 0 && this.wodaLiczba == 0)
        {
            a = UnityEngine.Random.Range(1, 3);
        }

        else if(this.woda > 0 && this.wodaLiczba == 1)
        {
            a = 3;
        }

        else if(this.woda == 0)
        {
            a = this.woda;
        }

        else
        {
            a = UnityEngine.Random.Range(5, 14);
        }

        // The run counts down past 0 to -1, which ends the run and lets a new one start.
        if(this.woda >= 0)
        {
            this.woda--;
        }

        // Each field sits 10 units above the last, starting at y = 4.7 + ilosc * 10.
        UnityEngine.Object.Instantiate(this.pola[a], new Vector3(0, 4.7f + this.ilosc * 10, 4), Quaternion.Euler(0, 180, 90));
        this.ilosc++;
        return false;
    }

    public IEnumerator Rozgrywka()
    {
        int liczba = 0;
        Vector3 pozycja = new Vector3(0, 4, 0);
        int id = 0;
        int stareId = 0;
        while(base.transform.position.y < 210)
        {
            // Every third wave uses enemy id 0. The others pick id 1, 2 or 3.
            if(liczba % 3 == 0)
            {
                id = 0;
            }

            else
            {
                id = UnityEngine.Random.Range(1, 4);
            }

            float x = this.odleglosc[id].x;
            float y = this.odleglosc[id].y;
            // The number of spawn attempts in the wave: a half-height of 0.5 gives 2. Id 0 stops
            // after its first spawn.
            float i = 1 / y;
            while(i > 0)
            {
                // Holds spawning until the next point is less than 11 units above the panel.
                while(base.transform.position.y + 11 <= pozycja.y)
                {
                    yield return new WaitForSeconds(0.25f);
                }

                Vector3 staraPozycja = pozycja;
                float x1 = pozycja.x - this.odleglosc[stareId].x - x;
                float x2 = pozycja.x + this.odleglosc[stareId].x + x;
                // Re-rolls x until it falls outside the band of both half-widths around the
                // previous spawn, so consecutive enemies don't overlap sideways.
                while((pozycja.x > x1) && (pozycja.x < x2))
                {
                    pozycja.x = UnityEngine.Random.Range(-limit, limit);
                }

                // Id 3 always moves up. Other ids move up 90% of the time, by the summed
                // half-heights times a factor from 1 to 2.25.
                if(id == 3 || !(UnityEngine.Random.value <= 0.1f))
                {
                    pozycja.y = pozycja.y + (this.odleglosc[stareId].y + y) * UnityEngine.Random.Range(1, 2.25f);
                }

                // Id 3 needs an empty box on maska, while the other ids need something in the box.
                // A failed check restores the old position and ends this wave.
                if(id == 3)
                {
                    if(Physics2D.OverlapArea(new Vector2(pozycja.x + x, pozycja.y + y), new Vector2(pozycja.x - x, pozycja.y - y), this.maska) != null)
                    {
                        pozycja = staraPozycja;
                        yield return new WaitForEndOfFrame();
                        break;
                    }
                }

                else if(Physics2D.OverlapArea(new Vector2(pozycja.x + x, pozycja.y + y), new Vector2(pozycja.x - x, pozycja.y - y), this.maska) == null)
                {
                    pozycja = staraPozycja;
                    yield return new WaitForEndOfFrame();
                    break;
                }

                if(!(base.transform.position.y <= 220))
                {
                    break;
                }

                pozycja.z = this.wrogowie[id].transform.position.z;
                GameObject obiekt = (GameObject)UnityEngine.Object.Instantiate(this.wrogowie[id], pozycja, this.wrogowie[id].transform.rotation);
                yield return new WaitForEndOfFrame();
                if(id == 0)
                {
                    break;
                }

                i -= 1;
            }

            liczba++;
        }
    }

    public IEnumerator Samoloty()
    {
        int liczba = 0;
        Vector3 pozycja = new Vector3(0, 14, 0);
        int id = 0;
        while(base.transform.position.y < 215)
        {
            // While a hold value of 2 is active, plane spawning pauses entirely.
            while(this.stop > 1)
            {
                yield return new WaitForSeconds(0.1f);
            }

            id = UnityEngine.Random.Range(4, 8);
            // Waits until the spawn point is within 11 units of the panel. With a hold value of 1
            // it does not wait here and spawns every 2 seconds instead.
            while(!(base.transform.position.y + 11 > pozycja.y) && this.stop != 1u)
            {
                yield return new WaitForSeconds(0.25f);
            }

            if(this.stop == 1u)
            {
                yield return new WaitForSeconds(2);
            }

            // Re-rolls x until it is at least 1 unit from the previous plane.
            float x1 = pozycja.x - 1;
            float x2 = pozycja.x + 1;
            while((pozycja.x > x1) && (pozycja.x < x2))
            {
                pozycja.x = UnityEngine.Random.Range(-limit, limit);
            }

            // Height advances by 0.75 only without a boss hold, so planes spawned during a hold
            // value of 1 share one height.
            if(this.stop == 0u)
            {
                pozycja.y = pozycja.y + 0.75f;
            }

            GameObject obiekt = (GameObject)UnityEngine.Object.Instantiate(this.wrogowie[id], pozycja, this.wrogowie[id].transform.rotation);
            yield return new WaitForEndOfFrame();
            liczba++;
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        // Anything except the player leaving this trigger is destroyed, which removes objects that
        // scroll out of its area.
        if(other.tag != "Player")
        {
            UnityEngine.Object.Destroy(other.gameObject);
        }
    }

    public GameObject NowyObiekt(GameObject nowy)
    {
        // Pauses the game by setting blokada and timeScale 0. It hides the main interface child
        // and the world canvas, shows the overlay, and pauses music. Wyjdz undoes each step.
        Panel.blokada = true;
        Time.timeScale = 0;
        this.canvas.GetChild(0).gameObject.SetActive(false);
        this.canvasSwiat.gameObject.SetActive(false);
        GameObject temp = (GameObject)UnityEngine.Object.Instantiate(nowy, this.canvas.position, Quaternion.identity);
        temp.transform.SetParent(this.canvas);
        temp.transform.localScale = Vector3.one;
        if(this.GetComponent<AudioSource>())
        {
            this.GetComponent<AudioSource>().Pause();
        }

        return temp;
    }

    public void Wyjdz(GameObject obiekt)
    {
        Panel.blokada = false;
        Time.timeScale = 1;
        this.canvas.GetChild(0).gameObject.SetActive(true);
        this.canvasSwiat.gameObject.SetActive(true);
        UnityEngine.Object.Destroy(obiekt);
        // Music restarts only when the second character of the "Opcje" string is "0".
        if(this.GetComponent<AudioSource>() && PlayerPrefs.GetString("Opcje").Substring(1, 1) == "0")
        {
            this.GetComponent<AudioSource>().Play();
            this.GetComponent<AudioSource>().volume = 0.6f;
        }
    }

    public void OnDestroy()
    {
        // Adds the points earned this session to the stored "Pd" total when the panel is
        // destroyed.
        PlayerPrefs.SetInt("Pd", (int)((long)PlayerPrefs.GetInt("Pd") + (long)(int) this.suma));
    }

    public IEnumerator KoniecC(bool wygrana)
    {
        if(wygrana)
        {
            // A win waits 2 scaled seconds before the end text; a loss shows it at once.
            yield return new WaitForSeconds(2);
        }

        Text obiekt = (Text)this.NowyObiekt(this.napis).GetComponent(typeof(Text));
        int i;
        if(wygrana)
        {
            obiekt.text = "Stage Cleared";
            obiekt.color = new Color32(50, 50, 200, 255);
            // Saves the next stage, which Start reads on the next load.
            PlayerPrefs.SetInt("Poziom", this.stage + 1);
        }

        else
        {
            obiekt.text = "Game Over";
            obiekt.color = new Color32(255, 50, 50, 255);
            Vector3 pozycja = GameObject.FindGameObjectWithTag("Player").transform.position;
            Transform eksplozja = ((GameObject)UnityEngine.Object.Instantiate(this.obrazek, pozycja, Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360)))).transform;
            ((SpriteRenderer)eksplozja.GetComponent(typeof(SpriteRenderer))).sprite = this.wybuch[UnityEngine.Random.Range(0, this.wybuch.Length)];
            Vector3 tmp = eksplozja.position;
            tmp.z = eksplozja.position.z - 0.5f;
            eksplozja.position = tmp;
            i = 0;
            // Grows the explosion by 0.05 per frame for 20 frames, adding 1 to its scale. It
            // counts frames, so it runs even with timeScale 0.
            while(i < 20)
            {
                eksplozja.localScale = eksplozja.localScale + (Vector3)new Vector2(0.05f, 0.05f);
                yield return new WaitForEndOfFrame();
                i++;
            }
        }

        i = 0;
        while(i < 20)
        {
            yield return new WaitForEndOfFrame();
            i++;
        }

        int liczba = 0;
        // After 20 more frames, waits for a mouse button press, then loads scene index 1.
        while(liczba == 0)
        {
            if(Input.GetMouseButton(0))
            {
                liczba++;
            }

            yield return new WaitForEndOfFrame();
        }

        Application.LoadLevel(1);
    }

    public void Koniec(bool wygrana)
    {
        this.StartCoroutine(this.KoniecC(wygrana));
    }

    public void Punkty(int punkty, Transform obiekt)
    {
        // During a boss hold, 100 or more points ends the stage as a win. 50–99 points release the
        // hold, restore scroll speed and call Reset on the player's Gracz.
        if(this.stop > 0 && punkty >= 50)
        {
            if(punkty >= 100)
            {
                this.Koniec(true);
            }

            else
            {
                this.stop = 0u;
                this.predkosc = 0.01f;
                ((Gracz)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Gracz))).Reset();
            }
        }

        this.StartCoroutine(this.PunktyInfo(punkty, obiekt.position));
        this.suma = (uint)((long)(int) this.suma + (long)punkty);
        // Level-ups happen only up to poziom 3, and a 100-point award is left out. At poziom 1, pd
        // 380 plus 50 is 430, over 400: pd becomes 30, poziom 2, and the level overlay opens.
        if(this.poziom <= 2 && punkty != 100)
        {
            this.pd += punkty;
            if(this.pd > this.poziom * 400)
            {
                this.pd -= this.poziom * 400;
                this.poziom++;
                this.NowyObiekt(this.nowyPoziom);
            }
        }
    }

    public IEnumerator PunktyInfo(int punkty, Vector3 pozycja)
    {
        // The text reads like "+50EXP". It starts 1 unit below and 2 units nearer than the scoring
        // object.
        Transform napis = ((GameObject)UnityEngine.Object.Instantiate(this.tekst, pozycja - new Vector3(0, 1, 2), Quaternion.identity)).transform;
        ((Text)napis.GetComponent(typeof(Text))).text = "+" + punkty + "EXP";
        napis.SetParent(this.canvasSwiat);
        napis.localScale = new Vector2(0.01f, 0.01f);
        int i = 0;
        // Rises 0.025 per unpaused frame for 40 frames, 1 unit in total, then is destroyed.
        while(i < 40)
        {
            if(Panel.blokada)
            {
                i--;
            }

            else
            {
                Vector3 tmp = napis.position;
                tmp.y = napis.position.y + 0.025f;
                napis.position = tmp;
            }

            yield return new WaitForEndOfFrame();
            i++;
        }

        UnityEngine.Object.Destroy(napis.gameObject);
    }

    public void EfektWybuchu(Transform obiekt)
    {
        GameObject efekt = (GameObject)UnityEngine.Object.Instantiate(this.obrazek, obiekt.position, Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360)));
        ((SpriteRenderer)efekt.GetComponent(typeof(SpriteRenderer))).sprite = this.wybuch[UnityEngine.Random.Range(0, this.wybuch.Length)];
        // The growth rate is a tenth of the object's x scale: scale 2 gives 0.2 per frame and
        // sound volume 2.4. The source object is not destroyed.
        this.StartCoroutine(this.KoniecWybuch(efekt.transform, obiekt.localScale.x / 10));
    }

    public void Wybuch(Transform obiekt, bool rodzic)
    {
        GameObject efekt = (GameObject)UnityEngine.Object.Instantiate(this.obrazek, obiekt.position, Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360)));
        ((SpriteRenderer)efekt.GetComponent(typeof(SpriteRenderer))).sprite = this.wybuch[UnityEngine.Random.Range(0, this.wybuch.Length)];
        // With rodzic false, the whole hierarchy the object belongs to is destroyed.
        if(rodzic)
        {
            UnityEngine.Object.Destroy(obiekt.gameObject);
        }

        else
        {
            UnityEngine.Object.Destroy(obiekt.root.gameObject);
        }

        this.StartCoroutine(this.KoniecWybuch(efekt.transform, 0.025f));
    }

    public IEnumerator KoniecWybuch(Transform obiekt, float rozmiar)
    {
        // Volume scales with growth rate: 0.025 from Wybuch gives 0.3.
        AudioSource.PlayClipAtPoint(this.dzwiek, this.transform.position, rozmiar * 12);
        int i = 0;
        // Grows for 20 unpaused frames, then removes the effect.
        while(i < 20)
        {
            if(Panel.blokada)
            {
                i--;
            }

            else
            {
                obiekt.localScale = obiekt.localScale + (Vector3)new Vector2(rozmiar, rozmiar);
            }

            yield return new WaitForEndOfFrame();
            i++;
        }

        UnityEngine.Object.Destroy(obiekt.gameObject);
    }

    public void SmiercSmoka(GameObject obiekt)
    {
        this.StartCoroutine(this.Smoku(obiekt.transform));
    }

    public IEnumerator Smoku(Transform obiekt)
    {
        // Removes the Smok component, then pushes the object from z = 0 toward z = 4 in 0.1 steps
        // every 0.05 scaled seconds.
        UnityEngine.Object.Destroy(obiekt.GetComponent(typeof(Smok)));
        float i = 0;
        while(i < 4)
        {
            yield return new WaitForSeconds(0.05f);
            Vector3 tmp = obiekt.position;
            tmp.z = i;
            obiekt.position = tmp;
            i += 0.1f;
        }
    }

    public void Zacznij(string nazwa)
    {
        // Starts a coroutine of this component by its method name, such as "Reklama".
        this.StartCoroutine(nazwa);
    }

    public IEnumerator Reklama()
    {
        // After 0.1 scaled seconds, spawns the reklama prefab at the origin.
        yield return new WaitForSeconds(0.1f);
        UnityEngine.Object.Instantiate(this.reklama, Vector2.zero, Quaternion.identity);
    }
}
