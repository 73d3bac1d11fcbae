/*
 * Each frame, unless Panel.blokada is set, moves the rigidbody up by speed, so the rate depends on
 * the frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class AI1 : MonoBehaviour
{
	public float speed;

	public AI1()
	{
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
