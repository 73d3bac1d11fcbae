/*
 * Turns a shooter toward the player every frame and, from a coroutine, fires projectiles while the
 * player is within zasieg. Start picks which transform rotates (dziecko) and where shots spawn
 * (miejsce) from the child layout, and Atak, Strzal and Obrot rely on those. A shot with a
 * Namierzanie gets the player as its target; any other shot is aimed once. Damage is passed to
 * each shot through a "Dmg" message.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Minion : MonoBehaviour {

    public GameObject pocisk;
    public float obrazenia, zasieg;
    public int roznica;

    Transform gracz, dziecko, miejsce;

    // Use this for initialization
    public virtual void Start() {
        gracz = GameObject.FindGameObjectWithTag("Player").transform;
        // A nested child holds the animated model: rotate that child and spawn at its grandchild.
        // Otherwise, rotate this object and spawn at child 0.
        if (transform.GetChild(0).childCount > 0) {
            dziecko = transform.GetChild(0);
            miejsce = dziecko.GetChild(0).GetChild(0);
        }
        else {
            dziecko = transform;
            miejsce = dziecko.GetChild(0);
        }
        // Damage is scaled once here by the static Panel.mnoznik.
        obrazenia *= Panel.mnoznik;
        StartCoroutine(Atak());
    }

    // Update is called once per frame
    public virtual void Update() {
        Obrot(gracz.position);
    }

    public virtual IEnumerator Atak() {
        Animation model = null;
        float predkoscAtaku;
        if (transform.GetChild(0).childCount > 0) {
            model = dziecko.GetChild(0).GetComponent<Animation>();
            // Half the attack clip length is waited before and after each shot, so one cycle lasts
            // the full clip. Without a model, each half lasts 2 seconds.
            predkoscAtaku = model["Szkielet|attack"].length / 2;
        }
        else predkoscAtaku = 2;
        while (true) {
            // Yielding once per check keeps the loop from spinning while the player is out of
            // range.
            yield return new WaitForEndOfFrame();
            if (Vector3.Distance(gracz.position, transform.position) < zasieg) {
                if (model) model.Play("Szkielet|attack");
                yield return new WaitForSeconds(predkoscAtaku);
                Strzal(gracz);
                yield return new WaitForSeconds(predkoscAtaku);
            }
        }
    }

    public virtual void Strzal(Transform gracz) {
        GameObject nowy = (GameObject)Instantiate(pocisk, miejsce.position, miejsce.rotation);
        if (nowy.GetComponent(typeof(Namierzanie)))
            ((Namierzanie)nowy.GetComponent(typeof(Namierzanie))).cel = gracz;
        else {
            nowy.transform.LookAt(gracz.position);
            Vector3 katy = nowy.transform.eulerAngles;
            katy.x = katy.x + 90;
            nowy.transform.eulerAngles = katy;
        }
        // This is sent after setup, so a Namierzanie's Dmg replaces its own obrazenia with the
        // scaled value.
        nowy.SendMessage("Dmg", obrazenia);
    }

    public virtual void Obrot(Vector3 punkt) {
        // The target is flattened onto this object's z, so the angle lies in the x-y plane. A
        // player straight above gives 90 degrees before roznica is added.
        Vector3 kierunek = new Vector3(punkt.x, punkt.y, transform.position.z) - transform.position;
        if (kierunek != Vector3.zero) {
            float r = Mathf.Atan2(kierunek.y, kierunek.x) * Mathf.Rad2Deg;
            dziecko.rotation = Quaternion.AngleAxis(r, Vector3.forward);
            Vector3 katy = dziecko.eulerAngles;
            katy.z = katy.z + roznica;
            dziecko.eulerAngles = katy;
        }
    }


}
