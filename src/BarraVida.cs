/*
 * Shows a bar scaled to valor / valor_maximo, and asks the parent IA to remove it after about one
 * second without a refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarraVida : MonoBehaviour {

	public float valor;
	public float valor_maximo;
	public Image barra;
	float contador;
	float contador_max =1f;

	void Awake(){

	}

	// Update is called once per frame
	void Update () {
		if (contador < contador_max ) {
			contador += Time.deltaTime * 1f;
		}
		else
		{
			contador = 0f;
			GetComponentInParent<IA> ().quitar_barra_vida ();
		}
	}
	public void refresca(float valor1,float valor2){
		valor = valor1;
		valor_maximo = valor2;
		float cant = 0f;
		// A zero maximum gives an empty bar instead of a division by zero; for example, 30 of 120
		// scales x to 0.25.
		if (valor_maximo != 0f) {
			cant = valor / valor_maximo;
		} else {
			cant = 0f;
		}
		barra.transform.localScale = new Vector3 ( cant, 1f, 1f);
		// Resetting the timer keeps the bar up for another second.
		contador = 0f;
	}
}
