/*
 * Moves the rigidbody up by speed each unpaused frame. Start loops forever: it waits one second,
 * picks a direction of -1 or 1, and then shifts x by speed for 30 unpaused frames, clamped to
 * ±Panel.limit.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AI2 : MonoBehaviour
{
	public float speed;

	public virtual IEnumerator Start()
	{
		float limit = Panel.limit;
		while (true)
		{
			yield return new WaitForSeconds(1f);
			int mnoznik = 0;
			while (mnoznik == 0)
			{
				// Range(-1, 2) yields -1, 0 or 1, and the loop rejects 0.
				mnoznik = UnityEngine.Random.Range(-1, 2);
			}
			int i = 0;
			while (i < 30)
			{
				if (Panel.blokada)
				{
					// Cancels the increment below, so paused frames do not count toward the 30.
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
