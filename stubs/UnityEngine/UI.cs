// Stand-in for the Unity engine: the UI components and events the game uses.
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction ();

	public class UnityEvent {
		private readonly List<UnityAction> oyentes = new List<UnityAction> ();
		public void AddListener (UnityAction call) { oyentes.Add (call); }
		public void Invoke () { foreach (UnityAction a in oyentes.ToArray ()) a (); }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Button : Behaviour {
		public bool interactable = true;
		/// <summary>
		/// Fired only by a direct Invoke here; Unity also fires it when an interactable button is
		/// clicked.
		/// </summary>
		public Events.UnityEvent onClick = new Events.UnityEvent ();
	}
}
