/*
 * Holds an object's points and health, with health scaled by Panel.mnoznik in Start. Zaatakowano
 * subtracts damage and, once health is zero or less, calls Smierc and returns true. Smierc finds
 * the model, reports the points to Panel, then either plays the death animation and removes the
 * Minion or Baron behaviour or passes the object to Panel.SmiercSmoka, or, when eksplozja is set,
 * hands the model to Panel.Wybuch. Finally it removes this component.
 */
using System;
using UnityEngine;

[Serializable]
public class Dane : MonoBehaviour
{
	public int punkty;

	public float zdrowie;

	public bool eksplozja;

	public virtual void Start()
	{
		zdrowie *= Panel.mnoznik;
	}

	public virtual bool Zaatakowano(float dmg)
	{
		zdrowie -= dmg;
		if (!(zdrowie > 0f))
		{
			Smierc();
			return true;
		}
		return false;
	}

	public virtual void Smierc()
	{
		Panel panel = (Panel)GameObject.FindGameObjectWithTag("MainCamera").GetComponent(typeof(Panel));
		Transform obiekt = ((Component)this).transform.Find("Model");
		bool rodzic = false;
		// Without a direct Model child, uses the first child's first child when a Model exists
		// under the first child, else the root, marked by rodzic for Wybuch.
		if (!obiekt)
		{
			if (((Component)this).transform.GetChild(0).childCount > 0 && (bool)((Component)this).transform.GetChild(0).Find("Model"))
			{
				obiekt = ((Component)this).transform.GetChild(0).GetChild(0);
			}
			else
			{
				obiekt = ((Component)this).gameObject.transform;
				rodzic = true;
			}
		}
		panel.Punkty(punkty, obiekt);
		if (!eksplozja)
		{
			((Component)obiekt).GetComponent<Animation>().Play("Szkielet|death");
			((Component)this).gameObject.layer = 8;
			((Component)this).tag = "Untagged";
			if ((bool)(Minion)((Component)this).GetComponent(typeof(Minion)))
			{
				UnityEngine.Object.Destroy((UnityEngine.Object)(Minion)((Component)this).GetComponent(typeof(Minion)));
			}
			else if ((bool)(Baron)((Component)this).GetComponent(typeof(Baron)))
			{
				UnityEngine.Object.Destroy((UnityEngine.Object)(Baron)((Component)this).GetComponent(typeof(Baron)));
			}
			else
			{
				panel.SmiercSmoka(((Component)this).gameObject);
			}
		}
		else
		{
			((Component)this).tag = "Untagged";
			panel.Wybuch(obiekt, rodzic);
		}
		UnityEngine.Object.Destroy((UnityEngine.Object)this);
	}

	public virtual void Main()
	{
	}
}
