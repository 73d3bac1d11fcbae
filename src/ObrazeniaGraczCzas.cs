/*
 * Deals obrazenia every physics step the player stays inside, so damage grows with contact time.
 */
using UnityEngine;

[System.Serializable]
public class ObrazeniaGraczCzas : MonoBehaviour {

    public float obrazenia;

    public virtual void OnTriggerStay2D(Collider2D other) {
        if (other.tag == "Player")
            ((Gracz)other.GetComponent(typeof(Gracz))).Zaatakowano(obrazenia);
    }


}
