using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's side: gold, gas, population, lives and score, the selected tile and the tower
/// buttons that build or upgrade on it.
/// </summary>
public class Interfaz : MonoBehaviour {
	public float game_speed = 1;
	public int oro;
	public int gas;
	public int poblacion;
	public int poblacion_max;
	public int vidas;
	public int puntuacion;
	public int spawns_terminados;
	public Lenguaje lenguaje;
	public GameObject marco_descripcion;
	public Pieza pieza;
	public BotonTorre[] botones;
	// Towers offered on a free tile.
	public string[] torres;
	public Text texto_oro;
	public Text texto_gas;
	public Text texto_vidas;
	public Text texto_poblacion;
	public Text texto_puntuacion;
	public Text texto_mensaje;

	void Awake () {
		lenguaje = new Lenguaje ();
		lenguaje.make (PlayerPrefs.GetString ("Idioma", "EN"));
	}

	void Start () {
		foreach (BotonTorre b in botones) {
			b.boton.onClick.AddListener (() => construye (b));
		}
		set_pieza (null);
	}

	void Update () {
		texto_oro.text = oro.ToString ();
		texto_gas.text = gas.ToString ();
		texto_vidas.text = vidas.ToString ();
		texto_poblacion.text = poblacion + "/" + poblacion_max;
		texto_puntuacion.text = puntuacion.ToString ();
		foreach (BotonTorre b in botones) {
			b.estado_boton ();
		}
		if (vidas <= 0) {
			texto_mensaje.text = lenguaje.get_palabra ("derrota", null);
			Time.timeScale = 0;
		} else if (spawns_terminados > 0 && FindObjectOfType<IA> () == null && System.Array.Find (FindObjectsOfType<Spawn> (), s => s.start) == null) {
			texto_mensaje.text = lenguaje.get_palabra ("victoria", null);
		}
	}

	/// <summary>
	/// Adds gold and shows "+n" rising from the gold text.
	/// </summary>
	public void dar_oro (int cantidad) {
		oro += cantidad;
		GameObject obj = Instantiate (Resources.Load ("UI/TextoFlotante", typeof(GameObject)), texto_oro.transform.position, new Quaternion (0, 0, 0, 0)) as GameObject;
		obj.transform.SetParent (transform);
		obj.GetComponent<Text> ().text = "+" + cantidad;
	}
	public void dar_gas (int cantidad) {
		gas += cantidad;
	}
	public void dar_puntuacion (int cantidad) {
		puntuacion += cantidad;
	}
	public void daña_jugador (int cantidad) {
		vidas -= cantidad;
	}

	/// <summary>
	/// Selects a tile: a free buildable one offers torres, one with a tower offers its upgrades,
	/// anything else offers nothing.
	/// </summary>
	public void set_pieza (Pieza p) {
		if (marco_descripcion != null) {
			Destroy (marco_descripcion);
		}
		pieza = p;
		string[] ofertas = new string[0];
		if (p != null && p.torre != null) {
			ofertas = new string[] { p.torre.mejora1, p.torre.mejora2 };
		} else if (p != null && p.construible && !p.ocupado) {
			ofertas = torres;
		}
		for (int i = 0; i < botones.Length; i++) {
			botones [i].set_up (i < ofertas.Length ? ofertas [i] : string.Empty);
		}
	}

	/// <summary>
	/// Builds the button's tower on the selected tile, replacing the tower that stands there.
	/// </summary>
	public void construye (BotonTorre b) {
		if (pieza == null || b.check_precio () != 0) {
			return;
		}
		if (pieza.torre != null) {
			poblacion -= pieza.torre.poblacion;
			Destroy (pieza.torre.gameObject);
		}
		GameObject obj = Instantiate (Resources.Load ("Torres/" + b.prefab, typeof(GameObject)), pieza.transform.position, new Quaternion (0, 0, 0, 0)) as GameObject;
		obj.transform.SetParent (pieza.transform);
		pieza.torre = obj.GetComponent<Torre> ();
		pieza.ocupado = true;
		oro -= b.torre.oro;
		gas -= b.torre.gas;
		poblacion += b.torre.poblacion;
		set_pieza (pieza);
	}
}
