using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no behaviour, since scal and the update methods are empty.
/// </summary>
public class Circle : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
	}
	
	public void scal()
	{
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
