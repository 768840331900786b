/*
 * Drives one tower's build button. set_up loads the tower prefab by name from Resources, copies
 * its gold price and icon onto the button, and destroys the instance. check_precio tests
 * interfaz's gold, gas and population against the tower's cost. estado_boton enables the button
 * only when that test passes.
 */
using UnityEngine;
using UnityEngine.UI;
public class BotonTorre : MonoBehaviour {

	public string prefab;
	public Torre torre;
	public bool disabled;
	public Button boton;
	public Interfaz interfaz;
	public Text label_precio; 
	// Use this for initialization
	void Awake () {
		if (prefab !=string.Empty) {
			set_up (prefab);
		}

	}
	void Start(){

	}
	// Update is called once per frame
	void Update () {}

	public void set_up(string pref){
		prefab = pref;
		// An empty name hides the button, and check_precio then returns 0.
		if (pref != string.Empty) {
			gameObject.SetActive (true);
			GameObject obj; 
			obj = Instantiate(Resources.Load("Torres/"+prefab, typeof(GameObject)) )as GameObject;
			torre = obj.GetComponent<Torre> ();
			label_precio.text = torre.oro + "";
			GetComponent<Image> ().sprite = torre.icono;
			Destroy (obj.gameObject);
		} else {
			gameObject.SetActive (false);

		}
		estado_boton ();

	}
	/// <summary>
	/// Returns 0 when affordable, or else the first shortfall: 1 gold, 2 gas, 3 population. For
	/// example, with 5 of 6 population used, a tower needing 2 gives 3.
	/// </summary>
	public int check_precio(){
		int retorno = 0;
		if (prefab != string.Empty) {
			if (interfaz.oro < torre.oro) {
				retorno = 1;
			} else if (interfaz.gas < torre.gas) {
				retorno = 2;
			} else if (interfaz.poblacion + torre.poblacion > interfaz.poblacion_max) {
				retorno = 3;
			}
		}
		return retorno;
	}
	public void estado_boton(){
		
		if (check_precio () == 0) {
			boton.interactable = true;
		} else {
			boton.interactable = false;
		}
	}
	public void mostrar_descripcion(bool muestro=true){
		Vector2 pos = transform.position;
		pos.x = pos.x-10;
		GameObject obj;
		obj = Instantiate(Resources.Load("UI/marco_descripcion", typeof(GameObject)) )as GameObject;
		obj.transform.SetParent (FindObjectOfType<Interfaz>().transform, false);
		obj.GetComponentInChildren<Text>().text = interfaz.lenguaje.get_palabra( torre.nombre,null)+": "+interfaz.lenguaje.get_palabra (torre.descripcion,null);
		interfaz.marco_descripcion=obj;
	}
}
