using UnityEngine;

/// <summary>
/// Tower that fires projectiles at a chosen target, or when bala is false damages everything in its
/// area, then waits disparo_cadencia.
/// </summary>
public class Torre : MonoBehaviour {
	public bool bala=true;
	public string proyectil="TestProyectil";
	public TorreAoe area;
	public bool disparar_listo = true;
	public bool guiado;
	public float proyectil_daño_vida;
	public float proyectil_daño_escudo;
	public float proyectil_daño_armadura;
	public float disparo_cadencia=1;
	public int disparo_cantidad=1;
	public int target_priority;
	public int poblacion=1;
	public int oro;
	public int gas;
	//Datos para la interfaz
	public Sprite icono;
	public string nombre;
	public string descripcion;
	public string mejora1;
	public string mejora2;
	private float contador;
	public float game_speed;
	// Use this for initialization
	void Awake () {
		// The description is a translation key built from the name.
		descripcion = nombre + "_desc";
		game_speed = GameObject.FindObjectOfType<Interfaz> ().game_speed;
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// A shooting tower stays ready until a target appears; the cooldown starts after each shot
		// or burn.
		if (disparar_listo) {//puede disparar
			disparar ();
		} else if (contador < disparo_cadencia) {//No dispara y no ha acabado la cadencia
			// Cooldown runs in game-speed-scaled time.
			contador+=game_speed*Time.deltaTime;
		} else {//No dispara y ha acabado la cadencia
			ready_to_fire ();
			// The counter resets when the tower becomes ready again, so the next cooldown starts
			// from zero.
			contador = 0;
		}
	}
	public void disparar(){
		if (bala) {
			GameObject enemy = area.get_target (target_priority);
			if (enemy != null) {
				disparar_listo = false;
				Vector3 pos = transform.position; //pilla su posicion
				Quaternion rot = transform.rotation; // y rotacion
				GameObject bullet;
				Proyectil p;
				// All disparo_cantidad shots start at the tower's position toward the same enemy.
				for (int i = 0; i < disparo_cantidad; i++) { //Para calcular la cantidad de proyectiles
					bullet = Instantiate (Resources.Load("Proyectiles/"+proyectil, typeof(GameObject)), pos, rot) as GameObject;// lo crea, y lo guarda en la variable
					p = bullet.GetComponent<Proyectil> ();
					p.torre = this; //Set de todos los valores donde sale
				 	if (guiado) {
						p.target = enemy; //target del proyectil
					} else {
						// Unguided shots fly to where the enemy was at firing time.
						p.ubicacion = enemy.transform.position;
					}
				}
			}
		} else {
			disparar_listo = false;
			area.haz_daño ();
		}
	}
	public void ready_to_fire(){
		disparar_listo = true;
	}
	void OnMouseDown(){
		FindObjectOfType<Interfaz> ().set_pieza (GetComponentInParent<Pieza>());
	}
}
