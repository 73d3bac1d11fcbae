/*
 * Scales its damage by Panel.mnoznik once, then forever fires pocisk from its first child every
 * predkoscAtaku seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Samolot : MonoBehaviour {
	public GameObject pocisk;
	public float obrazenia;
	public float predkoscAtaku;
	public virtual void Start () {
		obrazenia *= Panel.mnoznik;
		StartCoroutine(Atak());
	}
	public virtual IEnumerator Atak () {
		Transform dziecko = transform.GetChild(0);
		for (;;) {
			yield return new WaitForSeconds(predkoscAtaku);
			// Rotated 180 degrees so the bullet's up-axis movement carries it downward.
			GameObject obiekt=(GameObject)Instantiate(pocisk, dziecko.position,Quaternion.Euler(0,0,180));
			(obiekt.GetComponent("Ruch") as Ruch).obrazenia = obrazenia;
		}
	}
	public virtual void Main () {
	}
}
