using UnityEngine;

/// <summary>
/// A map tile: which movement types may cross it, whether a tower can be built or sits on it, and
/// the tiles enemies may move to next.
/// </summary>
public class Pieza : MonoBehaviour {
	public bool aereo;
	public bool terrestre = true;
	public bool acuatico;
	public int tipo = -1;
	public bool construible;
	public bool ocupado;
	public Torre torre;
	public Pieza[] direcciones; //array de posibles direcciones a las que se puede ir

	void Awake () {
		// A spawn that is not a start point is an exit; pointing to itself makes enemies stay on
		// it.
		if (GetComponent<Spawn> () != null && GetComponent<Spawn> ().start==false) {
			direcciones = new Pieza[1];
			direcciones [0] = this;
		}
	}

	/// <summary>
	/// Reports whether a path of type tp may overwrite this tile and records the resulting type;
	/// spawn tiles are never replaced.
	/// </summary>
	public bool soy_reemplazable (int tp){//tp = tipo que te lo pregunta
		if (GetComponent<Spawn> () != null) {
			tipo = 0;
			return false;
		}
		if (!aereo && !terrestre && !acuatico) {
			tipo = -1;
			return true;
		} else if (tp == 2 && !aereo && !terrestre) {
			tipo = 2;
			return false;
		} else if (tp == 1 && !acuatico && !terrestre) {
			tipo = 1;
			return false;
		} else if (tp == 0) {
			tipo = 0;
			return true;
		}
		tipo = -1;
		return false;
	}

	/// <summary>
	/// Adds quien as an exit only once, growing the array by one copy.
	/// </summary>
	public void vengo_de(Pieza quien){
		bool nueva=true;
		for (int i = 0; i < direcciones.Length; i++) {
			if (direcciones [i] == quien) {
				nueva = false;
			
				break;
			}
		}
		if (nueva) {//Si la direccion es nueva...
			if (direcciones.Length > 0) {
				Pieza[] a = new Pieza[direcciones.Length + 1];
				for (int i = 0; i < (direcciones.Length); i++) {
					a [i] = direcciones [i];
				}
				a [a.Length - 1] = quien;
				direcciones = a;
			}else{
				direcciones = new Pieza[1];
				direcciones [0] = quien;
			}
		}
	}

	/// <summary>
	/// Picks a random exit the mover can cross; air is checked before water, so a mover flagged as
	/// both is routed as air.
	/// </summary>
	public Vector3 get_direccion(bool agua, bool aire){//true si es aereo me devuelve la posicion a la que tengo que ir.
		//Crear una lista y guardar sólo las direcciones de las que pueda pasar mi tipo.
		//Hacer el ramdom de esa lista.
		//devolver la posicion + la variacion.
		System.Collections.Generic.List<Pieza> dirs = new System.Collections.Generic.List<Pieza>();
		if ( aire ) {
			foreach (Pieza a in direcciones) {
				if (a.aereo) {
					dirs.Add (a);
				}
			}
		}else if (agua) {
			foreach( Pieza a in direcciones){
				if (a.acuatico) {
					dirs.Add (a);
				}
			}
		}else{
			foreach (Pieza a in direcciones) {
				if (a.terrestre) {
					dirs.Add (a);
				}
			}
		}
		Vector3 vectorcito = transform.position;
		if (dirs.Count > 0){
			int randomico = UnityEngine.Random.Range (0, dirs.Count);
			vectorcito = dirs[randomico].transform.position;
			// Adds and subtracts two independent 0..1 offsets, so each axis drifts by -1..+1 with
			// values near zero most likely.
			vectorcito.x+= UnityEngine.Random.Range(0f,1f);
			vectorcito.x-= UnityEngine.Random.Range(0f,1f);
			vectorcito.z+= UnityEngine.Random.Range(0f,1f);
			vectorcito.z-= UnityEngine.Random.Range(0f,1f);
			
		}else{
			print ("Devuelvo mi posicion");
			
		}
		return vectorcito;
	}
	void OnMouseDown(){
		FindObjectOfType<Interfaz> ().set_pieza (this);
	}
}
