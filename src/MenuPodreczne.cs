/*
 * Drives an in-game menu whose settings live in one PlayerPrefs string under "Opcje". Characters 0
 * and 1 are 0/1 toggles, and character 2 is a 0–9 digit for touch sensitivity. Each setter
 * rewrites one character, saves it, then refreshes labels and scene objects, so the string needs
 * at least three characters before Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MenuPodreczne : MonoBehaviour {

    /// <summary>
    /// True while child 1 is shown. Okno flips it, and Escape reads it to choose between Wyjdz and
    /// closing that child.
    /// </summary>
    bool spr = false;

    // Use this for initialization
    public virtual void Start() {
        AktualizacjaUstawienia();
        // With a null label this only reapplies the stored digit to the label and controls,
        // without stepping it.
        Czulosc(null);
    }

    // Update is called once per frame
    public virtual void Update() {
        if (Input.GetKeyDown(KeyCode.Escape))
            if (!spr)
                Wyjdz();
            else Okno();
    }

    public virtual void Level(int id) {
        Application.LoadLevel(id);
    }

    public virtual void Wyjdz() {
        ((Panel)GameObject.FindGameObjectWithTag("MainCamera").GetComponent(typeof(Panel))).Wyjdz(gameObject);
    }

    public virtual void Okno() {
        bool temp = spr;
        spr = !spr;
        // Child 0 takes the old state and child 1 the new, so opening hides child 0 and shows
        // child 1.
        transform.GetChild(0).gameObject.SetActive(temp);
        transform.GetChild(1).gameObject.SetActive(spr);
    }

    public virtual void Czulosc(Text tekst) {
        string ciag = PlayerPrefs.GetString("Opcje");
        int wartosc = int.Parse(ciag.Substring(2, 1));
        // A non-null label means a button press, so the digit steps up and wraps from 9 to 0.
        if (tekst != null) wartosc++;
        if (wartosc > 9) wartosc = 0;
        ciag = ciag.Remove(2, 1);
        ciag = ciag.Insert(2, wartosc.ToString());
        PlayerPrefs.SetString("Opcje", ciag);
        // Integer addition runs before string concatenation, so a stored 3 shows "4", not "13".
        if (tekst != null) tekst.text = 1 + wartosc + "";
        else ((Text)transform.GetChild(1).GetChild(5).GetComponent(typeof(Text))).text = 1 + wartosc + "";
        // Digit 3 gives a value of 0.005 + 3 × 0.005 = 0.02.
        if (!Application.isEditor)
            ((SterowanieDotyk)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(SterowanieDotyk))).czulosc = 0.005f + wartosc * 0.005f;
    }

    public virtual void Opcje(int id) {
        string ciag = PlayerPrefs.GetString("Opcje");
        string wartosc = ciag.Substring(id, 1);
        // Any character other than "0" becomes "0".
        if (wartosc == "0")
            wartosc = "1";
        else wartosc = "0";
        ciag = ciag.Remove(id, 1);
        ciag = ciag.Insert(id, wartosc);
        PlayerPrefs.SetString("Opcje", ciag);
        AktualizacjaUstawienia();
        AktualizacjaCzasRzeczywisty();
    }

    public virtual void AktualizacjaUstawienia() {
        string ciag = PlayerPrefs.GetString("Opcje");
        for (int i = 0; i < 2; i++) {
            int wartosc = int.Parse(ciag.Substring(i, 1));
            string doWpisania;
            // A stored 1 shows OFF, and a 0 shows ON.
            if (wartosc == 1)
                doWpisania = "OFF";
            else doWpisania = "ON";
            ((Text)transform.GetChild(1).GetChild(i).GetComponent(typeof(Text))).text = doWpisania;
        }
    }

    public virtual void AktualizacjaCzasRzeczywisty() {
        // Character 0 equal to "1" turns shadows off; anything else gives hard shadows.
        if (PlayerPrefs.GetString("Opcje").Substring(0, 1) == "1")
            GameObject.Find("Directional Light").GetComponent<Light>().shadows = LightShadows.None;
        else GameObject.Find("Directional Light").GetComponent<Light>().shadows = LightShadows.Hard;
    }


}
