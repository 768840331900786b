/*
 * Checks how a level starts: the camera fade, the text command console, touch and pinch control of
 * the camera, and labels translated into English and Spanish.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InicioTests {
	private static Camera camara { get { return Object.FindObjectOfType<Camera> (); } }

	[Fact]
	public void El_fundido_empieza_opaco_y_se_va_en_un_segundo () {
		Escenas.crea ();
		Camara_fundido fundido = Object.FindObjectOfType<Camara_fundido> ();
		Assert.Equal (1f, fundido.mtr.color.a);
		Escena.avanza (0.5f);
		Assert.InRange (fundido.mtr.color.a, 0.4f, 0.6f);
		Escena.avanza (0.5f);
		Assert.True (Object.FindObjectOfType<Camara_fundido> () == null);
	}

	[Fact]
	public void Una_linea_que_no_se_lee_se_contesta_y_las_siguientes_se_cumplen () {
		Escenas.crea ();
		// Each command line is parsed on its own. Each of the four malformed lines, one with a
		// number past the range of int, prints "unknown command: " followed by the line. The valid
		// commands after them still run, as the built tower shows in the state output.
		string salida = Escenas.ejecuta ("pieza 21 3", "pieza 2", "avanza x", "pieza 99999999999 1", "pieza 3 4", "boton 0", "avanza 0.1", "estado");
		Assert.Equal (new[] { "unknown command: pieza 21 3", "unknown command: pieza 2", "unknown command: avanza x", "unknown command: pieza 99999999999 1" },
			salida.Split ('\n').Take (4).Select (l => l.Trim ()));
		Assert.Contains ("torre Torre_flechas(Clone) celda 3,4", salida);
	}

	[Fact]
	public void Un_dedo_mueve_la_camara_al_reves_que_el_dedo () {
		Escenas.crea ();
		Escenas.ejecuta ("toca 10 0", "toca 0 5");
		// Only the last line of the state output is compared, and it holds the camera's position
		// and zoom.
		Assert.Equal ("camara (28.0, 45.0, 29.0) zoom 60", Escenas.ejecuta ("estado").Trim ().Split ('\n').Last ());
	}

	[Fact]
	public void Dos_dedos_acercan_y_alejan_en_perspectiva_y_en_ortografica () {
		Escenas.crea ();
		Escenas.ejecuta ("pellizca 10");
		// A pinch of 10 takes the perspective field of view to 58. In orthographic mode
		// orthographicSize changes instead and fieldOfView stays at 58, and a large pinch stops
		// the size at 0.1.
		Assert.Equal (58f, camara.fieldOfView, 0.001f);
		camara.orthographic = true;
		Escenas.ejecuta ("pellizca -10");
		Assert.Equal ((7f, 58f), (camara.orthographicSize, camara.fieldOfView));
		Escenas.ejecuta ("pellizca 100");
		Assert.Equal (0.1f, camara.orthographicSize);
	}

	[Fact]
	public void Los_textos_se_traducen_en_ingles_y_en_español () {
		Escenas.crea ("Nivel4", "ES");
		Text oro = Escenas.todos<Text> ().Single (t => t.name == "Etiqueta_oro");
		Assert.Equal ("Oro", oro.text);
		Traducete traducete = oro.GetComponent<Traducete> ();
		traducete.refresh ();
		Assert.Equal ("Oro", oro.text);
		traducete.set_texto ("siguiente_oleada");
		Assert.Equal ("Siguiente oleada", oro.text);
		// A key with no translation is shown as the key itself.
		traducete.set_texto ("sin_traduccion");
		Assert.Equal ("sin_traduccion", oro.text);
		// Rebuilding the level in English replaces the labels with their English texts.
		Escenas.crea ("Nivel4", "EN");
		Assert.Equal ("Gold Population", string.Join (" ", Escenas.todos<Text> ().Where (t => t.name == "Etiqueta_oro" || t.name == "Etiqueta_poblacion").Select (t => t.text)));
	}
}
