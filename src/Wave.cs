/*
 * Holds one wave's spawn plan as parallel arrays with one index per mob entry. After set_up (state
 * 0) and empieza (state 1), Update first counts down the initial delay. From then on it spawns
 * every entry that is ready and advances the cooldowns each frame. Once every entry has used up
 * its repeats, the state becomes 2 and the gold and gas reward is paid out.
 */
using UnityEngine;

public class Wave : MonoBehaviour {
	public int estado; //0 = esperando delay , 1 = sacando mobsss  2=terminada
	public GameObject area;
	public int oro;
	public int gas;
	public float delay_inicial;
	private float delay_inicial_count;
	public int numero_mobs;
	public string[] mobs;
	public int[] cantidad_mobs;
	public float[] intervalo_mobs;
	public float[] intervalo_mobs_count;
	public int[] veces_espanea;
	public bool[] spawn_it;
	public float game_speed=1;

	void Awake(){
		game_speed = GameObject.FindObjectOfType<Interfaz> ().game_speed;
	}
	void Update () {
	  if (estado == 1) {
			if (delay_inicial_count < delay_inicial) {
				// All timing is scaled by game_speed, which is read once in Awake.
				delay_inicial_count += Time.deltaTime*game_speed;
			} else {
				spawn ();
				spawn_cd ();
			}
	  }
	}
	public void set_up(GameObject area2, int nmobs, string[] a_espanear, int[] cuantos_espaneo, float[] intervalo_espaneo, int[] veces, int oro2=0, int gas2=0,float dely=1){
		area = area2;
		numero_mobs = nmobs;
		mobs = new string[numero_mobs];
		cantidad_mobs = new int[numero_mobs];
		intervalo_mobs = new float[numero_mobs];
		veces_espanea = new int[numero_mobs];
		spawn_it = new bool[numero_mobs];
		intervalo_mobs_count = new float[numero_mobs];
		for (int i = 0; i < numero_mobs; i=i+1) {
			// Every entry starts out ready, so its first batch appears as soon as the initial
			// delay ends.
			spawn_it [i] = true;
			intervalo_mobs_count [i] = 0;
		}
		mobs = a_espanear;
		cantidad_mobs = cuantos_espaneo;
		intervalo_mobs = intervalo_espaneo;
		veces_espanea = veces;
		delay_inicial = dely;

		estado = 0;
		oro = oro2;
		gas = gas2;
	}
	public void empieza(bool ya=false){
		empieza2 (ya);
	}
	public void empieza2(bool ya=false){
		estado = 1;
		if (ya) {
			// Setting the count to the full delay makes spawning begin on the next Update.
			delay_inicial_count = delay_inicial;
		}

	}
	public void spawn(){
		Vector3 vector = area.transform.position;
		// The height offset is the truncated half of this object's y scale plus 1. For example, a
		// scale of 3 gives 1 + 1 = 2 units above the area.
		vector.y += ((int)(transform.localScale.y / 2)) + 1;
		Quaternion q = area.transform.rotation;
		Vector3 aux = vector;
		int cuenta = 0;
		for (int i = 0; i < numero_mobs; i++) {
			if (spawn_it [i]) {
				if (veces_espanea [i] > 0) {
					// For example, an entry with 2 per batch, 4 repeats and an interval of 3
					// releases 8 mobs in total, in batches about 3 scaled seconds apart.
					for (int j = 0; j < cantidad_mobs [i]; j++) {
						aux = vector;
						// Each axis gets a net random offset between -1.3 and 1.3.
						aux.x += UnityEngine.Random.Range(0,1.3f);
						aux.x -=UnityEngine.Random.Range(0,1.3f);
						aux.z += UnityEngine.Random.Range(0,1.3f);
						aux.z -= UnityEngine.Random.Range(0,1.3f);
						Instantiate (Resources.Load ("Mobs/" + mobs [i], typeof(GameObject)), aux, q);
					}
					veces_espanea [i] = veces_espanea [i] - 1;
					spawn_it [i] = false;
					intervalo_mobs_count [i] = 0;
				} else {
					// Only ready entries are counted here. An entry whose repeats reach zero must
					// wait one more interval to become ready again, so the wave ends one interval
					// after the last batch.
					cuenta++;
				}
			}
		}
		if (cuenta == numero_mobs && estado!=3) {
			estado = 2;
			Invoke ("fin_wave", 0f);
		}
	}
	public void spawn_cd(){
		for (int i = 0; i < numero_mobs; i++) {
			// Runs after spawn in the same frame, counting each entry's timer up from zero until
			// it reaches its interval.
			if (intervalo_mobs_count [i] >= intervalo_mobs [i]) {
				spawn_it [i] = true;
			} else {
				intervalo_mobs_count [i] += game_speed*Time.deltaTime;
			}
		}
	}
	public void fin_wave(){
		if (estado == 2) {
			// The reward is paid only while the state is still 2.
			FindObjectOfType<Interfaz>().dar_oro(oro);	
			FindObjectOfType<Interfaz>().dar_gas(gas);	
		}
	}
}
