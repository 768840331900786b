/*
 * Checks combat in a freshly built Nivel4 scene: towers choosing and shooting enemies, projectiles
 * and area effects, how damage is split over shield, armour and life, timed regeneration, sprint
 * and invisibility, the life bar and what a mob leaves when it dies, and the wave panel's
 * collider. Each test rebuilds the scene with Escenas.crea and drops prefabs with Escenas.pon at
 * or near centro. It then runs frames through Engine.Step or Escena.avanza and reads the state of
 * the components.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombateTests {
	// Cell (10,10) and its neighbours are free in Nivel4.
	private static readonly Vector3 centro = new Vector3 (30, 0, 30);

	/// <summary>
	/// Each mob is placed 2 units above centro and dx units along x, so dx is its horizontal
	/// distance from a tower placed at centro.
	/// </summary>
	private static IA mob (string nombre, float dx = 0) {
		return Escenas.pon ("Mobs/" + nombre, centro + new Vector3 (dx, 2, 0)).GetComponent<IA> ();
	}
	// Runs frames and collects every object of type T seen meanwhile.
	private static HashSet<T> avanza_viendo<T> (float segundos) where T : Object {
		HashSet<T> vistos = new HashSet<T> ();
		// The loop runs while the integer i is below a float quotient, so a duration that is not a
		// whole number of frames is rounded up to one more frame.
		for (int i = 0; i < segundos / Escena.paso; i++) {
			Engine.Step (Escena.paso);
			// Objects are collected after every frame, so one that appears and disappears between
			// the test's own reads still counts. The set keys on the instance id through Object's
			// GetHashCode, so each object counts once however many frames it lives.
			vistos.UnionWith (Escenas.todos<T> ());
		}
		return vistos;
	}

	[Fact]
	public void Las_prioridades_eligen_entre_los_objetivos_visibles () {
		Escenas.crea ();
		TorreAoe area = Escenas.pon ("Torres/Torre_flechas", centro).GetComponentInChildren<TorreAoe> ();
		IA invisible = mob ("B20"), poco = mob ("B20"), mucho = mob ("B20");
		invisible.invisible = true;
		poco.puntuacion = 3;
		mucho.puntuacion = 5;
		foreach (IA ia in new[] { invisible, poco, mucho }) area.add_target (ia.gameObject);
		// The invisible mob is never the pick, whatever its score. Arguments 0 and 3 expect the
		// lower score (poco, 3) and arguments 1 and 2 the higher (mucho, 5), even once the
		// invisible mob's score is moved past both. With all three invisible, no target is
		// returned.
		Assert.Same (poco.gameObject, area.get_target (0));
		Assert.Same (mucho.gameObject, area.get_target (1));
		invisible.puntuacion = 9;
		Assert.Same (mucho.gameObject, area.get_target (2));
		invisible.puntuacion = 1;
		Assert.Same (poco.gameObject, area.get_target (3));
		poco.invisible = mucho.invisible = true;
		Assert.Null (area.get_target (2));
	}

	[Fact]
	public void Una_torre_guiada_persigue_y_espera_su_cadencia () {
		Escenas.crea ();
		Torre torre = Escenas.pon ("Torres/Torre_flechas", centro).GetComponent<Torre> ();
		IA k11 = mob ("K11", 3);
		Engine.Step (Escena.paso);
		Proyectil flecha = Escenas.todos<Proyectil> ().Single ();
		Assert.Same (k11.gameObject, flecha.target);
		// The arrow leaves on the first frame and the tower is not ready again during the next 0.9
		// s, so only one arrow is seen and K11's 200 life drops into 180–195. By 1.2 s a second
		// arrow has left.
		Assert.False (torre.disparar_listo);
		HashSet<Proyectil> disparos = avanza_viendo<Proyectil> (0.9f);
		Assert.Single (disparos);
		Assert.InRange (k11.vida, 180f, 195f);
		disparos.UnionWith (avanza_viendo<Proyectil> (0.3f));
		Assert.Equal (2, disparos.Count);
	}

	[Fact]
	public void Un_cañonazo_va_donde_estaba_el_enemigo_y_estalla_una_vez () {
		Escenas.crea ();
		Escenas.pon ("Torres/Torre_canon", centro);
		IA b20 = mob ("B20", 3);
		Engine.Step (Escena.paso);
		Proyectil bala = Escenas.todos<Proyectil> ().Single ();
		// A cannonball has no target to chase: it aims at the x that B20 had when it fired.
		Assert.Null (bala.target);
		Assert.Equal (b20.transform.position.x, bala.ubicacion.x, 0.5f);
		Assert.Single (avanza_viendo<Aoe> (1f));
		// 15 armour damage reaches life at 80%, 30 life damage whole: 12 + 30.
		Assert.Equal (40 - 42, b20.vida, 0.01f);
		// The explosion deals 42 to B20's 40 life, so the mob is destroyed, and Object's bool
		// conversion is false for a destroyed object.
		Assert.False (b20);
	}

	[Fact]
	public void El_veneno_daña_en_cada_paso_y_la_explosion_una_sola_vez () {
		Escenas.crea ();
		Torre torre = Escenas.pon ("Torres/Torre_flechas2", centro + new Vector3 (30, 0, 0)).GetComponent<Torre> ();
		IA envenenado = mob ("K13"), quemado = mob ("K13", 10);
		// Each area effect is placed on its own mob, the two mobs being 10 units apart, and is
		// given the tower as its owner.
		Escenas.pon ("Proyectiles/Veneno", envenenado.transform.position).GetComponent<Aoe> ().torre = torre;
		Escenas.pon ("Proyectiles/Explosion", quemado.transform.position).GetComponent<Aoe> ().torre = torre;
		Escena.avanza (0.1f);
		// Each hit: 2 shield damage with no shield gives 0.8 to life, and 2 life damage.
		Assert.Equal (60 - 2.8f, quemado.vida, 0.01f);
		// Poison hits again on each step, so by 0.1 s the poisoned mob has lost at least two hits
		// of 2.8, while the burned one has lost exactly one.
		Assert.InRange (envenenado.vida, 0, 60 - 2 * 2.8f);
		Escena.avanza (1f);
		Assert.Empty (Escenas.todos<Aoe> ());
	}

	[Fact]
	public void Una_torre_de_area_quema_a_todos_los_de_su_area_y_espera_su_cadencia () {
		Escenas.crea ();
		Escenas.pon ("Torres/Torre_fuego", centro);
		IA a = mob ("K13", 3), b = mob ("K13", -3), lejos = mob ("K13", 20);
		Escena.avanza (0.1f);
		// One burst of 20 reaches both mobs 3 units away, taking each from 60 to 40, and misses
		// the one 20 units away. A second burst within the next second takes a to 20.
		Assert.Equal ((40f, 40f, 60f), (a.vida, b.vida, lejos.vida));
		Escena.avanza (1f);
		Assert.Equal (20f, a.vida);
	}

	[Fact]
	public void Escudo_armadura_y_vida_se_reparten_el_daño () {
		Escenas.crea ();
		IA s01 = mob ("S01"), k11 = mob ("K11"), b20 = mob ("B20");
		// Damage the shield takes, shield 10, armour 10 at 20% and life 10 at 30%, keeps off life.
		s01.sufre_daño (new Vector3 (10, 10, 10));
		Assert.Equal ((25f, 80f), (s01.escudo, s01.vida));
		// 100 life damage against shield 20: 30 counts, the shield breaks, 10 carries on.
		s01.escudo = 20;
		s01.sufre_daño (new Vector3 (100, 0, 0));
		Assert.Equal ((0f, 70f), (s01.escudo, s01.vida));
		k11.sufre_daño (new Vector3 (10, 0, 0));
		Assert.Equal (200 - 6.3f, k11.vida, 0.01f);
		k11.sufre_daño (new Vector3 (0, 0, 8));
		Assert.Equal (200 - 6.3f - (2 - 2f / 30), k11.vida, 0.01f);
		// Armour damage reaches B20's life at 80%, as in the cannon test: 10 becomes 8, taking its
		// 40 life to 32.
		b20.sufre_daño (new Vector3 (0, 10, 0));
		Assert.Equal (32f, b20.vida, 0.01f);
	}

	[Fact]
	public void Regeneracion_sprint_e_invisibilidad_van_con_el_tiempo () {
		Escenas.crea ();
		IA s01 = mob ("S01"), k11 = mob ("K11"), s02 = mob ("S02"), v10 = mob ("V10");
		s01.escudo = 20;
		k11.vida = 150;
		// After 1 s, S01's shield has not started to regenerate, while K11 has gained 3 life. By
		// 3.2 s the shield has grown, S02 is sprinting at speed 9, and V10 is invisible with a
		// cloned invisible material. By 4.8 s the sprint and the invisibility have both ended.
		Escena.avanza (1f);
		Assert.Equal (20f, s01.escudo);
		Assert.Equal (153f, k11.vida, 0.1f);
		Escena.avanza (2.2f);
		Assert.InRange (s01.escudo, 21f, 30f);
		Assert.Equal (9f, s02.velocidad_actual);
		Assert.True (v10.invisible);
		Assert.Contains (v10.GetComponent<Renderer> ().materials, m => m.name == "invisible(Clone)");
		Escena.avanza (1.6f);
		Assert.Equal (3f, s02.velocidad_actual);
		Assert.False (v10.invisible);
		Assert.DoesNotContain (v10.GetComponent<Renderer> ().materials, m => m.name.Contains ("invisible"));
	}

	[Fact]
	public void La_barra_de_vida_sale_al_herir_y_se_va_sola_y_K11_deja_dos_B20_al_morir () {
		Escenas.crea ();
		IA k11 = mob ("K11");
		k11.sufre_daño (new Vector3 (0, 50, 0));
		BarraVida vida = k11.GetComponentsInChildren<BarraVida> () [0];
		// The bar's x scale is the fraction of life left: 160 of K11's 200 after the hit.
		Assert.Equal (160f / 200, vida.barra.transform.localScale.x, 0.001f);
		Escena.avanza (1.1f);
		// The bar is gone after 1.1 s with no further hit. The comparison uses ==, so a destroyed
		// bar counts as null.
		Assert.True (k11.barra == null);
		// A second hit in the same frame neither pays nor summons again.
		k11.sufre_daño (new Vector3 (1000, 0, 0));
		k11.sufre_daño (new Vector3 (1000, 0, 0));
		Escena.avanza (Escena.paso);
		Assert.True (k11.barra == null);
		// Only the two B20 clones remain, so K11 itself is gone and its death summoned only once.
		Assert.Equal (new[] { "B20(Clone)", "B20(Clone)" }, Escenas.todos<IA> ().Select (i => i.name));
	}

	[Fact]
	public void El_panel_de_oleada_tiene_un_colisionador_de_su_tamaño () {
		Escenas.crea ();
		BoxCollider caja = Escenas.todos<Oleada_GUI> ().First ().GetComponent<BoxCollider> ();
		Assert.Equal ((8f, 10f, 1f), (caja.size.x, caja.size.y, caja.size.z));
	}
}
