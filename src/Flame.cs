/*
 * Holds the damage that an overlapping enemy loses on each physics step, and draws the flame at
 * sorting order 1.
 */
using UnityEngine;

public class Flame : MonoBehaviour {

	public float Damage;

	void Start () {
		renderer.sortingOrder = 1;
	}

	void Update () {

	}
}
