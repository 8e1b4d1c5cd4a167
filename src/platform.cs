using UnityEngine;

/// <summary>
/// Pushes the platform to z -0.1 so it sits in front of the map.
/// </summary>
public class platform : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.position = new Vector3(transform.position.x, transform.position.y,-0.1f);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
