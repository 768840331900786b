/*
 * At start, adds a BoxCollider sized to the RectTransform's width and height with depth 1,
 * matching the UI rectangle.
 */
using UnityEngine;

public class CreaColisionador : MonoBehaviour {

	public BoxCollider colider;
	// Use this for initialization
	void Start () {


		colider=	gameObject.AddComponent <BoxCollider>();

		float largo = 1;
		float alto = 1;

		Vector2 tamaño = GetComponent<RectTransform> ().rect.size;
		largo = tamaño [0];
		alto = tamaño [1];

		colider.size= new Vector3 (largo,alto,1);

	}
}
