/*
 * Checks level maps: the start and exit cells each level lays out, a ground enemy following the
 * path to the exit, and the different routes ground and flying enemies take where Nivel5's water
 * meets the path.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MapaTests {
	[Fact]
	public void Cada_nivel_pone_sus_casillas_de_salida_y_de_llegada () {
		var esperado = new Dictionary<string, (string, string)> {
			{ "NivelTest", ("1,10", "3,19") }, { "Nivel4", ("1,18 7,18", "18,9") },
			{ "Nivel5", ("1,19 19,19", "9,11 11,11") }, { "Nivel6", ("1,20", "1,1") },
		};
		foreach (var nivel in esperado) {
			Nivel n = Escenas.crea (nivel.Key);
			// A tile is a start when it carries a Spawn whose start is set, and an exit when its
			// Spawn's start is unset.
			string inicios = Escenas.celdas (n, p => p.GetComponent<Spawn> () != null && p.GetComponent<Spawn> ().start);
			string salidas = Escenas.celdas (n, p => p.GetComponent<Spawn> () != null && !p.GetComponent<Spawn> ().start);
			Assert.Equal (nivel.Value, (inicios, salidas));
		}
	}

	[Fact]
	public void Un_enemigo_sigue_el_camino_hasta_la_salida_y_quita_una_vida () {
		Nivel n = Escenas.crea ("Nivel5");
		GameObject mob = Escenas.pon ("Mobs/K13", new Vector3 (3, 1, 57));
		HashSet<(int, int)> pisadas = new HashSet<(int, int)> ();
		// Runs up to 3000 frames and stops as soon as the mob is destroyed, recording each cell it
		// stands on.
		for (int i = 0; i < 3000 && mob; i++) {
			int[] c = Escenas.celda (mob.transform.position);
			pisadas.Add ((c [0], c [1]));
			Engine.Step (Escena.paso);
		}
		Assert.False (mob);
		// Reaching the exit destroys the mob and lowers lives to 19.
		Assert.Equal (19, Escenas.interfaz.vidas);
		Assert.All (pisadas, c => Assert.True (n.mapa.piezas [c.Item1, c.Item2].terrestre, c + " is off the path"));
		Assert.Contains ((10, 3), pisadas);
	}

	[Fact]
	public void Un_enemigo_de_tierra_no_toma_el_agua_y_uno_que_vuela_si () {
		Nivel5 n = (Nivel5)Escenas.crea ("Nivel5");
		// With contador_max at 1, the 1.1 s run is long enough for Nivel5's timed additions to
		// take place.
		n.contador_max = 1;
		Escena.avanza (1.1f);
		// (1,5) is on the ground path down column 1; hola's water path from (0,5) goes on to (2,5).
		Pieza cruce = n.mapa.piezas [1, 5];
		Assert.True (n.mapa.piezas [2, 5].acuatico && !n.mapa.piezas [2, 5].terrestre);
		int[][] tierra = Enumerable.Range (0, 40).Select (i => Escenas.celda (cruce.get_direccion (false, false))).ToArray ();
		int[][] aire = Enumerable.Range (0, 40).Select (i => Escenas.celda (cruce.get_direccion (false, true))).ToArray ();
		// get_direccion is asked 40 times so that one varying answer would show. From (1,5),
		// ground always goes to (1,4), a flyer goes to (2,5) at least once, and with the first
		// argument true the answer is always (2,5).
		Assert.All (tierra, c => Assert.Equal (new[] { 1, 4 }, c));
		Assert.Contains (aire, c => c [0] == 2 && c [1] == 5);
		Assert.All (Enumerable.Range (0, 10), i => Assert.Equal (new[] { 2, 5 }, Escenas.celda (cruce.get_direccion (true, false))));
	}
}
