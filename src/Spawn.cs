/*
 * Runs a spawn's waves one after another. Each time the running Wave reaches state 2, Update
 * starts the next one by copying that entry's settings from oleadas into a new Wave component on
 * this object. Spawns with start set also create an Oleada_GUI above themselves, which always
 * shows the wave after the running one. Once the last wave has finished, the GUI is destroyed, the
 * interface's finished-spawn counter goes up and this component removes itself.
 */
using UnityEngine;

public class Spawn : MonoBehaviour {
	public int oleada_actual = -1;
	public bool start=true;
	private bool encendido;
	private static int tamaño = 3;
	public Wave[] oleadas;
	public Wave oleada;
	public Oleada_GUI informacion;

	// Use this for initialization
	void Start () {
		if (start) {
			Vector3 vectorcito = transform.position;
			vectorcito.y += 7;
			GameObject g = Instantiate (Resources.Load ("UI/Oleada_GUI", typeof(GameObject)), vectorcito, new Quaternion (0, 0, 0, 0)) as GameObject;
			g.transform.Rotate (new Vector3 (90, 0, 0));
			informacion = g.GetComponent<Oleada_GUI> ();
			informacion.spawn = this;
			// The first panel is drawn 2 seconds after Start.
			Invoke ("print_informacion", 2);

		}
	}

	// Update is called once per frame
	void Update () {
	    // oleada_actual starts at -1, so the first wave has to be started by an outside call to
	    // start_spawn.
	    if (oleada_actual >= 0 && oleada.estado == 2) {
			start_spawn ();
	    }
	}
	public void start_spawn(bool ya=false){
		if (start && oleada_actual < oleadas.Length-1) {
				oleada_actual++;
				Wave wave = gameObject.AddComponent<Wave>();
				wave.set_up( gameObject, oleadas[oleada_actual].numero_mobs, oleadas[oleada_actual].mobs, oleadas[oleada_actual].cantidad_mobs, oleadas[oleada_actual].intervalo_mobs, oleadas[oleada_actual].veces_espanea, oleadas[oleada_actual].oro, oleadas[oleada_actual].gas, oleadas[oleada_actual].delay_inicial); //Dependiendo del parametro que le demos al principio sera mejor o no
			
			// When ya is true, the new wave skips its initial delay.
			if (!ya) {
				wave.empieza ();
			}else{
				wave.empieza (true);
			}
				oleada = wave; //Hace que la oleada actual sea esta y la ejecuta
				// This runs after the increment, so the panel describes oleadas[oleada_actual +
				// 1], the wave after the one just started.
				print_informacion();
		} else if (oleada_actual == oleadas.Length - 1) {
			if (informacion.gameObject != null) {
				Destroy (informacion.gameObject);
			}
			FindObjectOfType<Interfaz> ().spawns_terminados++;
			Destroy (this);
		}
	}
	public void print_informacion(){
		if (oleada_actual+1 < oleadas.Length) {
			if (informacion != null) {
				informacion.destruye_informacion ();
				informacion.crea_informacion (oleadas [oleada_actual + 1]);
			}
		} else {
			// With no wave left, the panel is only cleared.
			informacion.destruye_informacion ();
		}
	}
	
}
