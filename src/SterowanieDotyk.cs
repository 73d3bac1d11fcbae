/*
 * Touch steering for the player. Each unpaused frame the first touch's drag moves the object, then
 * the player's and the camera's Rigidbody2D both scroll up by panel.predkosc. The player is then
 * clamped to plus or minus Panel.limit horizontally and to between 1 below and 6 above the
 * camera's y.
 */
using UnityEngine;

[System.Serializable]
public class SterowanieDotyk : MonoBehaviour {
	[HideInInspector] public float czulosc;
	private Rigidbody2D kamera;
	private Panel panel;
	public SterowanieDotyk(){
		czulosc=0.02f;
	}
	public virtual void Start () {
		 // The third character of the "Opcje" preference must be a digit; e.g. "3" gives 0.005 +
		 // 0.015 = 0.02.
		 czulosc=0.005f+int.Parse (PlayerPrefs.GetString("Opcje").Substring(2,1))*0.005f;
		 kamera =GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Rigidbody2D>();
		 panel = kamera.transform.GetComponent("Panel") as Panel;
	}
	public virtual void Update(){
		if(Panel.blokada)return;
		if(Input.touchCount > 0){
			Sterowanie();
		}
		GetComponent<Rigidbody2D>().position = new Vector2(GetComponent<Rigidbody2D>().position.x, GetComponent<Rigidbody2D>().position.y + panel.predkosc);
		kamera.position= new Vector2(kamera.position.x, kamera.position.y+panel.predkosc);
		float wartosc = kamera.position.y;
		transform.position = new Vector3 (Mathf.Clamp(transform.position.x, -Panel.limit, Panel.limit),  
    		Mathf.Clamp(transform.position.y, wartosc-1, wartosc+6), 0.0f);
	}
	public virtual void Sterowanie(){
		Touch value = Input.GetTouch(0);
        // Scales the drag to this frame's length; e.g. a 0.016 s frame against a 0.032 s touch
        // delta halves the move. A zero, NaN or infinite ratio, such as from a touch deltaTime of
        // 0, falls back to 0.1.
        float deltaFactor = Time.deltaTime / value.deltaTime;
        if (deltaFactor == 0f || float.IsNaN(deltaFactor) || float.IsInfinity(deltaFactor))
            deltaFactor = 0.1f;
        Vector2 deltaMove = value.deltaPosition * deltaFactor; 
		Vector3 cos =  new Vector3(deltaMove.x*czulosc, deltaMove.y*czulosc,0);
		transform.Translate(cos);
	}
	public virtual void Main () {
	}
}
