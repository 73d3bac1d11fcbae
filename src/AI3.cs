/*
 * Each unpaused frame, moves the body's x toward the object tagged Player by up to speed and moves
 * it down by speed. The target is found only once, in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class AI3 : MonoBehaviour
{
	public float speed;

	private Transform cel;

	public virtual void Start()
	{
		cel = GameObject.FindGameObjectWithTag("Player").transform;
	}

	public virtual void Update()
	{
		if (Panel.blokada)
		{
			return;
		}
		// Once the target is destroyed, horizontal tracking stops but the descent goes on.
		if (cel)
		{
			float x = Vector2.MoveTowards(transform.position, cel.position, speed).x;
			Vector2 position = GetComponent<Rigidbody2D>().position;
			position.x = x;
			GetComponent<Rigidbody2D>().position = position;
		}
		Vector2 position2 = GetComponent<Rigidbody2D>().position;
		position2.y = GetComponent<Rigidbody2D>().position.y - speed;
		GetComponent<Rigidbody2D>().position = position2;
	}

	public virtual void Main()
	{
	}
}
