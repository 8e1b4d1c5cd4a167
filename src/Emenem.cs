/*
 * Tracks one enemy's health, takes damage from projectiles and flame fields, and handles its
 * death. Health is hitpoint out of the full value hit, and the child MSlider shows their ratio. On
 * death the enemy lowers the spawner's MonsterCol count, credits coints to the player's Bilder,
 * and destroys itself; projectile kills also spawn an explosion. An ammo_4 hit slows the enemy
 * through WayPointController for three seconds, and an ammo_6 hit leaves a flame that keeps
 * dealing damage while enemies overlap it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Emenem : MonoBehaviour {
	public float slide;
	public float coints;
	/// <summary>
	/// Current health. With hit at 35, one projectile with Damage 10 leaves 25, and the bar shows
	/// 25/35, about 0.71.
	/// </summary>
	public float hitpoint= 35f;
	/// <summary>
	/// Full health. The bar ratio divides by this value.
	/// </summary>
	public float hit= 35f;

	public GameObject p;
	public GameObject player;
	public GameObject flame;
	public GameObject flameclone;
	public GameObject explosion;

	private bool au;
	/// <summary>
	/// Set once the kill is counted. Several hits can land before the deferred Destroy takes
	/// effect, and this flag makes sure MonsterCol drops and coins are paid only once.
	/// </summary>
	private bool dead;
	
	void Start(){ 	
		GetComponentInChildren<MSlider>().DefaultValue = 1.0f;
		// Found by name, so the kill reward needs a scene object named player that carries Bilder.
		player = GameObject.Find("player");
	}
	
	void Update () {
	GetComponentInChildren<MSlider>().value = hitpoint/hit;
	}

	/// <summary>
	/// Invoked three seconds after an ammo_4 hit. It restores normal movement and the untinted
	/// sprite.
	/// </summary>
	void speedUp(){
		GetComponent<WayPointController>().down = false;
		GetComponent<SpriteRenderer>().color = new Color(1,1,1);
	}
	
	void OnTriggerStay2D(Collider2D col){
		if(col.gameObject.tag.Equals("flame")){
			// This runs on every physics step of the overlap, so a flame subtracts its Damage
			// again and again rather than once.
			hitpoint -= col.gameObject.GetComponent<Flame>().Damage;
			Debug.Log ("flame");
			if(hitpoint <= 0 && !dead)
			{
				dead = true;
				GameObject.FindWithTag("ResPoint").GetComponent<ResPoint>().MonsterCol -= 1;
				player.GetComponent<Bilder>().coint += coints;
				Destroy(gameObject);
			}
		}
	}	
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag.Equals("ammo")){
			hitpoint -= col.gameObject.GetComponent<ammo>().Damage;
			GetComponentInChildren<MSlider>().value = hitpoint/hit;
			if(hitpoint <= 0 && !dead)
			{
				dead = true;
				GameObject.FindWithTag("ResPoint").GetComponent<ResPoint>().MonsterCol -= 1;
				player.GetComponent<Bilder>().coint += coints;
				Instantiate(explosion, transform.position, transform.rotation);
				Destroy(gameObject);
			}
			// The projectile is removed whether or not it killed the enemy.
			Destroy (col.gameObject);
		}
		if(col.gameObject.tag.Equals("ammo_2")){
			hitpoint -= col.gameObject.GetComponent<ammo>().Damage;
			GetComponentInChildren<MSlider>().value = hitpoint/hit;
			if(hitpoint <= 0 && !dead)
			{
				dead = true;
				GameObject.FindWithTag("ResPoint").GetComponent<ResPoint>().MonsterCol -= 1;
				player.GetComponent<Bilder>().coint += coints;
				Instantiate(explosion, transform.position, transform.rotation);
				Destroy(gameObject);
			}
			Destroy (col.gameObject);
		}
		
		if(col.gameObject.tag.Equals("ammo_3")){
			hitpoint -= col.gameObject.GetComponent<ammo>().Damage;
			GetComponentInChildren<MSlider>().value = hitpoint/hit;
			if(hitpoint <= 0 && !dead)
			{
				dead = true;
				GameObject.FindWithTag("ResPoint").GetComponent<ResPoint>().MonsterCol -= 1;
				player.GetComponent<Bilder>().coint += coints;
				Instantiate(explosion, transform.position, transform.rotation);
				Destroy(gameObject);
			}
			Destroy (col.gameObject);
		}
		
		if(col.gameObject.tag.Equals("ammo_4")){
			hitpoint -= col.gameObject.GetComponent<ammo>().Damage;
			
			GetComponentInChildren<MSlider>().value = hitpoint/hit;
			// Setting down makes WayPointController cap the speed. The blue tint marks the slowed
			// state until speedUp runs.
			GetComponent<WayPointController>().down = true;
			GetComponent<SpriteRenderer>().color = new Color(0.5f,0.5f,1,0.9f);
			Invoke("speedUp", 3);
			if(hitpoint <= 0 && !dead)
			{
				dead = true;
				GameObject.FindWithTag("ResPoint").GetComponent<ResPoint>().MonsterCol -= 1;
				player.GetComponent<Bilder>().coint += coints;
				Instantiate(explosion, transform.position, transform.rotation);
				Destroy(gameObject);
			}
			Destroy (col.gameObject);
		}

		if(col.gameObject.tag.Equals("ammo_6")){
			hitpoint -= col.gameObject.GetComponent<ammo>().Damage;
			GetComponentInChildren<MSlider>().value = hitpoint/hit;
			// The flame appears at the enemy's position and lasts three seconds. While it exists,
			// it damages each enemy that stays inside it.
			flameclone = Instantiate(flame, transform.position, transform.rotation)as GameObject;
			Destroy(flameclone, 3);
			if(hitpoint <= 0 && !dead)
			{
				dead = true;
				GameObject.FindWithTag("ResPoint").GetComponent<ResPoint>().MonsterCol -= 1;
				player.GetComponent<Bilder>().coint += coints;
				Instantiate(explosion, transform.position, transform.rotation);
				Destroy(gameObject);
			}
			Destroy (col.gameObject);
		}
	}
		
}
