using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Al script inglés le llamé Traducete, al español Traducele.
/// 
/// Como soy el mejor a nombrado los objetos, no es esta la razón, si no que English y Spanish son clases en el sistema,
/// así que por eso.
/// </summary>
public class Traducete : MonoBehaviour {

	private Lenguaje lenguaje;
	private Text txt;

	void Awake () {
		lenguaje = new Lenguaje ();
		lenguaje.make (PlayerPrefs.GetString ("Idioma", "EN"));
		txt = gameObject.GetComponent<Text> ();
		// The text written in the editor is used as the translation key.
		txt.text = lenguaje.get_palabra (txt.text, null);
	}
	public void refresh(){
		// Uses the current text as key, so text already translated is looked up again.
		txt.text = lenguaje.get_palabra (txt.text, null);
	}
	public void set_texto(string texto){
		txt.text = lenguaje.get_palabra (texto, null);
	}
}
