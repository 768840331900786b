using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Translations of one language, read from the text file Idiomas/&lt;idioma&gt; (lines clave=texto).
/// </summary>
public class Lenguaje {
	private Dictionary<string, string> palabras = new Dictionary<string, string> ();

	public void make (string idioma) {
		palabras.Clear ();
		TextAsset archivo = Resources.Load ("Idiomas/" + idioma, typeof(TextAsset)) as TextAsset;
		// Without a file for the language every key is shown as it is.
		if (archivo == null) {
			return;
		}
		foreach (string linea in archivo.text.Split ('\n')) {
			int igual = linea.IndexOf ('=');
			if (igual > 0) {
				palabras [linea.Substring (0, igual).Trim ()] = linea.Substring (igual + 1).TrimEnd ('\r');
			}
		}
	}

	/// <summary>
	/// The text for clave, or clave itself when there is none; datos fills {0}, {1}, ...
	/// </summary>
	public string get_palabra (string clave, string[] datos) {
		string texto;
		if (!palabras.TryGetValue (clave, out texto)) {
			texto = clave;
		}
		if (datos != null) {
			for (int i = 0; i < datos.Length; i++) {
				texto = texto.Replace ("{" + i + "}", datos [i]);
			}
		}
		return texto;
	}
}
