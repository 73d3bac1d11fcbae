/*
 * Offers a choice of three spells. Start dims the images of spells gracz lacks. Akcja selects one,
 * and a second click on the same one confirms it through Odswiez, which grants the spell, may
 * start the "Reklama" screen and closes this object.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class NowyPoziom : MonoBehaviour {

    public Image[] obraz;
    Gracz gracz;
    Panel panel;
    int spr;

	// Use this for initialization
	public virtual void Start () {
		panel = (Panel)GameObject.FindGameObjectWithTag("MainCamera").GetComponent(typeof(Panel));
		gracz = (Gracz)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Gracz));
		for(int i = 0; i < 3; i++)
			if(gracz.zaklecie[i] == false) {
                obraz[i].enabled = true;
                Color r = obraz[i].color;
                r.a = 0.4f;
                obraz[i].color = r;
            }
        spr = -1;
	}

    public virtual void Akcja(int i) {
        // Repeated selection confirms.
        if (spr == i)
            Odswiez();
        Color r = obraz[i].color;
        r.a = 1;
        obraz[i].color = r;
        if(spr >= 0) {
            r = obraz[spr].color;
            r.a = 0.4f;
            obraz[spr].color = r;
        }
        spr = i;
    }

    public virtual void Odswiez() {
        ((Image)panel.canvas.GetChild(0).Find("Czary").GetChild(spr).GetComponent(typeof(Image))).enabled = true;
        gracz.zaklecie[spr] = true;
        // On poziom 3 this always runs, and on poziom 2 three times in four, unless reklam is set.
        // Below stage 2, reklam is then set half the time.
        if(!panel.reklam && panel.poziom == 3 || !panel.reklam && panel.poziom == 2 && Random.value >= 0.25f) {
            panel.Zacznij("Reklama");
            if((panel.stage < 2 && Random.value >= 0.5f) || panel.stage >= 2)
                panel.reklam = true;
        }
        panel.Wyjdz(gameObject);
    }


}
