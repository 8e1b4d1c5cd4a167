using UnityEngine;

/// <summary>
/// Damage set by the tower that fired the projectile.
/// </summary>
public class ammo : MonoBehaviour {
	public float Damage;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
