/*
 * A turret that locks onto the first enemy in its trigger and fires a projectile at it on a
 * cooldown. The projectile carries the turret's Damage, which Emenem subtracts on hit.
 * TawerLevelPanel reads and upgrades pricet, Damage, Level and range. The turret head turns toward
 * the target only while rot is true.
 */
using UnityEngine;

public class tawer_1 : MonoBehaviour {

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
	/// <summary>
	/// Starts at 1 in Start, and TawerLevelPanel raises it by 1 per upgrade.
	/// </summary>
	public float Level;

	private bool strel;
	private bool ctoto;
	public float time = 0.5f;
	public float speedAmmo = 2f;

	public bool rot = true;
	// Use this for initialization
	void Start () {
	range.active = false;
	Level = 1;
	}
	void FixedUpdate () {
	// With time at 0.5, the turret fires at most twice per second. deltaTime inside FixedUpdate is
	// the fixed step.
	if(timer <= 0   && target != null)
		{
			Shoot(target);
			Animator anim = tower_top.GetComponent<Animator>();
			// Sets "piu" to true for the firing animation. AnimAnd clears it again.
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
	// The velocity scales with distance, so the shot reaches the enemy's position at firing time
	// after 1/speedAmmo seconds, 0.5 s by default. For example, a distance of 3 gives a speed of
	// 6.
	ammoClone.rigidbody2D.velocity = (enemy.transform.position - transform.position)*speedAmmo;
	ammoClone.transform.rotation = new Quaternion (0,0,0,0);
	float r = Mathf.Atan2(transform.position.y - enemy.transform.position.y, transform.position.x - enemy.transform.position.x) * 180/Mathf.PI+180;
	ammoClone.transform.rotation = Quaternion.Euler(0,0,r+180)*ammoClone.transform.rotation;
	// The shot is removed after 1.5 s if nothing destroys it earlier.
	Destroy(ammoClone, 1.5f);
	}

	void OnTriggerStay2D(Collider2D col)
	{
		if(target!= null && rot)
		{
			float angle = Mathf.Atan2(transform.position.y - target.transform.position.y, transform.position.x - target.transform.position.x) * 180/Mathf.PI+180;
			tower_top.transform.rotation = new Quaternion (0,0,0,0);
			tower_top.transform.rotation = Quaternion.Euler(0,0,angle+180)*tower_top.transform.rotation;
		}
		// The first enemy stays the target while it is inside the trigger. A destroyed target
		// compares equal to null, so the next stay event picks a new one.
		if(col.gameObject.tag.Equals("emenem") && target == null && col.gameObject!=null)
		{
			target = col.gameObject;
		}
	}
	
	void OnTriggerExit2D(Collider2D col)
	{
		// Any enemy leaving the trigger clears the target, even one that is not being tracked. The
		// next stay event picks again.
		if(col.gameObject.tag.Equals("emenem"))
		{
			target = null;
		}
	}
}
