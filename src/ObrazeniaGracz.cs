/*
 * Deals obrazenia once to the player on entry, then, unless niezniszczalne, shows an explosion and
 * destroys itself so it cannot hit again.
 */
using UnityEngine;

[System.Serializable]
public class ObrazeniaGracz : MonoBehaviour {

    public float obrazenia;
    public bool niezniszczalne;

    public virtual void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player") {
            ((Gracz)other.GetComponent(typeof(Gracz))).Zaatakowano(obrazenia);
            if (!niezniszczalne) {
                ((Panel)GameObject.FindGameObjectWithTag("MainCamera").GetComponent(typeof(Panel))).EfektWybuchu(transform);
                Destroy(gameObject);
            }
        }
    }


}
