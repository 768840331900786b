/*
 * Checks the build interface on Nivel4: choosing a tile with the pieza command, the buttons with
 * their prices and why a price is refused, building and upgrading towers, the translated
 * description frame, what a kill pays, lives lost at the exit, and the victory message.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InterfazTests {
	/// <summary>
	/// Lists the names of the towers whose nearest Pieza up the parent chain is p, that is, the
	/// towers built on that tile.
	/// </summary>
	private static string[] torres_en (Pieza p) {
		return Escenas.todos<Torre> ().Where (t => t.GetComponentInParent<Pieza> () == p).Select (t => t.name).ToArray ();
	}

	[Fact]
	public void Una_pieza_libre_ofrece_torres_y_se_construye_pagando () {
		Nivel n = Escenas.crea ();
		Interfaz i = Escenas.interfaz;
		Escenas.ejecuta ("pieza 3 4");
		Assert.Equal (new[] { "50", "70", "60" }, i.botones.Select (b => b.label_precio.text));
		Escenas.ejecuta ("boton 0", "avanza 0.02");
		Pieza p = n.mapa.piezas [3, 4];
		Assert.Equal (new[] { "Torre_flechas(Clone)" }, torres_en (p));
		Assert.True (p.ocupado && p.torre);
		// Building Torre_flechas costs 50 of the starting 150 gold and takes 1 population.
		Assert.Equal ((100, 1), (i.oro, i.poblacion));
		Assert.Equal ("100", i.texto_oro.text);
		// The built tower's tile offers its upgrade alone.
		Assert.Equal (new[] { true, false, false }, i.botones.Select (b => b.gameObject.activeInHierarchy));
		Assert.Equal ("Torre_flechas2", i.botones [0].prefab);
	}

	[Fact]
	public void El_precio_se_niega_por_oro_gas_o_poblacion_y_un_camino_no_ofrece_nada () {
		Nivel n = Escenas.crea ();
		Interfaz i = Escenas.interfaz;
		Escenas.ejecuta ("pieza 3 4", "avanza 0.02");
		// A result of 0 means the price can be paid. The third tower is refused and its button is
		// not interactable. Later, 40 gold, below the first tower's 50, gives 1, and a population
		// of 10 gives 3.
		Assert.Equal (new[] { 0, 0, 2 }, i.botones.Select (b => b.check_precio ()));
		Assert.False (i.botones [2].boton.interactable);
		Escenas.ejecuta ("boton 2");
		Assert.False (n.mapa.piezas [3, 4].ocupado);
		i.construye (i.botones [2]);
		// Calling construye directly is refused as well: gold stays at 150 and population at 0.
		Assert.Equal ((150, 0), (i.oro, i.poblacion));
		i.oro = 40;
		Assert.Equal (1, i.botones [0].check_precio ());
		i.oro = 500;
		i.poblacion = 10;
		Assert.Equal (3, i.botones [0].check_precio ());
		// The tile at 1,10 offers no button at all.
		Escenas.ejecuta ("pieza 1 10");
		Assert.All (i.botones, b => Assert.False (b.gameObject.activeInHierarchy));
	}

	[Fact]
	public void Una_torre_se_mejora_devolviendo_su_poblacion () {
		Nivel n = Escenas.crea ();
		Interfaz i = Escenas.interfaz;
		i.gas = 2;
		Escenas.ejecuta ("pieza 3 4", "boton 0", "avanza 0.02", "pieza 3 4", "boton 0", "avanza 0.02");
		Assert.Equal (new[] { "Torre_flechas2(Clone)" }, torres_en (n.mapa.piezas [3, 4]));
		// The upgrade to Torre_flechas2 costs 80 more gold and the 2 gas set beforehand.
		// Population stays at 1 because the first tower's population is given back.
		Assert.Equal ((150 - 50 - 80, 0, 1), (i.oro, i.gas, i.poblacion));
		Assert.All (i.botones, b => Assert.False (b.gameObject.activeInHierarchy));
	}

	[Fact]
	public void La_descripcion_de_una_torre_sale_traducida_y_se_cierra_al_elegir_otra_pieza () {
		Escenas.crea ("Nivel4", "ES");
		Interfaz i = Escenas.interfaz;
		Escenas.ejecuta ("pieza 3 4", "descripcion 0");
		Assert.Equal ("Torre de flechas: Dispara flechas guiadas al primer enemigo a su alcance", i.marco_descripcion.GetComponentInChildren<Text> ().text);
		Escenas.ejecuta ("pieza 3 5", "avanza 0.02");
		Assert.DoesNotContain (Escenas.todos<Image> (), m => m.name == "marco_descripcion(Clone)");
	}

	[Fact]
	public void Una_muerte_paga_oro_gas_y_puntos_con_su_mas_n () {
		Escenas.crea ();
		Interfaz i = Escenas.interfaz;
		Escena.avanza (1.3f);
		Escenas.pon ("Mobs/K11", new Vector3 (30, 2, 30)).GetComponent<IA> ().muere ();
		// Gold goes from 150 to 165, matching the single floating "+15", and the floating text is
		// gone 1.3 s later.
		Assert.Equal ((165, 2, 12), (i.oro, i.gas, i.puntuacion));
		Assert.Equal (new[] { "+15" }, Escenas.todos<TextoFlotante> ().Select (t => t.GetComponent<Text> ().text));
		Escena.avanza (1.3f);
		Assert.Empty (Escenas.todos<TextoFlotante> ());
	}

	[Fact]
	public void Llegar_a_la_salida_quita_vidas_y_sin_vidas_se_pierde () {
		Escenas.crea ();
		Interfaz i = Escenas.interfaz;
		i.vidas = 2;
		Escenas.pon ("Mobs/K13", new Vector3 (54, 1, 27));
		Escena.avanza (0.04f);
		// (54, 1, 27) is cell 18,9, Nivel4's exit, and each mob that reaches it costs one life. At
		// zero lives the defeat message is shown and time stops with timeScale 0.
		Assert.Equal ((1, "", 1f), (i.vidas, i.texto_mensaje.text, Time.timeScale));
		Escenas.pon ("Mobs/S01", new Vector3 (54, 1, 27));
		Escena.avanza (0.04f);
		Assert.Equal ((0, "Defeat", 0f), (i.vidas, i.texto_mensaje.text, Time.timeScale));
	}

	[Fact]
	public void Se_gana_cuando_todo_spawn_acaba_y_no_queda_enemigo () {
		Nivel n = Escenas.crea ();
		Interfaz i = Escenas.interfaz;
		GameObject mob = Escenas.pon ("Mobs/B20", new Vector3 (30, 2, 30));
		n.spawn_points [0].oleadas = new Wave[0];
		n.spawn_points [0].start_spawn ();
		Escena.avanza (0.04f);
		// Emptying a spawn's waves and starting it counts that spawn as finished. Victory waits
		// for both spawns to finish and for the last mob to be gone.
		Assert.Equal ((1, ""), (i.spawns_terminados, i.texto_mensaje.text));
		n.spawn_points [1].oleadas = new Wave[0];
		n.spawn_points [1].start_spawn ();
		Escena.avanza (0.04f);
		Assert.Equal ((2, ""), (i.spawns_terminados, i.texto_mensaje.text));
		Object.Destroy (mob);
		Escena.avanza (0.04f);
		Assert.Equal ("Victory!", i.texto_mensaje.text);
	}
}
