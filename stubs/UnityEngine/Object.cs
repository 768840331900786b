// Stand-in for the Unity engine: objects, GameObjects and components of a scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		private static int siguiente_id;
		private readonly int id = ++siguiente_id;
		internal bool destruido;
		public string name { get; set; } = "";

		public int GetInstanceID () { return id; }
		public override bool Equals (object otro) { return otro is Object o ? this == o : (otro == null && destruido); }
		public override int GetHashCode () { return id; }

		public static bool operator == (Object a, Object b) {
			bool a_nulo = a is null || a.destruido;
			bool b_nulo = b is null || b.destruido;
			if (a_nulo || b_nulo) return a_nulo && b_nulo;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !(o is null) && !o.destruido; }

		/// <summary>
		/// Instantiating anything but a GameObject loaded as a prefab throws here, unlike Unity,
		/// which also clones components and scene objects.
		/// </summary>
		internal virtual Object Clonar () { throw new NotSupportedException ("Instantiate of " + GetType ().Name); }

		public static Object Instantiate (Object original) {
			if (original == null) throw new ArgumentException ("The Object you want to instantiate is null.");
			return original.Clonar ();
		}
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Object copia = Instantiate (original);
			if (copia is GameObject g) {
				g.transform.position = position;
				g.transform.rotation = rotation;
			}
			return copia;
		}
		public static void Destroy (Object obj) { Engine.Destruye (obj); }

		public static T FindObjectOfType<T> () where T : Object { return Engine.Activos<T> ().FirstOrDefault (); }
		public static T[] FindObjectsOfType<T> () where T : Object { return Engine.Activos<T> ().ToArray (); }
	}

	public class GameObject : Object {
		internal readonly List<Component> componentes = new List<Component> ();
		internal bool activo = true;
		internal Prefab plantilla; // set only on a prefab asset, which is not in the scene

		public GameObject (string name) : this (name, true) { }
		internal GameObject (string name, bool en_escena) {
			this.name = name;
			componentes.Add (new Transform { gameObject = this });
			if (en_escena) Engine.objetos.Add (this);
		}

		public Transform transform { get { return (Transform)componentes [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activo && (transform.padre == null || transform.padre.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive (bool valor) { activo = valor; }

		internal override Object Clonar () {
			if (plantilla == null) throw new NotSupportedException ("Instantiate of a scene GameObject");
			return plantilla.Construye ();
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			Agrega (c);
			Engine.ValoresPorDefecto (c);
			if (c is MonoBehaviour m) Engine.Mensaje (m, "Awake");
			return c;
		}
		internal void Agrega (Component c) {
			c.gameObject = this;
			componentes.Add (c);
		}

		public T GetComponent<T> () { return (T)(object)componentes.FirstOrDefault (c => c is T && !c.destruido); }
		public T GetComponentInChildren<T> () { return GetComponentsInChildren<T> ().FirstOrDefault (); }
		/// <summary>Self first, then the active children depth-first in order.</summary>
		public T[] GetComponentsInChildren<T> () {
			return YHijos ().SelectMany (g => g.componentes.Where (c => c is T && !c.destruido).Cast<T> ()).ToArray ();
		}
		private IEnumerable<GameObject> YHijos () {
			yield return this;
			foreach (Transform h in transform.hijos.ToList ())
				if (h.gameObject.activo) foreach (GameObject g in h.gameObject.YHijos ()) yield return g;
		}

		public void SendMessage (string methodName) { Engine.EnviaMensaje (this, methodName, false, null); }
		public void SendMessage (string methodName, object value) { Engine.EnviaMensaje (this, methodName, true, value); }
	}

	public class Component : Object {
		private GameObject objeto;
		internal bool empezado;
		public GameObject gameObject { get { return objeto; } internal set { objeto = value; } }
		public Transform transform { get { return objeto?.transform; } }
		public new string name { get { return objeto != null ? objeto.name : base.name; } set { if (objeto != null) objeto.name = value; else base.name = value; } }

		public T GetComponent<T> () { return objeto.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { return objeto.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return objeto.GetComponentsInChildren<T> (); }
		public T GetComponentInParent<T> () {
			for (Transform t = transform; t != null; t = t.padre) {
				T c = t.gameObject.GetComponent<T> ();
				if (c != null) return c;
			}
			return default (T);
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) { Engine.Programa (this, methodName, time, -1); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.Programa (this, methodName, time, repeatRate); }
		/// <summary>
		/// Writes to the console, unlike Unity, which logs through Debug.Log.
		/// </summary>
		public static void print (object message) { Console.WriteLine (message); }
	}
}
