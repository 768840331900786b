using UnityEngine;

/// <summary>
/// Fades a material's alpha: mode 1 goes from opaque to clear and then destroys this object, mode 2
/// goes from clear to opaque and stops.
/// </summary>
public class Camara_fundido : MonoBehaviour {

	// Use this for initialization
	public int fader;//0=ninguno 1=aclara 2=oscurece;
	public Material mtr;
	float alpha=1;
	float alpha_speed=1;

	void Start () {
		fade (fader);
	}
	
	// Update is called once per frame
	void Update () {
		if (fader == 1) {
			mtr.color = new Color(1f,1f,1f,alpha);
			// With alpha_speed 1 a full fade takes about one second.
			alpha -= alpha_speed * Time.deltaTime;
			if (alpha <= 0f) {
					fader =0;
					Destroy(this.gameObject);
			}
		
		}
		else if (fader == 2) {
			mtr.color = new Color(1f,1f,1f,alpha);
			alpha += alpha_speed * Time.deltaTime;
			if (alpha >= 1f) {
				fader =0;
			}

		}
	}
	public void fade(int c){
		fader= c;
		if (fader == 1) {
			// empezar opaco
			alpha=1f;
			mtr.color = new Color(1f,1f,1f,1f);
		}
		else if (fader == 2) {
			// empezar transparente
			alpha=0f;
			mtr.color = new Color(1f,1f,1f,0f);
		}
	}
}
