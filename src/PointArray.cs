/*
 * Holds the ordered waypoints that WayPointController reads from the object named way.
 */
using UnityEngine;

public class PointArray : MonoBehaviour {
	public Transform[] WayPoints;
	public float coint = 100;

	void Start () {
	
	}
	
	
	void Update () {
	
	}
}
