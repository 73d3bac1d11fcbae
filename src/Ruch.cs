/*
 * A bullet that moves along its local up axis by predkosc each frame unless Panel.blokada is set.
 * On touching a collider tagged wrog it deals obrazenia, then disables and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Ruch : MonoBehaviour {
	public float obrazenia;
	public float predkosc;
	public string wrog;
	[HideInInspector] public Gracz gracz;
	public virtual void Update () {
		if(!Panel.blokada)transform.position = transform.position + transform.up*predkosc;
	}
	public virtual void OnTriggerEnter2D(Collider2D other){
		if(other.tag == wrog && enabled){
			if(other.tag == "Player"){
				if(!(other.GetComponent("Gracz") as Gracz).Zaatakowano(obrazenia))
					(GameObject.FindGameObjectWithTag("MainCamera").GetComponent("Panel") as Panel).EfektWybuchu (transform);
			}
			else {
				// When Dane.Zaatakowano returns false, an explosion plays and the owning gracz
				// heals.
				if(!(other.GetComponent("Dane") as Dane).Zaatakowano(obrazenia)){
					(GameObject.FindGameObjectWithTag("MainCamera").GetComponent("Panel") as Panel).EfektWybuchu (transform);
					// gracz must be set by whoever spawns the bullet; e.g. lifesteal 0.1 and
					// obrazenia 20 add 2 to stan[0].
					if(gracz.lifesteal>0)gracz.stan[0]=gracz.stan[0]+gracz.lifesteal*obrazenia;
				}
			}
			// Disabling first makes the enabled check drop further trigger events before Destroy
			// takes effect.
			enabled = false;
			Destroy (gameObject);
		}
	}
	public virtual void Dmg(float dmg){
		obrazenia =dmg;
	}
	public virtual void Main () {
	}
}
