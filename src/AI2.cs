using System;
using System.Collections;
using Boo.Lang.Runtime;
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
				mnoznik = UnityEngine.Random.Range(-1, 2);
			}
			int i = 0;
			while (i < 30)
			{
				if (Panel.blokada)
				{
					i--;
				}
				else
				{
					float num = Mathf.Clamp(GetComponent<Rigidbody2D>().position.x + speed * (float)mnoznik, -limit, limit);
					Vector2 position = GetComponent<Rigidbody2D>().position;
					float num2 = (position.x = num);
					Vector2 vector = (GetComponent<Rigidbody2D>().position = position);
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
			float num = (position.y = GetComponent<Rigidbody2D>().position.y + speed);
			Vector2 vector2 = (GetComponent<Rigidbody2D>().position = position);
		}
	}

	public virtual void Main()
	{
	}
}
