/*
 * Keyboard steering with the same upward scroll of player and camera as the touch version, moving
 * by the input axes times speed.
 */
using UnityEngine;

[System.Serializable]
public class SterowanieKlawiatura : MonoBehaviour {
	public float speed;
	private Rigidbody2D kamera;
	private Panel panel;
	public virtual void Start () {
		kamera =GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Rigidbody2D>();
		panel = kamera.transform.GetComponent("Panel") as Panel;
	}
	public virtual void Update () {
		if(Panel.blokada)return;
		GetComponent<Rigidbody2D>().position = new Vector2(GetComponent<Rigidbody2D>().position.x, GetComponent<Rigidbody2D>().position.y + panel.predkosc);
		kamera.position= new Vector2(kamera.position.x, kamera.position.y+panel.predkosc);
		float wartosc = kamera.position.y;
		// Input is added before clamping, so the player stays within 2.5 units of x = 0 and
		// between 1 below and 6 above the camera's y.
		transform.position = new Vector3 (Mathf.Clamp(transform.position.x + Input.GetAxis("Horizontal") * speed, -2.5f, 2.5f),  
			Mathf.Clamp(transform.position.y + Input.GetAxis("Vertical") * speed, wartosc-1, wartosc+6), 0.0f);
	}
	public virtual void Main () {
	}
}
