/*
 * Moves up by speed each unpaused frame. Every 0.15 s, Start checks the box from 1 unit left to 1
 * unit right of the position and 2 units below it against maska. While that box holds something,
 * the object sidesteps in a random direction for 20 unpaused frames, clamped to ±Panel.limit.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AI4 : MonoBehaviour
{
	public float speed;

	public LayerMask maska;

	public virtual IEnumerator Start()
	{
		float limit = Panel.limit;
		bool wykryto = default(bool);
		while (true)
		{
			yield return new WaitForSeconds(0.15f);
			wykryto = true;
			// Checks again after each sidestep, so dodging goes on until the box is clear.
			while (wykryto)
			{
				wykryto = false;
				Vector3 pozycja = transform.position;
				if (Physics2D.OverlapArea(new Vector2(pozycja.x - 1f, pozycja.y), new Vector2(pozycja.x + 1f, pozycja.y - 2f), maska))
				{
					int mnoznik = 0;
					while (mnoznik == 0)
					{
						mnoznik = UnityEngine.Random.Range(-1, 2);
					}
					int i = 0;
					while (i < 20)
					{
						if (Panel.blokada)
						{
							// Paused frames are not counted toward the 20.
							i--;
						}
						else
						{
							Vector2 position = GetComponent<Rigidbody2D>().position;
							position.x = Mathf.Clamp(GetComponent<Rigidbody2D>().position.x + speed * mnoznik, -limit, limit);
							GetComponent<Rigidbody2D>().position = position;
						}
						yield return new WaitForEndOfFrame();
						i++;
					}
					wykryto = true;
				}
			}
		}
	}

	public virtual void Update()
	{
		if (!Panel.blokada)
		{
			Vector2 position = GetComponent<Rigidbody2D>().position;
			position.y = GetComponent<Rigidbody2D>().position.y + speed;
			GetComponent<Rigidbody2D>().position = position;
		}
	}

	public virtual void Main()
	{
	}
}
