using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part for one level: builds the level's scene and runs its first frame, runs the next ones and takes the player's
/// clicks and touches as typed commands.
/// </summary>
public static class Escena {
	public const float paso = 0.02f;
	private static readonly CultureInfo cultura = CultureInfo.InvariantCulture;

	public static Nivel crea (string nivel, string idioma) {
		Engine.Clear ();
		PlayerPrefs.SetString ("Idioma", idioma);
		GameObject camara = new GameObject ("Camara");
		camara.transform.position = new Vector3 (30, 45, 30);
		camara.transform.Rotate (new Vector3 (90, 0, 0));
		camara.AddComponent<Pinch2Zoom> ().camera = camara.AddComponent<Camera> ();
		Camara_fundido fundido = new GameObject ("Fundido").AddComponent<Camara_fundido> ();
		fundido.fader = 1;
		fundido.mtr = Resources.Load ("Materiales/fundido", typeof(Material)) as Material;
		UnityEngine.Object.Instantiate (Resources.Load ("UI/Interfaz", typeof(GameObject)));
		GameObject obj = new GameObject ("Nivel");
		Nivel n;
		switch (nivel) {
		case "NivelTest": n = obj.AddComponent<NivelTest> (); break;
		case "Nivel4": n = obj.AddComponent<Nivel4> (); break;
		case "Nivel5": n = obj.AddComponent<Nivel5> (); break;
		case "Nivel6": n = obj.AddComponent<Nivel6> (); break;
		default: throw new ArgumentException ("no level " + nivel + " (NivelTest, Nivel4, Nivel5, Nivel6)");
		}
		n.numero_oleadas = nivel == "Nivel5" || nivel == "Nivel6" ? 8 : 5;
		// The scene's first frame: the level lays its map before the player can act.
		Engine.Step (paso);
		return n;
	}

	public static void avanza (float segundos) {
		for (int i = (int)Math.Round (segundos / paso); i > 0; i--) {
			Engine.Step (paso);
		}
	}

	/// <summary>One command line: avanza, pieza, boton, descripcion, nivel, toca, pellizca or estado.</summary>
	public static void ejecuta (string linea, TextWriter salida) {
		try {
			orden (linea, salida);
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is OverflowException) {
			// A cell or button off its range, or numbers missing or that don't read: thrown before the command does anything.
			salida.WriteLine ("unknown command: " + linea);
		}
	}

	private static void orden (string linea, TextWriter salida) {
		string[] p = linea.Split (new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) {
			return;
		}
		Interfaz interfaz = UnityEngine.Object.FindObjectOfType<Interfaz> ();
		Nivel nivel = UnityEngine.Object.FindObjectOfType<Nivel> ();
		switch (p [0]) {
		case "avanza":
			avanza (float.Parse (p [1], cultura));
			break;
		case "pieza":
			Pieza pieza = nivel.mapa.piezas [int.Parse (p [1]), int.Parse (p [2])];
			(pieza.torre != null ? pieza.torre.gameObject : pieza.gameObject).SendMessage ("OnMouseDown");
			break;
		case "boton":
		case "descripcion":
			BotonTorre boton = interfaz.botones [int.Parse (p [1])];
			// A hidden button can be neither pointed at nor clicked.
			if (!boton.gameObject.activeInHierarchy) {
				break;
			}
			if (p [0] == "descripcion") {
				boton.mostrar_descripcion ();
			} else if (boton.boton.interactable) {
				boton.boton.onClick.Invoke ();
			}
			break;
		case "nivel":
			if (p.Length > 2) {
				nivel.gameObject.SendMessage (p [1], bool.Parse (p [2]));
			} else {
				nivel.gameObject.SendMessage (p [1]);
			}
			break;
		case "toca":
			toca (new Touch { position = new Vector2 (500, 500), deltaPosition = new Vector2 (float.Parse (p [1], cultura), float.Parse (p [2], cultura)), phase = TouchPhase.Moved });
			break;
		case "pellizca":
			float d = float.Parse (p [1], cultura) / 2;
			toca (new Touch { position = new Vector2 (400 - d, 500), deltaPosition = new Vector2 (-d, 0), phase = TouchPhase.Moved },
				new Touch { position = new Vector2 (600 + d, 500), deltaPosition = new Vector2 (d, 0), phase = TouchPhase.Moved });
			break;
		case "estado":
			estado (salida);
			break;
		default:
			salida.WriteLine ("unknown command: " + linea);
			break;
		}
	}

	private static void toca (params Touch[] dedos) {
		Engine.touches = dedos.ToList ();
		Engine.Step (paso);
		Engine.touches.Clear ();
	}

	private static string celda (Vector3 v) {
		return (int)Math.Round (v.x / 3) + "," + (int)Math.Round (v.z / 3);
	}

	// What the screen would show.
	private static void estado (TextWriter salida) {
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text> ()) {
			salida.WriteLine ("texto " + t.name + ": " + t.text);
		}
		foreach (IA ia in UnityEngine.Object.FindObjectsOfType<IA> ()) {
			salida.WriteLine ("enemigo " + ia.name + " celda " + celda (ia.transform.position) + " vida " + ia.vida.ToString ("0.#", cultura) + " escudo " + ia.escudo.ToString ("0.#", cultura));
		}
		foreach (Torre torre in UnityEngine.Object.FindObjectsOfType<Torre> ()) {
			// Towers on a tile; the copies a button reads its price from stand nowhere.
			if (torre.GetComponentInParent<Pieza> () != null) {
				salida.WriteLine ("torre " + torre.name + " celda " + celda (torre.transform.position));
			}
		}
		Camera camara = UnityEngine.Object.FindObjectOfType<Camera> ();
		salida.WriteLine ("camara " + camara.transform.position + " zoom " + (camara.orthographic ? camara.orthographicSize : camara.fieldOfView).ToString ("0.#", cultura));
	}
}
