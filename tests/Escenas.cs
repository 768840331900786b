/*
 * Helpers that every test class uses to build a level scene, feed it text commands and read
 * objects back from it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One engine scene at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Scenes built by the start's own builder, and what the tests read from them.</summary>
static class Escenas {
	public static Nivel crea (string nivel = "Nivel4", string idioma = "EN") {
		// The random seed is reset before every build, so any random choices made while the scene
		// is built repeat from test to test.
		UnityEngine.Random.InitState (7);
		return Escena.crea (nivel, idioma);
	}
	public static string ejecuta (params string[] comandos) {
		StringWriter salida = new StringWriter ();
		foreach (string c in comandos) Escena.ejecuta (c, salida);
		return salida.ToString ();
	}
	public static Interfaz interfaz { get { return Object.FindObjectOfType<Interfaz> (); } }
	public static T[] todos<T> () where T : Object { return Object.FindObjectsOfType<T> (); }
	public static GameObject pon (string recurso, Vector3 donde) {
		return Object.Instantiate (Resources.Load (recurso, typeof (GameObject)), donde, new Quaternion (0, 0, 0, 0)) as GameObject;
	}
	/// <summary>
	/// A cell is 3 units wide: (30, 0, 30) rounds to cell 10,10 and (54, 1, 27) to 18,9.
	/// </summary>
	public static int[] celda (Vector3 v) { return new[] { (int)System.Math.Round (v.x / 3), (int)System.Math.Round (v.z / 3) }; }
	/// <summary>
	/// Lists the cells whose tile satisfies que as "x,y" pairs joined by spaces, x-major, so
	/// Nivel4's start cells give "1,18 7,18".
	/// </summary>
	public static string celdas (Nivel n, System.Func<Pieza, bool> que) {
		return string.Join (" ", Enumerable.Range (0, n.mapa_ancho).SelectMany (x => Enumerable.Range (0, n.mapa_alto).Select (y => (x, y)))
			.Where (c => que (n.mapa.piezas [c.x, c.y])).Select (c => c.x + "," + c.y));
	}
}
