/*
 * Flies a bomb in two stages through Update's MoveTowards at 0.2 per unpaused frame. It first goes
 * to the midpoint between its start and a random landing point, raised to z -15, then to the
 * landing point at z 0. A nakladka marker stands at the landing spot until arrival. The bomb then
 * spawns a randomly rotated wybuch that carries its damage, passes it to Panel.KoniecWybuch and
 * destroys itself.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public partial class BaronBomba : MonoBehaviour
{
	public float obrazenia;

	public GameObject nakladka;

	public GameObject wybuch;

	private Vector3 cel;

	private Vector2 pozycja;

	public virtual IEnumerator Start()
	{
		// The landing point's x offset lies within ±Panel.limit and its y offset up to 7.1 below
		// the start.
		pozycja = transform.position + (Vector3)new Vector2(UnityEngine.Random.Range(-Panel.limit, Panel.limit), UnityEngine.Random.Range(-7.1f, 0f));
		cel = (pozycja + (Vector2)transform.position) / 2f;
		cel.z = -15;
		while (Vector3.Distance(transform.position, cel) > 0.5f)
		{
			yield return new WaitForSeconds(0.1f);
		}
		// pozycja is a Vector2, so this target has z 0, and the loop below waits for z to reach
		// -0.1.
		cel = pozycja;
		GameObject obiekt = (GameObject)UnityEngine.Object.Instantiate(nakladka, pozycja + new Vector2(0f, 0.4f), Quaternion.identity);
		while (transform.position.z < -1f / 10f)
		{
			yield return new WaitForSeconds(0.1f);
		}
		UnityEngine.Object.Destroy(transform.GetChild(0).gameObject);
		UnityEngine.Object.Destroy(obiekt);
		GameObject eksplozja = (GameObject)UnityEngine.Object.Instantiate(wybuch, transform.position, Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0, 360)));
		((ObrazeniaGracz)eksplozja.GetComponent(typeof(ObrazeniaGracz))).obrazenia = obrazenia;
		StartCoroutine(KoniecWybuch(eksplozja.transform, 0.025f));
	}

	public virtual IEnumerator KoniecWybuch(Transform obiekt, float rozmiar)
	{
		Panel panel = (Panel)GameObject.FindGameObjectWithTag("MainCamera").GetComponent(typeof(Panel));
		panel.StartCoroutine(panel.KoniecWybuch(obiekt, rozmiar));
		UnityEngine.Object.Destroy(gameObject);
		yield break;
	}

	public virtual void Update()
	{
		if (!Panel.blokada)
		{
			transform.position = Vector3.MoveTowards(transform.position, cel, 0.2f);
		}
	}

	public virtual void Main()
	{
	}
}
