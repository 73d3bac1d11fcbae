/*
 * A projectile that, once given a target in cel, moves straight toward it each frame at a fixed z
 * of 0.2 and turns to face it; with no target it flies along its local up axis. It ends when it
 * comes within 0.5 units of the target or enters a trigger tagged "Wrog". Ending plays an
 * explosion effect through the Panel on the main camera, damages every "Wrog" collider in the
 * blast radius on the maska layers, and destroys the rocket.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Rakieta : MonoBehaviour {
	public float speed;
	public LayerMask maska;
	[HideInInspector] public Transform cel;
	[HideInInspector] public float eksplozja;
	[HideInInspector] public float obrazenia;
	// Update is called once per frame
	public virtual void Update () {
		if(cel){
		// speed is a distance per frame, not per second.
		transform.position = Vector2.MoveTowards(transform.position, cel.position, speed);
		Vector3 tmp = transform.position;
		tmp.z = 0.2f;
		transform.position = tmp;
		Obrot(cel.position);
		}else transform.position = transform.position + transform.up*speed;
	}
	public IEnumerator Start() {
		while(cel){
			// Checked ten times a second instead of every frame; the loop ends once cel is
			// destroyed, after which Update flies the rocket straight on.
			if(Vector2.Distance(cel.position, transform.position) < 0.5f)Zakoncz();
			yield return new WaitForSeconds(0.1f);
		}
	}
	public virtual void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Wrog") Zakoncz ();
	}
	public virtual void Zakoncz (){
		// The enabled flag guards against a second call, so the distance check and a trigger hit
		// in the same span explode and deal damage only once.
		if(!enabled) return;
		enabled = false;
		(GameObject.FindGameObjectWithTag("MainCamera").GetComponent("Panel") as Panel).EfektWybuchu (transform);
		Obrazenia();
		Destroy(gameObject);
	}
	public virtual void Obrazenia (){
		// eksplozja is the blast radius; each collider in it tagged "Wrog" takes obrazenia through
		// its Dane, so one blast can hit several enemies.
		foreach(Collider2D tmp in Physics2D.OverlapCircleAll(transform.position, eksplozja, maska)){
			if(tmp.tag == "Wrog") (tmp.GetComponent("Dane") as Dane).Zaatakowano(obrazenia);
		}
	}
	public virtual void Obrot(Vector3 punkt){
		Vector3 vectorToTarget = new Vector3(punkt.x,punkt.y,0) - transform.position;
		if (vectorToTarget != Vector3.zero) {
		float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
			// Atan2 gives the angle of the local x axis, so subtracting 90 points local up at the
			// target, the axis used for untargeted flight; e.g. a target straight above gives
			// angle 90 and z ends at 0.
			float wartosc = transform.eulerAngles.z-90;
			Vector3 tmp = transform.eulerAngles;
			tmp.z =wartosc;
			transform.eulerAngles = tmp;
		}
	}
	public virtual void Main () {
	}
}
