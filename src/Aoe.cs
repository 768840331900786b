/*
 * Deals a tower's projectile damage to each IA that touches its trigger, then destroys itself
 * after tiempo seconds. With dot set, the hit repeats on every trigger-stay step instead of once
 * on entry.
 */
using UnityEngine;

public class Aoe : MonoBehaviour {

	public Torre torre;
	public bool dot;
	public float tiempo= 1f;
	// Use this for initialization
	void Start () {
		Invoke ("muere",tiempo);
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void muere(){
		Destroy(this.gameObject);
	}
	public void OnTriggerEnter (Collider quien){

		if(!dot){
			if (quien.GetComponent<IA> () ) {

				IA ia = quien.GetComponent<IA >();
				ia.sufre_daño( haz_daño () );

			} 
		}

	}
	public void OnTriggerStay (Collider quien){
		if(dot){
			if (quien.GetComponent<IA> () ) {

				IA ia = quien.GetComponent<IA >();
				ia.sufre_daño( haz_daño () );

			} 
		}
	}
	/// <summary>
	/// Packs the tower's damage as x = life, y = armor, z = shield, the order IA.sufre_daño reads
	/// it.
	/// </summary>
	public Vector3 haz_daño(){
		Vector3 damage;
		damage.x = torre.proyectil_daño_vida;
		damage.y = torre.proyectil_daño_armadura;
		damage.z = torre.proyectil_daño_escudo;
		return damage;
	}
}
