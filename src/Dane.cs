using System;
using Boo.Lang.Runtime;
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
		Transform transform = ((Component)this).transform.Find("Model");
		bool flag = false;
		if (!transform)
		{
			if (((Component)this).transform.GetChild(0).childCount > 0 && (bool)((Component)this).transform.GetChild(0).Find("Model"))
			{
				transform = ((Component)this).transform.GetChild(0).GetChild(0);
			}
			else
			{
				transform = ((Component)this).gameObject.transform;
				flag = true;
			}
		}
		panel.Punkty(punkty, transform);
		if (!eksplozja)
		{
			((Component)transform).GetComponent<Animation>().Play("Szkielet|death");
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
			panel.Wybuch(transform, flag);
		}
		UnityEngine.Object.Destroy((UnityEngine.Object)this);
	}

	public virtual void Main()
	{
	}
}
