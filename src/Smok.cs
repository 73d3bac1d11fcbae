/*
 * An enemy boss that waits, starts its fly animation, then loops an attack: eight shots one second
 * apart (the first after 0.4 s), a breath attack, and a two-second pause. Every projectile goes
 * into lista so OnDestroy can remove those still alive. While the breath runs, spr stops Update
 * from turning toward the player. Damage is scaled by Panel.mnoznik at start and can be scaled
 * again, with health and points, by Wartosc.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Smok : MonoBehaviour {
	public float obrazenia;
	public GameObject pocisk;
	public GameObject podmuch;
	private Transform gracz;
	private Transform miejsce, miejsce2;
	private List<Transform> lista;
	public Smok(){
		lista = new List<Transform>();
	}
	public IEnumerator Start () {
		gracz = GameObject.FindGameObjectWithTag("Player").transform;
		miejsce=transform.GetChild(0);
		miejsce2=transform.GetChild(1);
		obrazenia *= Panel.mnoznik;
		for(int i=0; i<800; i++){
			yield return new WaitForEndOfFrame();
			// Stepping the counter back while paused means only unpaused frames count toward the
			// 800-frame delay.
			if(Panel.blokada)i--;
		}
		transform.Find("Model").GetComponent<Animation>().Play("Szkielet|fly");
		StartCoroutine(Atak());
	}
	private bool spr;
	public void Update () {
		if(!spr)Obrot(gracz.position);
	}
	public IEnumerator Atak () {
		for (;;) {
			yield return new WaitForSeconds(0.4f);
			Strzal(gracz);
			for(int i=0;i<7;i++){
				yield return new WaitForSeconds(1);
				Strzal(gracz);
			}
			StartCoroutine(Podmuch());
			// Podmuch runs alongside; it lasts about 2.3 s (0.75 growing, 0.8 held, 0.75
			// shrinking), so the next shot comes 2.4 s after the breath starts.
			yield return new WaitForSeconds(2);
		}
	}
	public virtual void Strzal(Transform gracz){
		Transform obiekt = ((GameObject)Instantiate(pocisk, miejsce.position,miejsce.rotation)).transform;
		(obiekt.GetComponent("ObrazeniaGracz") as ObrazeniaGracz).obrazenia = obrazenia;
		lista.Add(obiekt);
		StartCoroutine(Zwykly(obiekt));
	}
	public virtual IEnumerator Podmuch(){
		Transform obiekt = ((GameObject)Instantiate(podmuch, miejsce2.position,miejsce2.rotation)).transform;
		(obiekt.GetComponent("ObrazeniaGraczCzas") as ObrazeniaGraczCzas).obrazenia = obrazenia/10;
		lista.Add(obiekt);
		spr=true;
		// Needs at least three Collider2D components; they switch on one per 0.25 s so the area
		// grows, hold for 0.8 s, then switch off in reverse order.
		Collider2D[] kolider = obiekt.GetComponents<Collider2D>();
		for(int i=0;i<3;i++){
			yield return new WaitForSeconds(0.25f);
			kolider[i].enabled = true;
		}
		yield return new WaitForSeconds(0.8f);
		spr=false;
		for(int i=2;i>=0;i--){
			kolider[i].enabled = false;
			yield return new WaitForSeconds(0.25f);
		}
		lista.Remove(obiekt);
		Destroy(obiekt.gameObject);
	}
	public virtual IEnumerator Zwykly(Transform obiekt){
		float speed=0.12f;
		while(obiekt){
			// Shots move against the boss's current up axis at 0.12 units per frame, so they
			// follow how the boss faces now, not how the shot faced at launch.
			if(!Panel.blokada)obiekt.position = obiekt.position - transform.up*speed;
			yield return new WaitForEndOfFrame();
		}
		// Reached once the shot is destroyed elsewhere; the dead reference is dropped from lista.
		lista.Remove(obiekt);
	}
	public virtual void Wartosc(float wartosc){
		obrazenia *= wartosc;
		(GetComponent("Dane") as Dane).zdrowie = (GetComponent("Dane") as Dane).zdrowie *wartosc;
		(GetComponent("Dane") as Dane).punkty = (int)((GetComponent("Dane") as Dane).punkty *wartosc);
	}
	public virtual void Obrot(Vector3 punkt){
		Vector3 vectorToTarget = new Vector3(punkt.x,punkt.y,0) - transform.position;
		if (vectorToTarget != Vector3.zero) {
		float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
			// Plus 90 here, unlike Rakieta, so local down faces the player, matching shots that
			// travel along negative up.
			float wartosc = transform.eulerAngles.z+90;
			Vector3 tmp = transform.eulerAngles;
			tmp.z =wartosc;
			transform.eulerAngles = tmp;
		}
	}
	public virtual void OnDestroy(){
		foreach(Transform tmp in lista){
			// Entries already destroyed test false and are skipped.
			if(tmp) Destroy(tmp.gameObject);
		}
	}
	public virtual void Main () {
	}
}
