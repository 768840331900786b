/*
 * Moves a tower's projectile toward a target object each frame, or toward a stored point when
 * there is no target. It destroys itself when it touches a unit or comes within 0.5 units of that
 * point, creating an explosion object first if one is named.
 */
using UnityEngine;

public class Proyectil : MonoBehaviour {
	public Torre torre;
	public float velocidad_proyectil=1;
	public GameObject target;
	public Vector3 ubicacion;
	public string explosion;
	public int tipo_daño;
	public float game_speed;
	void Awake(){
		game_speed = GameObject.FindObjectOfType<Interfaz> ().game_speed;
	}
	void Update () {
		if (target != null) {
			// While the target is alive, its position is recorded each frame, so if it is
			// destroyed the projectile keeps flying to its last known spot.
			ubicacion = target.transform.position;
			transform.LookAt (target.transform.position);
			transform.Translate(Vector3.forward*velocidad_proyectil*game_speed*Time.deltaTime);
		} else {//MUEEEEEEEEERE
			transform.LookAt (ubicacion);
			transform.Translate(Vector3.forward*velocidad_proyectil*game_speed*Time.deltaTime);
			if (Vector3.Distance (transform.position, ubicacion) < 0.5f) {
				muere ();
			}
		}
	}
	void OnTriggerEnter(Collider tocado){
		if (tocado.gameObject.GetComponent<IA> () != null) {
			// Only damage types 0 and 2 hurt on contact, but the projectile is removed after
			// touching any unit.
			if (tipo_daño == 0 || tipo_daño == 2) {
				tocado.gameObject.GetComponent<IA> ().sufre_daño (haz_daño ());
			}
			muere ();
		}
	}
	public Vector3 haz_daño(){
		Vector3 damage;
		// The vector packs life damage in x, armour damage in y and shield damage in z, all read
		// from the firing tower.
		damage.x = torre.proyectil_daño_vida;
		damage.y = torre.proyectil_daño_armadura;
		damage.z = torre.proyectil_daño_escudo;
		return damage;
	}
	public void muere(){
		if (explosion != string.Empty) {
			GameObject a = Instantiate (Resources.Load ("Proyectiles/" + explosion, typeof(GameObject)), transform.position, new Quaternion (0, 0, 0, 0)) as GameObject;
			Aoe aoe = a.GetComponent<Aoe> ();
			// The explosion gets the firing tower so that it can read the damage values.
			aoe.torre = torre;
			//El aoe da el daño
		}
		Destroy (gameObject);
	}
}
