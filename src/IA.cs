using UnityEngine;

public class IA : MonoBehaviour {

	public int vidas=1; // cantidad de vidas que le quita al jugador si llega a su destino.
	public int oro=1;
	public int gas=0;
	public int puntuacion=1;
	public bool acuatico;
	public bool aereo;

	public int clase; // 0 normal 1 mágico 2 mecánico 3 jefe 1000 especiales;
	public float vida=100;
	public float vida_maxima=100;  
	public float vida_regeneracion=0;
	public float armadura=0;
	public float escudo;
	public float escudo_maximo=0;
	public float escudo_regeneracion=0;
	public float escudo_intervalo=0;

	float escudo_intervalo_cont=0;



	public float velocidad_actual;
	public float velocidad=10;

	public float sprint_intervalo=0; //  cuanto tiempo espero, por ejemplo 5 segundos, entre pico de velocidad y pico de velocidad.
	float sprint_intervalo_cont;
	public float sprint_velocidad; // que velocidad llevo mientras echo el pico de velocidad!
	public float sprint_duracion; // y durante cuanto tiempo cabalgo a esa velocidad? mientras no entre un sprint nuevo.
	float sprint_duracion_cont;

	bool invulnerable;
	public float invulnerable_duracion;
	public float invulnerable_iteracion;
	bool invulnerable_listo;


	public bool invisible; // este bool de aqui, adicionalmente, sirve para ver si lo he aplicado.
	public float invisible_intervalo; // cada cuanto se vuelve invisible, ponga aqui segundos
	float invisible_intervalo_cont;
	public float invisible_duracion; // durante cuanto tiempo en segundos debe ser invisible?
	float invisible_duracion_cont;






	public float invocar_intervalo=0; // cuanto tiempo espero entre invocaciones.
	public int invocar_cantidad=0;
	float invocar_intervalo_cont=0;
	public string invocar_prefab=string.Empty;


	public Vector3 target;

	public Pieza estoy_en;

	public float game_speed=1;

	private bool tengo_barra_vida;
	private bool muerto;
	public GameObject barra;
	// Use this for initialization
	void Awake(){
		if (FindObjectOfType<Interfaz> ()) {
			game_speed = FindObjectOfType<Interfaz> ().game_speed;
		} else {
			game_speed=0.5f;
		}
	}
	void Start () {
		// Checks once per second whether the target has been reached.
		InvokeRepeating ("buscando_el_norte",0f,1f);
		velocidad_actual = velocidad;
	}
	
	// Update is called once per frame
	void Update () {

		avanza ();
		estado_escudo ();
		estado_vida ();

		if (invocar_intervalo > 0) {
			if(invocar_intervalo > invocar_intervalo_cont){
				invocar_intervalo_cont += Time.deltaTime * game_speed;
			}
			else
			{
				invocar_intervalo_cont = 0;
				invoca_mobs ();
			}
		}

		if (sprint_intervalo > 0) {
			if(sprint_intervalo > sprint_intervalo_cont){
				sprint_intervalo_cont += Time.deltaTime * game_speed;
			}
			else if (sprint_duracion > sprint_duracion_cont) {
				sprint_duracion_cont+= Time.deltaTime * game_speed;
				velocidad_actual=sprint_velocidad;
			}
			else
			{
				sprint_duracion_cont = 0;
				sprint_intervalo_cont = 0;
				velocidad_actual=velocidad;
			}
		}

		if (invisible_intervalo > 0) {
			if(invisible_intervalo > invisible_intervalo_cont){
				invisible_intervalo_cont += Time.deltaTime * game_speed;

			}
			else if (invisible_duracion > invisible_duracion_cont) {
				invisible_duracion_cont+= Time.deltaTime * game_speed;
				// invisible guards against stacking the extra material every frame.
				if (!invisible) {
					Material[] mats;
					foreach (Renderer ren in gameObject.GetComponentsInChildren<Renderer>()) {
						mats = ren.gameObject.GetComponent<Renderer>().materials;
						// Appends one copy of the invisible material to each renderer's existing
						// materials.
						mats=new Material[mats.Length+1];

						for(int i=0;i<ren.gameObject.GetComponent<Renderer>().materials.Length;i++){
							mats[i]=ren.gameObject.GetComponent<Renderer>().materials[i];
						}

							mats[mats.Length-1]=Instantiate(Resources.Load("Materiales/invisible", typeof(Material)) )as Material;
							ren.gameObject.GetComponent<Renderer>().materials=mats;

					}
					invisible = true;
				}
			}
			else
			{
				invisible_duracion_cont = 0;
				invisible_intervalo_cont = 0;
				if (invisible) {
					Material[] mats2;
					int sobra=0;
					foreach (Renderer ren in gameObject.GetComponentsInChildren<Renderer>()) {
						sobra=0;
						// Assumes exactly one invisible material was added; renderers without it
						// would overflow this shorter array.
						mats2=new Material[ren.gameObject.GetComponent<Renderer>().materials.Length-1];

						for(int i=0;i<ren.gameObject.GetComponent<Renderer>().materials.Length;i++){
							if(ren.gameObject.GetComponent<Renderer>().materials[i].name.Contains("invisible")){

							}
							else
							{
							mats2[sobra]=ren.gameObject.GetComponent<Renderer>().materials[i];
							sobra++;
							}
						}
						ren.gameObject.GetComponent<Renderer>().materials=mats2;
	
					}
					invisible = false;
				}

			}
		}


	}
	public void avanza(){
		// Moves forward then faces the target, so the first frame's step can point the wrong way.
		if (target != transform.position) {
			transform.Translate (Vector3.forward * velocidad_actual * game_speed * Time.deltaTime);
			transform.LookAt (target);
		}
	}
	public void set_target(Vector3 hacia){

		// Aims two units above the given point, the same height as the health bar offset.
		hacia.y += 2;
		target = hacia;
	}

	/// <summary>
	/// Shield damage applies first, then armour, then life, so shield lost in earlier steps changes
	/// what later steps absorb.
	/// </summary>
	public void sufre_daño(Vector3 dañoA){ // x= vida, y= armadura  z = escudo
		quita_escudo (dañoA.z);
		quita_armadura (dañoA.y);
		quita_vida (dañoA.x);
		crea_barra_vida ();
		if (vida <= 0) {
			muere ();
		}
	}
	void quita_vida(float cuanto){
		float cuanto2 = cuanto; 
		if (escudo > 0){
			// While a shield is up only 30% of life damage counts, and it is taken from the shield
			// first. Example: 100 damage against shield 20 gives 30, shield breaks, 10 carries on.
			cuanto2 *=0.3f;
			if (escudo-cuanto2 > 0) {
				escudo -= cuanto2;
				cuanto2 = 0; // el escudo se lo come todo
			} else {
				cuanto2 -= escudo; // que le diste ..- lo que me queda
				escudo = 0;
			}
		}
			if (armadura > 0) {
				cuanto2 *=0.9f;
				// Armour is a percentage: with 50 armour, 10 remaining damage becomes 9 and then
				// removes 4.5 life.
				vida -= cuanto2 - (cuanto2 * armadura / 100); // resto vida segun el porcentaje de armadura
				cuanto2 = 0;
			} else if (cuanto2 > 0) {
				vida -= cuanto2;
			}
	}
			void quita_armadura(float cuanto){
				float cuanto2 = cuanto; 
				if (escudo > 0){
					// Armour damage against a shield counts at 20%; whatever passes reaches life
					// at 80%, and armour itself is never lowered.
					cuanto2 *=0.2f;
					if (escudo-cuanto2 > 0) {
						escudo -= cuanto2;
						cuanto2 = 0; // el escudo se lo come todo
					} else {
						cuanto2 -= escudo; // que le diste ..- lo que me queda
						escudo = 0; // el escudo se rompio
					}
				}
				if (cuanto2 > 0 ) {
					// si queda algo, hace daño a la vida.
					cuanto2 *= 0.8f; // 20% de vida de menos
					vida -= cuanto2;
				}
	}
					void quita_escudo(float cuanto){
						// Any shield hit restarts the summon timer.
						invocar_intervalo_cont = 0;
						float cuanto2 = cuanto; 
						if (escudo -cuanto2 > 0) {
							escudo -= cuanto2;
							cuanto2 = 0; // el escudo se lo come todo
						} else {
							cuanto2 -=escudo;
							escudo = 0; // el escudo se rompio
						}
						if (armadura > 0) { // si tengo armadura...
							cuanto2 *=0.25f;
							// Unlike life damage, armour divides the quarter: with 4 armour, 8
							// leftover becomes 2 and removes 1.5 life.
							vida -= cuanto2 - (cuanto2 / armadura); 
							cuanto2 =0;
						} else if (cuanto2 > 0 ) { 
							// si queda algo, hace daño a la vida.
							cuanto2 *=0.4f; // 40% de vida
							vida -= cuanto2;
						}


					}
					public void estado_escudo(){

						if (escudo_maximo > 0 && escudo != escudo_maximo) { // si tengo escudo maximo puedo regenerar el escudo
							// Regeneration waits escudo_intervalo after reaching a non-full
							// shield; the wait starts again once the shield is full.
							if (escudo_intervalo > escudo_intervalo_cont) {
								escudo_intervalo_cont += Time.deltaTime * game_speed;
							} else {
								if (escudo < escudo_maximo) {
									// May overshoot escudo_maximo for one frame; the next frame
									// clamps it.
									escudo += escudo_regeneracion * Time.deltaTime * game_speed;
								} else {
									escudo = escudo_maximo;

								}
							}
						} else {
							escudo_intervalo_cont = 0;
						}
					}

					public void estado_vida(){
						if (vida_maxima>0 && vida != vida_maxima) { // si tengo vida maxima , pues la regenero.
							if(vida<vida_maxima){
								vida += vida_regeneracion * Time.deltaTime * game_speed;
							}
							else
							{
								vida=vida_maxima;
							}
						}
					}

					/// <summary>
					/// como 0 means killed by towers and pays rewards; any other value means it
					/// reached its goal and costs the player vidas.
					/// </summary>
					public void muere(int como=0){
						// Destroy waits for the end of the frame: a later hit or the exit in the
						// same frame must not pay or summon again.
						if (muerto) {
							return;
						}
						muerto = true;
						if (como == 0) {
							if (oro > 0) {
								FindObjectOfType<Interfaz> ().dar_oro (oro);
							}
							if (gas > 0) {
								FindObjectOfType<Interfaz> ().dar_gas (gas);
							}
							if (puntuacion > 0) {
								FindObjectOfType<Interfaz> ().dar_puntuacion (puntuacion);
							}
						} else {
							FindObjectOfType<Interfaz> ().daña_jugador (vidas);
						}
						TorreAoe [] torres;
						torres=FindObjectsOfType<TorreAoe>();
						// Removed from every area tower's target list before destruction.
						foreach(TorreAoe torre in torres){
							torre.delete_target(gameObject);
						}
						// Dying also spawns the summoned mobs.
						invoca_mobs ();
						if (barra != null) {
							Destroy (barra.gameObject);
						}
						Destroy (gameObject);	
					}
					public void crea_barra_vida(){
						// The prefab's bars: index 0 must be life and index 1 shield.
						BarraVida[] barras;
						if (tengo_barra_vida == false) {
							Vector3 posicion = transform.position;
							posicion.y+=2;
							barra= Instantiate(Resources.Load("UI/Barras_vida", typeof(GameObject)),posicion, new Quaternion(0,0,0,0) )as GameObject;
							barra.transform.Rotate(new Vector3(90,0,0));
							barras=barra.GetComponentsInChildren<BarraVida>();
							barras[0].refresca(vida,vida_maxima);
							barras[1].refresca(escudo,escudo_maximo);
							barra.transform.SetParent(transform);
							tengo_barra_vida=true;
						}
						else  
						{
							// A full-health and full-shield unit hides its bar instead of
							// refreshing it.
							if(vida==vida_maxima && escudo==escudo_maximo){
								quitar_barra_vida();
							}
							else{
								barras=barra.GetComponentsInChildren<BarraVida>();
								barras[0].refresca(vida,vida_maxima);
								barras[1].refresca(escudo,escudo_maximo);
								tengo_barra_vida=true;
							}
						}

					}
					/// <summary>
					/// Requires an existing bar; called by BarraVida after its timeout.
					/// </summary>
					public void quitar_barra_vida(){
						Destroy(barra.gameObject);
						tengo_barra_vida=false;
					}
					public void buscando_el_norte(){

						if (Vector3.Distance (target, transform.position) < 0.5f) {

							//me llego al destino
							GetComponent<Rigidbody>().detectCollisions = false;
							GetComponent<Rigidbody>().detectCollisions = true;
						}
					}

				private void invoca_mobs(){

						// Spawns invocar_cantidad copies of Mobs/invocar_prefab at this position;
						// a count of zero spawns none.
						for (int i=0; i<invocar_cantidad; i++) {
								Instantiate(Resources.Load("Mobs/"+invocar_prefab, typeof(GameObject)),transform.position, new Quaternion(0,0,0,0) );
						}
					}
			}
