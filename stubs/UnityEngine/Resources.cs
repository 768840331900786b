// Stand-in for the Unity engine: assets under Resources/ in the program's folder. Prefabs are plain
// text files (see Prefab); art is missing, so a Sprite or Material is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Resources {
		private static readonly Dictionary<(string, Type), Object> cargados = new Dictionary<(string, Type), Object> ();

		public static Object Load (string path, Type systemTypeInstance) {
			if (cargados.TryGetValue ((path, systemTypeInstance), out Object hecho)) return hecho;
			string archivo = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			string nombre = Path.GetFileName (path);
			Object cargado = null;
			// Only these exact types are loaded, and any other type, a base type such as Object
			// included, gives null, unlike Unity, which returns an asset at the path assignable to
			// the requested type.
			if (systemTypeInstance == typeof (GameObject)) {
				if (File.Exists (archivo + ".prefab"))
					cargado = new GameObject (nombre, false) { plantilla = new Prefab (File.ReadAllLines (archivo + ".prefab")) };
			} else if (systemTypeInstance == typeof (TextAsset)) {
				if (File.Exists (archivo + ".txt")) cargado = new TextAsset { name = nombre, text = File.ReadAllText (archivo + ".txt") };
			} else if (systemTypeInstance == typeof (Sprite)) {
				cargado = new Sprite { name = nombre };
			} else if (systemTypeInstance == typeof (Material)) {
				cargado = new Material { name = nombre };
			}
			cargados [(path, systemTypeInstance)] = cargado;
			return cargado;
		}
	}

	/// <summary>
	/// A prefab file: "- Name" opens a GameObject (two more spaces a level of children), any other line
	/// is a component type and its field=value pairs; "#" starts a comment.
	/// </summary>
	internal class Prefab {
		private class Nodo {
			public string nombre;
			public readonly List<(string tipo, string[] campos)> componentes = new List<(string, string[])> ();
			public readonly List<Nodo> hijos = new List<Nodo> ();
		}
		private static readonly Dictionary<string, Type> tipos = new Dictionary<string, Type> ();
		private readonly Nodo raiz;

		public Prefab (string[] lineas) {
			List<Nodo> abiertos = new List<Nodo> ();
			foreach (string linea in lineas) {
				string texto = linea.Split ('#') [0].TrimEnd ();
				if (texto.Trim () == "") continue;
				int nivel = (texto.Length - texto.TrimStart ().Length) / 2;
				texto = texto.Trim ();
				if (texto.StartsWith ("- ")) {
					Nodo n = new Nodo { nombre = texto.Substring (2).Trim () };
					if (nivel == 0) raiz = n; else abiertos [nivel - 1].hijos.Add (n);
					abiertos.RemoveRange (nivel, abiertos.Count - nivel);
					abiertos.Add (n);
				} else {
					string[] partes = texto.Split (' ', StringSplitOptions.RemoveEmptyEntries);
					abiertos [nivel - 1].componentes.Add ((partes [0], partes.Skip (1).ToArray ()));
				}
			}
		}

		/// <summary>Builds the whole hierarchy, sets every field, applies the defaults, then calls Awake.</summary>
		public GameObject Construye () {
			List<(Component, string[])> hechos = new List<(Component, string[])> ();
			GameObject g = Crea (raiz, null, hechos);
			g.name = raiz.nombre + "(Clone)";
			foreach ((Component c, string[] campos) in hechos)
				foreach (string campo in campos) Asigna (c, campo, g);
			foreach ((Component c, string[] _) in hechos) Engine.ValoresPorDefecto (c);
			foreach ((Component c, string[] _) in hechos)
				if (c is MonoBehaviour m) Engine.Mensaje (m, "Awake");
			return g;
		}

		private static GameObject Crea (Nodo n, Transform padre, List<(Component, string[])> hechos) {
			GameObject g = new GameObject (n.nombre);
			foreach ((string tipo, string[] campos) in n.componentes) {
				Type t = Tipo (tipo);
				Component c;
				if (t == typeof (Transform)) {
					c = g.transform;
				} else if (t == typeof (RectTransform)) {
					c = new RectTransform { gameObject = g };
					g.componentes [0] = c;
				} else {
					c = (Component)Activator.CreateInstance (t);
					g.Agrega (c);
				}
				hechos.Add ((c, campos));
			}
			g.transform.SetParent (padre);
			foreach (Nodo h in n.hijos) Crea (h, g.transform, hechos);
			return g;
		}

		private static Type Tipo (string nombre) {
			if (tipos.TryGetValue (nombre, out Type t)) return t;
			IEnumerable<Assembly> ensamblados = AppDomain.CurrentDomain.GetAssemblies ();
			Assembly principal = Assembly.GetEntryAssembly ();
			if (principal != null) ensamblados = ensamblados.Concat (principal.GetReferencedAssemblies ().Select (Assembly.Load));
			t = ensamblados.SelectMany (a => a.GetTypes ()).FirstOrDefault (x => x.Name == nombre && typeof (Component).IsAssignableFrom (x));
			tipos [nombre] = t ?? throw new ArgumentException ("No component type " + nombre);
			return t;
		}

		private static void Asigna (Component c, string par, GameObject raiz) {
			int igual = par.IndexOf ('=');
			string campo = par.Substring (0, igual), valor = par.Substring (igual + 1);
			FieldInfo f = c.GetType ().GetField (campo, BindingFlags.Public | BindingFlags.Instance);
			PropertyInfo p = f == null ? c.GetType ().GetProperty (campo, BindingFlags.Public | BindingFlags.Instance) : null;
			if (f == null && p == null) throw new ArgumentException ("No field " + campo + " in " + c.GetType ().Name);
			Type tipo = f != null ? f.FieldType : p.PropertyType;
			object v = Valor (tipo, valor, raiz);
			if (f != null) f.SetValue (c, v); else p.SetValue (c, v);
		}

		private static object Valor (Type tipo, string valor, GameObject raiz) {
			CultureInfo cultura = CultureInfo.InvariantCulture;
			if (tipo.IsArray) {
				string[] partes = valor.Split (',');
				Array lista = Array.CreateInstance (tipo.GetElementType (), partes.Length);
				for (int i = 0; i < partes.Length; i++) lista.SetValue (Valor (tipo.GetElementType (), partes [i], raiz), i);
				return lista;
			}
			if (tipo == typeof (string)) return valor;
			if (tipo == typeof (int)) return int.Parse (valor, cultura);
			if (tipo == typeof (float)) return float.Parse (valor, cultura);
			if (tipo == typeof (bool)) return bool.Parse (valor);
			if (tipo.IsEnum) return Enum.Parse (tipo, valor);
			if (tipo == typeof (Vector2) || tipo == typeof (Vector3)) {
				float[] n = valor.Split (',').Select (x => float.Parse (x, cultura)).ToArray ();
				return tipo == typeof (Vector2) ? (object)new Vector2 (n [0], n [1]) : new Vector3 (n [0], n [1], n [2]);
			}
			if (valor.StartsWith ("@")) {
				GameObject g = raiz;
				foreach (string nombre in valor.Substring (1).Split ('/', StringSplitOptions.RemoveEmptyEntries))
					g = g.transform.hijos.Select (h => h.gameObject).First (h => h.name == nombre);
				if (tipo == typeof (GameObject)) return g;
				return g.componentes.First (x => tipo.IsInstanceOfType (x));
			}
			return Resources.Load (valor, tipo);
		}
	}
}
