using UnityEngine;

/// <summary>
/// Base of the levels: the map, the spawn point slots and the waves each slot runs.
/// </summary>
public abstract class Nivel : MonoBehaviour {
	public int mapa_ancho = 21;
	public int mapa_alto = 21;
	public int numero_oleadas = 5;
	public int numero_spawns = 5;
	public Interfaz interfaz;
	public Mapa mapa;
	public float game_speed;
	public Spawn[] spawn_points;
	public Wave[][] oleadas;

	void Update () {
		acciones_extra ();
	}

	public void set_interfaz () {
		interfaz = FindObjectOfType<Interfaz> ();
		game_speed = interfaz.game_speed;
	}

	public void get_spawn_points () {
		spawn_points = new Spawn[numero_spawns];
		add_spawn_point ();
	}

	/// <summary>
	/// Puts each start spawn of the scene that is in no slot yet into the next slot never used, and
	/// returns the GameObject of the first one added. A finished spawn keeps its slot.
	/// </summary>
	public GameObject add_spawn_point () {
		GameObject primero = null;
		foreach (Spawn s in FindObjectsOfType<Spawn> ()) {
			int libre = System.Array.FindIndex (spawn_points, x => ReferenceEquals (x, null));
			if (!s.start || System.Array.IndexOf (spawn_points, s) >= 0 || libre < 0) {
				continue;
			}
			spawn_points [libre] = s;
			if (primero == null) {
				primero = s.gameObject;
			}
		}
		return primero;
	}

	public void init_waves () {
		oleadas = new Wave[numero_spawns][];
		for (int i = 0; i < numero_spawns; i++) {
			oleadas [i] = new Wave[numero_oleadas];
		}
	}

	/// <summary>
	/// Hands row i of oleadas to slot i, up to its first empty entry.
	/// </summary>
	public void set_spawn_points () {
		for (int i = 0; i < spawn_points.Length; i++) {
			if (spawn_points [i]) {
				int n = System.Array.IndexOf (oleadas [i], null);
				if (n < 0) {
					n = oleadas [i].Length;
				}
				spawn_points [i].oleadas = new Wave[n];
				System.Array.Copy (oleadas [i], spawn_points [i].oleadas, n);
			}
		}
	}

	/// <summary>
	/// Starts every spawn in a slot that has not started yet.
	/// </summary>
	public void start_waves (bool ya) {
		foreach (Spawn s in spawn_points) {
			if (s && s.oleada_actual == -1) {
				s.start_spawn (ya);
			}
		}
	}

	public abstract void set_waves ();
	public abstract void acciones_extra ();
}
