/*
 * Destroys its own game object two seconds after Start begins.
 */
using System;
using UnityEngine;

[Serializable]
public class Autodestrukcja : MonoBehaviour
{
	public virtual System.Collections.IEnumerator Start()
	{
		yield return new WaitForSeconds(2f);
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
