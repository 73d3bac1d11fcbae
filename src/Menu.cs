/*
 * Runs the main menu. It switches between the panels in okno and slowly orbits the camera. Start
 * works out the level from the "Pd" pref and loads the "Ulepszenia" digit string into ulepszenia.
 * It keeps one pair of tree nodes per level and dims the nodes that are not chosen. Akcja picks
 * one node of a pair, clears its partner and saves the string again. Sprawdz reports pairs with no
 * pick, and RuchMyszka scrolls the kept nodes while the mouse is dragged.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class Menu : MonoBehaviour {

    public GameObject[] okno;
    public Text opis;
    public string[] tekst;
    int dlugosc, id;
    Image[] obrazek;
    int poziom;
    Text stary;
    int[] ulepszenia;
    Transform kamera;
    float staraPozycja;

	public virtual IEnumerator Start () {
		Camera.main.aspect = 0.5625f;
		Time.timeScale = 1;
		if(PlayerPrefs.GetString("Opcje").Length < 3)
			PlayerPrefs.SetString("Opcje", "004");
		kamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		Transform drzewko = okno[1].transform.Find("Drzewko");
		obrazek = new Image[drzewko.childCount];
		ulepszenia = new int[obrazek.Length];
		// A short or missing string is overwritten with the fresh all-zero ulepszenia, so the
		// Substring calls below have obrazek.Length digits to read.
		if(PlayerPrefs.GetString("Ulepszenia").Length < tekst.Length)
			Aktualizacja();
		AktualizacjaPoczatkowa();
		yield return new WaitForEndOfFrame();
		string ciag = PlayerPrefs.GetString("Ulepszenia");
		for(int i = 0; i < obrazek.Length; i++) {
			ulepszenia[i] = int.Parse(ciag.Substring(i, 1));
			// Keeps only the first poziom*2 nodes; for example, with poziom 3, nodes 0–5 stay and
			// dlugosc ends at 5.
			if(i < poziom*2) {
				obrazek[i] = (Image)drzewko.GetChild(i).GetComponent(typeof(Image));
				if(ulepszenia[i] == 0) {
					Color r = obrazek[i].color;
					r.a = 0.4f;
					obrazek[i].color = r;
				}
				dlugosc = i;
			} else drzewko.GetChild(i).gameObject.SetActive(false);
		}
		Sprawdz();
		yield return new WaitForEndOfFrame();
		// Runs after a frame end so that layout positions are settled, and hides nodes scrolled
		// below -400.
		for(int i = 0; i < dlugosc+1; i++)
			if(obrazek[i].transform.localPosition.y < -400)
				obrazek[i].enabled = false;
			else if(!obrazek[i].enabled)
				obrazek[i].enabled = true;
	}

	public virtual void Update () {
		// Orbits the camera around the origin at 10 degrees per second.
		kamera.RotateAround(Vector2.zero, Vector3.up, 10*Time.deltaTime);
		if(Input.GetKeyDown(KeyCode.Escape))
			if(id != 0)
				NoweOkno(0);
		if(id == 1)
			RuchMyszka();
	}

    public virtual void NoweOkno(int i) {
        okno[id].SetActive(false);
        okno[i].SetActive(true);
        id = i;
        opis.text = string.Empty;
        if (i == 1)
            opis.fontSize = 30;
        else opis.fontSize = 50;
        Sprawdz();
    }

    public virtual void NowaGra() {
        opis.text = "LOADING...";
        opis.transform.localPosition = Vector2.zero;
        okno[0].SetActive(false);
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Nodes come in pairs (0,1), (2,3) and so on; choosing 3 sets it to 1 and its partner 2 to 0.
    /// The parameter hides the id field.
    /// </summary>
    public virtual void Akcja(int id) {
        ulepszenia[id] = 1;
        Color r = obrazek[id].color;
        r.a = 1;
        obrazek[id].color = r;
        opis.text = tekst[id].Replace(".", "\n");
        if (id % 2 == 0)
            id++;
        else id--;
        ulepszenia[id] = 0;
        r = obrazek[id].color;
        r.a = 0.4f;
        obrazek[id].color = r;
        Aktualizacja();
    }

    public virtual void AktualizacjaPoczatkowa() {
        float ile = PlayerPrefs.GetInt("Pd");
        poziom = 1;
        // Level n costs 200n+1800. For example, with Pd 4500: 2000 leaves 2500, then 2200 leaves
        // 300, so poziom is 3 and 2400 is needed.
        float potrzeba = 200*poziom+1800;
        while (ile >= potrzeba) {
            ile -= potrzeba;
            poziom++;
            potrzeba = 200*poziom+1800;
        }
        Transform stat = okno[1].transform.GetChild(0);
        ((Text)stat.GetChild(0).GetComponent(typeof(Text))).text = "Lvl: "+poziom;
        // The bar width is the share of the next level, scaled to 350 (300/2400 gives 43.75). The
        // x shift keeps the bar's left edge fixed as it shrinks.
        float wartosc = ile/potrzeba * 350;
        ((Image)stat.GetChild(3).GetComponent(typeof(Image))).rectTransform.sizeDelta = new Vector2(wartosc, ((Image)stat.GetChild(3).GetComponent(typeof(Image))).rectTransform.sizeDelta.y);
        ((Image)stat.GetChild(3).GetComponent(typeof(Image))).rectTransform.localPosition = new Vector3(150 - (350-wartosc)/2, ((Image)stat.GetChild(3).GetComponent(typeof(Image))).rectTransform.localPosition.y, ((Image)stat.GetChild(3).GetComponent(typeof(Image))).rectTransform.localPosition.z);
    }

    public virtual void Aktualizacja() {
        // Concatenating onto null starts from empty, so the result is just the digits.
        string tekst = null;
        for (int i = 0; i < obrazek.Length; i++)
            tekst += ulepszenia[i];
        PlayerPrefs.SetString("Ulepszenia", tekst);
    }

    public virtual void Sprawdz() {
        int ile = 0;
        // Counts level-unlocked pairs where neither node is picked.
        for (int i = 0; i < obrazek.Length; i += 2) {
            if (i >= poziom * 2)
                break;
            if (ulepszenia[i] == 0 && ulepszenia[i + 1] == 0)
                ile++;
        }
        if (ile > 0)
            opis.text = "unused points: " + ile;
    }

    public virtual void RuchMyszka() {
        Vector3 pozycja = Input.mousePosition;
        float przesuniecie = (pozycja.y-staraPozycja)*2;
		// Skips the press frame, so the delta is only measured between held frames against the
		// last recorded y.
		if(!Input.GetMouseButtonDown(0))
        if(Input.GetMouseButton(0))
		if(Mathf.Abs(przesuniecie) > 2) {
			// Blocks a downward move once the first node is under 400 and an upward move once the
			// last node is over -400, so the scroll stops at the list's ends.
			if(obrazek[0].transform.localPosition.y < 400 && przesuniecie < 0 ||
                obrazek[dlugosc].transform.localPosition.y > -400 && przesuniecie > 0) {
                staraPozycja = pozycja.y;
                return;
            }
            for(int i = 0; i < dlugosc+1; i++) {
				float y = obrazek[i].transform.localPosition.y + przesuniecie;
				if(y > 400 || y < -400)
					obrazek[i].enabled = false;
				else if(!obrazek[i].enabled)
					obrazek[i].enabled = true;
                Vector3 r = obrazek[i].transform.localPosition;
                r.y = y;
                obrazek[i].transform.localPosition = r;
            }
		}
		// Recorded every frame, so each delta covers one frame only.
		staraPozycja = pozycja.y;
	}

    public virtual void Wyjscie() {
        Application.Quit();
    }

    public virtual void FaceBook() {
        Application.OpenURL("https://social.example/game-studio-page");
    }

    /// <summary>
    /// Highlights the hovered text and resets the one highlighted before.
    /// </summary>
    public virtual void Enter(Text tekst) {
        tekst.color = new Color32(76, 188, 225, 255);
        if (stary && stary != tekst)
            Exit(stary);
        stary = tekst;
    }

    public virtual void Exit(Text tekst) {
        tekst.color = new Color32(255, 255, 255, 255);
    }


}
