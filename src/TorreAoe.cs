using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Range trigger that tracks enemies inside it and picks one by priority.
/// </summary>
public class TorreAoe : MonoBehaviour {
	public Torre torre;

	private List<GameObject> targets; //targets de la torre que pueden ser aereos o terrestres
	// Use this for initialization
	void Awake () {
		targets = new List<GameObject> ();
	}

	void Start () {
	}

	void Update () {
	}
	public void OnTriggerEnter(Collider quien){
		if (quien.GetComponent<IA> () != null) {
			add_target (quien.gameObject);
		}
	}
	public void OnTriggerExit(Collider quien){
		if (quien.GetComponent<IA> () != null) {
			delete_target (quien.gameObject);
		}
	}
	public void add_target(GameObject quien){
		targets.Add (quien);
	}

	public void delete_target(GameObject quien){
		for (int i = 0; i < targets.Count; i++) {
			// Only the first matching entry is removed; duplicate entries would each need their
			// own exit.
			if (targets [i].GetInstanceID () == quien.GetInstanceID ()) {
				targets.RemoveAt (i);
				break;
			}
		}
	}

	/// <summary>
	/// Order 0 takes the oldest entry, 1 the newest, 2 the highest puntuacion, 3 the lowest; other
	/// values give null.
	/// </summary>
	public GameObject get_target(int order){
		int elegido = -1;
		int control = 0;
		if (targets.Count > 0) {
			if (order == 0) {
				elegido = 0;
				// control caps the scan at the list size so invisible targets cannot loop forever.
				while (control < targets.Count) { //hago esto para poder evitar el bucle infinito
					if (valid_target (elegido)) {
						break;
					}
					control++;
					elegido++;
				}
			} else if (order == 1) {
				elegido = targets.Count - 1;
				while (control < targets.Count) { //hago esto para poder evitar el bucle infinito
					if (valid_target (elegido)) {
						break;
					}
					control++;
					elegido--;
				}
			} else if (order == 2) {
				elegido = -1;
				for (int i = 0; i < targets.Count; i++) {
					if (valid_target (i)) {
						// Only valid entries compete; the first one found is the first candidate.
						if (elegido < 0 || targets [elegido].GetComponent<IA> ().puntuacion < targets [i].GetComponent<IA> ().puntuacion) {
							elegido = i;
						}
					}
				}
			} else if (order == 3) {
				elegido = -1;
				for (int i = 0; i < targets.Count; i++) {
					if (valid_target (i)) {
						if (elegido < 0 || targets [elegido].GetComponent<IA> ().puntuacion > targets [i].GetComponent<IA> ().puntuacion) {
							elegido = i;
						}
					}
				}
			}
			// If the scan passes every entry, elegido is outside the list and nothing is returned.
			if (elegido < 0 || elegido >= targets.Count) {
				return null;
			}
			if (targets [elegido] != null) {
				return targets [elegido];
			} else {
				targets.RemoveAt (elegido); //Si el gameobject elegido es nulo lo elimino de la lista (esto sucederia si se ha destruido)
				return null;//devuelve null y se queda esperando en la siguiente actualizacion.
			}
		}
		return null;
	}
	/// <summary>
	/// Removes destroyed entries while checking, which shortens the list the callers are walking.
	/// </summary>
	private bool valid_target(int chosen){
		if (targets [chosen] != null) {
			if (!targets [chosen].GetComponent<IA> ().invisible) {//Si es invisible directamente lo descarto y miro al siguiente
				return true;//Si no es invisible compruebo los parametros que afectan a la seleccion, por ahora nada
			}
		} else {
			targets.RemoveAt (chosen); //Si el gameobject elegido es nulo lo elimino de la lista (esto sucederia si se ha destruido)
			return false;
		}
		return false;
	}
	/// <summary>
	/// Area towers hit every listed enemy each time they fire.
	/// </summary>
	public void haz_daño(){
		Vector3 damage;
		damage.x = torre.proyectil_daño_vida;
		damage.y = torre.proyectil_daño_armadura;
		damage.z= torre.proyectil_daño_escudo;
		for (int i = 0; i < targets.Count; i++) {
			if (targets [i] != null) {
				targets [i].GetComponent<IA> ().sufre_daño (damage);
			}
		}
	}
}
