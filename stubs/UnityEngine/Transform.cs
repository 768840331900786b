// Stand-in for the Unity engine: world position, rotation and scale, with children that follow
// their parent's moves.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		private Vector3 posicion;
		private Quaternion rotacion = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal Transform padre;
		internal readonly List<Transform> hijos = new List<Transform> ();

		public Vector3 position {
			get { return posicion; }
			set { Mueve (value - posicion); }
		}
		public Quaternion rotation {
			get { return rotacion; }
			set { rotacion = value.Normalizada (); }
		}

		private void Mueve (Vector3 delta) {
			posicion += delta;
			foreach (Transform h in hijos) h.Mueve (delta);
		}

		public void SetParent (Transform p) { SetParent (p, true); }
		/// <summary>
		/// worldPositionStays is ignored and the world position always stays, unlike Unity, where
		/// false keeps the local values instead.
		/// </summary>
		public void SetParent (Transform p, bool worldPositionStays) {
			if (padre != null) padre.hijos.Remove (this);
			padre = p;
			if (p != null) p.hijos.Add (this);
		}

		public void Translate (Vector3 translation) { Mueve (rotacion * translation); }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }
		public void Rotate (Vector3 eulers) { rotacion = (rotacion * Quaternion.Euler (eulers)).Normalizada (); }
		public void LookAt (Vector3 worldPosition) {
			Vector3 delante = worldPosition - posicion;
			if (delante.magnitude > 1e-6f) rotacion = Quaternion.LookRotation (delante);
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
		public Rect rect { get { return new Rect (-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}
}
