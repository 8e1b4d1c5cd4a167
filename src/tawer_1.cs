using UnityEngine;

/// <summary>
/// Fires at one locked target every `time` seconds while it stays in range.
/// </summary>
public class tawer_1 : MonoBehaviour {

	public GameObject ammo;
	public GameObject amm;
	public float timer;
	private GameObject ammoClone;
	private GameObject Bug;
	public float Tlavel;
	public GameObject range;
	public GameObject tower_top;
	public float pricet;
	public float Damage;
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
	if(timer <= 0   && Bug != null)
		{
			Strel(Bug);
			Animator anim = tower_top.GetComponent<Animator>();
			anim.SetBool ("piu", true);
			// The timer restarts only after a shot, so the first shot after an idle period comes
			// immediately.
			timer = time;}
	timer = timer - Time.deltaTime;
	}
	
	public void AnimAnd(){
		Animator anim = tower_top.GetComponent<Animator>();
		anim.SetBool ("piu", false);
	}
	
	
	void Strel(GameObject col)
	{
	
	ammoClone = Instantiate(ammo,transform.position,transform.rotation)as GameObject;
    ammoClone.GetComponent<ammo>().Damage = Damage;
	Vector3 v = col.gameObject.transform.position - transform.position;
	// The projectile speed scales with the distance to the target, so it takes about 1/speedAmmo
	// seconds to arrive at any range.
	ammoClone.rigidbody2D.velocity = (col.gameObject.transform.position - transform.position)*speedAmmo;
	ammoClone.transform.rotation = new Quaternion (0,0,0,0);
	float r = Mathf.Atan2(transform.position.y - col.transform.position.y, transform.position.x - col.transform.position.x) * 180/Mathf.PI+180;
	// The +180 added here and the +180 inside r cancel out, so the shot faces along the direction
	// to the target.
	ammoClone.transform.rotation = Quaternion.Euler(0,0,r+180)*ammoClone.transform.rotation;
	Destroy(ammoClone, 1.5f);
	}

	void OnTriggerStay2D(Collider2D col)
	{
		if(Bug!= null && rot)
		{
			Vector3 r = Bug.gameObject.transform.position - transform.position;
			float angle = Mathf.Atan2(transform.position.y - Bug.transform.position.y, transform.position.x - Bug.transform.position.x) * 180/Mathf.PI+180;
			tower_top.transform.rotation = new Quaternion (0,0,0,0);
			tower_top.transform.rotation = Quaternion.Euler(0,0,angle+180)*tower_top.transform.rotation;
		}
		// Keeps the current target until it leaves the range. New enemies are ignored meanwhile.
		if(col.gameObject.tag.Equals("emenem") && Bug == null && col.gameObject!=null)
		{
			Bug = col.gameObject;
		}
	}
	
	void OnTriggerExit2D(Collider2D col)
	{
		if(col.gameObject.tag.Equals("emenem"))
		{
			// Any enemy that leaves clears the target, even if it was not the one being tracked.
			Bug = null;
		}
	}
}
