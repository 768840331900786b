// Stand-in for the Unity engine: colliders, bodies, camera, renderers, assets, time, input and
// saved preferences.
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;
		internal virtual Caja Caja () { return new Caja (transform.position, new Vector3 (0, 0, 0)); }
	}

	/// <summary>An axis-aligned box of size * localScale around the object's position.</summary>
	public class BoxCollider : Collider {
		public Vector3 size = new Vector3 (1, 1, 1);
		/// <summary>
		/// The box keeps the world axes and sits on the object's position; unlike Unity's
		/// BoxCollider, it ignores rotation, the collider's center offset and the parents' scale.
		/// </summary>
		internal override Caja Caja () {
			Vector3 e = transform.localScale;
			return new Caja (transform.position, new Vector3 (size.x * e.x, size.y * e.y, size.z * e.z));
		}
	}

	internal struct Caja {
		private Vector3 min, max;
		public Caja (Vector3 centro, Vector3 tamaño) {
			Vector3 m = tamaño * 0.5f;
			min = centro - m;
			max = centro + m;
		}
		public bool Toca (Caja o) {
			return min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;
		}
	}

	public class Rigidbody : Component {
		private bool detectar = true;
		public bool detectCollisions {
			get { return detectar; }
			set {
				if (detectar && !value) Engine.SinColisiones (this);
				detectar = value;
			}
		}
	}

	public class Camera : Behaviour {
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;
	}

	public class Canvas : Behaviour {
		public Camera worldCamera;
	}

	public class Renderer : Component {
		private Material[] materiales = new Material[0];
		/// <summary>Get returns a copy; set replaces them.</summary>
		public Material[] materials {
			// Only the array is copied and the Material objects in it stay shared, while Unity
			// gives the renderer its own material instances on first read.
			get { return (Material[])materiales.Clone (); }
			set { materiales = (Material[])value.Clone (); }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object {
		public Color color = new Color (1, 1, 1, 1);
		internal override Object Clonar () { return new Material { name = name + "(Clone)", color = color }; }
	}

	public class Sprite : Object {
		internal override Object Clonar () { return new Sprite { name = name + "(Clone)" }; }
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class PlayerPrefs {
		private static readonly Dictionary<string, string> valores = new Dictionary<string, string> ();
		public static string GetString (string key, string defaultValue) { return valores.TryGetValue (key, out string v) ? v : defaultValue; }
		public static void SetString (string key, string value) { valores [key] = value; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input {
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch GetTouch (int index) { return Engine.touches [index]; }
	}
}
