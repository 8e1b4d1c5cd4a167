/*
 * Scrolls the view by setting its Rigidbody2D velocity from the arrow keys or a one-finger drag.
 */
using UnityEngine;

public class MapScroller : MonoBehaviour {
	public bool Local = true;
	public Vector2 tochPos;
	public float speed = 2;

	private Ray ray;
	private Ray ray2;

	void Start () {
	}

	void Update () {
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			rigidbody2D.velocity =  new Vector2(-1,0)*10;
		}
		if(Input.GetKey(KeyCode.RightArrow))
		{
			rigidbody2D.velocity = new Vector2(1,0)*10;
		}
		if(Input.GetKey(KeyCode.UpArrow))
		{
			rigidbody2D.velocity = new Vector2(0,1);
		}
		if(Input.GetKey(KeyCode.DownArrow))
		{
			rigidbody2D.velocity = new Vector2(0,-1);
		}

		// The drag is measured per frame because tochPos is reset after each move. The body moves
		// against the finger: a delta of (10,0) with speed 2 gives a velocity of (-20,0). Lifting
		// the finger stops the body.
		if(Input.touchCount == 1 )
		{
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Began)
			{
				tochPos = touch.position;
			}if(touch.phase == TouchPhase.Moved){
				
				Vector2 delta = touch.position - tochPos;
				rigidbody2D.velocity = -delta * speed ;
				tochPos = Input.GetTouch(0).position;}
			if(touch.phase == TouchPhase.Ended)
			{rigidbody2D.velocity = new Vector3(0f,0f,0f);}
		}
	}

	/// <summary>
	/// Once the body touches an object tagged granica, Local becomes false, and nothing here sets
	/// it back.
	/// </summary>
	void OnTriggerStay2D(Collider2D col){
		if(col.gameObject.tag.Equals("granica"))
		{
			Local = false;
		}
	}
}
