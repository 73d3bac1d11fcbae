/*
 * An enemy tower that waits 800 unpaused frames, then every 3 seconds fires a shot that falls at a
 * fixed rate while sliding sideways toward the player. Shots are tracked in lista so any still
 * alive are destroyed with the tower. Damage is scaled by Panel.mnoznik at start, and Wartosc can
 * scale it again together with health and points.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Wieza : MonoBehaviour {
	public float obrazenia;
	public GameObject pocisk;
	private Transform gracz;
	private Transform miejsce;
	private List<Transform> lista;
	public Wieza(){
		lista = new List<Transform>();
	}
	public IEnumerator Start () {
		gracz = GameObject.FindGameObjectWithTag("Player").transform;
		miejsce=transform.GetChild(0);
		obrazenia *= Panel.mnoznik;
		for(int i=0; i<800; i++){
			yield return new WaitForEndOfFrame();
			// Stepping the counter back while paused means only unpaused frames count.
			if(Panel.blokada)i--;
		}
		StartCoroutine(Atak());
	}
	public IEnumerator Atak () {
		for (;;) {
			Strzal(gracz);
			yield return new WaitForSeconds(3);
		}
	}
	public virtual void Strzal(Transform gracz){
		 Transform obiekt = ((GameObject)Instantiate(pocisk, miejsce.position,miejsce.rotation)).transform;
		(obiekt.GetComponent("ObrazeniaGracz") as ObrazeniaGracz).obrazenia = obrazenia;
		lista.Add(obiekt);
		StartCoroutine(Namierzanie(obiekt));
	}
	public virtual IEnumerator Namierzanie(Transform obiekt){
		float speed=0.1f;
		while(obiekt){
			if(!Panel.blokada){
			// If the player is gone, shots fall straight down.
			if(gracz) {
					// Only x is taken from MoveTowards, so the shot closes at most 0.1 per frame
					// sideways; e.g. a player 0.25 to the right gives steps of 0.1, 0.1, then
					// 0.05.
					float wartosc = Vector2.MoveTowards(obiekt.position, gracz.position, speed).x;
					Vector3 tmp = obiekt.position;
					tmp.x = wartosc;
					obiekt.position = tmp;
				}
			// The fall of 0.1 per frame is applied whether or not the player exists.
			float pozycja = obiekt.position.y-speed;
			Vector3 tmp2 = obiekt.position;
			tmp2.y = pozycja;
			obiekt.position = tmp2;}
			yield return new WaitForEndOfFrame();
		}
		// Reached once the shot is destroyed elsewhere; its dead reference leaves lista.
		lista.Remove(obiekt);
	}
	public virtual void Wartosc(float wartosc){
		obrazenia *= wartosc;
		(GetComponent("Dane") as Dane).zdrowie = (GetComponent("Dane") as Dane).zdrowie *wartosc;
		(GetComponent("Dane") as Dane).punkty = (int)((GetComponent("Dane") as Dane).punkty *wartosc);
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
