// Stand-in for the Unity engine: the scene, the frame loop, messages by name, Invoke, deferred
// Destroy and trigger physics. Engine is the start's handle on what Unity itself would drive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objetos = new List<GameObject> ();
		private static readonly List<Object> por_destruir = new List<Object> ();
		private static readonly List<Llamada> llamadas = new List<Llamada> ();
		private static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo> ();
		private static readonly HashSet<(Collider, Collider)> pares = new HashSet<(Collider, Collider)> ();

		/// <summary>The fingers on the screen during the next frames (Input reads them).</summary>
		public static List<Touch> touches = new List<Touch> ();
		/// <summary>What the scripts threw: Unity logs it and goes on with the frame.</summary>
		public static readonly List<Exception> Errors = new List<Exception> ();

		private class Llamada {
			public MonoBehaviour destino;
			public string metodo;
			public float cuando, repite;
		}

		public static void Clear () {
			foreach (GameObject g in objetos) Marca (g);
			objetos.Clear ();
			por_destruir.Clear ();
			llamadas.Clear ();
			pares.Clear ();
			touches.Clear ();
			Errors.Clear ();
			Time.deltaTime = 0;
			Time.time = 0;
			Time.timeScale = 1;
		}

		/// <summary>One frame of dt seconds.</summary>
		public static void Step (float deltaTime) {
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			DestruyeMarcados ();
			List<MonoBehaviour> nuevos;
			while ((nuevos = Activos<MonoBehaviour> ().Where (m => !m.empezado).ToList ()).Count > 0) {
				foreach (MonoBehaviour m in nuevos) {
					if (m.empezado || !Vivo (m)) continue;
					m.empezado = true;
					Mensaje (m, "Start");
				}
			}
			// One physics pass runs each frame, even while Time.timeScale is 0. Unity steps
			// physics on a fixed timestep, zero or several times a frame, and not at all while
			// time is stopped.
			PasoFisico ();
			// Only Start and Update are sent each frame in this stub; Unity also sends FixedUpdate
			// and LateUpdate.
			foreach (MonoBehaviour m in Activos<MonoBehaviour> ().ToList ())
				if (Vivo (m)) Mensaje (m, "Update");
			Llamada debida;
			while ((debida = llamadas.Where (l => l.cuando <= Time.time).OrderBy (l => l.cuando).FirstOrDefault ()) != null) {
				if (debida.repite < 0 || !Vivo (debida.destino)) llamadas.Remove (debida);
				else debida.cuando += debida.repite;
				if (Vivo (debida.destino)) Mensaje (debida.destino, debida.metodo);
			}
			DestruyeMarcados ();
		}

		// Components of active objects in the scene, in the order the objects were made.
		internal static IEnumerable<T> Activos<T> () {
			foreach (GameObject g in objetos.ToList ())
				if (!g.destruido && g.activeInHierarchy)
					foreach (Component c in g.componentes.ToList ())
						if (c is T t && !c.destruido) yield return t;
		}
		private static bool Vivo (Component c) { return !c.destruido && c.gameObject != null && !c.gameObject.destruido && c.gameObject.activeInHierarchy; }

		internal static void Destruye (Object obj) {
			if (obj == null || por_destruir.Contains (obj)) return;
			por_destruir.Add (obj);
		}
		private static void DestruyeMarcados () {
			List<Object> lista = por_destruir.ToList ();
			por_destruir.Clear ();
			foreach (Object o in lista) {
				if (o is GameObject g) {
					g.transform.SetParent (null);
					Marca (g);
				} else if (o is Component c && c.gameObject != null) {
					c.gameObject.componentes.Remove (c);
					c.destruido = true;
				} else {
					o.destruido = true;
				}
			}
			objetos.RemoveAll (g => g.destruido);
		}
		private static void Marca (GameObject g) {
			g.destruido = true;
			foreach (Component c in g.componentes) c.destruido = true;
			foreach (Transform h in g.transform.hijos) Marca (h.gameObject);
		}

		// Unity's serializer: a public string left null becomes "", a public array an empty one.
		internal static void ValoresPorDefecto (Component c) {
			if (!(c is MonoBehaviour)) return;
			foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				if (f.GetValue (c) != null) continue;
				if (f.FieldType == typeof (string)) f.SetValue (c, "");
				else if (f.FieldType.IsArray) f.SetValue (c, Array.CreateInstance (f.FieldType.GetElementType (), 0));
			}
		}

		// The first method of that name declared walking from the class to its bases.
		private static MethodInfo Metodo (Type tipo, string nombre) {
			if (metodos.TryGetValue ((tipo, nombre), out MethodInfo encontrado)) return encontrado;
			for (Type t = tipo; t != null && t != typeof (MonoBehaviour) && encontrado == null; t = t.BaseType)
				encontrado = t.GetMethods (BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (m => m.Name == nombre);
			metodos [(tipo, nombre)] = encontrado;
			return encontrado;
		}

		internal static void Mensaje (MonoBehaviour m, string nombre, bool con_valor = false, object valor = null) {
			MethodInfo metodo = Metodo (m.GetType (), nombre);
			if (metodo == null) return;
			ParameterInfo[] ps = metodo.GetParameters ();
			object[] args = ps.Select ((p, i) => i == 0 && con_valor ? valor : p.HasDefaultValue ? p.DefaultValue : null).ToArray ();
			try {
				metodo.Invoke (m, args);
			} catch (TargetInvocationException e) {
				Errors.Add (e.InnerException);
				Console.Error.WriteLine (e.InnerException);
			}
		}

		internal static void EnviaMensaje (GameObject g, string nombre, bool con_valor, object valor) {
			foreach (MonoBehaviour m in g.componentes.OfType<MonoBehaviour> ().ToList ())
				if (!m.destruido) Mensaje (m, nombre, con_valor, valor);
		}

		internal static void Programa (MonoBehaviour m, string metodo, float retraso, float repite) {
			llamadas.Add (new Llamada { destino = m, metodo = metodo, cuando = Time.time + retraso, repite = repite });
		}

		// A collider takes part when it or one of its parents has a Rigidbody that detects collisions.
		private static Rigidbody Cuerpo (Collider c) {
			Rigidbody r = c.GetComponentInParent<Rigidbody> ();
			return r != null && r.detectCollisions ? r : null;
		}

		private static void PasoFisico () {
			List<Collider> todos = Activos<Collider> ().ToList ();
			Rigidbody[] cuerpos = todos.Select (Cuerpo).ToArray ();
			Caja[] cajas = todos.Select (c => c.Caja ()).ToArray ();
			HashSet<(Collider, Collider)> tocan = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < todos.Count; i++) {
				if (cuerpos [i] == null) continue;
				for (int j = 0; j < todos.Count; j++) {
					Collider a = todos [i], b = todos [j];
					// Only pairs with a trigger are kept, so OnCollisionEnter, OnCollisionStay and
					// OnCollisionExit are never sent, unlike Unity, which sends them when two
					// solid colliders with a body touch.
					if (j == i || b.gameObject == a.gameObject || !(a.isTrigger || b.isTrigger)) continue;
					if (cuerpos [j] != null && j < i) continue; // that pair is tested from b
					if (cajas [i].Toca (cajas [j])) tocan.Add ((a, b));
				}
			}
			foreach ((Collider, Collider) par in pares.ToList ()) {
				if (par.Item1.destruido || par.Item2.destruido || !par.Item1.gameObject.activeInHierarchy || !par.Item2.gameObject.activeInHierarchy) {
					pares.Remove (par);
				} else if (!tocan.Contains (par)) {
					pares.Remove (par);
					Avisa (par, "OnTriggerExit");
				}
			}
			foreach ((Collider, Collider) par in tocan)
				Avisa (par, pares.Add (par) ? "OnTriggerEnter" : "OnTriggerStay");
		}
		private static void Avisa ((Collider, Collider) par, string mensaje) {
			EnviaMensaje (par.Item1.gameObject, mensaje, true, par.Item2);
			EnviaMensaje (par.Item2.gameObject, mensaje, true, par.Item1);
		}

		// detectCollisions set false: the body's pairs end now, with their exit messages.
		internal static void SinColisiones (Rigidbody r) {
			foreach ((Collider, Collider) par in pares.ToList ()) {
				if (par.Item1.GetComponentInParent<Rigidbody> () == r || par.Item2.GetComponentInParent<Rigidbody> () == r) {
					pares.Remove (par);
					Avisa (par, "OnTriggerExit");
				}
			}
		}
	}
}
