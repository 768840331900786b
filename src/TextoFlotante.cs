/*
 * Moves the object upward at velocidad units per second and destroys it after tiempo seconds.
 */
using UnityEngine;

public class TextoFlotante : MonoBehaviour {
	private float tiempo_cont;
	public float tiempo=1.2f;
	public float velocidad=1.0f;
	void Update () {
		if (tiempo > tiempo_cont) {
			tiempo_cont += Time.deltaTime * 1.0f;
			transform.Translate(Vector3.up * velocidad*Time.deltaTime);

		} else {
			Destroy (gameObject);
		}
	}
}
