/*
 * Moves a projectile toward cel every frame while turning to face it. It damages and destroys
 * itself only when it touches that transform, so cel must be set before the first Update.
 */
using UnityEngine;

[System.Serializable]
public class Namierzanie : MonoBehaviour {

    public float obrazenia, predkosc;
    [HideInInspector]
    public Transform cel;
    float z;

    // Use this for initialization
    public virtual void Start() {
        z = transform.position.z;
    }

    // Update is called once per frame
    public virtual void Update() {
        // predkosc is a distance per frame, not per second.
        transform.position = Vector3.MoveTowards(transform.position, cel.position, predkosc);
        Obrot(cel.position);
    }

    public virtual void OnTriggerEnter2D(Collider2D other) {
        if (other.transform == cel) {
            ((Gracz)other.GetComponent(typeof(Gracz))).Zaatakowano(obrazenia);
            Destroy(gameObject);
        }
    }

    public virtual void Obrot(Vector3 punkt) {
        Vector3 kierunek = punkt - transform.position;
        if (kierunek != Vector3.zero) {
            float r = Mathf.Atan2(kierunek.y, kierunek.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(r, Vector3.forward);
            Quaternion obrot = transform.rotation;
            Vector3 katy = obrot.eulerAngles;
            // The extra 90 degrees leaves the object's local negative y axis pointing at the
            // target.
            katy.z = katy.z + 90;
            obrot.eulerAngles = katy;
            transform.rotation = obrot;
        }
    }

    /// <summary>
    /// Receives the shooter's scaled damage through SendMessage, replacing the inspector value.
    /// </summary>
    public virtual void Dmg(float dmg) {
        obrazenia = dmg;
    }


}
