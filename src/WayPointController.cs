/*
 * Moves an enemy along the waypoints that PointArray holds in the object named way. Each physics
 * step it turns to face the current waypoint. When not slowed, it zeroes the velocity and pushes
 * with half the force along the stored direction v. When down is set, it caps the speed to a small
 * fixed value instead.
 */
using UnityEngine;

public class WayPointController : MonoBehaviour {
public int i;
public bool down = true;
public float speed ;
private Transform[]  WayPoints;
private Vector3 v;
private Vector3 velocity;
private Quaternion q ;	

	void Awake () {
		// Fetched in Awake so the list is ready before Start aims the first push.
		WayPoints = GameObject.Find("way").GetComponent<PointArray>().WayPoints;
	}
	
	void Start () {
		// Adds 40 to the inspector speed and starts unslowed.
		speed+=40;down = false;
		v = WayPoints[0].transform.position - transform.position;
		rigidbody2D.AddForce (v.normalized*speed);
	}
	void storeVelocity(){
		velocity = rigidbody2D.velocity;
	}

	void FixedUpdate () {
		// Within 0.15 units counts as reaching a point, and the enemy then heads for the next one.
		// At the last waypoint the index stays, and the enemy keeps to that point.
		if(Vector3.Distance(WayPoints[i].transform.position,transform.position)<=0.15f){
				Debug.Log ("прошол");
				rigidbody2D.velocity = new Vector3(0f,0f,0f);
				if(i+1 < WayPoints.Length){i=i+1;}
				// v is computed only when a waypoint is reached. The push direction then stays
				// fixed until the next arrival.
				v= WayPoints[i].transform.position - transform.position;
				rigidbody2D.AddForce (v.normalized*speed);
			velocity = rigidbody2D.velocity;
		}

		// Atan2 of self minus waypoint points away from the waypoint, and adding 180 turns the
		// enemy to face it.
		float rot = Mathf.Atan2(transform.position.y - WayPoints[i].transform.position.y, transform.position.x - WayPoints[i].transform.position.x) * 180/Mathf.PI;
		transform.rotation = Quaternion.Euler(0,0,rot+180);

		if(down)
		{rigidbody2D.velocity = rigidbody2D.velocity.normalized*0.1f;}else
		{
			// Zeroing the velocity first means the speed comes only from this step's force rather
			// than building up over steps.
			rigidbody2D.velocity = new Vector3(0f,0f,0f);
			rigidbody2D.AddForce (v.normalized*speed/2);
			velocity = rigidbody2D.velocity;
		}
		// When down is set, this overrides the 0.1 cap above, so slowed enemies move at 0.3.
		SpeedDown();
	}

	public void SpeedDown()
	{
		if(down){
			rigidbody2D.velocity = rigidbody2D.velocity.normalized*0.3f;}
		else{
	}
}
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.name.Contains ("Point")) 
		{
		}
	}
}
