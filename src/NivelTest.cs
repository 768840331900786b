using UnityEngine;

/// <summary>
/// Test level: lays out three paths from the same start tile, then builds five waves per spawn
/// point before the spawns are configured.
/// </summary>
public class NivelTest : Nivel {
	void Start(){
		set_interfaz ();
		interfaz.dar_oro (150);
		interfaz.vidas = 500;
		mapa = new Mapa ();
		mapa.genera_mapa(mapa_ancho, mapa_alto, 0);
		Vector2[] puntos = new Vector2[3];
		puntos [0] = new Vector2 (1, 10);
		puntos [1] = new Vector2 (3, 10);
		puntos [2] = new Vector2 (3, 19);
		// The same start point (1,10) begins all three paths, so that tile ends up with several
		// exits and enemies pick among them at random.
		mapa.genera_camino (0, puntos, 3);
		puntos = new Vector2[3];
		puntos [0] = new Vector2 (1, 10);
		puntos [1] = new Vector2 (3, 10);
		puntos [2] = new Vector2 (3, 1);
		mapa.genera_camino (0, puntos, 1);
		puntos = new Vector2[2];
		puntos [0] = new Vector2 (1, 10);
		puntos [1] = new Vector2 (10, 10);
		mapa.genera_camino (0, puntos, 1);

		// Order matters: spawn points must be collected before set_waves indexes them, and waves
		// must exist before set_spawn_points hands them out.
		get_spawn_points ();
		set_waves ();
		set_spawn_points ();
	}

	void Update () {
	}
	
	/// <summary>
	/// Fills oleadas[spawn][wave]; each spawn gets the same five waves, so numero_oleadas above 5
	/// would repeat the last branch's arrays.
	/// </summary>
	public override void set_waves(){
		init_waves ();
		Wave wave = new Wave ();
		//Nombre del mob a espaniar
		int n_mobs = 1;
		string[] mobs_espaniar = new string[n_mobs];
		//Que cantidad
		int[] mobs_cantidad = new int[n_mobs];
		//Cada cuanto se espanea
		float[] mobs_intervalo = new float[n_mobs];
		//Veces que se espanea ese mob
		int[] mobs_veces = new int[n_mobs];
		int reward = 20;
		int gas_r = 0;
		float delay_inicial = 1;
		//Aqui se crea y asigna todo a cada spawn, tal y como se ha creado al principio.
		for (int i = 0; i < spawn_points.Length; i++) {
			// Empty slots in spawn_points are skipped, leaving their row of oleadas untouched.
			if (spawn_points [i]) {
				//Asignas las waves de un spawn mientras spawn!= null
				for (int j = 0; j < numero_oleadas; j++) {
					//Aqui creas la Wave y le asignas parametros, puedes hacerlo 1,2,3 o cuantas oleadas quieras.
					if (j == 0) {
						// The four arrays must all have n_mobs entries; entry k of each describes
						// the same mob group.
						n_mobs = 2;
						mobs_espaniar = new string[n_mobs];
						mobs_cantidad = new int[n_mobs];
						mobs_intervalo = new float[n_mobs];
						mobs_veces = new int[n_mobs];
						mobs_espaniar [0] = "B20";
						mobs_espaniar [1] = "B20";
						mobs_cantidad [0] = 2;
						mobs_cantidad [1] = 1;
						mobs_intervalo [0] = 3.0f;
						mobs_intervalo [1] = 0.5f;
						// Group 0 releases 2 mobs 4 times and group 1 releases 1 mob 10 times, so
						// this wave totals 18 mobs.
						mobs_veces [0] = 4;
						mobs_veces [1] = 10;
						// delay_inicial is counted in game-speed-scaled seconds before the first
						// release.
						delay_inicial = 1;//segundos
					} else if (j == 1) {
						n_mobs = 1;
						mobs_espaniar = new string[n_mobs];
						mobs_cantidad = new int[n_mobs];
						mobs_intervalo = new float[n_mobs];
						mobs_veces = new int[n_mobs];
						mobs_espaniar [0] = "B20";
						mobs_cantidad [0] = 1;
						mobs_intervalo [0] = 1.0f;
						mobs_veces [0] = 20;
						delay_inicial = 12;//segundos
					} else if (j == 2) {
						n_mobs = 2;
						mobs_espaniar = new string[n_mobs];
						mobs_cantidad = new int[n_mobs];
						mobs_intervalo = new float[n_mobs];
						mobs_veces = new int[n_mobs];
						mobs_espaniar [0] = "B20";
						mobs_espaniar [1] = "B20";
						mobs_cantidad [0] = 3;
						mobs_cantidad [1] = 2;
						mobs_intervalo [0] = 2.5f;
						mobs_intervalo [1] = 2f;
						mobs_veces [0] = 10;
						mobs_veces [1] = 6;
						delay_inicial = 11f;
					} else if (j == 3) {
						n_mobs = 3;
						mobs_espaniar = new string[n_mobs];
						mobs_cantidad = new int[n_mobs];
						mobs_intervalo = new float[n_mobs];
						mobs_veces = new int[n_mobs];
						mobs_espaniar [0] = "B20";
						mobs_espaniar [1] = "B20";
						mobs_espaniar [2] = "B20";
						mobs_cantidad [0] = 4;
						mobs_cantidad [1] = 1;
						mobs_cantidad [2] = 1;
						mobs_intervalo [0] = 3.0f;
						mobs_intervalo [1] = 2f;
						mobs_intervalo [2] = 0.5f;
						mobs_veces [0] = 10;
						mobs_veces [1] = 12;
						mobs_veces [2] = 38;
						delay_inicial = 15;
					} else if (j == 4) {
						n_mobs = 4;
						mobs_espaniar = new string[n_mobs];
						mobs_cantidad = new int[n_mobs];
						mobs_intervalo = new float[n_mobs];
						mobs_veces = new int[n_mobs];
						mobs_espaniar [0] = "V10";
						mobs_espaniar [1] = "S01";
						mobs_espaniar [2] = "K11";
						mobs_espaniar [3] = "K11";
						mobs_cantidad [0] = 4;
						mobs_cantidad [1] = 1;
						mobs_cantidad [2] = 1;
						mobs_cantidad [3] = 5;
						mobs_intervalo [0] = 3.0f;
						mobs_intervalo [1] = 2f;
						mobs_intervalo [2] = 0.5f;
						mobs_intervalo [3] = 1.0f;
						mobs_veces [0] = 11;
						mobs_veces [1] = 12;
						mobs_veces [2] = 38;
						mobs_veces [3] = 20;
						delay_inicial = 15;
					}
					// A fresh Wave per slot keeps each stored entry from sharing state with the
					// next iteration.
					wave = new Wave ();
					wave.set_up( spawn_points [i].gameObject, n_mobs, mobs_espaniar, mobs_cantidad, mobs_intervalo, mobs_veces, reward, gas_r, delay_inicial); //Dependiendo del parametro que le demos al principio sera mejor o no
					//y aqui se guardan, por eso el array de arrays tiene un tamaño igual a el numero de oleadas y el numero de spawns
					oleadas [i] [j] = wave;
				}
			}

		}
	}
	public override void acciones_extra(){
	}
	/// <summary>
	/// Adds a third path and a new spawn at runtime, stores its five waves in row 1 (the level has
	/// one start spawn, so the new one takes slot 1) and starts them at once.
	/// </summary>
	public void hola(){
		Vector2[] puntos = new Vector2[4];
		puntos [0] = new Vector2 (9, 9);
		puntos [1] = new Vector2 (9, 18);
		puntos [2] = new Vector2 (18, 18);
		puntos [3] = new Vector2 (18, 9);
		mapa.genera_camino (2, puntos, 3);
		GameObject spawn = add_spawn_point ();

		Wave wave = new Wave ();
		//Nombre del mob a espaniar
		int n_mobs = 1;
		string[] mobs_espaniar = new string[n_mobs];
		//Que cantidad
		int[] mobs_cantidad = new int[n_mobs];
		//Cada cuanto se espanea
		float[] mobs_intervalo = new float[n_mobs];
		//Veces que se espanea ese mob
		int[] mobs_veces = new int[n_mobs];
		int reward = 10;
		int gas_r = 0;
		float delay_inicial = 1;
		for (int j = 0; j < numero_oleadas; j++) {
			//Aqui creas la Wave y le asignas parametros, puedes hacerlo 1,2,3 o cuantas oleadas quieras.
			if (j == 0) {
				n_mobs = 1;
				mobs_espaniar = new string[n_mobs];
				mobs_cantidad = new int[n_mobs];
				mobs_intervalo = new float[n_mobs];
				mobs_veces = new int[n_mobs];
				mobs_espaniar [0] = "B20";
				mobs_cantidad [0] = 2;
				mobs_intervalo [0] = 0.5f;
				mobs_veces [0] = 20;
				delay_inicial = 1;//segundos
			} else if (j == 1) {
				n_mobs = 1;
				mobs_espaniar = new string[n_mobs];
				mobs_cantidad = new int[n_mobs];
				mobs_intervalo = new float[n_mobs];
				mobs_veces = new int[n_mobs];
				mobs_espaniar [0] = "B20";
				mobs_cantidad [0] = 2;
				mobs_intervalo [0] = 0.5f;
				mobs_veces [0] = 20;
				delay_inicial = 1;//segundos
			} else if (j == 2) {
				n_mobs = 1;
				mobs_espaniar = new string[n_mobs];
				mobs_cantidad = new int[n_mobs];
				mobs_intervalo = new float[n_mobs];
				mobs_veces = new int[n_mobs];
				mobs_espaniar [0] = "B20";
				mobs_cantidad [0] = 2;
				mobs_intervalo [0] = 0.5f;
				mobs_veces [0] = 20;
				delay_inicial = 1;//segundos
			} else if (j == 3) {
				n_mobs = 1;
				mobs_espaniar = new string[n_mobs];
				mobs_cantidad = new int[n_mobs];
				mobs_intervalo = new float[n_mobs];
				mobs_veces = new int[n_mobs];
				mobs_espaniar [0] = "B20";
				mobs_cantidad [0] = 2;
				mobs_intervalo [0] = 0.5f;
				mobs_veces [0] = 20;
				delay_inicial = 1;//segundos
			} else if (j == 4) {
				n_mobs = 1;
				mobs_espaniar = new string[n_mobs];
				mobs_cantidad = new int[n_mobs];
				mobs_intervalo = new float[n_mobs];
				mobs_veces = new int[n_mobs];
				mobs_espaniar [0] = "B20";
				mobs_cantidad [0] = 2;
				mobs_intervalo [0] = 0.5f;
				mobs_veces [0] = 20;
				delay_inicial = 1;//segundos
			}
			wave = new Wave ();
			wave.set_up( spawn, n_mobs, mobs_espaniar, mobs_cantidad, mobs_intervalo, mobs_veces, reward, gas_r, delay_inicial); //Dependiendo del parametro que le demos al principio sera mejor o no
			//y aqui se guardan, por eso el array de arrays tiene un tamaño igual a el numero de oleadas y el numero de spawns
			oleadas [1] [j] = wave;
		}

		// Spawns are reconfigured after the new waves are stored so the added spawn receives them.
		set_spawn_points ();
		start_waves (false);
	}
}
