/*
 * Turns to face the player every frame while spr is false, waits 1700 unpaused frames, then starts
 * two endless coroutines. Atak plays an attack animation and fires a three-shot volley four times,
 * then starts Podmuch, which drops four BaronBomba objects. Macka spawns a tentacle every 2.5 s,
 * and Zwykly slides it along the Baron's down axis. Live tentacles are kept in lista so OnDestroy
 * can remove them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public partial class Baron : MonoBehaviour
{
	public float obrazenia;

	public GameObject macka;

	public GameObject[] pocisk;

	public Transform[] miejsce;

	private Transform gracz;

	private List<Transform> lista;

	private bool spr;

	public Baron()
	{
		lista = new List<Transform>();
	}

	public virtual IEnumerator Start()
	{
		gracz = GameObject.FindGameObjectWithTag("Player").transform;
		// Scaled once here, and every volley, bomb and tentacle takes this scaled value.
		obrazenia *= Panel.mnoznik;
		int i = 0;
		while (i < 1700)
		{
			yield return new WaitForEndOfFrame();
			if (Panel.blokada)
			{
				// Cancels the increment while paused, so only unpaused frames count.
				i--;
			}
			i++;
		}
		StartCoroutine(Atak());
		StartCoroutine(Macka());
	}

	public virtual void Update()
	{
		if (!spr)
		{
			Obrot(gracz.position);
		}
	}

	public virtual IEnumerator Atak()
	{
		Animation animacja = transform.Find("Mod").GetChild(0).GetComponent<Animation>();
		while (true)
		{
			int i = 0;
			while (i < 4)
			{
				animacja.Play("Szkielet|autoattack");
				yield return new WaitForSeconds(1f);
				Strzal(gracz);
				yield return new WaitForSeconds(0.5f);
				i++;
			}
			animacja.Play("Szkielet|spell1");
			StartCoroutine(Podmuch());
			yield return new WaitForSeconds(3f);
		}
	}

	public virtual void Strzal(Transform gracz)
	{
		// i runs -1, 0, 1. The side shots use pocisk[1] at miejsce[0] and miejsce[2] with half
		// damage, and the middle shot uses pocisk[0] at miejsce[1] with full damage.
		for (int i = -1; i < 2; i++)
		{
			Transform obiekt = ((GameObject)UnityEngine.Object.Instantiate(pocisk[Mathf.Abs(i)], miejsce[i + 1].position, miejsce[i + 1].rotation)).transform;
			((Ruch)obiekt.GetComponent(typeof(Ruch))).obrazenia = obrazenia - Mathf.Abs(0.5f * i) * obrazenia;
		}
	}

	public virtual IEnumerator Podmuch()
	{
		// Keeps Update from turning the Baron while the bombs drop from an unrotated pose.
		spr = true;
		transform.rotation = Quaternion.identity;
		yield return new WaitForSeconds(0.5f);
		int i = 0;
		while (i < 4)
		{
			GameObject obiekt = (GameObject)UnityEngine.Object.Instantiate(pocisk[2], miejsce[3].position, Quaternion.identity);
			((BaronBomba)obiekt.GetComponent(typeof(BaronBomba))).obrazenia = obrazenia;
			yield return new WaitForSeconds(0.15f);
			i++;
		}
		spr = false;
	}

	public virtual IEnumerator Macka()
	{
		while (true)
		{
			yield return new WaitForSeconds(2.5f);
			Transform obiekt = ((GameObject)UnityEngine.Object.Instantiate(macka, transform.position, transform.rotation)).transform;
			((ObrazeniaGracz)obiekt.GetComponent(typeof(ObrazeniaGracz))).obrazenia = obrazenia;
			lista.Add(obiekt);
			StartCoroutine(Zwykly(obiekt));
		}
	}

	public virtual IEnumerator Zwykly(Transform obiekt)
	{
		float speed = 0.12f;
		while (obiekt)
		{
			if (!Panel.blokada)
			{
				obiekt.position -= transform.up * speed;
			}
			yield return new WaitForEndOfFrame();
		}
		lista.Remove(obiekt);
	}

	public virtual void Obrot(Vector3 punkt)
	{
		Vector3 vectorToTarget = new Vector3(punkt.x, punkt.y, 0f) - transform.position;
		if (vectorToTarget != Vector3.zero)
		{
			float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
			// Adds 90° so that the down axis, along which Zwykly moves tentacles, points at the
			// target. A target straight to the right gives 0°, which becomes 90°.
			float wartosc = transform.eulerAngles.z + 90f;
			Vector3 tmp = transform.eulerAngles;
			tmp.z = wartosc;
			transform.eulerAngles = tmp;
		}
	}

	public virtual void OnDestroy()
	{
		foreach (Transform obiekt in lista)
		{
			// Skips tentacles already destroyed.
			if (!obiekt)
			{
				continue;
			}
			UnityEngine.Object.Destroy(obiekt.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
