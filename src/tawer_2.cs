/*
 * A turret with the same targeting, cooldown and firing as tawer_1, but its head always turns
 * toward the target. It also has a spid_down field that is not read in this class. TawerLevelPanel
 * upgrades it by 0.3 Damage per level instead of 1.
 */
using UnityEngine;

public class tawer_2 : MonoBehaviour {

	public GameObject ammo;
	public GameObject amm;
	public float timer;
	private GameObject ammoClone;
	private GameObject target;
	public float Tlavel;
	public GameObject range;
	public GameObject tower_top;
	public float pricet;
	public float Damage;
	public float Level;
	public float spid_down;
	
	private bool strel;
	private bool ctoto;
	public float time = 0.5f;
	public float speedAmmo = 2f;
	// Use this for initialization
	void Start () {
	range.active = false;
	// Level starts at 1 and the range ring starts hidden until the panel shows it.
	Level = 1;
	}
	void FixedUpdate () {
	// The cooldown runs down every physics step, even with no target, so the first shot at a new
	// target fires at once.
	if(timer <= 0   && target != null)
		{
			Shoot(target);
			Animator anim = tower_top.GetComponent<Animator>();
			anim.SetBool ("piu", true);
			timer = time;}
	timer = timer - Time.deltaTime;
	}
	
	public void AnimAnd(){
		Animator anim = tower_top.GetComponent<Animator>();
		anim.SetBool ("piu", false);
	}
	
	
	void Shoot(GameObject enemy)
	{
	
	ammoClone = Instantiate(ammo,transform.position,transform.rotation)as GameObject;
    ammoClone.GetComponent<ammo>().Damage = Damage;
	// The shot speed is proportional to distance, so it covers the gap in 1/speedAmmo seconds.
	ammoClone.rigidbody2D.velocity = (enemy.transform.position - transform.position)*speedAmmo;
	ammoClone.transform.rotation = new Quaternion (0,0,0,0);
	float r = Mathf.Atan2(transform.position.y - enemy.transform.position.y, transform.position.x - enemy.transform.position.x) * 180/Mathf.PI+180;
	ammoClone.transform.rotation = Quaternion.Euler(0,0,r+180)*ammoClone.transform.rotation;
	// The projectile lives 1.5 s at most.
	Destroy(ammoClone, 1.5f);
	}

	void OnTriggerStay2D(Collider2D col)
	{
		// The turret head turns on every stay event from any overlapping collider, as long as a
		// target exists.
		if(target!= null)
		{
			float angle = Mathf.Atan2(transform.position.y - target.transform.position.y, transform.position.x - target.transform.position.x) * 180/Mathf.PI+180;
			tower_top.transform.rotation = new Quaternion (0,0,0,0);
			tower_top.transform.rotation = Quaternion.Euler(0,0,angle+180)*tower_top.transform.rotation;
		}
		// The turret locks onto the first enemy found and keeps it until an enemy leaves the
		// trigger or the target is destroyed.
		if(col.gameObject.tag.Equals("emenem") && target == null && col.gameObject!=null)
		{
			target = col.gameObject;
		}
	}
	
	void OnTriggerExit2D(Collider2D col)
	{
		// Clears the target for any departing enemy, and the next OnTriggerStay2D picks one again.
		if(col.gameObject.tag.Equals("emenem"))
		{
			target = null;
		}
	}
}
