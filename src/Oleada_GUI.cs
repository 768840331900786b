/*
 * Shows a spinning panel above a spawn that lists the wave coming next. It builds the panel from
 * prefabs loaded from Resources: a top piece, then one line per mob entry with its icon, name and
 * total count, then a bottom piece. Every object it creates goes into labels_oleada, so the whole
 * panel can be destroyed at once before Spawn rebuilds it for the following wave.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Oleada_GUI : MonoBehaviour {
	public Image fondo;
	public Spawn spawn;
	private Vector3 velocidad_rotacion_fondo = new Vector3(0,0,0.5f);
	private List<GameObject> labels_oleada;
	public Text contador;

    // Use this for initialization
    void Start () {
		labels_oleada = new List<GameObject> ();
	}

    // Update is called once per frame
    void Update () {
		fondo.transform.Rotate (velocidad_rotacion_fondo);
		// The canvas camera is assigned again on every frame.
		GetComponent<Canvas> ().worldCamera = FindObjectOfType<Camera> ();
	}

	public void crea_informacion(Wave oleada){
		Vector3 vectorcito = transform.position;
		Quaternion qt = transform.rotation;
		// Pieces are laid out from the GUI's own position: 6 units along x and 1 along z, then
		// each further piece goes 1.7 lower in z.
		vectorcito.x += 6;
		vectorcito.z += 1;
		labels_oleada.Add( Instantiate (Resources.Load("UI/Top_Waves", typeof(GameObject)), vectorcito, qt) as GameObject);

		for (int i = 0; i < oleada.numero_mobs; i++) {
			vectorcito.z -= 1.7f;
			// The count shown is the total for the whole wave. For example, 2 mobs per batch
			// released 4 times is shown as "x8".
			crea_linea (vectorcito, oleada.mobs [i], oleada.cantidad_mobs [i]*oleada.veces_espanea[i]);

		}
		vectorcito.z -= 1.7f;
		labels_oleada.Add( Instantiate (Resources.Load("UI/Bot_Waves", typeof(GameObject)), vectorcito, qt) as GameObject);
	}
	public void crea_linea(Vector3 posicion, string nombre, int cantidad){
		Quaternion qt = transform.rotation;

		GameObject line = Instantiate (Resources.Load("UI/Mid_Waves", typeof(GameObject)), posicion, qt) as GameObject;

		Image[] imagenes = line.GetComponentsInChildren <Image> ();
		// Only the second Image found among the line's children receives the mob icon, loaded by
		// mob name.
		imagenes [1].sprite = Resources.Load ("Mobs/Iconos/" + nombre, typeof(Sprite)) as Sprite;
		Text[] texts = line.GetComponentsInChildren<Text> ();
		for (int i = 0; i < texts.Length; i++) {
			// The first Text child gets the mob name and every later Text child gets the count.
			if (i == 0) {
				texts [i].text = nombre;
			} else {
				texts [i].text = "x"+cantidad.ToString();
			}
		}
		labels_oleada.Add (line);
	}
    public void destruye_informacion(){
		foreach (GameObject o in labels_oleada) {
			Destroy (o);
		}
    }
}
