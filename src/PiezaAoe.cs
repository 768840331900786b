/*
 * When a unit enters this tile's trigger, it is sent toward a next tile chosen by the Pieza. On a
 * spawn whose start is false, units of class 0 are killed instead.
 */
using UnityEngine;

public class PiezaAoe : MonoBehaviour {
	public Pieza pieza;
	private bool start = true;
	// Use this for initialization
	void Awake () {
		if (pieza.GetComponent<Spawn> () != null && pieza.GetComponent<Spawn> ().start==false) {
			start = false;
		}
	}

	void Start () {
	}
	void Update () {
	}
	public void OnTriggerEnter(Collider quien){
		if (quien.GetComponent<IA> () != null) {
			IA ia = quien.GetComponent<IA> ();
			if (start) {
				ia.set_target (pieza.get_direccion(ia.acuatico,ia.aereo));
			} else {
				if (ia.clase == 0) {
					ia.muere (-1);
				}
			}
		}
	}
}
