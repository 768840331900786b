/*
 * Checks the levels themselves: the spawns, waves and wave panel text each level starts with, how
 * waves release their groups, follow one another and pay gold, the spawns and map changes that
 * Nivel4, Nivel5 and Nivel6 add over time, and NivelTest's hola command.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NivelTests {
	[Fact]
	public void Un_nivel_empieza_con_sus_spawns_sus_oleadas_y_su_panel () {
		Nivel n = Escenas.crea ("Nivel4");
		Assert.Equal (new[] { "1,18", "7,18" }, n.spawn_points.Where (s => s).Select (s => string.Join (",", Escenas.celda (s.transform.position))));
		// Nivel4 has five spawn slots, and only the first two are set, each with 5 waves. An unset
		// slot counts 0 through Object's bool conversion.
		Assert.Equal (new[] { 5, 5, 0, 0, 0 }, n.spawn_points.Select (s => s ? s.oleadas.Length : 0));
		Escena.avanza (2.1f);
		string estado = Escenas.ejecuta ("estado");
		// After 2.1 s, both active spawns show "Next wave", and the panel lists V10 x4 followed by
		// K11 x6.
		Assert.Equal (2, estado.Split ('\n').Count (l => l == "texto Top_Waves(Clone): Next wave"));
		Assert.Contains ("texto Nombre: V10\ntexto Cantidad: x4\ntexto Nombre: K11\ntexto Cantidad: x6", estado);
	}

	[Fact]
	public void Las_oleadas_sueltan_sus_grupos_se_suceden_y_pagan () {
		Nivel n = Escenas.crea ("Nivel4");
		Escenas.ejecuta ("nivel start_waves true", "avanza 0.02");
		// Both groups of the first wave leave at once from both spawns: V10 and K11.
		Assert.Equal (new[] { "K11(Clone)", "K11(Clone)", "V10(Clone)", "V10(Clone)" }, Escenas.todos<IA> ().Select (i => i.name).OrderBy (x => x));
		Escena.avanza (1.2f);
		// Within 1.2 s each of the two spawns has released two more K11, six in all, and gold is
		// still the starting 150.
		Assert.Equal (2 + 2 * 2, Escenas.todos<IA> ().Count (i => i.name == "K11(Clone)"));
		Assert.Equal (150, Escenas.interfaz.oro);
		Escena.avanza (9f);
		Assert.Equal (new[] { 1, 1 }, n.spawn_points.Where (s => s).Select (s => s.oleada_actual));
		// By 10.2 s both spawns are on their second wave, and the two finished waves, one per
		// spawn, have added 20 gold each.
		Assert.Equal (150 + 20 * 2, Escenas.interfaz.oro);
		Assert.Contains ("texto Nombre: S01", Escenas.ejecuta ("estado"));
	}

	[Fact]
	public void Nivel4_y_Nivel5_añaden_spawns_con_el_tiempo_y_Nivel6_solo_cambia_el_mapa () {
		Nivel4 n4 = (Nivel4)Escenas.crea ("Nivel4");
		n4.contador_max = 1;
		Escenas.ejecuta ("nivel start_waves true", "avanza 1.1");
		Spawn nuevo = n4.spawn_points [2];
		// With contador_max at 1, Nivel4 adds within 1.1 s a third spawn at cell 9,9 with 3 waves,
		// still on its first. The first spawn is still on its first wave, and cell 9,12 has become
		// water.
		Assert.Equal (new[] { 9, 9 }, Escenas.celda (nuevo.transform.position));
		Assert.Equal (3, nuevo.oleadas.Length);
		Assert.Equal (0, nuevo.oleada_actual);
		Assert.Equal (0, n4.spawn_points [0].oleada_actual);
		Assert.True (n4.mapa.piezas [9, 12].acuatico && !n4.mapa.piezas [9, 12].terrestre);

		Nivel5 n5 = (Nivel5)Escenas.crea ("Nivel5");
		n5.contador_max = 1;
		Escena.avanza (1.1f);
		// Nivel5 adds spawns at 0,5 and 20,5 in slots two and three, each with 5 waves and not yet
		// started.
		Assert.Equal (new[] { "0,5", "20,5" }, n5.spawn_points.Skip (2).Where (s => s).Select (s => string.Join (",", Escenas.celda (s.transform.position))));
		Assert.All (n5.spawn_points.Skip (2).Take (2), s => Assert.Equal ((5, 0), (s.oleadas.Length, s.oleada_actual)));

		Nivel6 n6 = (Nivel6)Escenas.crea ("Nivel6");
		n6.contador_max = 1;
		Assert.True (n6.mapa.piezas [8, 11].construible);
		Escena.avanza (1.1f);
		// Nivel6 adds no spawn. It only makes 8,11 unbuildable and 11,10 water.
		Assert.False (n6.mapa.piezas [8, 11].construible);
		Assert.True (n6.mapa.piezas [11, 10].acuatico);
		Assert.Single (n6.spawn_points, s => s);
	}

	[Fact]
	public void NivelTest_hola_da_sus_cinco_oleadas_al_spawn_nuevo () {
		Nivel n = Escenas.crea ("NivelTest");
		Escenas.ejecuta ("nivel start_waves true", "nivel hola");
		Spawn nuevo = n.spawn_points [1];
		Assert.Equal (new[] { 9, 9 }, Escenas.celda (nuevo.transform.position));
		Assert.Equal (5, nuevo.oleadas.Length);
		Assert.Equal (0, nuevo.oleada_actual);
		Escena.avanza (13f);
		// hola gives the second slot a spawn at 9,9 with five waves. 13 s later that spawn is on
		// its second wave and the engine has logged no error.
		Assert.Equal (1, nuevo.oleada_actual);
		Assert.Empty (Engine.Errors);
	}
}
