/*
 * Fades a HUD group to alpha 0.4 while the player is inside this trigger and restores it to 1 on
 * exit.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Ukrywanie : MonoBehaviour {
	public Transform cel;
	public virtual void Akcja(float wartosc){
		int licznik;
		// cel itself is faded only when it is named "Stan".
		if(cel.name=="Stan"){
			Color tmp = cel.GetComponent<Image>().color;
			tmp.a = wartosc;
			cel.GetComponent<Image>().color = tmp;
		}
		// The first four children must carry an Image and every later one a Text; a child lacking
		// that component fails here.
		for(licznik=0; licznik<cel.childCount; licznik++){
			if(licznik<4) {
				Color tmp = cel.GetChild(licznik).GetComponent<Image>().color;
				tmp.a = wartosc;
				cel.GetChild(licznik).GetComponent<Image>().color = tmp;
			}
            else{
				Color tmp = cel.GetChild(licznik).GetComponent<Text>().color;
				tmp.a = wartosc;
				cel.GetChild(licznik).GetComponent<Text>().color = tmp;
            }
		}
	}
	public virtual void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			Akcja(0.4f);
		}
	}
	public virtual void OnTriggerExit2D(Collider2D other){
		if(other.tag == "Player"){
			Akcja(1);
		}
	}
	public virtual void Main () {
	}
}
