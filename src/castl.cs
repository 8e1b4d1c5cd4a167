/*
 * Represents the castle. Each enemy that touches it costs one hitpoint and one of the player's
 * lives. The enemy is removed and counted off ResPoint's MonsterCol. At zero hitpoints the level
 * is reported as lost.
 */
using UnityEngine;

public class castl : MonoBehaviour {

	public UIGame UIGame;
	public float hitpint = 10;
	void Start () {
		UIGame = GameObject.Find("UI").GetComponent<UIGame>();
		// Start resets hitpoint to 10 whatever the inspector holds, and ResPoint reads this as the
		// full value for its star count.
		hitpint = 10;
	}

	void Update () {
	
	}

	void OnTriggerStay2D(Collider2D col){
		if(col.gameObject.tag.Equals("emenem"))
		{
			hitpint -= 1;
			GameObject.FindWithTag("ResPoint").GetComponent<ResPoint>().MonsterCol -= 1;
			GameObject.Find("player").GetComponent<Bilder>().liv -= 1;
			Destroy(col.gameObject);
			if(hitpint <= 0)
			{
				// The loss report is skipped when no object named UI with UIGame was found.
				if(UIGame!=null)
				{
				UIGame.Complete(false, 3);
				
				}
				Debug.Log ("JOPA");
			}
		}
	}
}
