/*
 * Holds one wave's enemy prefabs in spawn order for ResPoint.
 */
using UnityEngine;

public class Wave : MonoBehaviour {

public GameObject[] wave;

	void Start () {
	}

	void Update () {
	}
}
